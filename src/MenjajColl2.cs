/*
 * Keeps a MeshCollider matching the current pose of a skinned mesh by baking it into a new Mesh
 * every brzinaPromene seconds. Each bake leaves the previous Mesh unreferenced, and the
 * Resources.UnloadUnusedAssets call every half second frees such meshes.
 */
using UnityEngine;

public class MenjajColl2 : MonoBehaviour
{
    public SkinnedMeshRenderer meshRenderer;
    public MeshCollider collider;
    int pom = 0;
    public float brzinaPromene = 0.1f;

    public void UpdateCollider()
    {

        Mesh colliderMesh = new Mesh();
        meshRenderer.BakeMesh(colliderMesh);
        collider.sharedMesh = null;
        collider.sharedMesh = colliderMesh;

        Invoke("UpdateCollider", brzinaPromene);
    }

    void Start()
    {
        Invoke("UpdateCollider", brzinaPromene);
        InvokeRepeating("OcistiSve", 0.5f, 0.5f);
    }

    void OcistiSve()
    {
        Resources.UnloadUnusedAssets();
    }
}
