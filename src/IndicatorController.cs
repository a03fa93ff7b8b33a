using UnityEngine;

public class IndicatorController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerDataController.Instance != null)
        {
            // Mode 1 hides this indicator; it stays visible without a PlayerDataController
            // instance.
            if (PlayerDataController.Instance.playerData.CurrentMode == 1)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
