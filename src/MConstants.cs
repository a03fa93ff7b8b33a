/*
 * Holds static game state shared by other scripts: current level and mode, win, game-over,
 * passenger and timer flags, and environment scene names.
 */
using UnityEngine;

public class MConstants : MonoBehaviour
{
    public enum GOODS_TYPES { GAS_GOODS, FUEL_GOODS, MILK_GOODS, BEVERAGES_GOODS }

    public enum GAME_MODES { FREE , LEVEL}

    /// <summary>
    /// One-based; MissionStatementController subtracts one to index the Levels list.
    /// </summary>
    public static int CurrentLevelNumber = 5;

    public static bool isPlayerWin = false;
    public static bool isGameOver = false;

    public static string Env_1 = "Offroad_ImprovedEdition_EnvFinal3";
    public static string Env_2 = "Offroad_ImprovedEdition_EnvFinal3";
    public static string Env_3 = "Offroad_ImprovedEdition_EnvFinal3";

    public static bool isPassengerPicked = false;
    public static bool isPassengerMissed = false;
    public static bool isGameStarted = false;
    public static bool isTimeOver = false;

    public static GAME_MODES CurrentGameMode = GAME_MODES.LEVEL;
}
