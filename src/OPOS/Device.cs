using System;
using Microsoft.Win32;
using System.Collections;
using System.IO;
using OposPOSPrinter_CCO;
using OposScanner_CCO;
namespace OPOS
{
    /// <summary>
    /// Holds a device type and device name and reads the matching ServiceOPOS registry entries on
    /// every property access, so values always reflect the current registry.
    /// </summary>
    class DeviceInfo
    {
        /// <summary>
        /// 해당 OPOS 장치(CashDrawer~MSR)에 원하는 장치를 매치할 수 있습니다.
        /// </summary>
        /// <param name="Type">OPOS Device(ex.CashDrawer ~ MSR)</param>
        /// <param name="Name">원하는 장치별칭(ex.CASH -> EXAMPLE)</param>
        public DeviceInfo(string Type,string Name)
        {

            DeviceType = Type;
            DeviceName = Name;
            // LDNName starts as an empty string, not null.
            LDNName = "";
        }
        /// <summary>
        /// 장치 별칭입니다.
        /// </summary>
        public string DeviceName
        { get; set; }
        /// <summary>
        /// 장치 유형입니다.
        /// </summary>
        public string DeviceType
        { get; set; }
        /// <summary>
        /// LogicalName
        /// </summary>
        public string LDNName
        { get; set; }

        /// <summary>
        /// 장치 설명입니다.
        /// </summary>
        public string Description
        {
            get
            {
                string desc = "";
                try
                {
                    // GetValue returns null when the key itself is missing, so ToString throws and
                    // the catch turns that into an empty string; a missing value yields the ""
                    // default.
                    desc = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\OLEforRetail\ServiceOPOS\" + DeviceType + @"\" + DeviceName, @"DeviceDesc", "").ToString();
                }
                catch { }
                return desc;
            }
        }
        /// <summary>
        /// 장치의 프로그래밍 ID(ProgID)
        /// </summary>
        public string Service
        {
            get
            {
                string Service = "";
                try
                {
                    // The empty value name reads the key's default value, the ProgID written by
                    // the Add helpers.
                    Service = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\OLEforRetail\ServiceOPOS\" + DeviceType + @"\" + DeviceName, @"", "").ToString();
                }
                catch { }
                return Service;
            }
        }
        /// <summary>
        /// 장치의 CLSID입니다.
        /// </summary>
        public string CLSID
        {
            get
            {
                string CLSID = "";
                try
                {
                    // The lookup chains through Service; if it is empty the path becomes the CLSID
                    // key directly under HKEY_CLASSES_ROOT.
                    CLSID = Registry.GetValue(@"HKEY_CLASSES_ROOT\" + Service + @"\CLSID", @"", "").ToString();
                }
                catch { }
                return CLSID;
            }
        }
        /// <summary>
        /// 장치 driver 정보입니다.
        /// </summary>
        public string Location
        {
            get
            {
                string Location = "";
                try
                {
                    // The lookup chains ProgID to CLSID to InprocServer32, so one missing link at
                    // any step yields an empty string.
                    Location = Registry.GetValue(@"HKEY_CLASSES_ROOT\CLSID\" + CLSID + @"\InprocServer32", @"", "").ToString();
                    // GetFullPath throws on an empty path, and the catch leaves Location as the
                    // empty string read just before.
                    Location = Path.GetFullPath(Location);
                }
                catch { }
                return Location;
            }
        }
    }
    /// <summary>
    /// OPOS 리스트를 확인할 수 있습니다.
    /// </summary>
    public class SOList
    {
        System.Collections.ArrayList _CD = new System.Collections.ArrayList();
        System.Collections.ArrayList _LD = new System.Collections.ArrayList();
        System.Collections.ArrayList _MSR = new System.Collections.ArrayList();
        System.Collections.ArrayList _PPR = new System.Collections.ArrayList();
        System.Collections.ArrayList _SCR = new System.Collections.ArrayList();

        public SOList()
        {
            // OpenSubKey returns null if the key cannot be opened, and the loop would then throw;
            // the constructor has no catch.
            RegistryKey rkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes");

            foreach (String keyName in rkey.GetSubKeyNames())
            {
                // IndexOf == 0 tests for a prefix; this outer check skips the inner tests for
                // unrelated classes.
                if (keyName.IndexOf(@"OPOS.", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Each test is a prefix match, so every key name starting with the given text,
                    // including longer ones, is added to that list. Case is ignored, as the registry
                    // ignores it (Mono's gives key names back in lower case).
                    if (keyName.IndexOf(@"OPOS.CashDrawer.1", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        _CD.Add(keyName);
                    }
                    if (keyName.IndexOf(@"OPOS.LineDisplay.1", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        _LD.Add(keyName);
                    }
                    if (keyName.IndexOf(@"OPOS.MSR.1", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        _MSR.Add(keyName);
                    }
                    if (keyName.IndexOf(@"OPOS.POSPrinter.1", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        _PPR.Add(keyName);
                    }
                    if (keyName.IndexOf(@"OPOS.Scanner.1", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        _SCR.Add(keyName);
                    }
                }
            }
            rkey.Close();
        }
        /// <summary>
        /// ArrayList 형식으로 OPOS 목록을 확인할 수 있습니다.
        /// </summary>
        public System.Collections.ArrayList CD
        {
            // The properties return the internal lists themselves, so changes made by callers
            // alter this instance's contents.
            get { return _CD; }
        }
        /// <summary>
        /// ArrayList 형식으로 OPOS 목록을 확인할 수 있습니다.
        /// </summary>
        public System.Collections.ArrayList LD
        {
            get { return _LD; }
        }
        /// <summary>
        /// ArrayList 형식으로 OPOS 목록을 확인할 수 있습니다.
        /// </summary>
        public System.Collections.ArrayList MSR
        {
            get { return _MSR; }
        }
        /// <summary>
        /// ArrayList 형식으로 OPOS 목록을 확인할 수 있습니다.
        /// </summary>
        public System.Collections.ArrayList PPR
        {
            get { return _PPR; }
        }
        /// <summary>
        /// ArrayList 형식으로 OPOS 목록을 확인할 수 있습니다.
        /// </summary>
        public System.Collections.ArrayList SCR
        {
            get { return _SCR; }
        }

        /// <summary>
        /// Each version property builds a new SOInfo on every access, so the registry is read fresh
        /// each time.
        /// </summary>
        public SOInfo CD_Version
        {
            get { return new SOInfo( "CashDrawer"); }
        }
        public SOInfo LD_Version
        {
            get { return new SOInfo( "LineDisplay"); }
        }
        public SOInfo MSR_Version
        {
            get { return new SOInfo( "MSR"); }
        }
        public SOInfo PPR_Version
        {
            get { return new SOInfo( "POSPrinter"); }
        }
        public SOInfo SCR_Version
        {
            get { return new SOInfo( "Scanner"); }
        }
    }
    /// <summary>
    /// Reads the common control object registration for one device type from its
    /// version-independent ProgID; every getter returns an empty string instead of throwing.
    /// </summary>
    public class SOInfo
    {
        string _DeviceType;

        public SOInfo(string DeviceType)
        {
            _DeviceType = DeviceType;
        }
        /// <summary>
        /// OPOS 버전 리스트를 확인할 수 있습니다.
        /// </summary>
        public string CurrentVersion
        {
            get
            {
                // CurVer holds the versioned ProgID that the version-independent name points to.
                try { return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\" + "OPOS." + _DeviceType + @"\CurVer", @"", "").ToString(); }
                catch { return ""; }
            }
        }
        /// <summary>
        /// CLSID 리스트를 확인할 수 있습니다.
        /// </summary>
        public string CLSID
        {
            get
            {
                try { return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\" + "OPOS." + _DeviceType + @"\CLSID", @"", "").ToString(); }
                catch { return ""; }
            }
        }
        /// <summary>
        /// 드라이버 설명 리스트를 확인할 수 있습니다.
        /// </summary>
        public string Description
        {
            get
            {
                try { return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\" + "OPOS." + _DeviceType, @"", "").ToString(); }
                catch { return ""; }
            }
        }
        public string Location
        {
            get
            {
                // CLSID is evaluated again here, so one Location read does two registry lookups.
                try { return Registry.GetValue(@"HKEY_CLASSES_ROOT\CLSID\" + CLSID + @"\InprocServer32", @"", "").ToString(); }
                catch { return ""; }
            }
        }
        public bool Exist
        {
            // File.Exists returns false for an empty path, so any failed lookup upstream reads as
            // not installed.
            get { return File.Exists(Location); }
        }
    }
}
