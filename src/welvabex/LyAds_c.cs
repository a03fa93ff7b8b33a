/*
 * Declares the native ad entry points of the welvabex library as static externs. They cover
 * single-placement calls and a native ad data flow. Placements are named by string, and
 * openAd_with_key reports its outcome through two callbacks tagged with a caller key. Native ad
 * data follows a set order: loadNativeAdData asks for a count, getLoadedNativeAdDataCount reports
 * how many are ready, and fetchNativeAdData yields an integer id. That id then feeds
 * getNativeAdDataValue, the exposure and click reports, and finally destroyNativeAdData, all of
 * which NativeAdDataImpl wraps.
 */
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

namespace welvabex
{
    internal class LyAds_c
    {
        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern bool Welvabex_Ads_isAdReady(string adPositionName);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern bool Welvabex_Ads_isAdReady2(string adPositionName, string type);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Ads_openAd(string adPositionName);

        /// <summary>
        /// Both callbacks carry back the key passed to Welvabex_Ads_openAd_with_key, so one static
        /// handler can tell concurrent ad requests apart.
        /// </summary>
        internal delegate void COpenAdResultCallback(bool isSuccess, int key);
        internal delegate void COnAdCloseCallback(bool isReward, int key);
        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Ads_openAd_with_key(string adPositionName, COpenAdResultCallback openResultCallback, COnAdCloseCallback onAdCloseCallback, int key);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Ads_closeAd(string adPositionName);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Ads_closeAllBannerAd();

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Ads_loadNativeAdData(string adPositionName, int count);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern int Welvabex_Ads_getLoadedNativeAdDataCount(string adPositionName);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern int Welvabex_Ads_fetchNativeAdData(string adPositionName);

        /// <summary>
        /// Native code fills paramBuffer, and paramBufferSize should equal the buffer's capacity;
        /// NativeAdDataImpl.getValue passes 256 for a 256-character builder.
        /// </summary>
        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Ads_getNativeAdDataValue(int nativeAdDataId, string key, StringBuilder paramBuffer, int paramBufferSize);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Ads_nativeAdDataOnExposured(int nativeAdDataId, string from);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Ads_nativeAdDataOnClicked(int nativeAdDataId, string from);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Ads_destroyNativeAdData(int nativeAdDataId);
    }
}
