/// <summary>
/// The player's saved progress; PlayerDataController writes it as JSON.
/// </summary>
[System.Serializable]
public class PlayerDataSerializeable
{
    public int PlayerGold;
    public int Rank;
    public int CurrentMode;
}
