/*
 * Holds only a reference to the main menu and defines no behaviour.
 */
using UnityEngine;

public class VehicleMenuManagerOffRoad : MonoBehaviour
{
    public MainMenuManager menuManger;
}
