/*
 * Keeps the most recently awakened menu as the static Instance and copies the player's gold into
 * goldText whenever RefreshData is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    public static MainMenuManager Instance;
    public Text goldText;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the player's current gold.
    /// </summary>
    public void RefreshData()
    {
        goldText.text = PlayerDataController.Instance.playerData.PlayerGold.ToString();
    }
}
