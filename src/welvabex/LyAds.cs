using System.Collections.Generic;
using UnityEngine;

namespace welvabex
{
    /// <summary>
    /// Static facade over the native ad functions. Every keyed request goes through one static
    /// callback pair, which finds the caller's callbacks by the request's key.
    /// </summary>
    public class LyAds
    {
        private class AdRequest
        {
            internal OpenAdResultCallback onOpenResult;
            internal OnAdCloseCallback onClose;
        }

        private static int s_nextKey = 0;

        /// <summary>
        /// Each request stays here from its open until its close.
        /// </summary>
        private static readonly Dictionary<int, AdRequest> s_requests = new Dictionary<int, AdRequest>();

        /// <summary>
        /// The delegates handed to native code live in static fields, so they are never collected.
        /// </summary>
        private static readonly LyAds_c.COpenAdResultCallback s_cOpenAdResultCallback = s_COpenAdResultCallback;
        private static readonly LyAds_c.COnAdCloseCallback s_cOnAdCloseCallback = s_COnAdCloseCallback;

        [MonoPInvokeCallback(typeof(LyAds_c.COpenAdResultCallback))]
        private static void s_COpenAdResultCallback(bool isSuccess, int key)
        {
            AdRequest request;
            if (s_requests.TryGetValue(key, out request) && request.onOpenResult != null)
            {
                request.onOpenResult(isSuccess);
            }
        }

        [MonoPInvokeCallback(typeof(LyAds_c.COnAdCloseCallback))]
        private static void s_COnAdCloseCallback(bool isReward, int key)
        {
            AdRequest request;
            if (s_requests.TryGetValue(key, out request))
            {
                s_requests.Remove(key);
                if (request.onClose != null)
                {
                    request.onClose(isReward);
                }
            }
        }

        public static void openAd(string adPositionName)
        {
            LyAds_c.Welvabex_Ads_openAd(adPositionName);
        }

        public static void openAd(string adPositionName, OpenAdResultCallback onOpenResult, OnAdCloseCallback onClose)
        {
            int key = ++s_nextKey;
            s_requests[key] = new AdRequest { onOpenResult = onOpenResult, onClose = onClose };
            LyAds_c.Welvabex_Ads_openAd_with_key(adPositionName, s_cOpenAdResultCallback, s_cOnAdCloseCallback, key);
        }

        public static void closeAd(string adPositionName)
        {
            LyAds_c.Welvabex_Ads_closeAd(adPositionName);
        }
    }
}
