/*
 * Shows the reward and next rank whenever the menu is enabled, then pays the reward, raises the
 * rank and saves when asked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpMenuManager : MonoBehaviour
{
    public Text requiredCoins;
    public Text rankText;
    public int Reward = 50;
    PlayerDataSerializeable playerData;

    private void OnEnable()
    {
        playerData = PlayerDataController.Instance.playerData;
        requiredCoins.text = Reward.ToString();
        rankText.text = (playerData.Rank+1).ToString();
        

    }


    /// <summary>
    /// Uses the playerData cached in OnEnable, so the menu must have been enabled first.
    /// </summary>
    public void giveReward()
    {
        playerData.PlayerGold += Reward;
        playerData.Rank++;
        PlayerDataController.Instance.Save();
    }
}
