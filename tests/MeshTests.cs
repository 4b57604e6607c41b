/*
 * Checks that createPlane builds a quad centred on the origin and that getObjectMesh swaps the
 * filter's shared mesh for a separate mesh; the assembly attribute runs all tests one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MeshTests
{
	[Fact]
	public void CreatePlaneMakesACentredQuadAndGetObjectMeshGivesItsOwnCopy()
	{
		GameObject plane = UFTMeshUtil.createPlane(4, 2);
		Mesh shared = plane.GetComponent<MeshFilter>().sharedMesh;

		// Width 4 and height 2 put x at ±2 and y at ±1.
		Assert.Equal(new[] { -2f, -2f, 2f, 2f, 2f, -2f }, System.Array.ConvertAll(shared.vertices, v => v.x));
		Assert.Equal(new[] { -1f, 1f, -1f, -1f, 1f, 1f }, System.Array.ConvertAll(shared.vertices, v => v.y));
		// The second triangle lists its corners as 3, 5, 4.
		Assert.Equal(new[] { 0, 1, 2, 3, 5, 4 }, shared.triangles);
		Assert.Equal(new[] { 0f, 0f, 1f, 1f, 1f, 0f }, System.Array.ConvertAll(shared.uv, v => v.x));
		Assert.All(shared.normals, n => Assert.Equal(-1f, n.z));
		Assert.Equal(new Vector3(4, 2, 0).ToString(), shared.bounds.size.ToString());

		Mesh own = UFTMeshUtil.getObjectMesh(plane);
		// The returned mesh is a different object, and it becomes the filter's shared mesh.
		Assert.NotSame(shared, own);
		Assert.Same(own, plane.GetComponent<MeshFilter>().sharedMesh);
	}
}
