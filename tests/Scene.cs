using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scene is static: each test class makes its objects through Make, and they are destroyed
// after each case.
public abstract class Scene : IDisposable
{
    readonly List<GameObject> made = new List<GameObject>();

    protected GameObject Make(string name)
    {
        GameObject gameObject = new GameObject(name);
        made.Add(gameObject);
        return gameObject;
    }

    public void Dispose()
    {
        made.ForEach(GameObject.DestroyImmediate);
    }
}
