/*
 * Declares the native game-service entry points that LyGames and PromoteAppData call. Callback
 * registrations hand native code a delegate to invoke later, and string outputs are written into
 * caller-supplied StringBuilder buffers with an explicit size. Safe insets come back through four
 * ref floats. Promotion data uses a handle: fetchPromoteAppData returns an integer id, which the
 * getPromoteApp and openPromoteApp calls then take.
 */
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

namespace welvabex
{
	internal class LyGames_c
	{
		/// <summary>
		/// C# requires each ref float to be assigned before the call, and native code overwrites
		/// the four values in place with the left, top, right and bottom insets.
		/// </summary>
		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_getSafeInsets(ref float left, ref float top, ref float right, ref float bottom);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_onSplashScreenFinish(OnSplashScreenFinishListener onSplashScreenFinishListener);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_setOnBecameForegroundListener(OnBecameForegroundListener onBecameForegroundListener);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_setOnBecameBackgroundListener(OnBecameBackgroundListener onBecameBackgroundListener);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_setOnAwakenListener(OnAwakenListener onAwakenListener);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_showToast(string text);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern bool Welvabex_Games_isExitGame();

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_openExitGame(OpenExitGameCallback openExitGameCallback);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern bool Welvabex_Games_isBadWord(string text);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_onPauseMusic(OnPauseMusicFunc onPauseMusicFunc);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_onResumeMusic(OnResumeMusicFunc onResumeMusicFunc);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern bool Welvabex_Games_hasVibrator();

		/// <summary>
		/// amplitude arrives as -1 when LyGames.vibrate is called without it.
		/// </summary>
		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_vibrate(int milliseconds, int amplitude);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_cancelVibrate();

		/// <summary>
		/// size tells native code the buffer's capacity, so callers pass the same number they used
		/// to construct the StringBuilder.
		/// </summary>
		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_getUserId(StringBuilder userId, int size);

		/// <summary>
		/// Returns an id, and LyGames.fetchPromoteAppData treats only values above zero as valid.
		/// </summary>
		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern int Welvabex_Games_fetchPromoteAppData(string position);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_getPromoteAppPosition(int id, StringBuilder position, int size);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_getPromoteAppTitle(int id, StringBuilder title, int size);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_getPromoteAppDesc(int id, StringBuilder desc, int size);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern void Welvabex_Games_getPromoteAppIconUrl(int id, StringBuilder url, int size);

		[DllImport(LyUtils.WELVABEX_LIB)]
		internal static extern bool Welvabex_Games_openPromoteApp(int id);
	}
}
