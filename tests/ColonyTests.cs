/*
 * Builds one setup and checks how IndefinBuildingList reads the place and counts buildings. The
 * setup puts the player on 地球's surface with map 0, adds a second star 天狼星 ahead of 太阳, gives 矿场
 * science levels, and puts three surface kinds and one space kind on Control. xUnit makes a new
 * instance for each test, so every test starts from this state. Each test may change GlobalEco or
 * the moon first, then calls CallAwake before checking.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ColonyTests : Scene
{
    readonly GlobalEco eco;
    /// <summary>
    /// Kept so that a test can add buffs or buildings to the moon before CallAwake.
    /// </summary>
    readonly MapList.Satellite_List moon;
    readonly BuildingList buildings;
    readonly BuildingListSolar solarBuildings;
    readonly IndefinBuildingList colony;

    public ColonyTests()
    {
        GameObject global = Make("GlobalEco");
        eco = global.AddComponent<GlobalEco>();
        eco.NowWhereAre = "星球地表";
        eco.NowWhereAreAcutally = "地球地表";
        eco.NowMapListIndex = 0;

        moon = new MapList.Satellite_List
        {
            satellite_name = "月球",
            satellite_class = "真空陆地星",
            buff_data = { Buff("氦-3", true) },
            building_data = { Space("矿场"), Space("研究所") },
        };
        MapList.Data data = global.AddComponent<MapList>().all.data;
        // Its planet has a 矿场 that GetSolarIndex on 太阳 must not count.
        data.sun_data.Add(new MapList.Sun_List
        {
            sun_name = "天狼星",
            planet_data = { new MapList.Planet_List { planet_name = "天狼一", building_data = { Space("矿场") } } },
        });
        data.sun_data.Add(new MapList.Sun_List
        {
            sun_name = "太阳",
            sun_class = "黄矮星",
            building_data = { Space("太空站"), Space("太空站") },
            planet_data =
            {
                new MapList.Planet_List
                {
                    planet_name = "地球",
                    planet_class = "温带陆地星",
                    buff_data = { Buff("与我们相似的邻居", true), Buff("远古战争的痕迹", true), Buff("陨石撞击", false) },
                    building_data = { Space("矿场") },
                    satellite_data = { moon },
                },
            },
        });
        // Map 0 holds 矿场 twice, 农场 once, and 未知, which matches no kind and adds nothing, so the
        // counts are 2, 1, 0, 0.
        data.planet_data.Add(new MapList.Planet
        {
            chunk =
            {
                new MapList.Chunk { building_position = { Placed("矿场"), Placed("农场") } },
                new MapList.Chunk { building_position = { Placed("矿场"), Placed("未知") } },
            },
        });
        data.science_data.buildingsciences.Add(new MapList.BuildingScience { BuildingName = "矿场", OutputLevel = 5, ConsumeLevel = 3 });

        GameObject control = Make("Control");
        buildings = control.AddComponent<BuildingList>();
        solarBuildings = control.AddComponent<BuildingListSolar>();
        control.AddComponent<BuildingInform>().building_data = new[]
        {
            new List { name = "矿场", everyMonth = { IronGetEver = 10, IronTranEver = 3, EnergyGetEver = -2 }, MineNeedRate = 0.3f, WindNeedRate = 0.25f },
            new List { name = "农场", everyMonth = { FoodGetEver = 10 }, OxygenNeedRate = 0.5f, SoilNeedRate = 0.4f, PeopleGetMax = 4, PopNeed = 2 },
            new List { name = "研究所", everyMonth = { SciencePointGetEver = 5, BytePointGetEver = 10 } },
        };
        control.AddComponent<BuildingInformSolar>().building_data_Solar = new[]
        {
            new List_Solar { name = "太空站", everyMonth = { IronGetEver = 10 }, PeopleGetMax = 6 },
        };
        colony = control.AddComponent<IndefinBuildingList>();
    }

    static MapList.Planet_Buff Buff(string name, bool active)
    {
        return new MapList.Planet_Buff { BuffName = name, BuffDiscribe = name + "的描述", BuffActive = active };
    }

    static MapList.Space_Building Space(string name)
    {
        return new MapList.Space_Building { BuildingName = name };
    }

    static MapList.Building_Position Placed(string name)
    {
        return new MapList.Building_Position { buildingname = name };
    }

    /// <summary>
    /// Single throws unless the name appears exactly once, so each use also checks the rebuilt list
    /// holds no duplicate.
    /// </summary>
    BuildingList.Building Building(string name)
    {
        return buildings.all.data.Single(b => b.buildingname == name);
    }

    /// <summary>
    /// Surface kinds in BuildingInform order, then the one space kind: 矿场, 农场, 研究所, 太空站.
    /// </summary>
    int[] Counts()
    {
        return buildings.all.data.Concat(solarBuildings.all.data).Select(b => b.builidingcount).ToArray();
    }

    [Fact]
    public void CallAwakeRatesThePlanetAndRebuildsTheBuildingList()
    {
        colony.CallAwake();

        Assert.Equal(("太阳", "黄矮星", "温带陆地星"), (colony.SolarName, colony.SolarClass, colony.PlanetClass));
        Assert.Equal(new[] { 0.1f, 1f, 0.8f, 0.5f, 0.5f }, new[] { colony.WaterRate, colony.OxygenRate, colony.SoilRate, colony.WindRate, colony.SunRate });
        // Of this 0.6, 0.1 comes from 远古战争的痕迹 (the off-surface test keeps just that 0.1), leaving
        // 0.5 from the planet class.
        Assert.Equal(0.6f, colony.MineRate, 5);
        Assert.Equal(0.2f, colony.SpeicalRate, 5);
        Assert.False(colony.DaQiHuDun);
        Assert.Equal("与我们相似的邻居:与我们相似的邻居的描述\n奇异提升了: 20%\n远古战争的痕迹:远古战争的痕迹的描述\n矿脉提升了: 10%\n", colony.Discribe);

        // Iron: 10 x mine 0.6 / 0.3 x wind 0.5 / 0.25 x level 5 (1.2) = 48. Energy upkeep: only
        // the consume level 3 (0.98^2). Transport is not scaled.
        Assert.Equal(new[] { "矿场", "农场", "研究所" }, buildings.all.data.Select(b => b.buildingname));
        Assert.Equal(48f, Building("矿场").oneironoutput, 4);
        Assert.Equal(-2f * 0.9604f, Building("矿场").oneenergyoutput, 4);
        Assert.Equal(3f, Building("矿场").oneirontran);
        // Food and people: x oxygen 1 / 0.5 x soil 0.8 / 0.4.
        Assert.Equal(40f, Building("农场").onefoodoutput, 4);
        // People max takes the same factors as food, 4 x 2 x 2 = 16, while the need stays at 2.
        Assert.Equal(16f, Building("农场").onepopmax, 4);
        Assert.Equal(2f, Building("农场").onepopneed);
        // Science and bytes: x (1 + 0.2).
        Assert.Equal(6f, Building("研究所").onescienceoutput, 4);
        Assert.Equal(12f, Building("研究所").onebyteoutput, 4);
        Assert.All(buildings.all.data, b => Assert.Equal(0, b.builidingcount));

        // The station keeps its base values; no place rate scales it.
        BuildingListSolar.Building_Solar station = Assert.Single(solarBuildings.all.data);
        Assert.Equal(("太空站", 10f, 6f, 0), (station.buildingname, station.oneironoutput, station.onepopmax, station.builidingcount));
    }

    [Fact]
    public void AMoonTakesItsClassTraitsAndShield()
    {
        eco.NowWhereAreAcutally = "月球地表";
        moon.building_data.Add(Space("巨构-大气护盾"));
        moon.buff_data.Add(Buff("液化天然气", true));

        colony.CallAwake();

        Assert.Equal(("太阳", "真空陆地星"), (colony.SolarName, colony.PlanetClass));
        // The moon's 巨构-大气护盾 sets the shield flag.
        Assert.True(colony.DaQiHuDun);
        Assert.Equal(new[] { 0f, 1f, 0.2f, 1f, 2f }, new[] { colony.WaterRate, colony.OxygenRate, colony.SoilRate, colony.WindRate, colony.SunRate });
        Assert.Equal(2.1f, colony.MineRate, 5);
        Assert.True(colony.H3);
        Assert.True(colony.Gas);
        // The two presence lines use different colons, a full-width one after 氦-3 and ': ' after
        // 液化天然气, and the expected text must match each as written.
        Assert.Equal("氦-3:氦-3的描述\n矿脉提升了: 10%\n氦-3：存在\n液化天然气:液化天然气的描述\n液化天然气: 存在\n", colony.Discribe);
    }

    [Fact]
    public void OffTheSurfaceOnlyTraitsChangeTheRates()
    {
        // Any value but 星球地表 counts as off the surface: the five rates drop to 0, while the traits
        // still give mine 0.1 and special 0.2.
        eco.NowWhereAre = "太空";

        colony.CallAwake();

        Assert.Equal("温带陆地星", colony.PlanetClass);
        Assert.Equal(new[] { 0f, 0f, 0f, 0f, 0f }, new[] { colony.WaterRate, colony.OxygenRate, colony.SoilRate, colony.WindRate, colony.SunRate });
        Assert.Equal(0.1f, colony.MineRate, 5);
        Assert.Equal(0.2f, colony.SpeicalRate, 5);
    }

    [Fact]
    public void GetIndexCountsTheBuildingsInTheCurrentMapsChunks()
    {
        colony.CallAwake();
        colony.GetIndex();

        Assert.Equal(new[] { 2, 1, 0, 0 }, Counts());
    }

    [Fact]
    public void GetIndexWithNoMapChangesNothing()
    {
        colony.CallAwake();
        // 999 means no map, so GetIndex leaves every count at 0.
        eco.NowMapListIndex = 999;
        colony.GetIndex();

        Assert.Equal(new[] { 0, 0, 0, 0 }, Counts());
    }

    [Fact]
    public void GetSolarIndexCountsTheStarsSystemAfresh()
    {
        colony.CallAwake();
        // GetSolarIndex recounts from 0, so this 农场 is dropped.
        colony.PutInData("农场");
        eco.NowWhereAreAcutally = "太阳";

        colony.GetSolarIndex();

        // The star's own stations, then the planet's and moon's buildings; 天狼星's are not counted.
        Assert.Equal(new[] { 2, 0, 1, 2 }, Counts());
    }

    [Fact]
    public void PuttingAndRemovingChangesOnlyThatBuildingsCount()
    {
        colony.CallAwake();
        colony.PutInData("矿场");
        colony.PutInData("矿场");
        colony.RemoveData("矿场");
        colony.PutInData_Solar("太空站");
        Assert.Equal(new[] { 1, 0, 0, 1 }, Counts());

        // Names that match no kind neither throw nor change any count.
        colony.PutInData("未知");
        colony.PutInData_Solar("未知");
        colony.RemoveData("未知");
        Assert.Equal(new[] { 1, 0, 0, 1 }, Counts());
    }
}
