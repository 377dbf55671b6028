/*
 * Finds SOLIDWORKS install folders in the local machine registry in both the 64- and 32-bit views
 * and reports the file version of SLDWORKS.exe in each; MachineGuid also uses the folder list to
 * pick disks. A missing SOFTWARE\SolidWorks key, or a matching version key without Setup, makes
 * RegKeyEx throw, which ends the whole lookup.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;

namespace BRIVIMEX.ES.SWAT
{
    class SwVersion
    {
        public static string[] Retrieve()
        {
            return GetSolidWorksFileVersions();
        }

        public static string[] GetSolidWorksInstalledDir()
        {
            string[] retSldwInstalledDirs64 = GetSolidWorksInstalledDir(RegKeyEx.RegWow64Options.KEY_WOW64_64KEY);
            string[] retSldwInstalledDirs32 = GetSolidWorksInstalledDir(RegKeyEx.RegWow64Options.KEY_WOW64_32KEY);

            List<string> sldwInstalledDirList = new List<string>();
            sldwInstalledDirList.AddRange(retSldwInstalledDirs64);
            sldwInstalledDirList.AddRange(retSldwInstalledDirs32);

            // 64-bit entries come first; Distinct drops a folder listed identically in both views,
            // using case-sensitive string equality.
            return sldwInstalledDirList.Distinct().ToArray();
        }

        private static string[] GetSolidWorksInstalledDir(RegKeyEx.RegWow64Options option)
        {
            List<string> sldwInstalledDirList = new List<string>();

            using (RegistryKey localMachineKey = RegKeyEx.OpenSubKey(Registry.LocalMachine, @"SOFTWARE", false, option))
            {
                using (RegistryKey solidworksKey = RegKeyEx.OpenSubKey(localMachineKey, @"SolidWorks", false, option))
                {
                    string[] subKeyNames = solidworksKey.GetSubKeyNames();
                    foreach (string subKeyName in subKeyNames)
                    {
                        // The pattern is unanchored, so any name containing the text followed by
                        // four digits matches, such as SOLIDWORKS 2020 or SOLIDWORKS 2020 SP1, in
                        // any letter case.
                        if (Regex.IsMatch(subKeyName, @"SOLIDWORKS \d\d\d\d", RegexOptions.IgnoreCase))
                        {
                            using (RegistryKey versionKey = RegKeyEx.OpenSubKey(solidworksKey, string.Format(@"{0}\Setup", subKeyName), false, option))
                            {
                                string sldwInstalledDir = (string)versionKey.GetValue("SolidWorks Folder");

                                // A version key without a folder value is skipped; the continue
                                // still disposes versionKey through the using block.
                                if (string.IsNullOrEmpty(sldwInstalledDir) == true)
                                {
                                    continue;
                                }

                                sldwInstalledDirList.Add(sldwInstalledDir);
                            }
                        }
                    }
                }
            }

            return sldwInstalledDirList.ToArray();
        }

        private static string[] GetSolidWorksFileVersions()
        {
            List<string> retArray = new List<string>();

            string[] sldwInstalledDirs = GetSolidWorksInstalledDir();
            foreach (string targetDir in sldwInstalledDirs)
            {
                // GetVersionInfo throws if SLDWORKS.exe is absent from a listed folder; otherwise
                // the result has one entry per folder, in the same order.
                FileVersionInfo sldwFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(targetDir, "SLDWORKS.exe"));
                retArray.Add(sldwFileVersionInfo.FileVersion);
            }

            return retArray.ToArray();
        }
    }
}
