namespace welvabex
{
    /// <summary>
    /// A loaded native ad; destroy frees it on the native side.
    /// </summary>
    public interface NativeAdData
    {
        string getTitle();
        string getDesc();
        string getIconUrl();
        string getImgUrl();
        string getLogoUrl();
        void onExposured();
        void onClicked();
        void destroy();
    }
}
