using System;
using UnityEngine;

// The kinds of space building and their base values, set in the Inspector on "Control".
public class BuildingInformSolar : MonoBehaviour
{
    public List_Solar[] building_data_Solar = new List_Solar[0];
}

[Serializable]
public class List_Solar
{
    public string name;
    public EveryMonth everyMonth = new EveryMonth();
    public float PeopleGetMax;
    public float FakePeopleGetMax;
    public float PopNeed;
    public float ProPopNeed;
}

// What one building gives (or, below 0, costs) each month.
[Serializable]
public class EveryMonth
{
    public float IronGetEver;
    public float IronTranEver;
    public float EnergyGetEver;
    public float EnergyTranEver;
    public float FoodGetEver;
    public float FoodTranEver;
    public float FakePopGetEver;
    public float SciencePointGetEver;
    public float BytePointGetEver;
    public float AlloyPointGetEver;
    public float AdminPointGetEver;
    public float MoneyPointGetEver;
}
