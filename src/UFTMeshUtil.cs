/*
 * Builds a width-by-height quad centred on the origin in the XY plane, and picks which mesh of a
 * MeshFilter to read.
 */
using UnityEngine;

public class UFTMeshUtil : MonoBehaviour 
{
	//create new plane
	public static GameObject createPlane(float width, float height)
	{
		GameObject obj = new GameObject();
		obj.AddComponent(typeof(MeshRenderer));

		MeshFilter meshFilter = obj.AddComponent(typeof(MeshFilter)) as MeshFilter;
		
		Mesh mesh = new Mesh ();
		
		Vector3 center = Vector3.zero;
		
		Vector3[] verts = new Vector3[6];
		int[] triangles = new int[6]{0,1,2, 3, 5, 4};
			
		Vector2[] uvs = new Vector2[6] { 
					new Vector2(0, 0), 
					new Vector2(0, 1),
					new Vector2(1, 0),
					new Vector2(1, 0), 
					new Vector2(1, 1),
					new Vector2(0, 1),
				};
		
		// For width 2 and height 1 the vertices run (-1,-0.5), (-1,0.5), (1,-0.5), (1,-0.5),
		// (1,0.5), (-1,0.5), forming two triangles 0,1,2 and 3,5,4 with no shared vertices.
		center.x -= width/2;
		center.y -= height/2;

		verts[0] = center;
		center.y += height;
		verts[1] = center;
		
		center.x += width;
		center.y -= height;
		verts[2] = center;
		verts[3] = center;
		center.y += height;
		verts[4] = center;
		
		center.x -= width;
		verts[5] = center;
		
		mesh.vertices = verts;
		mesh.uv = uvs;
		mesh.triangles = triangles; 
			
		mesh.RecalculateBounds();
		mesh.RecalculateNormals();
		meshFilter.sharedMesh = mesh;
		return obj;
	}
	
	//get editor and in-game mesh
	public static Mesh getObjectMesh(GameObject gameObject)
	{
		MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
		// In the editor the shared asset is read; in play builds the filter's own mesh.
		return Application.isEditor ? meshFilter.sharedMesh : meshFilter.mesh;
	}
}
