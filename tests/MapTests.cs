/*
 * Tests the map generator end to end. Each case sets a draw mode and seed text, calls GenerateMap,
 * and checks the texture and mesh that MapDisplay produces against the static MapGenerator.noise
 * heights. The constructor builds the input object with its InputField and TranslateSeed, and
 * configures a 12 by 8 generator with three height regions. It also wires the display to a plane
 * renderer and to a mesh filter and renderer. Objects come from Make, so they are destroyed after
 * each case.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : Scene
{
    /// <summary>
    /// These serve both as region colours and as the expected pixel values. The third region uses
    /// white.
    /// </summary>
    static readonly Color Blue = new Color(0, 0, 1), Green = new Color(0, 1, 0);

    readonly InputField field;
    readonly MapGenerator generator;
    readonly MapDisplay display;

    public MapTests()
    {
        // NoiseMapDrawsTheTypedSeedsHeightsInGrey finds this object by name to read the seed, so
        // the name must stay unchanged.
        GameObject input = Make("InputSeed");
        field = input.AddComponent<InputField>();
        input.AddComponent<TranslateSeed>();

        GameObject map = Make("Map Generator");
        generator = map.AddComponent<MapGenerator>();
        generator.mapWidth = 12;
        generator.mapHeight = 8;
        generator.noiseScale = 5;
        generator.octaves = 3;
        generator.persistance = 0.5f;
        generator.lacunarity = 2;
        generator.offset = new Vector2(3, 1);
        // Thresholds ascend, and a height takes the first region at least as high. For example, h
        // = 0.5 is above 0.3 but within 0.7, so it is Green.
        generator.regions = new[] { Region(0.3f, Blue), Region(0.7f, Green), Region(1, Color.white) };

        display = map.AddComponent<MapDisplay>();
        // The mainTexture of this plane material is what Generate returns.
        display.textureRender = Make("Plane").AddComponent<MeshRenderer>();
        display.textureRender.sharedMaterial = new Material();
        GameObject mesh = Make("Mesh");
        display.meshFilter = mesh.AddComponent<MeshFilter>();
        display.meshRenderer = mesh.AddComponent<MeshRenderer>();
        display.meshRenderer.sharedMaterial = new Material();
    }

    static TerrainType Region(float height, Color colour)
    {
        return new TerrainType { height = height, colour = colour };
    }

    /// <summary>
    /// The mode must be set before GenerateMap runs. The returned texture is null in Mesh mode,
    /// because that mode draws onto the mesh material instead.
    /// </summary>
    Texture2D Generate(MapGenerator.DrawMode mode, string text)
    {
        generator.drawMode = mode;
        field.text = text;
        generator.GenerateMap();
        return display.textureRender.sharedMaterial.mainTexture;
    }

    void AssertRegionColours(Texture2D texture)
    {
        // The bounds 8 and 12 match the map size set in the constructor. Heights of 0.3 give Blue,
        // 0.31 give Green and 0.71 give white.
        for (int y = 0; y < 8; y++)
        {
            for (int x = 0; x < 12; x++)
            {
                float h = MapGenerator.noise[x, y];
                Assert.Equal(h <= 0.3f ? Blue : h <= 0.7f ? Green : Color.white, texture.GetPixel(x, y));
            }
        }
    }

    [Fact]
    public void NoiseMapDrawsTheTypedSeedsHeightsInGrey()
    {
        Texture2D texture = Generate(MapGenerator.DrawMode.NoiseMap, "colony");

        int seed = GameObject.Find("InputSeed").GetComponent<TranslateSeed>().seed;
        Assert.Equal(seed, generator.seed);
        // noise and noise_mine come from identical parameters except that their seeds differ by
        // one, which is why they must also differ.
        Assert.Equal(Noise.GenerateNoiseMap(12, 8, seed, 5, 3, 0.5f, 2, new Vector2(3, 1)), MapGenerator.noise);
        Assert.Equal(Noise.GenerateNoiseMap(12, 8, seed + 1, 5, 3, 0.5f, 2, new Vector2(3, 1)), MapGenerator.noise_mine);
        Assert.NotEqual(MapGenerator.noise, MapGenerator.noise_mine);
        Assert.Equal((12, 8), (texture.width, texture.height));
        Assert.Equal(new Vector3(12, 1, 8), display.textureRender.transform.localScale);
        float lowest = 1, highest = 0;
        for (int y = 0; y < 8; y++)
        {
            for (int x = 0; x < 12; x++)
            {
                float h = MapGenerator.noise[x, y];
                Assert.Equal(new Color(h, h, h), texture.GetPixel(x, y));
                lowest = System.Math.Min(lowest, h);
                highest = System.Math.Max(highest, h);
            }
        }
        // Heights are expected to span exactly 0 to 1, so the lowest point is pure black and the
        // highest pure white.
        Assert.Equal((0f, 1f), (lowest, highest));
    }

    [Fact]
    public void TheSameTextGivesTheSameMapAndAnEmptyFieldStillDraws()
    {
        Generate(MapGenerator.DrawMode.NoiseMap, "colony");
        float[,] first = MapGenerator.noise;
        Generate(MapGenerator.DrawMode.NoiseMap, "colony");
        Assert.Equal(first, MapGenerator.noise);
        Generate(MapGenerator.DrawMode.NoiseMap, "colonz");
        Assert.NotEqual(first, MapGenerator.noise);

        // Numeric text becomes the seed directly, and empty text gives seed 0 while still drawing
        // a full-width texture.
        Generate(MapGenerator.DrawMode.NoiseMap, "42");
        Assert.Equal(42, generator.seed);
        Texture2D texture = Generate(MapGenerator.DrawMode.NoiseMap, "");
        Assert.Equal(0, generator.seed);
        Assert.Equal(12, texture.width);
    }

    [Fact]
    public void ColourMapTakesTheFirstRegionAtLeastAsHigh()
    {
        AssertRegionColours(Generate(MapGenerator.DrawMode.ColourMap, "colony"));
    }

    [Fact]
    public void APointAboveTheLastRegionStaysClear()
    {
        // Heights above 0.5 match no region, so their pixels stay transparent black. Only a height
        // of exactly 0 is Blue.
        generator.regions = new[] { Region(0, Blue), Region(0.5f, Green) };
        Texture2D texture = Generate(MapGenerator.DrawMode.ColourMap, "colony");

        for (int y = 0; y < 8; y++)
        {
            for (int x = 0; x < 12; x++)
            {
                float h = MapGenerator.noise[x, y];
                Assert.Equal(h == 0 ? Blue : h <= 0.5f ? Green : new Color(0, 0, 0, 0), texture.GetPixel(x, y));
            }
        }
    }

    [Fact]
    public void MeshModeBuildsTheTerrainMeshWithTheColourTexture()
    {
        Assert.Null(Generate(MapGenerator.DrawMode.Mesh, "colony"));

        Mesh mesh = display.meshFilter.sharedMesh;
        // One vertex and one uv per cell. Each of the 11 by 7 quads adds two triangles, or 6
        // indices, giving 462 in total.
        Assert.Equal(12 * 8, mesh.vertices.Length);
        Assert.Equal(12 * 8, mesh.uv.Length);
        Assert.Equal(11 * 7 * 6, mesh.triangles.Length);
        Assert.All(mesh.triangles, i => Assert.InRange(i, 0, 12 * 8 - 1));
        // Vertices are centred: x is x - 5.5 and z is 3.5 - y. The cell (6, 1) is vertex 18 and
        // lands at (0.5, 2.5).
        Assert.Equal(new Vector3(-5.5f, MapGenerator.noise[0, 0], 3.5f), mesh.vertices[0]);
        Assert.Equal(new Vector3(0.5f, MapGenerator.noise[6, 1], 2.5f), mesh.vertices[12 + 6]);
        // The first quad joins vertex 0 with its right neighbour 1 and the vertices below it, 12
        // and 13, where 13 is the width plus one.
        Assert.Equal(new[] { 0, 13, 12, 13, 0, 1 }, mesh.triangles[..6]);
        AssertRegionColours(display.meshRenderer.sharedMaterial.mainTexture);
    }

    [Fact]
    public void CubeModeDrawsTheColourMapOnThePlane()
    {
        AssertRegionColours(Generate(MapGenerator.DrawMode.Cube, "colony"));
        Assert.Equal(new Vector3(12, 1, 8), display.textureRender.transform.localScale);
    }

    [Fact]
    public void OnValidateKeepsInspectorValuesValid()
    {
        // OnValidate is expected to raise the width, height and lacunarity to at least 1 and the
        // octaves to at least 0. The second call shows that values already valid are kept.
        generator.mapWidth = 0;
        generator.mapHeight = -3;
        generator.lacunarity = 0.5f;
        generator.octaves = -1;
        // SendMessage calls OnValidate by name, so it reaches the method even if it is private.
        generator.gameObject.SendMessage("OnValidate");
        Assert.Equal((1, 1, 1f, 0), (generator.mapWidth, generator.mapHeight, generator.lacunarity, generator.octaves));

        generator.mapWidth = 5;
        generator.lacunarity = 2.5f;
        generator.octaves = 4;
        generator.gameObject.SendMessage("OnValidate");
        Assert.Equal((5, 2.5f, 4), (generator.mapWidth, generator.lacunarity, generator.octaves));
    }
}
