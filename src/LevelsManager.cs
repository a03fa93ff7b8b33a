using UnityEngine;

public class LevelsManager : MonoBehaviour
{
    public static LevelsManager instance;

    /// <summary>
    /// Filled in the scene; entry i is level i + 1.
    /// </summary>
    public Level[] Levels;

    private void Awake()
    {
        instance = this;
    }
}

[System.Serializable]
public class Level
{
    public string MissionInfo;
}
