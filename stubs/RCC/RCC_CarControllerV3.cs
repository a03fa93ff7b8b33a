// Stand-in for the car-controller asset's controller, not the asset: only the members the game
// scripts and GeneratedNetworkCode use.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public enum IndicatorsOn { Off, Left, Right, All }

    public enum WheelType { FWD, RWD, AWD }

    public float brakeInput;
}
