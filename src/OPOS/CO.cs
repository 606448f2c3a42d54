using System.Collections;
using Microsoft.Win32;

namespace OPOS
{
    /// <summary>
    /// The control object of one device type with the devices and LDNs configured for it under
    /// ServiceOPOS. Nothing here throws: a missing key gives an empty Service and null lists.
    /// </summary>
    class CO : SOInfo
    {
        private const string ServiceKey = @"SOFTWARE\OLEforRetail\ServiceOPOS\";
        private ArrayList _DeviceList;
        private ArrayList _LDNList;

        public CO(string DeviceType) : base(DeviceType)
        {
            using (RegistryKey rkey = Registry.LocalMachine.OpenSubKey(ServiceKey + DeviceType))
            {
                if (rkey == null)
                {
                    return;
                }
                _DeviceList = new ArrayList();
                foreach (string DeviceName in rkey.GetSubKeyNames())
                {
                    _DeviceList.Add(new DeviceInfo(DeviceType, DeviceName));
                }
                // Each named value is an LDN as Add.LDN writes it: the name is the LDN and the
                // data the device it stands for; the unnamed default value is not one.
                _LDNList = new ArrayList();
                foreach (string LDNName in rkey.GetValueNames())
                {
                    if (LDNName != "")
                    {
                        DeviceInfo LDN = new DeviceInfo(DeviceType, rkey.GetValue(LDNName, "").ToString());
                        LDN.LDNName = LDNName;
                        _LDNList.Add(LDN);
                    }
                }
            }
        }

        /// <summary>
        /// The versioned ProgID of the control object, empty when it is not installed.
        /// </summary>
        public string Service
        {
            get { return CurrentVersion; }
        }

        public ArrayList DeviceList
        {
            get { return _DeviceList; }
        }

        public ArrayList LDNList
        {
            get { return _LDNList; }
        }
    }
}
