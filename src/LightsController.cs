/*
 * Turns the brake-light objects on while the parent car controller reports brake input, and off
 * once it drops back to zero.
 */
using UnityEngine;

public class LightsController : MonoBehaviour
{
    private RCC_CarControllerV3 carController;
    /// <summary>
    /// Mirrors the current light state so SetActive runs only when the state changes, not on every
    /// physics step.
    /// </summary>
    private bool isLightOn;
    public GameObject[] Lights;
    // Start is called before the first frame update
    private void Start()
    {
        carController = this.GetComponentInParent<RCC_CarControllerV3>();
        isLightOn = false;
        for (int i = 0;i < Lights.Length; i++)
        {
            Lights[i].SetActive(false);
        }
    }

    void FixedUpdate()
    {
        if (carController.brakeInput > 0f && !isLightOn)
        {
            isLightOn = true;
            for (int i = 0; i < Lights.Length; i++)
            {
                Lights[i].SetActive(true);
            }
        }
        else if (carController.brakeInput == 0f && isLightOn)
        {
            isLightOn = false;
            for (int i = 0; i < Lights.Length; i++)
            {
                Lights[i].SetActive(false);
            }
        }
    }
}
