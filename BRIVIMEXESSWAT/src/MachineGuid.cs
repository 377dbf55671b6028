/*
 * Builds a machine fingerprint string from three sources joined by " + ": the Windows cryptography
 * MachineGuid, the hardware UUID from WMI, and serial numbers of the physical disks holding
 * SOLIDWORKS installs. Registry reads go through RegKeyEx so a 64- or 32-bit view can be named,
 * and the disk part depends on SwVersion to find the install folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Management;

namespace BRIVIMEX.ES.SWAT
{
    class MachineGuid
    {
        public static string Retrieve()
        {
            // {wow64}{MachineGuid} + UUID + DiskID
            string strMachineGuid;
            strMachineGuid = GetMachineGuid() + " + ";
            strMachineGuid += GetUUID() + " + ";
            strMachineGuid += GetDiskID();
            return strMachineGuid;
        }

        private static string GetMachineGuid()
        {
            string retMachineGuid;

            // The 64-bit view is tried first, and the 32-bit view is only a fallback when the
            // value is absent or empty; a missing key makes RegKeyEx.OpenSubKey throw rather than
            // fall through.
            retMachineGuid = GetMachineGuid(RegKeyEx.RegWow64Options.KEY_WOW64_64KEY);
            if (!string.IsNullOrEmpty(retMachineGuid))
            {
                return retMachineGuid;
            }

            retMachineGuid = GetMachineGuid(RegKeyEx.RegWow64Options.KEY_WOW64_32KEY);
            if (!string.IsNullOrEmpty(retMachineGuid))
            {
                return retMachineGuid;
            }

            return string.Empty;
        }

        private static string GetMachineGuid(RegKeyEx.RegWow64Options option)
        {
            string machineGuid = null;
            using (RegistryKey localMachineKey = RegKeyEx.OpenSubKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Cryptography", false, option))
            {
                machineGuid = (string)localMachineKey.GetValue("MachineGuid");
            }
            return machineGuid;
        }


        private static string GetUUID()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct"))
            {
                StringBuilder sbUUID = new StringBuilder();
                // Every returned instance is appended, trimmed and with no separator; no instance
                // gives an empty string.
                foreach (ManagementObject mObject in searcher.Get())
                {
                    sbUUID.Append(mObject["UUID"].ToString().Trim());
                }
                return sbUUID.ToString();
            }
        }

        private static string GetDiskID()
        {
            string[] retSldwInstalledDirs = SwVersion.GetSolidWorksInstalledDir();

            List<char> logicalDiskLetterList = new List<char>();

            // Only the first character of each folder is kept, deduplicated in first-seen order;
            // e.g. folders C:\A, C:\B and D:\C give the letters C and D, and the comparison is
            // case-sensitive.
            foreach (string installedDir in retSldwInstalledDirs)
            {
                if (!string.IsNullOrEmpty(installedDir))
                {
                    char logicalDiskLetter = installedDir[0];
                    if (!logicalDiskLetterList.Contains(logicalDiskLetter))
                    {
                        logicalDiskLetterList.Add(logicalDiskLetter);
                    }
                }
            }

            StringBuilder sbDiskNumber = new StringBuilder();
            foreach (char logicalDiskLetter in logicalDiskLetterList)
            {
                string retPhysicalDriveId =getPhysicalDriveIDFrom(logicalDiskLetter);
                // All physical disks are listed again for each letter, and every one whose
                // DeviceID equals the partition's drive appends its trimmed serial, with no
                // separator between serials.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT DeviceID, SerialNumber FROM Win32_DiskDrive"))
                {
                    foreach (ManagementObject DiskObj in searcher.Get())
                    {
                        if (DiskObj["DeviceID"].ToString() == retPhysicalDriveId)
                        {
                            sbDiskNumber.Append(DiskObj["SerialNumber"].ToString().Trim());
                        }
                    }
                }
            }
            return sbDiskNumber.ToString();
        }

        private static string getPhysicalDriveIDFrom(char LogicalDriveLetter)
        {
            string PhysicalDriveID = string.Empty;
            // Follows logical disk to partition to physical drive through WMI associations, e.g.
            // Win32_LogicalDisk='C:'; the first drive found wins, and a letter with none yields an
            // empty string.
            using (ManagementObject mo = new ManagementObject("Win32_LogicalDisk='" + LogicalDriveLetter.ToString()+ ":'"))
            {
                foreach (ManagementObject p in mo.GetRelated("Win32_DiskPartition"))
                { 
                    foreach (ManagementObject q in p.GetRelated("Win32_DiskDrive"))
                    {
                        PhysicalDriveID = q["DeviceID"].ToString();
                        break;
                    }
                    if (!string.IsNullOrEmpty(PhysicalDriveID))
                    {
                        break;
                    }
                }
            }
            return PhysicalDriveID;
        }

    }
}
