using UnityEngine;
using Xunit;

// The stand-in engine keeps static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void ReverseNormalsTurnsTheMeshInsideOut()
    {
        Mesh mesh = new Mesh();
        mesh.normals = new[] { new Vector3(1, 2, 3) };
        mesh.subMeshCount = 2;
        mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
        mesh.SetTriangles(new[] { 3, 4, 5, 6, 7, 8 }, 1);
        GameObject sphere = new GameObject("Sphere");
        sphere.AddComponent<MeshFilter>().mesh = mesh;
        sphere.AddComponent<ReverseNormals>();
        PlayerLoop.Frame(0.02f);
        Assert.Equal(new Vector3(-1, -2, -3), mesh.normals[0]);
        Assert.Equal(new[] { 1, 0, 2 }, mesh.GetTriangles(0));
        Assert.Equal(new[] { 4, 3, 5, 7, 6, 8 }, mesh.GetTriangles(1));
    }
}
