using UnityEngine;

public class HurdleCreator : MonoBehaviour
{
    public GameObject eneyVehicle;

    // Start is called before the first frame update
    void Start()
    {
        // Spawns one vehicle at this spawner's position and rotation, once.
        Instantiate(eneyVehicle, transform.position, transform.rotation);
    }
}
