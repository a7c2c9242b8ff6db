using System;
using System.Collections.Generic;
using UnityEngine;

// The buildings of the current place: what one of each gives a month, and how many stand.
// Kept on the "Control" object and rebuilt by IndefinBuildingList.CallAwake.
public class BuildingList : MonoBehaviour
{
    public All all = new All();

    [Serializable]
    public class All
    {
        public List<Building> data = new List<Building>();
    }

    [Serializable]
    public class Building
    {
        public string buildingname;
        public int builidingcount;
        public float oneironoutput;
        public float oneirontran;
        public float oneenergyoutput;
        public float oneenergytran;
        public float onefoodoutput;
        public float onefoodtran;
        public float onepopmax;
        public float onefakepopoutput;
        public float onefakepopmax;
        public float onepopneed;
        public float onepropopneed;
        public float onescienceoutput;
        public float onebyteoutput;
        public float onealloyoutput;
        public float oneadminoutput;
        public float onemoneyoutput;
    }
}
