/*
 * Builds a small scene by hand, then drives the map generator and the colony scripts in turn and
 * prints what each left behind. The map part sets MapGenerator's fields, hands MapDisplay a plane
 * renderer and a mesh filter and renderer, and runs GenerateMap once per draw mode, reading back
 * the texture and mesh. The colony part fills GlobalEco and MapList with one star system and one
 * map, and gives Control its building kinds. It then calls CallAwake ahead of the counting calls,
 * because the counts are kept on the building lists that CallAwake rebuilds.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: plays Unity's part. It makes the scene objects the scripts find by name, fills their
// Inspector data, fires what the game's buttons fire, and prints what each job gave.
class Program
{
    static void Main(string[] args)
    {
        GameObject input = new GameObject("InputSeed");
        // A first command-line argument replaces the default seed text;
        // TranslateSeed.translate_seed turns text that is not a whole number into a number made
        // from its characters.
        input.AddComponent<InputField>().text = args.Length > 0 ? args[0] : "新家园";
        input.AddComponent<TranslateSeed>();

        GameObject map = new GameObject("Map Generator");
        MapGenerator generator = map.AddComponent<MapGenerator>();
        // If the texture matches the map size, the pixel (47, 23) read below is index 23 x 48 + 47
        // = 1151, the last of 48 x 24 = 1152, so a smaller map makes that read fail.
        generator.mapWidth = 48;
        generator.mapHeight = 24;
        generator.noiseScale = 12;
        generator.octaves = 4;
        generator.persistance = 0.5f;
        generator.lacunarity = 2;
        // Regions rise in height and the last ends at 1, the top of the 0..1 range that
        // Noise.GenerateNoiseMap stretches heights to, so every height has a region at or above
        // it.
        generator.regions = new[]
        {
            new TerrainType { height = 0.3f, colour = new Color(0.1f, 0.3f, 0.8f) },
            new TerrainType { height = 0.4f, colour = new Color(0.9f, 0.8f, 0.5f) },
            new TerrainType { height = 0.7f, colour = new Color(0.2f, 0.6f, 0.2f) },
            new TerrainType { height = 1f, colour = new Color(0.5f, 0.5f, 0.5f) },
        };
        MapDisplay display = map.AddComponent<MapDisplay>();
        // Each renderer gets a Material because the loop below reads sharedMaterial.mainTexture,
        // and reading it from a null material would throw.
        display.textureRender = new GameObject("Plane").AddComponent<MeshRenderer>();
        display.textureRender.sharedMaterial = new Material();
        GameObject mesh = new GameObject("Mesh");
        display.meshFilter = mesh.AddComponent<MeshFilter>();
        display.meshRenderer = mesh.AddComponent<MeshRenderer>();
        display.meshRenderer.sharedMaterial = new Material();

        // Enum.GetValues gives each draw mode once; for Mesh the texture is read from the mesh
        // renderer, and for every other mode from the plane.
        foreach (MapGenerator.DrawMode mode in Enum.GetValues(typeof(MapGenerator.DrawMode)))
        {
            generator.drawMode = mode;
            generator.GenerateMap();
            Texture2D texture = (mode == MapGenerator.DrawMode.Mesh ? display.meshRenderer : display.textureRender).sharedMaterial.mainTexture;
            Vector3 scale = display.textureRender.transform.localScale;
            Console.WriteLine($"{mode}: seed {generator.seed}, texture {texture.width}x{texture.height}, plane scale ({scale.x}, {scale.y}, {scale.z}), pixels {Pixel(texture, 5, 3)} {Pixel(texture, 30, 17)} {Pixel(texture, 47, 23)}");
        }
        // If the Mesh mode builds the mesh from the whole 48 by 24 height map through
        // MeshGenerator, this prints 1152 vertices, 47 x 23 x 2 = 2162 triangles and 1152 uv.
        Mesh terrain = display.meshFilter.sharedMesh;
        Console.WriteLine($"  terrain mesh: {terrain.vertices.Length} vertices, {terrain.triangles.Length / 3} triangles, {terrain.uv.Length} uv");

        // These values lie outside the usual ranges. OnValidate, which Unity calls after an
        // Inspector edit, then runs through SendMessage, which in this scene also reaches a
        // private method, and the next line shows what it changed.
        generator.mapWidth = 0;
        generator.lacunarity = 0.5f;
        generator.octaves = -2;
        map.SendMessage("OnValidate");
        Console.WriteLine($"OnValidate: width {generator.mapWidth}, lacunarity {generator.lacunarity}, octaves {generator.octaves}");

        // The player stands on the surface of 地球: NowWhereAreAcutally is the planet name plus 地表,
        // and map index 0 is the one map added below.
        GameObject global = new GameObject("GlobalEco");
        GlobalEco eco = global.AddComponent<GlobalEco>();
        eco.NowWhereAre = "星球地表";
        eco.NowWhereAreAcutally = "地球地表";
        eco.NowMapListIndex = 0;
        // MapList sits on the same GlobalEco object, and the entries added to this data are what
        // the colony scripts read.
        MapList.Data data = global.AddComponent<MapList>().all.data;
        data.sun_data.Add(new MapList.Sun_List
        {
            sun_name = "太阳",
            sun_class = "黄矮星",
            building_data = { new MapList.Space_Building { BuildingName = "太空站" } },
            planet_data =
            {
                new MapList.Planet_List
                {
                    // This name plus 地表 matches NowWhereAreAcutally above, so this planet's class
                    // and buffs set the place's rates.
                    planet_name = "地球",
                    planet_class = "温带大洲星",
                    buff_data =
                    {
                        new MapList.Planet_Buff { BuffName = "生命痕迹", BuffDiscribe = "地表下有微生物", BuffActive = true },
                        new MapList.Planet_Buff { BuffName = "晶矿洞穴", BuffDiscribe = "洞穴里满是晶矿", BuffActive = true },
                    },
                    building_data = { new MapList.Space_Building { BuildingName = "矿场" } },
                    satellite_data =
                    {
                        new MapList.Satellite_List
                        {
                            // The moon's 研究所 is counted only by GetSolarIndex, which counts the
                            // whole star system.
                            satellite_name = "月球",
                            satellite_class = "真空陆地星",
                            building_data = { new MapList.Space_Building { BuildingName = "研究所" } },
                        },
                    },
                },
            },
        });
        // Map 0 holds 农场 twice and 矿场 once, so GetIndex counts 农场 2 and 矿场 1.
        data.planet_data.Add(new MapList.Planet
        {
            chunk =
            {
                new MapList.Chunk { building_position = { new MapList.Building_Position { buildingname = "农场" }, new MapList.Building_Position { buildingname = "矿场" } } },
                new MapList.Chunk { building_position = { new MapList.Building_Position { buildingname = "农场" } } },
            },
        });
        // Only 矿场 has science levels, so only its output and upkeep are scaled by level after
        // CallAwake.
        data.science_data.buildingsciences.Add(new MapList.BuildingScience { BuildingName = "矿场", OutputLevel = 3, ConsumeLevel = 2 });

        GameObject control = new GameObject("Control");
        BuildingList buildings = control.AddComponent<BuildingList>();
        BuildingListSolar solarBuildings = control.AddComponent<BuildingListSolar>();
        // Surface kinds, in this order; CallAwake rebuilds BuildingList in the same order, with
        // one entry per kind and every count at 0.
        control.AddComponent<BuildingInform>().building_data = new[]
        {
            new List { name = "农场", everyMonth = { FoodGetEver = 8, EnergyGetEver = -1 }, SoilNeedRate = 0.5f, WaterNeedRate = 0.5f, PeopleGetMax = 2, PopNeed = 1 },
            new List { name = "矿场", everyMonth = { IronGetEver = 6, EnergyGetEver = -2 }, MineNeedRate = 0.5f, PopNeed = 2 },
            new List { name = "研究所", everyMonth = { SciencePointGetEver = 4, BytePointGetEver = 2, MoneyPointGetEver = -3 }, ProPopNeed = 1 },
        };
        control.AddComponent<BuildingInformSolar>().building_data_Solar = new[]
        {
            new List_Solar { name = "太空站", everyMonth = { EnergyGetEver = 10, AdminPointGetEver = 1 }, PeopleGetMax = 5 },
        };
        IndefinBuildingList colony = control.AddComponent<IndefinBuildingList>();

        // This must come first: it reads GlobalEco and MapList and rebuilds both lists, so any
        // count made before it is lost.
        colony.CallAwake();
        Console.WriteLine($"CallAwake: in {colony.SolarName} ({colony.SolarClass}), {colony.PlanetClass}: water {colony.WaterRate}, oxygen {colony.OxygenRate}, soil {colony.SoilRate}, wind {colony.WindRate}, sun {colony.SunRate}, mine {colony.MineRate}, special {colony.SpeicalRate}");
        // Discribe already ends each line with a line break, so Write is used rather than
        // WriteLine.
        Console.Write(colony.Discribe);
        foreach (BuildingList.Building b in buildings.all.data.Concat(solarBuildings.all.data))
        {
            Console.WriteLine($"  {b.buildingname}: iron {b.oneironoutput}, energy {b.oneenergyoutput}, food {b.onefoodoutput}, science {b.onescienceoutput}, bytes {b.onebyteoutput}, admin {b.oneadminoutput}, money {b.onemoneyoutput}, people max {b.onepopmax}, need {b.onepopneed}/{b.onepropopneed}");
        }

        colony.GetIndex();
        Console.WriteLine("GetIndex: " + Counts(buildings, solarBuildings));
        // From GetIndex's 农场 2, 矿场 1, 研究所 0, 太空站 0, each put adds 1 and the remove takes 1, giving
        // 1, 1, 1, 1.
        colony.PutInData("研究所");
        colony.PutInData_Solar("太空站");
        colony.RemoveData("农场");
        Console.WriteLine("PutInData 研究所, PutInData_Solar 太空站, RemoveData 农场: " + Counts(buildings, solarBuildings));
        // With a star's name as the place, GetSolarIndex counts afresh, so 农场 drops to 0, and 太空站,
        // 矿场 and 研究所 each come to 1 from the star, the planet and the moon.
        eco.NowWhereAreAcutally = "太阳";
        colony.GetSolarIndex();
        Console.WriteLine("GetSolarIndex 太阳: " + Counts(buildings, solarBuildings));
    }

    /// <summary>
    /// Pixels are stored row by row, so (x, y) is at y x width + x; red, green and blue are printed
    /// to two places.
    /// </summary>
    static string Pixel(Texture2D texture, int x, int y)
    {
        Color c = texture.GetPixel(x, y);
        return $"({c.r:0.00} {c.g:0.00} {c.b:0.00})";
    }

    /// <summary>
    /// Surface buildings first, then space ones, each as a name and a count.
    /// </summary>
    static string Counts(BuildingList buildings, BuildingListSolar solarBuildings)
    {
        return string.Join(", ", buildings.all.data.Concat(solarBuildings.all.data).Select(b => $"{b.buildingname} {b.builidingcount}"));
    }
}
