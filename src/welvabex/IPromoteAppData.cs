namespace welvabex
{
    /// <summary>
    /// A promoted app fetched by LyGames.fetchPromoteAppData.
    /// </summary>
    public interface IPromoteAppData
    {
        string getTitle();
        string getDesc();
        string getPosition();
        string getIconUrl();
        bool open();
    }
}
