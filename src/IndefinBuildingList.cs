/*
 * Builds the production table of buildings for the body the player is currently on, and keeps
 * building counts in that table. CallAwake finds that body in MapList from GlobalEco's location
 * string and sets planet rates from the body's class, a shield building and its active buffs. It
 * then scales each BuildingInform template by those rates and by research levels, and rebuilds
 * BuildingList, plus BuildingListSolar when present, with zero counts. The counting methods then
 * fill in or adjust those counts. All of them use references cached by CallAwake, so CallAwake
 * must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IndefinBuildingList : MonoBehaviour
{
    /// <summary>
    /// Planet multipliers. The six from WaterRate to MineRate are set by the class switch in
    /// CallAwake and then shifted by buffs. Each is later divided by a building's matching need
    /// rate, so a rate equal to the need rate leaves output unchanged.
    /// </summary>
    public float WaterRate;
    public float OxygenRate;
    public float SoilRate;
    public float WindRate;
    public float SunRate;
    public float MineRate;
    /// <summary>
    /// Only buffs add to or reset this value; the class switch does not set it. It starts from
    /// whatever it held before CallAwake and is applied as a factor of (1 + SpeicalRate) to science
    /// and byte output.
    /// </summary>
    public float SpeicalRate;

    public string PlanetName;
    public string PlanetClass;
    public string SolarName;
    public string SolarClass;
    /// <summary>
    /// CallAwake appends one line per active buff and one per effect. This class only ever appends
    /// to it and never clears it.
    /// </summary>
    public string Discribe;
    /// <summary>
    /// True when the current body has a building named "巨构-大气护盾". It then forces OxygenRate and
    /// WindRate to 1 before buffs apply. Nothing in this class sets it back to false.
    /// </summary>
    public bool DaQiHuDun; 
    /// <summary>
    /// H3 and Gas are set to true only by the "氦-3" and "液化天然气" buffs, and are never cleared here.
    /// </summary>
    public bool H3;
    public bool Gas;

    /// <summary>
    /// Scene objects found by name in CallAwake. The other methods dereference them, so they are
    /// null until CallAwake has run.
    /// </summary>
    GameObject globaleco;
    GameObject control;

    GlobalEco gge;


    /// <summary>
    /// The buff list of the matched planet or satellite, taken from MapList. It is left unchanged
    /// when no body matches the current location.
    /// </summary>
    public List<MapList.Planet_Buff> buffdata;

    int NowChunkListIndex;

    /// <summary>
    /// Works in a fixed order: find the star, then the body with its buffs and shield, then the
    /// class rates, the shield override, the buffs, and finally the building scaling. Each stage
    /// reads fields written by the stage before it, so reordering the stages changes the results.
    /// </summary>
    public void CallAwake()
    {
        globaleco = GameObject.Find("GlobalEco");
        control= GameObject.Find("Control");

        gge = GameObject.Find("GlobalEco").GetComponent<GlobalEco>();
        // Compared below against each planet and satellite name with "地表" appended. Only an exact
        // string match counts.
        string NowWhere = gge.NowWhereAreAcutally; 
        
        // First pass, to find the star that owns the current body. Each break leaves only the
        // innermost loop, so the search goes on through later stars and the last match wins. If
        // nothing matches, SolarName and SolarClass keep their earlier values.
        foreach (MapList.Sun_List Sun in globaleco.GetComponent<MapList>().all.data.sun_data)
        {
            foreach (MapList.Planet_List Planet in Sun.planet_data)
            {
                if (Planet.planet_name + "地表" == NowWhere)
                {
                    SolarName = Sun.sun_name;
                    SolarClass = Sun.sun_class;
                    Debug.Log(SolarName);
                    break;
                }

                // Reached only when the planet itself did not match, because a planet match breaks
                // out of the planet loop before its satellites are checked.
                foreach (MapList.Satellite_List Satellite in Planet.satellite_data)
                { 
                    if (Satellite.satellite_name + "地表" == NowWhere)
                    {
                        SolarName = Sun.sun_name;
                        SolarClass = Sun.sun_class;
                        Debug.Log(SolarName);
                        break;
                    }
                }
            }
        }

        // Second pass, limited to stars named SolarName, to take the matching planet's or
        // satellite's class and buff list. If two stars share that name, both are searched and the
        // later match overwrites the earlier one.
        foreach (MapList.Sun_List Sun in globaleco.GetComponent<MapList>().all.data.sun_data)
        {
            if (Sun.sun_name == SolarName)
            {
                foreach (MapList.Planet_List Planet in Sun.planet_data)
                {
                    if (Planet.planet_name + "地表" == NowWhere)
                    {
                        PlanetClass = Planet.planet_class;
                        buffdata = Planet.buff_data;

                        // Only the current body's own building_data is searched. A shield on
                        // another body of the same star does not set the flag.
                        foreach (MapList.Space_Building BD in Planet.building_data)
                        {
                            if (BD.BuildingName == "巨构-大气护盾")
                            {
                                DaQiHuDun = true;
                                break;
                            }
                        }
                        break;
                    }
                    // As in the first pass, this runs only for planets that did not match
                    // themselves.
                    foreach (MapList.Satellite_List Satellite in Planet.satellite_data)
                    {
                        if (Satellite.satellite_name + "地表" == NowWhere)
                        {
                            PlanetClass = Satellite.satellite_class;
                            buffdata = Satellite.buff_data;
                            foreach (MapList.Space_Building BD in Satellite.building_data)
                            {
                                if (BD.BuildingName == "巨构-大气护盾")
                                {
                                    DaQiHuDun = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }

        // Class rates apply only when NowWhereAre is "星球地表". Otherwise, or for a class the switch
        // does not list, the six rates keep their previous values and only buffs change them.
        if(gge.NowWhereAre == "星球地表")
        {
            // Each case assigns all six base rates. A rate of 0 zeroes any output whose building
            // needs that rate; a rate of 2 doubles it when the building's need rate is 1.
            switch (PlanetClass)
            {
                case "温带陆地星":
                    WaterRate = 0.1f;
                    OxygenRate = 1f;
                    SoilRate = 0.8f;
                    WindRate = 0.5f;
                    SunRate = 0.5f;
                    MineRate = 0.5f;
                    break;
                case "温带大洲星":
                    WaterRate = 0.6f;
                    OxygenRate = 1f;
                    SoilRate = 0.4f;
                    WindRate = 0.5f;
                    SunRate = 0.5f;
                    MineRate = 0.4f;
                    break;
                case "温带群岛星":
                    WaterRate = 0.8f;
                    OxygenRate = 1f;
                    SoilRate = 0.2f;
                    WindRate = 0.6f;
                    SunRate = 0.5f;
                    MineRate = 0.2f;
                    break;
                case "温带海洋星":
                    WaterRate = 1f;
                    OxygenRate = 1f;
                    SoilRate = 0.1f;
                    WindRate = 0.8f;
                    SunRate = 0.5f;
                    MineRate = 0.1f;
                    break;
                case "热带森林星":
                    WaterRate = 0.4f;
                    OxygenRate = 1f;
                    SoilRate = 0.4f;
                    WindRate = 0.5f;
                    SunRate = 0.8f;
                    MineRate = 0.8f;
                    break;
                case "热带雨林星":
                    WaterRate = 0.6f;
                    OxygenRate = 1f;
                    SoilRate = 0.4f;
                    WindRate = 0.5f;
                    SunRate = 0.8f;
                    MineRate = 0.4f;
                    break;
                case "热带群岛星":
                    WaterRate = 0.8f;
                    OxygenRate = 1f;
                    SoilRate = 0.6f;
                    WindRate = 0.6f;
                    SunRate = 0.8f;
                    MineRate = 0.2f;
                    break;
                case "热带海洋星":
                    WaterRate = 1f;
                    OxygenRate = 1f;
                    SoilRate = 0.2f;
                    WindRate = 0.8f;
                    SunRate = 0.8f;
                    MineRate = 0.1f;
                    break;
                case "寒带陆地星":
                    WaterRate = 0.4f;
                    OxygenRate = 0.6f;
                    SoilRate = 0.4f;
                    WindRate = 0.5f;
                    SunRate = 0.5f;
                    MineRate = 0.4f;
                    break;
                case "寒带大洲星":
                    WaterRate = 0.6f;
                    OxygenRate = 0.6f;
                    SoilRate = 0.4f;
                    WindRate = 0.5f;
                    SunRate = 0.5f;
                    MineRate = 0.4f;
                    break;
                case "寒带湖泊星":
                    WaterRate = 0.8f;
                    OxygenRate = 0.4f;
                    SoilRate = 0.2f;
                    WindRate = 0.6f;
                    SunRate = 0.1f;
                    MineRate = 0.1f;
                    break;
                case "寒带冰封星":
                    WaterRate = 1f;
                    OxygenRate = 0.2f;
                    SoilRate = 0.1f;
                    WindRate = 0.8f;
                    SunRate = 0.1f;
                    MineRate = 0.1f;
                    break;
                case "真空陆地星":
                    WaterRate = 0f;
                    OxygenRate = 0f;
                    SoilRate = 0.2f;
                    WindRate = 0f;
                    SunRate = 2f;
                    MineRate = 2f;
                    break;
                case "碳气陆地星":
                    WaterRate = 0f;
                    OxygenRate = 0f;
                    SoilRate = 0.8f;
                    WindRate = 2f;
                    SunRate = 0.2f;
                    MineRate = 2f;
                    break;
            }

            // Applied after the switch and before the buffs, so buffs add on top of the forced 1.
            // For example, "寒带冰封星" with a shield and "生命痕迹" ends with OxygenRate 0.2 → 1 → 1.1.
            if (DaQiHuDun)
            {
                OxygenRate = 1f;
                WindRate = 1f;
            }
        }

        // Each active buff appends its name and description, then its effect lines. Effects are
        // additive, so buffs stack: "温带陆地星" with "远古战争的痕迹" and "晶矿洞穴" gives MineRate 0.5 + 0.1 +
        // 0.2 = 0.8. Inactive buffs and unlisted names change nothing.
        if(buffdata != null)
        {
            foreach (MapList.Planet_Buff Buff in buffdata)
            {
                if (Buff.BuffActive == true)
                {
                    Discribe = Discribe + Buff.BuffName + ":" + Buff.BuffDiscribe + "\n" ;

                    // Buffs apply in list order. Order matters for "平平无奇", which sets SpeicalRate
                    // to 0: it wipes gains made before it but not gains made after it. With "决战兵器"
                    // before it the result is 0; with "决战兵器" after it the result is 0.5.
                    if (Buff.BuffName == "与我们相似的邻居"){ SpeicalRate = SpeicalRate + 0.2f; Discribe = Discribe + "奇异提升了: 20%\n";} 
                    else if (Buff.BuffName == "远古战争的痕迹"){ MineRate = MineRate + 0.1f; Discribe = Discribe + "矿脉提升了: 10%\n";} 
                    else if (Buff.BuffName == "活跃的黄石火山"){ MineRate = MineRate + 0.1f; OxygenRate = OxygenRate - 0.1f; SpeicalRate = SpeicalRate + 0.1f; Discribe = Discribe + "矿脉提升了: 10%\n"; Discribe = Discribe + "大气降低了: 10%\n"; Discribe = Discribe + "奇异提升了: 10%\n";} 
                    else if (Buff.BuffName == "氦-3"){ MineRate = MineRate + 0.1f; H3 = true; Discribe = Discribe + "矿脉提升了: 10%\n"; Discribe = Discribe + "氦-3：存在\n";} 
                    else if (Buff.BuffName == "陨石撞击"){ MineRate = MineRate + 0.2f; SpeicalRate = SpeicalRate - 0.5f; Discribe = Discribe + "矿脉提升了: 20%\n"; Discribe = Discribe + "奇异降低了: 50%\n";} 
                    else if (Buff.BuffName == "生命痕迹"){ WaterRate = WaterRate + 0.1f;OxygenRate =  OxygenRate + 0.1f; SpeicalRate = SpeicalRate + 0.1f; Discribe = Discribe + "水分提升了: 10%\n"; Discribe = Discribe + "大气提升了: 10%\n"; Discribe = Discribe + "奇异提升了: 10%\n";} 
                    else if (Buff.BuffName == "中空地壳"){ WaterRate = WaterRate + 0.1f; OxygenRate = OxygenRate + 0.1f; SpeicalRate = SpeicalRate + 0.5f; MineRate = MineRate - 0.5f; Discribe = Discribe + "水分提升了: 10%\n"; Discribe = Discribe + "大气提升了: 10%\n"; Discribe = Discribe + "奇异提升了: 50%\n"; Discribe = Discribe + "矿脉降低了: 50%\n";} 
                    else if (Buff.BuffName == "决战兵器"){ SpeicalRate = SpeicalRate + 0.5f; Discribe = Discribe + "奇异提升了: 50%\n";} 
                    else if (Buff.BuffName == "碳素大气"){ SoilRate = SoilRate + 0.1f; Discribe = Discribe + "肥力提升了: 10%\n";} 
                    else if (Buff.BuffName == "液化天然气"){ Gas = true; Discribe = Discribe + "液化天然气: 存在\n";} 
                    else if(Buff.BuffName == "平平无奇")
                    { 
                        SpeicalRate = 0;
                        Discribe = Discribe + "奇异重设为了: 0%\n";
                    }
                    else if(Buff.BuffName == "晶矿洞穴")
                    {
                        MineRate = MineRate + 0.2f;
                        Discribe = Discribe + "矿脉提升了: 20%\n";
                    }
                    else if(Buff.BuffName == "奔流大河")
                    {
                        WaterRate = WaterRate + 0.2f;
                        MineRate = MineRate - 0.1f;
                        Discribe = Discribe + "水分提升了: 20%\n";
                        Discribe = Discribe + "矿脉降低了: 10%\n";
                    }
                    else if(Buff.BuffName == "大江东去")
                    {
                        SpeicalRate = SpeicalRate + 0.1f;
                        Discribe = Discribe + "奇异提升了: 10%\n";
                    }
                    else if(Buff.BuffName == "迷雾之岛")
                    {
                        SpeicalRate = SpeicalRate - 0.2f;
                        Discribe = Discribe + "奇异降低了: 20%\n";
                    }
                    else if(Buff.BuffName == "宝藏之岛")
                    {
                        MineRate = MineRate + 0.2f;
                        SpeicalRate = SpeicalRate + 0.2f;
                        Discribe = Discribe + "矿脉提升了: 20%\n";
                        Discribe = Discribe + "奇异提升了: 20%\n";
                    }
                    else if(Buff.BuffName == "无处落脚")
                    {
                        MineRate = MineRate - 0.1f;
                        Discribe = Discribe + "矿脉降低了: 10%\n";
                    }
                    else if(Buff.BuffName == "淡水海洋")
                    {
                        WaterRate = WaterRate + 0.5f;
                        Discribe = Discribe + "水分提升了: 50%\n";
                    }
                    else if(Buff.BuffName == "吸水根系")
                    {
                        WaterRate = WaterRate - 0.2f;
                        Discribe = Discribe + "水分降低了: 20%\n";
                    }
                    else if(Buff.BuffName == "此处有熊")
                    {
                        SpeicalRate = SpeicalRate + 0.1f;
                        Discribe = Discribe + "奇异提升了: 10%\n";
                    }
                    else if(Buff.BuffName == "绿色沙漠")
                    {
                        WaterRate = WaterRate - 0.3f;
                        Discribe = Discribe + "水分降低了: 30%\n";
                    }
                    else if(Buff.BuffName == "昆虫天堂")
                    {
                        OxygenRate = OxygenRate + 0.5f;
                        SpeicalRate = SpeicalRate + 0.1f;
                        Discribe = Discribe + "大气提升了: 50%\n";
                        Discribe = Discribe + "奇异提升了: 10%\n";
                    }
                    else if(Buff.BuffName == "孤立的海岛")
                    {
                        MineRate = MineRate - 0.1f;
                        Discribe = Discribe + "矿脉降低了: 10%\n";
                    }
                    else if(Buff.BuffName == "可口的水果")
                    {
                        SoilRate = SoilRate + 0.2f;
                        Discribe = Discribe + "肥力提升了: 20%\n";
                    }
                    else if(Buff.BuffName == "风暴")
                    {
                        WindRate = WindRate + 0.2f;
                        MineRate = MineRate - 0.5f;
                        Discribe = Discribe + "风力提升了: 20%\n";
                        Discribe = Discribe + "矿脉降低了: 50%\n";
                    }
                    else if(Buff.BuffName == "二维海洋文明")
                    {
                        SpeicalRate = SpeicalRate + 0.1f;
                        Discribe = Discribe + "奇异提升了: 10%\n";
                    }
                    else if(Buff.BuffName == "冻结的地下水")
                    {
                        WaterRate = WaterRate - 0.1f;
                        Discribe = Discribe + "水分降低了: 10%\n";
                    }
                    else if(Buff.BuffName == "化石遗骸")
                    {
                        SpeicalRate = SpeicalRate + 0.1f;
                        Discribe = Discribe + "奇异提升了: 10%\n";
                    }
                    else if(Buff.BuffName == "冰河世纪")
                    {
                        WaterRate = WaterRate - 0.1f;
                        Discribe = Discribe + "水分降低了: 10%\n";
                    }
                    else if(Buff.BuffName == "长毛哺乳类")
                    {
                        SoilRate = SoilRate + 0.1f;
                        Discribe = Discribe + "肥力增加了: 10%\n";
                    }
                    else if(Buff.BuffName == "咸水湖")
                    {
                        WaterRate = WaterRate - 0.2f;
                        Discribe = Discribe + "水分降低了: 20%\n";
                    }
                    else if(Buff.BuffName == "无机盐结晶")
                    {
                        MineRate = MineRate + 0.2f;
                        Discribe = Discribe + "矿脉提升了: 20%\n";
                    }
                    else if(Buff.BuffName == "千里冰封")
                    {
                        MineRate = MineRate - 0.2f;
                        Discribe = Discribe + "矿脉降低了: 20%\n";
                    }
                    else if(Buff.BuffName == "冰下生命")
                    {
                        SpeicalRate = SpeicalRate + 0.1f;
                        Discribe = Discribe + "奇异提升了: 10%\n";
                    }
                }
            }
        }

        // Buildingdata is the list held inside BuildingList itself, so the Clear and Add calls
        // below change BuildingList directly.
        List<BuildingList.Building> Buildingdata = control.GetComponent<BuildingList>().all.data;
        // Templates whose outputs are rescaled and written back onto each entry below, then copied
        // into a new BuildingList row.
        List[] BID = control.GetComponent<BuildingInform>().building_data;
        // Research entries keyed by building name, each giving an output level and a consume
        // level.
        List<MapList.BuildingScience> scindata = globaleco.GetComponent<MapList>().all.data.science_data.buildingsciences;

        Buildingdata.Clear();
        // Each template goes through planet-rate scaling, then the SpeicalRate factor, then
        // research levels. It is then copied into a row with count 0, and the counting methods
        // fill in that count later.
        foreach (List BI in BID)
        {
            //计算建筑效率
            int OutputMutiLevel = 1;
            // Both levels are reassigned before use inside a research match. A building with no
            // matching entry therefore gets no research scaling at all.
            int OutputConsumeLevel = 1;

            // Planet scaling: for each non-zero need rate, non-negative outputs are multiplied by
            // (planet rate ÷ need rate), while negative values (consumption) stay as they are. For
            // example, WaterRate 0.1 with WaterNeedRate 0.5 gives 0.2, so food 10 becomes 2. A
            // need rate of 0 skips the factor and avoids a division by zero.
            if(BI.WaterNeedRate != 0)
            {
                if (BI.everyMonth.IronGetEver >= 0)
                {
                    BI.everyMonth.IronGetEver = BI.everyMonth.IronGetEver * (WaterRate / BI.WaterNeedRate);
                }

                if (BI.everyMonth.EnergyGetEver >= 0)
                {
                    BI.everyMonth.EnergyGetEver = BI.everyMonth.EnergyGetEver * (WaterRate / BI.WaterNeedRate);
                }

                if(BI.everyMonth.FoodGetEver >= 0)
                {
                    BI.everyMonth.FoodGetEver = BI.everyMonth.FoodGetEver * (WaterRate / BI.WaterNeedRate);
                }
            }

            // Oxygen and soil scale food and PeopleGetMax but not iron or energy. Water, wind, sun
            // and mine scale iron, energy and food.
            if(BI.OxygenNeedRate != 0)
            {
                if(BI.everyMonth.FoodGetEver >= 0)
                {
                    BI.everyMonth.FoodGetEver = BI.everyMonth.FoodGetEver * (OxygenRate / BI.OxygenNeedRate);
                }

                if (BI.PeopleGetMax >= 0)
                {
                    BI.PeopleGetMax = BI.PeopleGetMax * (OxygenRate / BI.OxygenNeedRate);
                }
            }

            if (BI.SoilNeedRate != 0)
            {
                if (BI.everyMonth.FoodGetEver >= 0)
                {
                    BI.everyMonth.FoodGetEver = BI.everyMonth.FoodGetEver * (SoilRate / BI.SoilNeedRate);
                }

                if (BI.PeopleGetMax >= 0)
                {
                    BI.PeopleGetMax = BI.PeopleGetMax * (SoilRate / BI.SoilNeedRate);
                }
            }

            if (BI.WindNeedRate != 0)
            {
                if (BI.everyMonth.IronGetEver >= 0)
                {
                    BI.everyMonth.IronGetEver = BI.everyMonth.IronGetEver * (WindRate / BI.WindNeedRate);
                }

                if (BI.everyMonth.EnergyGetEver >= 0)
                {
                    BI.everyMonth.EnergyGetEver = BI.everyMonth.EnergyGetEver * (WindRate / BI.WindNeedRate);
                }

                if (BI.everyMonth.FoodGetEver >= 0)
                {
                    BI.everyMonth.FoodGetEver = BI.everyMonth.FoodGetEver * (WindRate / BI.WindNeedRate);
                }
            }

            if (BI.SunNeedRate != 0)
            {
                if (BI.everyMonth.IronGetEver >= 0)
                {
                    BI.everyMonth.IronGetEver = BI.everyMonth.IronGetEver * (SunRate / BI.SunNeedRate);
                }

                if (BI.everyMonth.EnergyGetEver >= 0)
                {
                    BI.everyMonth.EnergyGetEver = BI.everyMonth.EnergyGetEver * (SunRate / BI.SunNeedRate);
                }

                if (BI.everyMonth.FoodGetEver >= 0)
                {
                    BI.everyMonth.FoodGetEver = BI.everyMonth.FoodGetEver * (SunRate / BI.SunNeedRate);
                }
            }

            if (BI.MineNeedRate != 0)
            {
                if (BI.everyMonth.IronGetEver >= 0)
                {
                    BI.everyMonth.IronGetEver = BI.everyMonth.IronGetEver * (MineRate / BI.MineNeedRate);
                }

                if (BI.everyMonth.EnergyGetEver >= 0)
                {
                    BI.everyMonth.EnergyGetEver = BI.everyMonth.EnergyGetEver * (MineRate / BI.MineNeedRate);
                }

                // Food can collect all six factors. With every need rate at 1 on "温带陆地星", food 10
                // becomes 10 × 0.1 × 1 × 0.8 × 0.5 × 0.5 × 0.5 = 0.1.
                if (BI.everyMonth.FoodGetEver >= 0)
                {
                    BI.everyMonth.FoodGetEver = BI.everyMonth.FoodGetEver * (MineRate / BI.MineNeedRate);
                }
            }

            // SpeicalRate works as a bonus on a base of 1: 0.2 gives ×1.2, and -0.5 halves the
            // output. It affects only non-negative science and byte output.
            if (BI.everyMonth.SciencePointGetEver >= 0)
            {

                BI.everyMonth.SciencePointGetEver = BI.everyMonth.SciencePointGetEver * (1 + SpeicalRate);
            }

            if (BI.everyMonth.BytePointGetEver >= 0)
            {
                BI.everyMonth.BytePointGetEver = BI.everyMonth.BytePointGetEver * (1 + SpeicalRate);
            }

            // Every research entry whose name equals this building's name is applied, so duplicate
            // entries compound their factors.
            foreach (MapList.BuildingScience sci in scindata)
            {
                if (sci.BuildingName == BI.name)
                {
                    OutputMutiLevel = sci.OutputLevel;
                    OutputConsumeLevel = sci.ConsumeLevel;

                    if (BI.everyMonth.IronGetEver >= 0)
                    {
                        // Positive amounts gain 5% per output level above 1. Level 1 gives x1.0
                        // and level 5 gives x1.2.
                        BI.everyMonth.IronGetEver = BI.everyMonth.IronGetEver * (OutputMutiLevel * 0.05f + 0.95f);
                    }
                    else
                    {
                        // Negative amounts are consumption and shrink by 2% per consume level
                        // above 1. Level 3 gives 0.98² ≈ 0.96, so -10 becomes about -9.6. Math.Pow
                        // works in double, hence the cast back to float.
                        BI.everyMonth.IronGetEver = (float)(BI.everyMonth.IronGetEver * Math.Pow(0.98f, (OutputConsumeLevel - 1)));
                    }

                    if (BI.everyMonth.EnergyGetEver >= 0)
                    {
                        BI.everyMonth.EnergyGetEver = BI.everyMonth.EnergyGetEver * (OutputMutiLevel * 0.05f + 0.95f);
                    }
                    else
                    {
                        BI.everyMonth.EnergyGetEver = (float)(BI.everyMonth.EnergyGetEver * Math.Pow(0.98f, (OutputConsumeLevel - 1)));
                    }

                    if (BI.everyMonth.FoodGetEver >= 0)
                    {
                        BI.everyMonth.FoodGetEver = BI.everyMonth.FoodGetEver * (OutputMutiLevel * 0.05f + 0.95f);
                    }
                    else
                    {
                        BI.everyMonth.FoodGetEver = (float)(BI.everyMonth.FoodGetEver * Math.Pow(0.98f, (OutputConsumeLevel - 1)));
                    }

                    if (BI.everyMonth.SciencePointGetEver >= 0)
                    {
                        BI.everyMonth.SciencePointGetEver = BI.everyMonth.SciencePointGetEver * (OutputMutiLevel * 0.05f + 0.95f);
                    }
                    else
                    {
                        BI.everyMonth.SciencePointGetEver = (float)(BI.everyMonth.SciencePointGetEver * Math.Pow(0.98f, (OutputConsumeLevel - 1)));
                    }

                    if (BI.everyMonth.BytePointGetEver >= 0)
                    {
                        BI.everyMonth.BytePointGetEver = BI.everyMonth.BytePointGetEver * (OutputMutiLevel * 0.05f + 0.95f);
                    }
                    else
                    {
                        BI.everyMonth.BytePointGetEver = (float)(BI.everyMonth.BytePointGetEver * Math.Pow(0.98f, (OutputConsumeLevel - 1)));
                    }

                    // Admin, alloy and money outputs get research scaling only; planet rates and
                    // SpeicalRate never touch them.
                    if (BI.everyMonth.AdminPointGetEver >= 0)
                    {
                        BI.everyMonth.AdminPointGetEver = BI.everyMonth.AdminPointGetEver * (OutputMutiLevel * 0.05f + 0.95f);
                    }
                    else
                    {
                        BI.everyMonth.AdminPointGetEver = (float)(BI.everyMonth.AdminPointGetEver * Math.Pow(0.98f, (OutputConsumeLevel - 1)));
                    }

                    if (BI.everyMonth.AlloyPointGetEver >= 0)
                    {
                        BI.everyMonth.AlloyPointGetEver = BI.everyMonth.AlloyPointGetEver * (OutputMutiLevel * 0.05f + 0.95f);
                    }
                    else
                    {
                        BI.everyMonth.AlloyPointGetEver = (float)(BI.everyMonth.AlloyPointGetEver * Math.Pow(0.98f, (OutputConsumeLevel - 1)));
                    }

                    if (BI.everyMonth.MoneyPointGetEver >= 0)
                    {
                        BI.everyMonth.MoneyPointGetEver = BI.everyMonth.MoneyPointGetEver * (OutputMutiLevel * 0.05f + 0.95f);
                    }
                    else
                    {
                        BI.everyMonth.MoneyPointGetEver = (float)(BI.everyMonth.MoneyPointGetEver * Math.Pow(0.98f, (OutputConsumeLevel - 1)));
                    }
                }
            }

            // The row takes the scaled values. Transfer amounts, fake population and pop needs are
            // copied unscaled. builidingcount starts at 0 and is filled in by GetIndex,
            // GetSolarIndex or PutInData.
            Buildingdata.Add(new BuildingList.Building()
            {
                buildingname = BI.name,
                builidingcount = 0,
                oneironoutput = BI.everyMonth.IronGetEver,
                oneirontran = BI.everyMonth.IronTranEver,
                oneenergyoutput = BI.everyMonth.EnergyGetEver,
                oneenergytran = BI.everyMonth.EnergyTranEver,
                onefoodoutput = BI.everyMonth.FoodGetEver,
                onefoodtran = BI.everyMonth.FoodTranEver,
                onepopmax = BI.PeopleGetMax,
                onefakepopoutput = BI.everyMonth.FakePopGetEver,
                onefakepopmax = BI.FakePeopleGetMax,
                onepopneed = BI.PopNeed,
                onepropopneed = BI.ProPopNeed,
                onescienceoutput = BI.everyMonth.SciencePointGetEver,
                onebyteoutput = BI.everyMonth.BytePointGetEver,
                onealloyoutput = BI.everyMonth.AlloyPointGetEver,
                oneadminoutput = BI.everyMonth.AdminPointGetEver,
                onemoneyoutput = BI.everyMonth.MoneyPointGetEver,

            }
            );
        }

        // Runs only when Control has a BuildingInformSolar component. The block also reads
        // BuildingListSolar from Control, so that component must be there too.
        if (control.GetComponent<BuildingInformSolar>())
        {
            List<BuildingListSolar.Building_Solar> Buildingdata_Solar = control.GetComponent<BuildingListSolar>().all.data;
            List_Solar[] BSD = control.GetComponent<BuildingInformSolar>().building_data_Solar;

            // Solar rows are rebuilt straight from their templates, with no rate or research
            // scaling and with counts reset to 0.
            Buildingdata_Solar.Clear();

            foreach (List_Solar BS in BSD)
            {
                Buildingdata_Solar.Add(new BuildingListSolar.Building_Solar()
                {
                    buildingname = BS.name,
                    builidingcount = 0,
                    oneironoutput = BS.everyMonth.IronGetEver,
                    oneirontran = BS.everyMonth.IronTranEver,
                    oneenergyoutput = BS.everyMonth.EnergyGetEver,
                    oneenergytran = BS.everyMonth.EnergyTranEver,
                    onefoodoutput = BS.everyMonth.FoodGetEver,
                    onefoodtran = BS.everyMonth.FoodTranEver,
                    onepopmax = BS.PeopleGetMax,
                    onefakepopoutput = BS.everyMonth.FakePopGetEver,
                    onefakepopmax = BS.FakePeopleGetMax,
                    onepopneed = BS.PopNeed,
                    onepropopneed = BS.ProPopNeed,
                    onescienceoutput = BS.everyMonth.SciencePointGetEver,
                    onebyteoutput = BS.everyMonth.BytePointGetEver,
                    onealloyoutput = BS.everyMonth.AlloyPointGetEver,
                    oneadminoutput = BS.everyMonth.AdminPointGetEver,
                    onemoneyoutput = BS.everyMonth.MoneyPointGetEver
                }
                );
            }
        }
    }



    //计算建筑数目
    public void GetIndex ()
    {
        // Counts buildings placed on the chunks of planet_data[gge.NowMapListIndex]; an index of
        // 999 skips counting. It does not zero counts first, so it adds to whatever totals exist.
        // A placed name counts only if BuildingInform lists it, and counts once for each template
        // with that name.
        Debug.Log("执行建筑数量计算");

        // This local variable hides the control field; gge still has to come from CallAwake.
        GameObject control = GameObject.Find("Control");

        if (gge.NowMapListIndex != 999)
        {
            List<MapList.Planet> Planetdata = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.planet_data;
            List[] BID = control.GetComponent<BuildingInform>().building_data;

            foreach (MapList.Chunk Chunk in Planetdata[gge.NowMapListIndex].chunk)
            {
                foreach (MapList.Building_Position BP in Chunk.building_position)
                {
                    foreach (List BID2 in BID)
                    {
                        if (BP.buildingname == BID2.name)
                        {
                            foreach (BuildingList.Building BLD2 in control.GetComponent<BuildingList>().all.data)
                            {
                                if (BP.buildingname == BLD2.buildingname)
                                {
                                    BLD2.builidingcount = BLD2.builidingcount + 1;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Recounts from zero for the star whose sun_name equals NowWhereAreAcutally. Buildings on the
    /// star itself go into the solar list, and buildings on every planet and satellite of that star
    /// go into BuildingList. A location that names no star leaves every count at 0.
    /// </summary>
    public void GetSolarIndex()
    {

        Debug.Log("执行建筑数量计算");

        // Read without a presence check, so Control needs a BuildingInformSolar component for this
        // method.
        List[] BID = control.GetComponent<BuildingInform>().building_data;
        List_Solar[] BIS = control.GetComponent<BuildingInformSolar>().building_data_Solar;

        string NowWhere = gge.NowWhereAreAcutally;

        List<MapList.Sun_List> Mapdata = globaleco.GetComponent<MapList>().all.data.sun_data;

        foreach (BuildingList.Building BL2 in control.GetComponent<BuildingList>().all.data)
        {
            BL2.builidingcount = 0;
        }
        
        // The solar counts are zeroed only when BuildingListSolar exists; the BuildingList counts
        // above are always zeroed.
        if (control.GetComponent<BuildingListSolar>())
        {
            foreach (BuildingListSolar.Building_Solar BL2 in control.GetComponent<BuildingListSolar>().all.data)
            {
                BL2.builidingcount = 0;
            }
        }
        
        foreach (MapList.Sun_List SD in Mapdata)
        {
            // This compares the plain star name, whereas CallAwake appends "地表" to body names
            // before comparing.
            if (SD.sun_name == NowWhere)
            {
                // Star-level buildings are matched against the solar templates only, and counted
                // into BuildingListSolar.
                foreach (MapList.Space_Building BD in SD.building_data)
                {
                    foreach (List_Solar BI in BIS)
                    {
                        if (BD.BuildingName == BI.name)
                        {
                            foreach (BuildingListSolar.Building_Solar BLS in control.GetComponent<BuildingListSolar>().all.data)
                            {
                                if(BD.BuildingName == BLS.buildingname)
                                {
                                    BLS.builidingcount = BLS.builidingcount + 1;
                                }
                            }
                        }
                    }
                }

                // Counts from all planets and satellites of the star are summed into the same
                // BuildingList rows, so the totals cover the whole system rather than one body.
                foreach (MapList.Planet_List PD in SD.planet_data)
                {
                    foreach (MapList.Space_Building BD in PD.building_data)
                    {
                        foreach (List BI in BID)
                        {
                            if (BD.BuildingName == BI.name)
                            {
                                foreach (BuildingList.Building BL2 in control.GetComponent<BuildingList>().all.data)
                                {
                                    if (BD.BuildingName == BL2.buildingname)
                                    {
                                        BL2.builidingcount = BL2.builidingcount + 1;
                                    }
                                }
                            }
                        }
                    }

                    foreach (MapList.Satellite_List SD2 in PD.satellite_data)
                    {
                        foreach (MapList.Space_Building BD in SD2.building_data)
                        {
                            foreach (List BI in BID)
                            {
                                if (BD.BuildingName == BI.name)
                                {
                                    foreach (BuildingList.Building BL2 in control.GetComponent<BuildingList>().all.data)
                                    {
                                        if (BD.BuildingName == BL2.buildingname)
                                        {
                                            BL2.builidingcount = BL2.builidingcount + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds one to every BuildingList row with this name. An unknown name changes nothing.
    /// </summary>
    public void PutInData (string buildingname)
    {
        foreach (BuildingList.Building BL2 in control.GetComponent<BuildingList>().all.data)
        {
            if (buildingname == BL2.buildingname)
            {
                BL2.builidingcount = BL2.builidingcount + 1;
            }
        }
    }

    /// <summary>
    /// Same as PutInData but for BuildingListSolar, which must exist on Control.
    /// </summary>
    public void PutInData_Solar(string buildingname)
    {
        foreach (BuildingListSolar.Building_Solar BL2 in control.GetComponent<BuildingListSolar>().all.data)
        {
            if (buildingname == BL2.buildingname)
            {
                BL2.builidingcount = BL2.builidingcount + 1;
            }
        }
    }

    /// <summary>
    /// Subtracts one from every matching row with no lower bound, so each call should match an
    /// earlier count or increment to keep totals non-negative.
    /// </summary>
    public void RemoveData(string buildingname)
    {
        foreach (BuildingList.Building BL2 in control.GetComponent<BuildingList>().all.data)
        {
            if (buildingname == BL2.buildingname)
            {
                BL2.builidingcount = BL2.builidingcount - 1;
            }
        }
    }
}
