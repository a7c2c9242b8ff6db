/*
 * Turns a height map into mesh data. GenerateTerrainMesh fills a MeshData sized from the map with
 * one vertex and one uv per point and two triangles per cell, and CreateMesh copies those arrays
 * into a Mesh.
 */
using UnityEngine;

public static class MeshGenerator
{
    // One vertex a map point, at (x, height, y) with the map centred on the origin, and two
    // triangles a cell.
    public static MeshData GenerateTerrainMesh(float[,] heightMap)
    {
        int width = heightMap.GetLength(0);
        int height = heightMap.GetLength(1);
        // Centres the grid: a width of 48 gives x from -23.5 to 23.5, and a height of 24 gives z
        // from 11.5 down to -11.5.
        float topLeftX = (width - 1) / -2f;
        float topLeftZ = (height - 1) / 2f;

        MeshData meshData = new MeshData(width, height);
        int vertexIndex = 0;
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                meshData.vertices[vertexIndex] = new Vector3(topLeftX + x, heightMap[x, y], topLeftZ - y);
                // UVs divide by the count rather than the count minus one, so the last column sits
                // at 47/48, not 1.
                meshData.uvs[vertexIndex] = new Vector2(x / (float)width, y / (float)height);
                if (x < width - 1 && y < height - 1)
                {
                    // Each cell joins this vertex, the one to its right and the two below; for
                    // width 3, vertex 0 gives (0, 4, 3) and (4, 0, 1).
                    meshData.AddTriangle(vertexIndex, vertexIndex + width + 1, vertexIndex + width);
                    meshData.AddTriangle(vertexIndex + width + 1, vertexIndex, vertexIndex + 1);
                }
                vertexIndex++;
            }
        }
        return meshData;
    }
}

public class MeshData
{
    public Vector3[] vertices;
    public int[] triangles;
    public Vector2[] uvs;

    /// <summary>
    /// The next free slot in triangles; AddTriangle moves it on by 3, so calls beyond the size set
    /// in the constructor throw.
    /// </summary>
    int triangleIndex;

    public MeshData(int meshWidth, int meshHeight)
    {
        vertices = new Vector3[meshWidth * meshHeight];
        uvs = new Vector2[meshWidth * meshHeight];
        // Six indices per cell: 48 by 24 gives 47 x 23 x 6 = 6486.
        triangles = new int[(meshWidth - 1) * (meshHeight - 1) * 6];
    }

    public void AddTriangle(int a, int b, int c)
    {
        triangles[triangleIndex] = a;
        triangles[triangleIndex + 1] = b;
        triangles[triangleIndex + 2] = c;
        triangleIndex += 3;
    }

    public Mesh CreateMesh()
    {
        Mesh mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.triangles = triangles;
        mesh.uv = uvs;
        return mesh;
    }
}
