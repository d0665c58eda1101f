/*
 * Merges the meshes of this object and its children into one mesh on this object's MeshFilter at
 * Start, then hides the children so the parts are not drawn twice.
 */
using UnityEngine;

public class MeshCombinerEditor : MonoBehaviour
{

    public void CombineMesh()
    {
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();

        Mesh finalMesh = new Mesh();
        CombineInstance[] combiners = new CombineInstance[meshFilters.Length];

        for (int i = 0; i < meshFilters.Length; i++)
        {
            combiners[i].subMeshIndex = 0;
            combiners[i].mesh = meshFilters[i].sharedMesh;
            // Vertices are baked in world space, so the result lines up with the parts only while
            // this object's transform is identity; only sub-mesh 0 of each part is kept.
            combiners[i].transform = meshFilters[i].transform.localToWorldMatrix;
        }
        finalMesh.CombineMeshes(combiners);


        GetComponent<MeshFilter>().sharedMesh = finalMesh;

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        CombineMesh();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
