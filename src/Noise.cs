using UnityEngine;

public static class Noise
{
    // A map of heights from 0 to 1, made of octaves of Perlin noise. Each octave samples at
    // lacunarity times the last one's frequency and adds persistance times its amplitude. The seed
    // picks where each octave samples; offset moves the whole map.
    public static float[,] GenerateNoiseMap(int mapWidth, int mapHeight, int seed, float scale, int octaves, float persistance, float lacunarity, Vector2 offset)
    {
        System.Random prng = new System.Random(seed);
        Vector2[] octaveOffsets = new Vector2[octaves];
        for (int i = 0; i < octaves; i++)
        {
            octaveOffsets[i] = new Vector2(prng.Next(-100000, 100000) + offset.x, prng.Next(-100000, 100000) + offset.y);
        }

        float[,] noiseMap = new float[mapWidth, mapHeight];
        float minNoiseHeight = float.MaxValue;
        float maxNoiseHeight = float.MinValue;
        float halfWidth = mapWidth / 2f;
        float halfHeight = mapHeight / 2f;

        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                float amplitude = 1;
                float frequency = 1;
                float noiseHeight = 0;
                for (int i = 0; i < octaves; i++)
                {
                    float sampleX = (x - halfWidth) / scale * frequency + octaveOffsets[i].x;
                    float sampleY = (y - halfHeight) / scale * frequency + octaveOffsets[i].y;
                    noiseHeight += (Mathf.PerlinNoise(sampleX, sampleY) * 2 - 1) * amplitude;
                    amplitude *= persistance;
                    frequency *= lacunarity;
                }

                minNoiseHeight = System.Math.Min(minNoiseHeight, noiseHeight);
                maxNoiseHeight = System.Math.Max(maxNoiseHeight, noiseHeight);
                noiseMap[x, y] = noiseHeight;
            }
        }

        // The heights are stretched over the whole map to run from 0 to 1.
        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                noiseMap[x, y] = Mathf.InverseLerp(minNoiseHeight, maxNoiseHeight, noiseMap[x, y]);
            }
        }
        return noiseMap;
    }
}
