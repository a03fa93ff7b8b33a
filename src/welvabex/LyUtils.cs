using System.Runtime.ConstrainedExecution;
using UnityEngine;
using System;

namespace welvabex
{
    /// <summary>
    /// Shared constants and helpers for the native bridge.
    /// </summary>
    public class LyUtils
    {
        /// <summary>
        /// Library name resolved by every DllImport of the binding, so renaming it affects all
        /// bindings at once.
        /// </summary>
        public const string WELVABEX_LIB = "welvabex";

        internal delegate string CreateStringDelegate(string str);
        internal static CreateStringDelegate createStringDelegate = CreateString;

        private static string CreateString(string cString)
        {
            return cString;
        }

        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        internal static System.IntPtr IntPtrOffset(System.IntPtr pbase, int offset)
        {
            // Chooses 32 or 64 bit arithmetic by pointer size; ToInt32 on a 64 bit pointer could
            // overflow.
            if (4 == System.IntPtr.Size)
            {
                return new System.IntPtr(pbase.ToInt32() + offset);
            }
            return new System.IntPtr(pbase.ToInt64() + offset);
        }
    }
}
