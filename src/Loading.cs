/*
 * Has empty enable and disable handlers, so attaching it has no effect.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    void OnEnable()
    {
    }

    void OnDisable()
    {
    }
}
