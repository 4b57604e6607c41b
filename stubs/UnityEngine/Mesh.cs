// Stand-in for the Unity engine: meshes, renderers and animations, kept as data; nothing is drawn.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector2[] uv;
		public int[] triangles;
		public Vector3[] normals;
		public Bounds bounds;

		public void RecalculateBounds()
		{
			Vector3 min = vertices[0], max = vertices[0];
			foreach (Vector3 v in vertices)
				for (int i = 0; i < 3; i++)
				{
					min[i] = System.Math.Min(min[i], v[i]);
					max[i] = System.Math.Max(max[i], v[i]);
				}
			bounds = new Bounds((min + max) / 2, max - min);
		}

		/// <summary>Each vertex takes the sum of its triangles' normals, made unit length.</summary>
		public void RecalculateNormals()
		{
			normals = new Vector3[vertices.Length];
			for (int t = 0; t + 2 < triangles.Length; t += 3)
			{
				Vector3 a = vertices[triangles[t]];
				Vector3 n = Vector3.Cross(vertices[triangles[t + 1]] - a, vertices[triangles[t + 2]] - a);
				for (int k = 0; k < 3; k++) normals[triangles[t + k]] += n;
			}
			for (int i = 0; i < normals.Length; i++) normals[i] = normals[i].normalized;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool ownMesh;

		/// <summary>The first read gives the object its own copy of the shared mesh.</summary>
		public Mesh mesh
		{
			get
			{
				if (!ownMesh && sharedMesh != null) sharedMesh = (Mesh)sharedMesh.copy();
				ownMesh = true;
				return sharedMesh;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) => playing == name;
	}
}
