using System;
using System.Collections;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;

namespace OPOS
{
    /// <summary>
    /// Static helpers that write OPOS registry entries under HKEY_LOCAL_MACHINE; writing there
    /// needs administrator rights, and every helper returns true because failures surface as
    /// exceptions, never as false.
    /// </summary>
    class Add
    {
        /// <summary>
        /// Each key constant ends with a backslash so a device name can be appended directly to
        /// form the per-device subkey path.
        /// </summary>
        private const string CDkey = @"SOFTWARE\OLEforRetail\ServiceOPOS\CashDrawer\";                   // Key to store Info of Cash Drawer using OPOS
        private const string LDkey = @"SOFTWARE\OLEforRetail\ServiceOPOS\LineDisplay\";                  // Key to store Info of LineDisplay using OPOS
        private const string MSRkey = @"SOFTWARE\OLEforRetail\ServiceOPOS\MSR\";                         // Key to store Info of MSR using OPOS
        private const string PPRkey = @"SOFTWARE\OLEforRetail\ServiceOPOS\POSPrinter\";                  // Key to store Info of POSPrinter using OPOS
        private const string SCRkey = @"SOFTWARE\OLEforRetail\ServiceOPOS\Scanner\";                     // Key to store Info of Scanner using OPOS

        /// <summary>
        /// 시리얼 포트들을 확인할 수 있습니다.
        /// </summary>
        public static ArrayList SerialPort()
        {
            // Returns an empty list, never null, when no serial device map exists.
            ArrayList al = new ArrayList();                                                                               //COM Port List 를 담을 ArrayList
            // OpenSubKey returns null when the key is absent, which happens on machines with no
            // serial ports present.
            RegistryKey rkey = Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");                       //SerialPort Device 들이 적힌 key value에 접근
            if (rkey != null)                                                                                             //시리얼 포트가 있을 때만 실행
            {
                // Each value under SERIALCOMM is one port; the value name is a device path and the
                // value data is the port name.
                foreach (string valueName in rkey.GetValueNames())                                                          //key value의 항목 만큼 COM Port List 를 ArrayList에 Add
                {
                    // The data is read again through Registry.GetValue rather than rkey, so the
                    // list holds port names such as COM1; the empty-string default is added if a
                    // value vanishes between the two reads.
                    al.Add(Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DEVICEMAP\\SERIALCOMM", valueName, ""));
                }
                rkey.Close();
            }
            return al;
        }

        /// <summary>
        /// Maps a logical device name to a configured device under any device type key; DeviceType
        /// must match a ServiceOPOS subkey name such as CashDrawer.
        /// </summary>
        public static bool LDN(string DeviceType, string LDN, string DeviceName)
        {
            string Path = "HKEY_LOCAL_MACHINE\\SOFTWARE\\OLEforRetail\\ServiceOPOS\\" + DeviceType;                          // Key to store LDN of Device

            // SetValue creates the device type key if it is absent, and an existing value with the
            // same LDN is overwritten.
            Registry.SetValue(Path, LDN, DeviceName);                                                                   // DisplayDeviceName_corresponding_to_LDN setting( DeviceName = LDN )

            return true;
        }
        /// <summary>
        /// The typed LDN helpers below do the same as LDN with the device type fixed by the key
        /// constant.
        /// </summary>
        public static bool LDN_CashDrawer(string LDN, string DeviceName)
        {
            Registry.SetValue("HKEY_LOCAL_MACHINE\\" + CDkey, LDN, DeviceName);                                        // DisplayDeviceName_corresponding_to_LDN setting( DeviceName = LDN )
            return true;
        }
        public static bool LDN_LineDisplay(string LDN, string DeviceName)
        {
            Registry.SetValue("HKEY_LOCAL_MACHINE\\" + LDkey, LDN, DeviceName);                                        // DisplayDeviceName_corresponding_to_LDN setting( DeviceName = LDN )
            return true;
        }
        public static bool LDN_MSR(string LDN, string DeviceName)
        {
            Registry.SetValue("HKEY_LOCAL_MACHINE\\" + MSRkey, LDN, DeviceName);                                       // DisplayDeviceName_corresponding_to_LDN setting( DeviceName = LDN )
            return true;
        }
        public static bool LDN_POSPrinter(string LDN, string DeviceName)
        {
            Registry.SetValue("HKEY_LOCAL_MACHINE\\" + PPRkey, LDN, DeviceName);                                       // DisplayDeviceName_corresponding_to_LDN setting( DeviceName = LDN )
            return true;
        }
        public static bool LDN_Scanner(string LDN, string DeviceName)
        {
            Registry.SetValue("HKEY_LOCAL_MACHINE\\" + SCRkey, LDN, DeviceName);                                       // DisplayDeviceName_corresponding_to_LDN setting( DeviceName = LDN )
            return true;
        }

        /// <summary>
        /// Cash Drawer만 있는 경우 실행합니다.
        /// </summary>
        /// <param name="DeviceName">TEST2</param>
        /// <param name="Port">COM1</param>
        /// <param name="BaudRate">9600</param>
        /// <param name="CashDrawerID">CASH</param>
        /// <returns></returns>
        public static bool CashDrawer_DV(string DeviceName, string Port, string BaudRate, string CashDrawerID)          // Information to add DV CashDrawer
        {
            // The subkey is created first; Registry.SetValue would also create it, so this step
            // only makes the creation explicit.
            Registry.LocalMachine.CreateSubKey(CDkey + DeviceName).Close();                                             // Create key of DeviceName(ex: SOFTWARE\OLEforRetail\ServiceOPOS\CashDrawer\DvTest)

            string Path = "HKEY_LOCAL_MACHINE\\" + CDkey + DeviceName;                                                  // Key of CashDrawer for Registry

            // The empty value name sets the key's default value, which holds the service object
            // ProgID the OPOS layer loads.
            Registry.SetValue(Path, "", "DVCashDrawer.CCashDrawerServiceObject");                                       // Download DVCashDrawer_CCO.dll(DVCashDrawer.CCashDrawerServiceObject.1 is not working in win10)
            Registry.SetValue(Path, "DeviceDesc", "Cash Drawer for Ralnodex");                                             // DeviceDescription of ControlPanel
            Registry.SetValue(Path, "Type", "RS232");                                                                   // Connection type(RS-232)
            // Port and Baud_Rate are stored as strings, exactly as passed in, with no validation.
            Registry.SetValue(Path, "Port", Port);                                                                      // Port number(COM1)
            Registry.SetValue(Path, "Baud_Rate", BaudRate);                                                             // BaudRate setting(9600)
            Registry.SetValue(Path, "CashDrawerID", CashDrawerID);                                                      // Cash Drawer ID 
            Registry.SetValue(Path, "EnableEvents", "1");

            return true;
        }
        /// <summary>
        /// MiniPOS Cash Drawer 정보를 등록합니다.
        /// </summary>
        public static bool CashDrawer_MiniPOS(string DeviceName)                                                    // Information to add MiniPOS Cash Drawer
        {
            // Re-running with the same DeviceName overwrites the existing values instead of
            // failing.
            Registry.LocalMachine.CreateSubKey(CDkey + DeviceName).Close();                                             // Create key of DeviceName_(ex: SOFTWARE\OLEforRetail\ServiceOPOS\CashDrawer\COM1)

            string  Path = "HKEY_LOCAL_MACHINE\\" + CDkey + DeviceName;                                          // Key of CashDrawer for Registry

            Registry.SetValue(Path, "", "Q.CashDrawer.1");                                                              // progid
            Registry.SetValue(Path, "DeviceDesc", "Cash Drawer for MiniPOS");                                        // DeviceDescription of ControlPanel
            // DllPath depends on the process working directory at the time of the call, not on the
            // executable location, so launching from another folder writes a different path.
            Registry.SetValue(Path, "DllPath", System.IO.Directory.GetCurrentDirectory() + "\\CashDrawer");


            return true;
        }
        /// <summary>
        /// CPOS Cash Drawer 정보를 등록합니다.
        /// </summary>
        public static bool CashDrawer_CPOS(string DeviceName, string Port)                                                    // Information to add CPOS Cash Drawer
        {
            Registry.LocalMachine.CreateSubKey(CDkey + DeviceName).Close();                                             // Create key of DeviceName_(ex: SOFTWARE\OLEforRetail\ServiceOPOS\CashDrawer\COM1)

            string Path = "HKEY_LOCAL_MACHINE\\" + CDkey + DeviceName;                                          // Key of CashDrawer for Registry

            // This uses the same ProgID as the MiniPOS drawer, so both entries load the same
            // service object and differ only in their values.
            Registry.SetValue(Path, "", "Q.CashDrawer.1");                                                              // progid
            Registry.SetValue(Path, "Description", "CPOS CashDrawer OPOS Service Object");                                // "CPOS CashDrawer OPOS Service Object"
            Registry.SetValue(Path, "DeviceDesc", "CPOS CashDrawer(COM)");                                             // DeviceDescription of ControlPanel
            Registry.SetValue(Path, "Port", Port);                                                                      // Port number(COM1)
            // These settings are fixed DWORDs; SetValue with RegistryValueKind.DWord converts the
            // strings, so a non-numeric string would throw.
            Registry.SetValue(Path, "Baudrate", "110",RegistryValueKind.DWord);                                        // fixed 110
            Registry.SetValue(Path, "ByteSize", "8", RegistryValueKind.DWord);                                          // fixed 8
            Registry.SetValue(Path, "OpenStatusPhase", "1", RegistryValueKind.DWord);                                   // fixed 1
            Registry.SetValue(Path, "Parity", "0", RegistryValueKind.DWord);                                            // fixed 0
            Registry.SetValue(Path, "StopBits", "1", RegistryValueKind.DWord);                                          // fixed 1 (1~3)

            return true;
        }
        /// <summary>
        /// WinPOS Line Display 정보를 등록합니다.
        /// </summary>
        /// <param name="DeviceName">miniLineDisplay</param>
        /// <param name="Port">COM1</param>
        /// <param name="BaudRate">9600</param>
        /// <returns>true</returns>

        public static bool LineDisplay_WinPOS(string DeviceName, string Port, string BaudRate)                      // Information to add WinPOS Line Display
        {
            // Creating an entry whose name already exists keeps any extra values from before and
            // overwrites only the ones written here.
            Registry.LocalMachine.CreateSubKey(LDkey + DeviceName).Close();                                             // Create key of DeviceName(ex: SOFTWARE\OLEforRetail\ServiceOPOS\LineDisplay\TEST1)

            string Path = "HKEY_LOCAL_MACHINE\\" + LDkey + DeviceName;                                          // Key of LineDisplay for Registry

            // Every value below is written as a string (REG_SZ), including the numeric ones.
            Registry.SetValue(Path, "", "WinPOS.LineDisplay.SO.22");                                                    // progid
            Registry.SetValue(Path, "DeviceDesc", "VFD LineDisplay 20 Chars by 2 Rows");                                 // DeviceDescription of ControlPanel
            Registry.SetValue(Path, "DeviceDescription", "VFD LineDisplay 20 Chars by 2 Rows");
            Registry.SetValue(Path, "Port", Port);                                                                      // Port number(COM1)
            Registry.SetValue(Path, "Baudrate", BaudRate);                                                              // BaudRate setting(9600)
            Registry.SetValue(Path, "RegFormatType", "WinPOS");
            Registry.SetValue(Path, "DeviceRows", "2");
            Registry.SetValue(Path, "DeviceColumns", "20");
            // The list values are comma-separated strings with no spaces, written as fixed
            // literals.
            Registry.SetValue(Path, "BaudrateList", "9600,19200,38400,115200");
            Registry.SetValue(Path, "Parity", "NONE");
            Registry.SetValue(Path, "ParityList", "NONE");
            Registry.SetValue(Path, "BitLength", "8");
            Registry.SetValue(Path, "BitLengthList", "8");
            Registry.SetValue(Path, "Stopbit", "1");
            Registry.SetValue(Path, "StopbitList", "1");
            Registry.SetValue(Path, "Handshake", "Hardware");
            Registry.SetValue(Path, "HandshakeList", "Hardware");
            Registry.SetValue(Path, "Protocol", "XON");
            Registry.SetValue(Path, "DefaultCharacterSet", "437");
            Registry.SetValue(Path, "CharacterSetList", "437,850,860,863,865");
            Registry.SetValue(Path, "V0V1CMD", "1");
            // Baudratesel is a fixed literal with four entries, the same count as BaudrateList.
            Registry.SetValue(Path, "Baudratesel", "6,7,8,11");
            Registry.SetValue(Path, "RegFormatVersion", "0");

            return true;
        }
        /// <summary>
        /// CPOS Line Display 정보를 등록합니다.
        /// </summary>
        /// <param name="DeviceName">miniLineDisplay</param>
        /// <param name="Port">COM1</param>
        /// <param name="BaudRate">9600</param>
        /// <returns>true</returns>

        public static bool LineDisplay_CPOS(string DeviceName, string Port, string BaudRate)                      // Information to add CPOS Line Display
        {
            // Unlike the WinPOS display, numeric settings here are written as integers, so
            // SetValue stores them as DWORD.
            Registry.LocalMachine.CreateSubKey(LDkey + DeviceName).Close();                                             // Create key of DeviceName(ex: SOFTWARE\OLEforRetail\ServiceOPOS\LineDisplay\TEST1)

            string Path = "HKEY_LOCAL_MACHINE\\" + LDkey + DeviceName;                                          // Key of LineDisplay for Registry

            Registry.SetValue(Path, "", "LineDisplay.CPOS.1");                                                    // progid
            Registry.SetValue(Path, "DeviceDesc", "CPOS 2x20 LineDisplay");                                 // DeviceDescription of ControlPanel
            Registry.SetValue(Path, "Description", "CPOS LineDisplay Service Object");
            // The device name is also stored as a value inside its own key.
            Registry.SetValue(Path, "DeviceName", DeviceName);
            // As with the MiniPOS drawer, DllPath follows the current working directory.
            Registry.SetValue(Path, "DllPath", System.IO.Directory.GetCurrentDirectory() + "\\LineDisplay");
            Registry.SetValue(Path, "Port", Port );                                                                      // Port number(COM1)
            // Convert.ToInt32 throws on a non-numeric baud rate, which leaves the key created with
            // only the values written before this line; a null string becomes 0.
            Registry.SetValue(Path, "Baudrate", Convert.ToInt32(BaudRate));                                                              // BaudRate setting(9600)
            Registry.SetValue(Path, "Parity", 0);
            Registry.SetValue(Path, "ByteSize", 8 );
            Registry.SetValue(Path, "StopBits", 1 );

            return true;
        }
        /// <summary>
        /// id Tech 제품의 MSR의 경우 USBKB로 연결 시 등록해야 하는 정보입니다.
        /// </summary>
        /// <param name="DeviceName">MSR_USBKB</param>
        /// <returns>true</returns>
        public static bool MSR_IDT_KB(string DeviceName)                                                            // Information to add IDT MSR
        {
            Registry.LocalMachine.CreateSubKey(MSRkey + DeviceName).Close();                                            // Create key of DeviceName_(ex: SOFTWARE\OLEforRetail\ServiceOPOS\MSR\MSR_USBKB)                    

            string Path = "HKEY_LOCAL_MACHINE\\" + MSRkey + DeviceName;                                           // Key of MSR for Registry

            Registry.SetValue(Path, "", "IDTechMMII.USBKB");                                                                     // progid 
            Registry.SetValue(Path, "DeviceDesc", "IDT KB MSR");              // DeviceDescription of ControlPanel
            // DeviceType is stored as a DWORD, so readers must expect a numeric value here and not
            // a string.
            Registry.SetValue(Path, "DeviceType", 1005, RegistryValueKind.DWord);                               

            // The CONNECTOR subkey is built as a path relative to HKEY_LOCAL_MACHINE first for
            // CreateSubKey, then given the hive prefix for SetValue.
            Path = MSRkey + DeviceName + "\\CONNECTOR";                                                                 // Key of Connector_MSR for Registry
            Registry.LocalMachine.CreateSubKey(Path).Close();                                                           // Create key of MSR(IDTechMMII.USBKB/MSR_USBKB/CONNECTOR)

            Path = "HKEY_LOCAL_MACHINE\\" + Path;

            // The connector string is written as a fixed literal; it names the interface in its
            // first part.
            Registry.SetValue(Path, "CONNECTOR", "USBKB/0acd/2030");
            // The value name matches the interface part of CONNECTOR, and its data names the
            // connector DLL.
            Registry.SetValue(Path, "USBKB", "usbkbConnector.dll");
            Registry.SetValue(Path, "OutputDataConversion", "DEFAULT_MODE");
            Registry.SetValue(Path, "InterfaceType", "USBKB");

            return true;
        }

        /// <summary>
        /// id Tech 제품의 MSR의 경우 USBHID로 연결 시 등록해야 하는 정보입니다.
        /// </summary>
        /// <param name="DeviceName">MSR_USBHID</param>
        /// <returns>true</returns>
        public static bool MSR_IDT_HID(string DeviceName)                                                            // Information to add IDT MSR
        {
            // This follows the same two-level layout as the keyboard variant: the device key, then
            // a CONNECTOR subkey.
            Registry.LocalMachine.CreateSubKey(MSRkey + DeviceName).Close();                                            // Create key of DeviceName_(ex: SOFTWARE\OLEforRetail\ServiceOPOS\MSR\MSR_USBHID)                    

            string temp = "HKEY_LOCAL_MACHINE\\" + MSRkey + DeviceName;                                           // Key of MSR for Registry

            Registry.SetValue(temp, "", "IDTechMMII.USBHID");                                                                     // progid 
            Registry.SetValue(temp, "DeviceDesc", "IDT HID MSR");              // DeviceDescription of ControlPanel
            Registry.SetValue(temp, "DebugOnOff", 0, RegistryValueKind.DWord);

            temp = MSRkey + DeviceName + "\\CONNECTOR";                                                                 // Key of Connector_MSR for Registry
            Registry.LocalMachine.CreateSubKey(temp).Close();                                                           // Create key of MSR(IDTechMMII.USBHID/MSR_USBHID/CONNECTOR)

            temp = "HKEY_LOCAL_MACHINE\\" + temp;

            Registry.SetValue(temp, "CONNECTOR", "USBHID/0acd/2010");
            Registry.SetValue(temp, "USBHID", "usbhidConn.dll");
            // DELAY is written as a DWORD of 50.
            Registry.SetValue(temp, "DELAY", 50, RegistryValueKind.DWord);

            return true;
        }
        /// <summary>
        /// The three GIGATMS helpers share one ProgID, so the service object can only tell them
        /// apart by Model, Port and the capability flags.
        /// </summary>
        public static bool MSR_GIGA_COM(string DeviceName, string Port)                                                            // Information to add GIGATMS MSR
        {
            Registry.LocalMachine.CreateSubKey(MSRkey + DeviceName).Close();                                            // Create key of DeviceName_(ex: SOFTWARE\OLEforRetail\ServiceOPOS\MSR\MSR_COM)                    

            string temp = "HKEY_LOCAL_MACHINE\\" + MSRkey + DeviceName;                                           // Key of MSR for Registry

            Registry.SetValue(temp, "", "GIGATMS.OPOSMSR.Service");                                                                     // progid 
            Registry.SetValue(temp, "DeviceDesc", "GIGATMS COM MSR");              // DeviceDescription of ControlPanel
            Registry.SetValue(temp, "Description", "GIGATMS COM MSR");
            Registry.SetValue(temp, "DeviceName", DeviceName);
            Registry.SetValue(temp, "Model", "MSR250-RS232");
            Registry.SetValue(temp, "Port", Port);
            // Baud rate is fixed here and not taken from a parameter, unlike the serial helpers
            // for other vendors.
            Registry.SetValue(temp, "Baudrate", "9600");
            Registry.SetValue(temp, "HardwareProvider", "0");
            Registry.SetValue(temp, "Parity", "NONE");
            Registry.SetValue(temp, "Protocol", "Hardware");
            Registry.SetValue(temp, "CapISO", "1");
            Registry.SetValue(temp, "CapJISOne", "0");
            Registry.SetValue(temp, "CapJISTwo", "0");
            Registry.SetValue(temp, "CapTransmitSentinels", "1");
            Registry.SetValue(temp, "Debug", "0");
            // FileName is written as an empty string so the value always exists.
            Registry.SetValue(temp, "FileName", "");

            return true;
        }
        public static bool MSR_GIGA_KB(string DeviceName)                                                            // Information to add GIGATMS MSR
        {
            Registry.LocalMachine.CreateSubKey(MSRkey + DeviceName).Close();                                            // Create key of DeviceName_(ex: SOFTWARE\OLEforRetail\ServiceOPOS\MSR\MSR_USBKB)                    

            string temp = "HKEY_LOCAL_MACHINE\\" + MSRkey + DeviceName;                                           // Key of MSR for Registry

            Registry.SetValue(temp, "", "GIGATMS.OPOSMSR.Service");                                                                     // progid 
            Registry.SetValue(temp, "DeviceDesc", "GIGATMS USB-KB MSR");              // DeviceDescription of ControlPanel
            Registry.SetValue(temp, "Description", "GIGATMS USB-KB MSR");
            Registry.SetValue(temp, "DeviceName", DeviceName);
            Registry.SetValue(temp, "Model", "MSRHK");
            // Port holds a fixed literal rather than a COM port for the keyboard model.
            Registry.SetValue(temp, "Port", "HOK");
            Registry.SetValue(temp, "HardwareProvider", "0");
            Registry.SetValue(temp, "Parity", "NONE");
            Registry.SetValue(temp, "Protocol", "Hardware");
            Registry.SetValue(temp, "CapISO", "1");
            Registry.SetValue(temp, "CapJISOne", "1");
            Registry.SetValue(temp, "CapJISTwo", "1");
            Registry.SetValue(temp, "CapTransmitSentinels", "1");
            Registry.SetValue(temp, "Debug", "0");
            Registry.SetValue(temp, "FileName", "");

            return true;
        }
        public static bool MSR_GIGA_HID(string DeviceName)                                                            // Information to add GIGATMS MSR
        {
            Registry.LocalMachine.CreateSubKey(MSRkey + DeviceName).Close();                                            // Create key of DeviceName_(ex: SOFTWARE\OLEforRetail\ServiceOPOS\MSR\MSR_USBHID)                    

            string temp = "HKEY_LOCAL_MACHINE\\" + MSRkey + DeviceName;                                           // Key of MSR for Registry

            Registry.SetValue(temp, "", "GIGATMS.OPOSMSR.Service");                                                                     // progid 
            Registry.SetValue(temp, "DeviceDesc", "GIGATMS USB-HID MSR");              // DeviceDescription of ControlPanel
            Registry.SetValue(temp, "Description", "GIGATMS USB-HID MSR");
            Registry.SetValue(temp, "DeviceName", DeviceName);
            Registry.SetValue(temp, "Model", "MSRHK-HID");
            // Port packs model, vendor id and product id into one string separated by semicolons.
            Registry.SetValue(temp, "Port", "MSRHK-HID;VID=5735;PID=26");
            Registry.SetValue(temp, "HardwareProvider", "0");
            Registry.SetValue(temp, "Parity", "NONE");
            Registry.SetValue(temp, "Protocol", "Hardware");
            Registry.SetValue(temp, "CapISO", "1");
            Registry.SetValue(temp, "CapJISOne", "1");
            Registry.SetValue(temp, "CapJISTwo", "1");
            Registry.SetValue(temp, "CapTransmitSentinels", "1");
            Registry.SetValue(temp, "Debug", "0");
            Registry.SetValue(temp, "FileName", "");

            return true;
        }
        public static bool POSPrinter_MiniPOS(string DeviceName, string Port)                                                   // Information to add MiniPOS POSPrinter
        {
            // Only the ProgID is written, so the service object uses its own defaults for every
            // other setting.
            Registry.LocalMachine.CreateSubKey(PPRkey + DeviceName).Close();                                           // Create key of DeviceName_(ex: SOFTWARE\OLEforRetail\ServiceOPOS\POSPrinter\COM2)

            string Path = "HKEY_LOCAL_MACHINE\\" + PPRkey + DeviceName;                                         // Key of POSPrinter for Registry

            Registry.SetValue(Path, "", "RiPAC.Printer.1");                                                             // progid

            return true;
        }
        /// <summary>
        /// Opticon Scanner 정보를 등록합니다.
        /// </summary>
        /// <param name="DeviceName">miniScanner</param>
        /// <param name="Port">COM1</param>
        /// <param name="BaudRate">9600</param>
        /// <returns></returns>
        public static bool Scanner_Opticon(string DeviceName, string Port, string BaudRate)                         // Information to add Opticon Scanner
        {
            // BaudRate is stored as passed in; no parameter controls the other serial settings,
            // which are fixed below.
            Registry.LocalMachine.CreateSubKey(SCRkey + DeviceName).Close();                                            // Create key of DeviceName_(ex: SOFTWARE\OLEforRetail\ServiceOPOS\Scanner\COM5)

            string temp = "HKEY_LOCAL_MACHINE\\" + SCRkey + DeviceName;                                                // Key of Scanner for Registry

            Registry.SetValue(temp, "", "Opticon.ServiceObject");                                                       // progid
            Registry.SetValue(temp, "DeviceDesc", "OPOS RS232 Scanner Control, (c) 2002-2007 Opticon Sensors Europe B.V.");                                   // DeviceDescription of ControlPanel
            Registry.SetValue(temp, "Description", "OPOS RS232 Scanner Control, (c) 2002-2007 Opticon Sensors Europe B.V.");
            Registry.SetValue(temp, "Port", Port);
            Registry.SetValue(temp, "BaudRate", BaudRate);
            Registry.SetValue(temp, "DataBits", "8");
            Registry.SetValue(temp, "Handshake", "None");
            Registry.SetValue(temp, "InitString", "RY$2RZ1M");
            Registry.SetValue(temp, "InterCommandDelay", "10");
            Registry.SetValue(temp, "Parity", "None");
            Registry.SetValue(temp, "ShortDescription", "Opticon Scanner Control");
            // StopBits is written as a decimal-formatted string, unlike the integer stop bits used
            // for the other vendors.
            Registry.SetValue(temp, "StopBits", "1.000000");
            Registry.SetValue(temp, "Suffix1", "13");
            Registry.SetValue(temp, "UseGetScanDataAsGetScanDataLabel", "0");
            Registry.SetValue(temp, "Version", "1.14.004");

            return true;
        }
    }
}
