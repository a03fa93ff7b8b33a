/*
 * Declares the crash-reporting calls of the native welvabex library: log lines with a priority, a
 * scene tag, and exception reports carrying category, type, message and traceback, where
 * reportException2 adds a quitProgram flag.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

namespace welvabex
{
    internal class LyCrash_c
    {
        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_LyCrash_printLog(int priority, string text);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_LyCrash_setUserSceneTag(string userSceneTag);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_LyCrash_reportException(int category, string type, string msg, string traceback);

        [DllImport(LyUtils.WELVABEX_LIB)]
        internal static extern void Welvabex_LyCrash_reportException2(int category, string type, string msg, string traceback, bool quitProgram);
    }
}
