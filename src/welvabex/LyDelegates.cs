/*
 * Declares the callback shapes of the welvabex namespace; LyAds takes OpenAdResultCallback and
 * OnAdCloseCallback, the latter receiving isReward when an ad closes.
 */
namespace welvabex
{
    public delegate void OnSplashScreenFinishListener();
    public delegate void OnBecameForegroundListener();
    public delegate void OnBecameBackgroundListener();
    public delegate void OnAwakenListener();
    public delegate void OnPauseMusicFunc();
    public delegate void OnResumeMusicFunc();
    public delegate void OpenExitGameCallback(bool isConfirmExit);
    public delegate void OpenAdResultCallback(bool isOpenSuccess);
    public delegate void OnAdCloseCallback(bool isReward);
}
