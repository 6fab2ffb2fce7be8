/*
 * Builds a mesh from the vertices and triangles set in the inspector and gives it to this object's
 * MeshCollider. Start does this only when no mesh was assigned, and MeshCreate can be called again
 * to rebuild it.
 */
using UnityEngine;

public class MeshCollisionCreator : MonoBehaviour {

	public Mesh mesh;
	public int poly =1;
	public string meshName;
	public Vector3[] vertices;

	public int[] triangles;
	public bool autoTriangleSetting = true;
	// Use this for initialization
	void Start()
	{
		if ( mesh == null )
		{
			mesh = new Mesh();
			MeshCreate();
		}
	}

    public void MeshCreate()
    {
		mesh.name = "Mesh";
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
		// Clearing sharedMesh before assigning it makes the collider take up the mesh again even
		// when the same Mesh object is reassigned.
		gameObject.GetComponent<MeshCollider>().sharedMesh = null;
		gameObject.GetComponent<MeshCollider>().sharedMesh = mesh;
	}
}
