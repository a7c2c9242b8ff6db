using System;
using System.Collections.Generic;
using UnityEngine;

// The space buildings of the current star system, with the same values as BuildingList's.
// Kept on the "Control" object.
public class BuildingListSolar : MonoBehaviour
{
    public All all = new All();

    [Serializable]
    public class All
    {
        public List<Building_Solar> data = new List<Building_Solar>();
    }

    [Serializable]
    public class Building_Solar : BuildingList.Building
    {
    }
}
