using System;
using Microsoft.Win32;

namespace OPOS
{
    /// <summary>
    /// Removes OPOS registry entries under HKEY_LOCAL_MACHINE, the counterpart of Add.
    /// </summary>
    class Del
    {
        private const string ServiceKey = @"SOFTWARE\OLEforRetail\ServiceOPOS\";

        /// <summary>
        /// Deletes the device key with its subkeys, and every LDN of the type that names it, so
        /// that no LDN is left pointing at a device that is gone.
        /// </summary>
        public static bool Device(string DeviceType, string DeviceName)
        {
            using (RegistryKey rkey = Registry.LocalMachine.OpenSubKey(ServiceKey + DeviceType, true))
            {
                if (rkey == null)
                {
                    return false;
                }
                rkey.DeleteSubKeyTree(DeviceName, false);
                foreach (string LDNName in rkey.GetValueNames())
                {
                    if (LDNName != "" && String.Equals(rkey.GetValue(LDNName, "").ToString(), DeviceName, StringComparison.OrdinalIgnoreCase))
                    {
                        rkey.DeleteValue(LDNName);
                    }
                }
            }
            return true;
        }

        public static bool LDN(string DeviceType, string LDNName)
        {
            using (RegistryKey rkey = Registry.LocalMachine.OpenSubKey(ServiceKey + DeviceType, true))
            {
                if (rkey == null)
                {
                    return false;
                }
                rkey.DeleteValue(LDNName, false);
            }
            return true;
        }
    }
}
