/*
 * Fills every assigned mission label at start: a fixed free-drive message in FREE mode, otherwise
 * the current level's mission info from LevelsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionStatementController : MonoBehaviour
{
    public Text[] missionText;
    // Start is called before the first frame update
    void Start()
    {
        SetMissionText();
    }

    public void SetMissionText()
    {
        if (MConstants.CurrentGameMode == MConstants.GAME_MODES.FREE)
        {
            for (int i = 0; i < missionText.Length; i++)
            {
                missionText[i].text = "Drive Freely To Collect Coins and Unlock Monster Trucks!";
            }
        }
        else {
            for (int i = 0; i < missionText.Length; i++)
            {
                // CurrentLevelNumber is one-based, so level 5 reads Levels[4].
                missionText[i].text = LevelsManager.instance.Levels[MConstants.CurrentLevelNumber - 1].MissionInfo;
            }
        }
    }
}
