/*
 * Declares the analytics entry points of the native welvabex library, none of which returns a
 * value. They cover sign-in state, player level, payments and item flows, level start, finish and
 * failure, and custom events. Numbered variants take more arguments than the base call:
 * profileSignIn2 adds a provider, pay2 and bonus2 name an item with count and price, and event2 to
 * event4 add a label, an attribute block or a duration.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace welvabex
{
    internal class LyAnalytics_c
    {
        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_profileSignIn(string uid);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_profileSignIn2(string provider, string uid);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_profileSignOff();

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_setPlayerLevel(int level);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_pay(int money, double coin, string payType);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_pay2(int money, string item, int number, double price, string payType);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_buy(string item, int number, double price);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_use(string item, int number, double price);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_bonus(double coin, int trigger);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_bonus2(string item, int number, double price, int trigger);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_startLevel(string level);

        /// <summary>
        /// Level and score travel as strings, so a numeric score has to be formatted by the caller.
        /// </summary>
        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_finishLevel(string level, string score);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_failLevel(string level, string score);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_event(string eventId);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_event2(string eventId, string label);

        /// <summary>
        /// attributes is an unmanaged pointer handed across as is, so its layout is whatever the
        /// native side expects, and the memory has to stay valid at least until the call returns.
        /// </summary>
        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_event3(string eventId, IntPtr attributes);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_Analytics_event4(string eventId, IntPtr attributes, int duration);
    }
}
