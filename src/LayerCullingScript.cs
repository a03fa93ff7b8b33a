/*
 * Limits the attached camera's draw distance for layers 9 and 14; zero entries keep the far clip
 * plane.
 */
using UnityEngine;

public class LayerCullingScript : MonoBehaviour
{
    private void Start()
    {
        Camera cam = GetComponent<Camera>();
        float[] distances = new float[32];
        distances[9] = 100; //Cull layer 9 to 100 meters distance

        distances[14] = 150;
        cam.layerCullDistances = distances;
    }
}
