/*
 * Public facade over the native game services in LyGames_c. Plain queries and actions forward
 * directly, and string results are read into fixed-size StringBuilder buffers. Each listener
 * setter stores the managed listener in a static field, then registers a matching static callback
 * with native code. When native code fires, that callback reads the field and invokes the listener
 * if one is set. Splash-finish and exit-game callbacks clear their field before running, so they
 * act once; the foreground, background, awaken and music callbacks keep theirs and fire on every
 * native call.
 */
using System.Text;
using UnityEngine;

namespace welvabex
{
    public class LyGames
    {
        /// <summary>
        /// Each of these fields holds just one listener per event, so a later setter call replaces
        /// the earlier listener rather than adding to it.
        /// </summary>
        private static OnSplashScreenFinishListener s_onSplashScreenFinishListener;

        [MonoPInvokeCallback(typeof(OnSplashScreenFinishListener))]
        private static void s_COnSplashScreenFinishListener()
        {
            if (s_onSplashScreenFinishListener != null)
            {
                // One-shot: the listener is cleared before it runs, so a second native call does
                // nothing and a listener set from inside it is kept.
                var listener = s_onSplashScreenFinishListener;
                s_onSplashScreenFinishListener = null;
                listener();
            }
        }

        /// <summary>
        /// Unlike splash finish, this field is not cleared when it fires, so the listener runs on
        /// each native call until it is replaced.
        /// </summary>
        private static OnBecameForegroundListener s_onBecameForegroundListener;

        [MonoPInvokeCallback(typeof(OnBecameForegroundListener))]
		private static void s_COnBecameForegroundListener()
        {
            if (s_onBecameForegroundListener != null)
            {
				s_onBecameForegroundListener();
            }
        }

        private static OnBecameBackgroundListener s_onBecameBackgroundListener;

        [MonoPInvokeCallback(typeof(OnBecameBackgroundListener))]
        private static void s_COnBecameBackgroundListener()
        {
            if (s_onBecameBackgroundListener != null)
            {
				s_onBecameBackgroundListener();
            }
        }
		
		private static OnAwakenListener s_onAwakenListener;

        [MonoPInvokeCallback(typeof(OnAwakenListener))]
        private static void s_COnAwakenListener()
        {
            if (s_onAwakenListener != null)
            {
				s_onAwakenListener();
            }
        }

        private static OpenExitGameCallback s_openExitGameCallback;

        [MonoPInvokeCallback(typeof(OpenExitGameCallback))]
		private static void s_COpenExitGameCallback(bool isConfirmExit)
        {
            if (s_openExitGameCallback != null)
            {
                // The listener is cleared before it is invoked, so a new openExitGame call made
                // from inside it is kept.
                var callback = s_openExitGameCallback;
                s_openExitGameCallback = null;
                callback(isConfirmExit);
            }
        }

        private static OnPauseMusicFunc s_onPauseMusicFunc;

        [MonoPInvokeCallback(typeof(OnPauseMusicFunc))]
		private static void s_COnPauseMusicFunc()
        {
            if (s_onPauseMusicFunc != null)
            {
				s_onPauseMusicFunc();
            }
        }

        private static OnResumeMusicFunc s_onResumeMusicFunc;

        [MonoPInvokeCallback(typeof(OnResumeMusicFunc))]
		private static void s_COnResumeMusicFunc()
        {
            if (s_onResumeMusicFunc != null)
            {
				s_onResumeMusicFunc();
            }
        }

        public static void showToast(string text)
        {
            LyGames_c.Welvabex_Games_showToast(text);
        }

        public static bool isExitGame()
        {
            return LyGames_c.Welvabex_Games_isExitGame();
        }

        public static bool isBadWord(string text)
        {
            return LyGames_c.Welvabex_Games_isBadWord(text);
        }

        public static bool hasVibrator()
        {
            return LyGames_c.Welvabex_Games_hasVibrator();
        }

        /// <summary>
        /// amplitude defaults to -1 and is passed on unchanged, so the native side receives -1
        /// whenever the caller omits it.
        /// </summary>
        public static void vibrate(int milliseconds, int amplitude = -1)
        {
            LyGames_c.Welvabex_Games_vibrate(milliseconds, amplitude);
        }

        public static void cancelVibrate()
        {
            LyGames_c.Welvabex_Games_cancelVibrate();
        }

        public static string getUserId()
        {
            // The 1024-character capacity and the size argument must match, since the size tells
            // native code how much it may write.
            StringBuilder userId = new StringBuilder(1024);
            LyGames_c.Welvabex_Games_getUserId(userId, 1024);
            return userId.ToString();
        }

		public static IPromoteAppData fetchPromoteAppData(string position)
		{
			IPromoteAppData adData = null;
			// A positive result is an id for the PromoteAppData getters, while zero or a negative
			// value yields null, so callers must check before use. For example, 7 becomes
			// PromoteAppData(7), while 0 returns null.
			int result = LyGames_c.Welvabex_Games_fetchPromoteAppData(position);
			if (result > 0) {
				adData = new PromoteAppData(result);
			}
			return adData;
		}

		public static Rect getSafeInsets()
		{
			float left = 0;
			float top = 0;
			float right = 0;
			float bottom = 0;
			// Native code overwrites the four zero-initialized values through ref. The result is
			// this namespace's Rect, holding insets rather than a position and size.
			LyGames_c.Welvabex_Games_getSafeInsets(ref left, ref top, ref right, ref bottom);
			return new Rect(left, top, right, bottom);
		}

        public static void onSplashScreenFinish(OnSplashScreenFinishListener onSplashScreenFinishListener)
        {
            // The listener is stored before registration, so a native callback that fires during
            // or right after the call already finds it set.
            s_onSplashScreenFinishListener = onSplashScreenFinishListener;
            LyGames_c.Welvabex_Games_onSplashScreenFinish(s_COnSplashScreenFinishListener);
        }

		public static void setOnBecameForegroundListener(OnBecameForegroundListener onBecameForegroundListener)
		{
			s_onBecameForegroundListener = onBecameForegroundListener;
			LyGames_c.Welvabex_Games_setOnBecameForegroundListener(s_COnBecameForegroundListener);
		}

		public static void setOnBecameBackgroundListener(OnBecameBackgroundListener onBecameBackgroundListener)
		{
			s_onBecameBackgroundListener = onBecameBackgroundListener;
			LyGames_c.Welvabex_Games_setOnBecameBackgroundListener(s_COnBecameBackgroundListener);
		}

		public static void setOnAwakenListener(OnAwakenListener onAwakenListener)
		{
			s_onAwakenListener = onAwakenListener;
			LyGames_c.Welvabex_Games_setOnAwakenListener(s_COnAwakenListener);
		}

		public static void openExitGame(OpenExitGameCallback openExitGameCallback)
		{
			// Calling again before native code answers replaces the stored callback, so only the
			// latest one receives isConfirmExit.
			s_openExitGameCallback = openExitGameCallback;
			LyGames_c.Welvabex_Games_openExitGame(s_COpenExitGameCallback);
		}

		public static void onPauseMusic(OnPauseMusicFunc onPauseMusicFunc)
		{
			s_onPauseMusicFunc = onPauseMusicFunc;
			LyGames_c.Welvabex_Games_onPauseMusic(s_COnPauseMusicFunc);
		}

		public static void onResumeMusic(OnResumeMusicFunc onResumeMusicFunc)
		{
			s_onResumeMusicFunc = onResumeMusicFunc;
			LyGames_c.Welvabex_Games_onResumeMusic(s_COnResumeMusicFunc);
		}
    }
}
