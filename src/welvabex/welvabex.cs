/*
 * Declares bindings into the native library named by LyUtils.WELVABEX_LIB and builds EntryptInt on
 * top of them: an int kept in memory only as an encrypted form, a random number and a hash. Every
 * read of v calls the native decrypt and every write calls the native encrypt, so each arithmetic,
 * comparison or equality operation crosses into native code at least once. CMap_c exposes a native
 * string-to-string map through an opaque handle.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

using welvabex;

namespace welvabex
{
    /// <summary>
    /// The handle from welvabex_cmap_init_str_str is passed to setValue and finally to
    /// welvabex_cmap_cleanup, and the managed side holds only the IntPtr.
    /// </summary>
    internal class CMap_c
    {

        [DllImport(LyUtils.WELVABEX_LIB,
            EntryPoint = "welvabex_cmap_init_str_str")]
        internal static extern IntPtr welvabex_cmap_init_str_str();


        [DllImport(LyUtils.WELVABEX_LIB,
            EntryPoint = "welvabex_cmap_setValue_str_str")]
        internal static extern void welvabex_cmap_setValue_str_str(IntPtr cmap, string key, string value);

        [DllImport(LyUtils.WELVABEX_LIB,
            EntryPoint = "welvabex_cmap_cleanup")]
        internal static extern void welvabex_cmap_cleanup(IntPtr cmap);
    }

    /// <summary>
    /// int类型加密
    /// </summary>
    public struct EntryptInt
    {
        [DllImport(LyUtils.WELVABEX_LIB,
            EntryPoint = "Welvabex_EntryptInt_encryptValue")]
        internal static extern void Welvabex_EntryptInt_encryptValue(int value, int random, ref int encryptInt, ref int hash);
        [DllImport(LyUtils.WELVABEX_LIB,
            EntryPoint = "Welvabex_EntryptInt_decryptValue")]
        internal static extern void Welvabex_EntryptInt_decryptValue(int encryptInt, int random, int hash, ref int value);
        [DllImport(LyUtils.WELVABEX_LIB,
            EntryPoint = "Welvabex_EntryptInt_computeHash")]
        internal static extern int Welvabex_EntryptInt_computeHash(int encryptInt, int random);
        [DllImport(LyUtils.WELVABEX_LIB,
            EntryPoint = "Welvabex_EntryptInt_verify")]
        internal static extern bool Welvabex_EntryptInt_verify(int encryptInt, int random, int hash);
        private int mRandom;
        private int mEncryptInt;
        private int mHash;
        public EntryptInt(int value = 0)
        {
            // Next(1, 1000) gives 1 to 999, and this random value is passed to every native call
            // for this instance, where the encrypted value and hash are computed from it together
            // with the plain value.
            mRandom = new System.Random().Next(1, 1000);
            mEncryptInt = 0;
            mHash = 0;

            // Encrypting last fills mEncryptInt and mHash through the ref parameters after both
            // have been given a starting value, because a struct constructor must assign every
            // field before calling an instance method.
            setValue(value);
        }
        public int v
        {
            get
            {
                return getValue();
            }
            set
            {
                setValue(value);
            }
        }
        /// <summary>
        /// Passes the three stored fields to the native check and returns its answer, without
        /// decrypting the plain value.
        /// </summary>
        public bool verify()
        {
            return Welvabex_EntryptInt_verify(mEncryptInt, mRandom, mHash);
        }
        /// <summary>
        /// The value starts at 0 and is overwritten through ref by the native decrypt.
        /// </summary>
        private int getValue()
        {
            int value = 0;
            Welvabex_EntryptInt_decryptValue(mEncryptInt, mRandom, mHash, ref value);
            return value;
        }
        private void setValue(int value)
        {
            Welvabex_EntryptInt_encryptValue(value, mRandom, ref mEncryptInt, ref mHash);
        }
        /// <summary>
        /// Every conversion from int creates a new instance with a new random value, so the same
        /// number can be stored in different encrypted forms.
        /// </summary>
        public static implicit operator EntryptInt(int value)
        {
            return new EntryptInt(value);
        }
        public static implicit operator int(EntryptInt value)
        {
            return value.v;
        }
        /// <summary>
        /// The operator receives a copy of the struct, re-encrypts the value plus one in it and
        /// returns it, and C# assigns the result back to the variable for x++ and ++x.
        /// </summary>
        public static EntryptInt operator ++(EntryptInt input)
        {
            input.setValue(input.v + 1);
            return input;
        }

        public static EntryptInt operator --(EntryptInt input)
        {
            input.setValue(input.v - 1);
            return input;
        }
        /// <summary>
        /// Binary operators decrypt both sides, do plain int arithmetic and wrap the result in a
        /// new instance; the division forms throw DivideByZeroException when the divisor decrypts
        /// to 0.
        /// </summary>
        public static EntryptInt operator +(EntryptInt a, EntryptInt b)
        {
            return new EntryptInt(a.v + b.v);
        }
        public static EntryptInt operator -(EntryptInt a, EntryptInt b)
        {
            return new EntryptInt(a.v - b.v);
        }
        public static EntryptInt operator *(EntryptInt a, EntryptInt b)
        {
            return new EntryptInt(a.v * b.v);
        }
        public static EntryptInt operator /(EntryptInt a, EntryptInt b)
        {
            return new EntryptInt(a.v / b.v);
        }
        public static EntryptInt operator +(EntryptInt a, int b)
        {
            return new EntryptInt(a.v + b);
        }
        public static EntryptInt operator -(EntryptInt a, int b)
        {
            return new EntryptInt(a.v - b);
        }
        public static EntryptInt operator *(EntryptInt a, int b)
        {
            return new EntryptInt(a.v * b);
        }
        public static EntryptInt operator /(EntryptInt a, int b)
        {
            return new EntryptInt(a.v / b);
        }
        public static EntryptInt operator +(int a, EntryptInt b)
        {
            return new EntryptInt(a + b.v);
        }
        public static EntryptInt operator -(int a, EntryptInt b)
        {
            return new EntryptInt(a - b.v);
        }
        public static EntryptInt operator *(int a, EntryptInt b)
        {
            return new EntryptInt(a * b.v);
        }
        public static EntryptInt operator /(int a, EntryptInt b)
        {
            return new EntryptInt(a / b.v);
        }
        /// <summary>
        /// The product is computed as a float and cast to int, which truncates toward zero: 7 times
        /// 0.5 gives 3.5 and returns 3, and -7 times 0.5 returns -3.
        /// </summary>
        public static int operator *(EntryptInt a, float b)
        {
            return (int)(a.v * b);
        }

        public static bool operator <(EntryptInt a, EntryptInt b)
        {
            return a.v < b.v;
        }

        public static bool operator <=(EntryptInt a, EntryptInt b)
        {
            return a.v <= b.v;
        }

        public static bool operator >(EntryptInt a, EntryptInt b)
        {
            return a.v > b.v;
        }

        public static bool operator >=(EntryptInt a, EntryptInt b)
        {
            return a.v >= b.v;
        }
        public static bool operator <(EntryptInt a, int b)
        {
            return a.v < b;
        }

        public static bool operator <=(EntryptInt a, int b)
        {
            return a.v <= b;
        }

        public static bool operator >(EntryptInt a, int b)
        {
            return a.v > b;
        }

        public static bool operator >=(EntryptInt a, int b)
        {
            return a.v >= b;
        }

        /// <summary>
        /// Equality compares decrypted values, so two instances holding 5 are equal even though
        /// their random values and encrypted forms differ, and GetHashCode also uses the decrypted
        /// value to stay consistent with this.
        /// </summary>
        public override bool Equals(System.Object o)
        {
            if (o is EntryptInt)
            {
                EntryptInt e = (EntryptInt)o;
                return v == e.v;
            }
            return false;
        }

        public bool Equals(EntryptInt b)
        {
            return v == b.v;
        }

        public override int GetHashCode()
        {
            return v.GetHashCode();
        }

        public override String ToString()
        {
            return v.ToString();
        }

        /// <summary>
        /// The format string is applied to the decrypted int, so ToString("D4") on 42 gives 0042.
        /// </summary>
        public string ToString(String format)
        {
            return v.ToString(format);
        }
    }
}
