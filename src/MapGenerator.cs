/*
 * Generates a height map, plus a second map from the next seed, and keeps both in static fields
 * for other code. It colours the first map by height bands and passes the result to the scene's
 * MapDisplay according to drawMode. The seed comes from TranslateSeed on the InputSeed object,
 * which is asked to translate before its seed is read.
 */
using UnityEngine;

public class MapGenerator : MonoBehaviour
{
    public enum DrawMode { NoiseMap,ColourMap,Mesh,Cube};
    public DrawMode drawMode;

    public int mapWidth;
    public int mapHeight;
    public float noiseScale;

    public int octaves;
    [Range(0, 1)]
    public float persistance;
    public float lacunarity;

    public int seed;
    public Vector2 offset;

    public bool autoUpdate;

    public TerrainType[] regions;

    public static MapGenerator Instance;
    public static MapGenerator Instance_2;


    /// <summary>
    /// The last generated maps, shared statically; each GenerateMap call replaces both.
    /// </summary>
    public static float[,] noise;
    public static float[,] noise_mine;

    public void GenerateMap()
    {

        GameObject.Find("InputSeed").GetComponent<TranslateSeed>().translate_seed();
        seed = GameObject.Find("InputSeed").GetComponent<TranslateSeed>().seed;

        

        float[,] noiseMap = Noise.GenerateNoiseMap(mapWidth, mapHeight, seed, noiseScale, octaves,persistance, lacunarity, offset);
        // seed + 1 gives a second map with the same size and settings but a different pattern.
        float[,] noiseMap_1 = Noise.GenerateNoiseMap(mapWidth, mapHeight, seed + 1, noiseScale, octaves, persistance, lacunarity, offset);



        noise = noiseMap;
        noise_mine = noiseMap_1;

        Color[] colourMap = new Color[mapWidth * mapHeight];
        for(int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                float currentHeight = noiseMap[x, y];
                // Regions are tried in array order, and the first whose height is at least the
                // value wins, so heights must ascend. With heights 0.4 and 1, a value of 0.5 gets
                // the second colour. A value above every height keeps the default Color.
                for(int i = 0; i<regions.Length; i++)
                {
                    if (currentHeight <= regions[i].height)
                    {
                        colourMap[y * mapWidth + x] = regions[i].colour;
                        break;
                    }
                }
            }
        }

        MapDisplay display = FindObjectOfType<MapDisplay>();
        if (drawMode == DrawMode.NoiseMap)
        {
            display.DrawTexture(TextureGenerator.TextureFromHeightMap(noiseMap));
        }
        else if (drawMode == DrawMode.ColourMap)
        {
            display.DrawTexture(TextureGenerator.TextureFromColourMap(colourMap, mapWidth,mapHeight));
        }
        else if (drawMode == DrawMode.Mesh)
        {
            display.DrawMesh(MeshGenerator.GenerateTerrainMesh(noiseMap), TextureGenerator.TextureFromColourMap(colourMap,mapWidth,mapHeight));
        }
        else if (drawMode == DrawMode.Cube)
        {
            display.DrawTexture(TextureGenerator.TextureFromColourMap(colourMap, mapWidth, mapHeight));
        }
        
    }

    /// <summary>
    /// Unity calls this when Inspector values change. It clamps width, height and lacunarity to at
    /// least 1 and octaves to at least 0.
    /// </summary>
    private void OnValidate()
    {
        if (mapWidth < 1)
        {
            mapWidth = 1;
        }

        if (mapHeight < 1)
        {
            mapHeight = 1;
        }

        if (lacunarity < 1)
        {
            lacunarity = 1;
        }

        if (octaves < 0)
        {
            octaves = 0;
        }
    }
}
