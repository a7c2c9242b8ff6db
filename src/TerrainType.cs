using System;
using UnityEngine;

// A map region: points up to this height take its colour.
[Serializable]
public struct TerrainType
{
    public float height;
    public Color colour;
}
