using System.IO;
using UnityEngine;

public class PlayerDataController : MonoBehaviour
{
    public static PlayerDataController Instance;
    public PlayerDataSerializeable playerData = new PlayerDataSerializeable();

    static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "playerData.json"); }
    }

    private void Awake()
    {
        Instance = this;
        // Loads what an earlier run saved; without a save the player starts from zero.
        if (File.Exists(SavePath))
        {
            playerData = JsonUtility.FromJson<PlayerDataSerializeable>(File.ReadAllText(SavePath));
        }
    }

    public void Save()
    {
        File.WriteAllText(SavePath, JsonUtility.ToJson(playerData));
    }
}
