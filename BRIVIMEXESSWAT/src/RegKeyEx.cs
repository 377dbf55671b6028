/*
 * Opens registry subkeys in an explicit 64- or 32-bit view by calling RegOpenKeyEx directly and
 * wrapping the raw handle back into a RegistryKey. Both directions rely on reflection into
 * RegistryKey's non-public members: the hkey field to get a parent's handle, and private
 * constructors to build the result.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace BRIVIMEX.ES.SWAT
{
    class RegKeyEx
    {
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        static extern int RegOpenKeyEx(
            IntPtr hKey,
            string subKey,
            int ulOptions,
            int samDesired,
            out int phkResult
            );

        /// <summary>
        /// Access masks named for reading and writing; one of them is ORed with a RegWow64Options
        /// flag to pick the view.
        /// </summary>
        private enum RegistryRights : int
        {
            ReadKey = 131097, 
            WriteKey = 131078
        }

        public enum RegWow64Options : int
        {
            KEY_WOW64_64KEY = 0x0100,
            KEY_WOW64_32KEY = 0x0200
        }

        public static RegistryKey OpenSubKey(RegistryKey parentKey, string subKeyName, bool writable, RegWow64Options options)
        {
            // A null parent yields null instead of an exception, while any failure from
            // RegOpenKeyEx, such as a missing key, is thrown wrapped around a Win32Exception.
            if (parentKey == null || RegKeyEx.GetRegistryKeyHandle(parentKey) == IntPtr.Zero)
            {
                return null;
            }

            int READ_OPTIONS = (int)RegistryRights.ReadKey;
            int WRITE_OPTIONS = (int)RegistryRights.WriteKey;
            int rights = READ_OPTIONS;
            if (writable)
            {
                rights = WRITE_OPTIONS;
            }
            int subkeyHandle;
            int result = RegOpenKeyEx(GetRegistryKeyHandle(parentKey), subKeyName, 0, rights | (int)options, out subkeyHandle);
            if (result != 0)
            {
                throw new Exception(
                "Exception encountered opening registry key.",
                new Win32Exception(result)
                );
            }

            // Passing ownsHandle true makes the returned key's safe handle close the native handle
            // when the key is disposed, so callers must dispose it.
            return PointerToRegistryKey(new IntPtr(subkeyHandle), writable, true);
        }


        /// <summary>
        /// Depends on RegistryKey having a non-public instance field named hkey holding a
        /// SafeHandle.
        /// </summary>
        private static IntPtr GetRegistryKeyHandle(RegistryKey registryKey)
        {
            FieldInfo field = typeof(RegistryKey)
                .GetField("hkey", BindingFlags.NonPublic | BindingFlags.Instance);
            SafeHandle handle = (SafeHandle)field.GetValue(registryKey);
            return handle.DangerousGetHandle();
        }

        private static RegistryKey PointerToRegistryKey(IntPtr hKey, bool writable, bool ownsHandle)
        {
            BindingFlags privateConstructors = BindingFlags.Instance | BindingFlags.NonPublic;

            // SafeRegistryHandle is found by name in the assembly that defines
            // SafeHandleZeroOrMinusOneIsInvalid, and both objects are built through non-public
            // constructors.
            Type safeRegistryHandleType = typeof(SafeHandleZeroOrMinusOneIsInvalid).Assembly.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");
            Type[] safeRegistryHandleConstructorTypes = new Type[] { typeof(IntPtr), typeof(Boolean) };
            ConstructorInfo safeRegistryHandleConstructor = safeRegistryHandleType.GetConstructor(privateConstructors, null, safeRegistryHandleConstructorTypes, null);
            object safeHandle = safeRegistryHandleConstructor.Invoke(new Object[] { hKey, ownsHandle });

            Type registryKeyType = typeof(Microsoft.Win32.RegistryKey);
            Type[] registryKeyConstructorTypes = new Type[] { safeRegistryHandleType, typeof(Boolean) };
            ConstructorInfo registryKeyConstructor = registryKeyType.GetConstructor(privateConstructors, null, registryKeyConstructorTypes, null);
            return (RegistryKey)registryKeyConstructor.Invoke(new Object[] { safeHandle, writable });
        }
    }
}
