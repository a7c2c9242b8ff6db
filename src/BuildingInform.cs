using System;
using UnityEngine;

// The kinds of surface building and their base values, set in the Inspector on "Control".
public class BuildingInform : MonoBehaviour
{
    public List[] building_data = new List[0];
}

// A surface building: a space building's values, and what it needs of the place. Each output
// is scaled by the place's rate over the need rate; a need rate of 0 means no need.
[Serializable]
public class List : List_Solar
{
    public float WaterNeedRate;
    public float OxygenNeedRate;
    public float SoilNeedRate;
    public float WindNeedRate;
    public float SunNeedRate;
    public float MineNeedRate;
}
