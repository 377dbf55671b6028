/*
 * Reports whether the current process runs as 32-bit.
 */
using System;

namespace BRIVIMEX.ES.SWAT.InsertCheinDim
{
    /// <summary>
    /// ユーティリティ
    /// </summary> 
    internal static  class Util
    {
        public static bool Is32Bit
        {
            get
            {
                // Pointers are 4 bytes in a 32-bit process and 8 in a 64-bit one.
                return IntPtr.Size.Equals(4);
            }
        }
    }
}
