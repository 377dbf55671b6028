// Stand-in for System.Runtime.InteropServices.Marshal.ReleaseComObject, compiled into the counter
// programs. Mono has no COM here, and the framework's method throws for every object that is not a
// COM object, such as those of the Excel stand-in. This source type wins over the framework's
// (warning CS0436) for both spellings of the call, so the call sites stay as they are.
namespace System.Runtime.InteropServices
{
    internal static class Marshal
    {
        /// <summary>Nothing is held for a plain object: the reference count left is 0.</summary>
        public static int ReleaseComObject(object o)
        {
            return 0;
        }
    }
}
