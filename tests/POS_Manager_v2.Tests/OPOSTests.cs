/*
 * Exercises the registry helpers under OPOS with no window open: objects built from a type name,
 * deletion through OPOS.Del, and the control-object list of OPOS.SOList. Each test seeds the
 * registry with OPOS.Add, Set or Registry.SetValue, then reads it back with Get or
 * Registry.LocalMachine.
 */
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace POS_Manager_v2.Tests
{
    public class OPOSTests : ProgramTest
    {
        [Fact]
        public void COOfATypeWithNoKeyIsEmptyAndDoesNotThrow()
        {
            OPOS.CO co = new OPOS.CO("MSR");

            Assert.Equal("", co.Service);
            Assert.Equal("", co.Location);
            Assert.Null(co.DeviceList);
            Assert.Null(co.LDNList);
        }

        [Fact]
        public void COListsDevicesAndNamedValuesAsLDNs()
        {
            OPOS.Add.Scanner_Opticon("SCR1", "COM5", "9600");
            OPOS.Add.LDN("Scanner", "ScannerLDN", "SCR1");
            // A default value written on the type key must not be counted as an LDN.
            Set("Scanner", "", "not an LDN");

            OPOS.CO co = new OPOS.CO("Scanner");

            OPOS.DeviceInfo device = co.DeviceList.Cast<OPOS.DeviceInfo>().Single();
            // The device name comes back in the case the registry stores, so case is ignored.
            Assert.Equal("scr1", device.DeviceName, ignoreCase: true);
            Assert.Equal("Opticon.ServiceObject", device.Service);
            OPOS.DeviceInfo ldn = co.LDNList.Cast<OPOS.DeviceInfo>().Single();
            Assert.Equal("ScannerLDN", ldn.LDNName);
            // The LDN entry carries both its own name and the device it points at.
            Assert.Equal("SCR1", ldn.DeviceName);
        }

        [Fact]
        public void DelDeviceTakesOnlyItsOwnLDNsWhateverTheirCase()
        {
            OPOS.Add.MSR_IDT_HID("MSR1");
            OPOS.Add.MSR_IDT_KB("MSR2");
            OPOS.Add.LDN("MSR", "Card", "MSR1");
            OPOS.Add.LDN("MSR", "Other", "MSR2");

            // The device is named in lower case to show that matching ignores case; Other, which
            // points at MSR2, and MSR2's CONNECTOR subkey must survive.
            Assert.True(OPOS.Del.Device("MSR", "msr1"));

            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\OLEforRetail\ServiceOPOS\MSR\MSR1"));
            Assert.Null(Get("MSR", "Card"));
            Assert.Equal("MSR2", Get("MSR", "Other"));
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\OLEforRetail\ServiceOPOS\MSR\MSR2\CONNECTOR"));
        }

        [Fact]
        public void DelOnAbsentKeysChangesNothingAndDoesNotThrow()
        {
            // With no POSPrinter key at all, both deletes report false.
            Assert.False(OPOS.Del.Device("POSPrinter", "PPR1"));
            Assert.False(OPOS.Del.LDN("POSPrinter", "Printer"));
            OPOS.Add.POSPrinter_MiniPOS("PPR1", "COM2");

            // Once the type key exists, deleting an absent device or LDN reports true and leaves
            // PPR1 as it was.
            Assert.True(OPOS.Del.Device("POSPrinter", "PPR2"));
            Assert.True(OPOS.Del.LDN("POSPrinter", "Printer"));
            Assert.Equal("RiPAC.Printer.1", Get(@"POSPrinter\PPR1", ""));
        }

        [Fact]
        public void SOListFindsTheInstalledControlObjectsAndTheirVersions()
        {
            string location = System.IO.Path.GetTempFileName();
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\OPOS.LineDisplay", "", "OPOS LineDisplay");
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\OPOS.LineDisplay\CurVer", "", "OPOS.LineDisplay.1");
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\OPOS.LineDisplay\CLSID", "", "{LD}");
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\OPOS.LineDisplay.1", "", "OPOS LineDisplay 1");
            Registry.SetValue(@"HKEY_CLASSES_ROOT\CLSID\{LD}\InprocServer32", "", location);

            OPOS.SOList list = new OPOS.SOList();

            // Names are compared in lower case because their case is not pinned.
            Assert.Equal(new[] { "opos.linedisplay.1" }, list.LD.Cast<string>().Select(n => n.ToLower()));
            Assert.Empty(list.CD);
            Assert.Equal("OPOS.LineDisplay.1", list.LD_Version.CurrentVersion);
            Assert.Equal("{LD}", list.LD_Version.CLSID);
            Assert.Equal("OPOS LineDisplay", list.LD_Version.Description);
            Assert.Equal(location, list.LD_Version.Location);
            Assert.True(list.LD_Version.Exist);
            // No cash-drawer class was registered, so its version reports Exist as false.
            Assert.False(list.CD_Version.Exist);
        }
    }
}
