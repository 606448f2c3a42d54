/*
 * Drives the main window's device tree against a registry seeded in the constructor with two
 * cash-drawer devices: CD1 with LDNs DrawerA and DrawerB, and CD2 with DrawerC. Each test calls
 * StartMain before it touches Tree or View, picks a node with Select, and then runs a menu handler
 * by name through Call. Where the handler opens a dialog or message box, the answer is queued
 * first with WhenShown or AnswerMessage, so those calls must come before the Call. Results are
 * checked both in the tree's nodes and in the values under ServiceOPOS.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace POS_Manager_v2.Tests
{
    public class DeviceTreeTests : ProgramTest
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one and every test
        /// starts from the same three LDNs spread over two devices.
        /// </summary>
        public DeviceTreeTests()
        {
            OPOS.Add.CashDrawer_DV("CD1", "COM1", "9600", "CASH");
            OPOS.Add.LDN("CashDrawer", "DrawerA", "CD1");
            OPOS.Add.LDN("CashDrawer", "DrawerB", "CD1");
            OPOS.Add.CashDrawer_MiniPOS("CD2");
            OPOS.Add.LDN("CashDrawer", "DrawerC", "CD2");
        }

        [Fact]
        public void TreeShowsTypesDevicesAndLDNsWithTheirTooltips()
        {
            // Registers a CurVer, a CLSID and the InprocServer32 file for CashDrawer only, so the
            // CashDrawer type node gets a tooltip built from them while MSR, with none, gets the
            // fallback text.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\OPOS.CashDrawer\CurVer", "", "OPOS.CashDrawer.1");
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\OPOS.CashDrawer\CLSID", "", "{CD}");
            Registry.SetValue(@"HKEY_CLASSES_ROOT\CLSID\{CD}\InprocServer32", "", "/opos/OposCashDrawer.ocx");
            // An LDN whose device has no entry is left out of the tree.
            OPOS.Add.LDN("CashDrawer", "DrawerX", "CD9");
            StartMain();

            // The type tooltip joins the CurVer value and the InprocServer32 path with a newline.
            Assert.Equal("CO : OPOS.CashDrawer.1\nPath : /opos/OposCashDrawer.ocx", Tree.Nodes["CashDrawer"].ToolTipText);
            Assert.Equal("Service not install or Unknown", Tree.Nodes["MSR"].ToolTipText);
            // The device tooltip starts with the name in lower case, cd1, though it was added as
            // CD1; the string indexer of TreeNodeCollection matches keys without regard to case.
            Assert.Equal("cd1 : Cash Drawer for Ralnodex\nSO : DVCashDrawer.CCashDrawerServiceObject", Tree.Nodes["CashDrawer"].Nodes["CD1"].ToolTipText);
            Assert.Equal(new[] { "DrawerA", "DrawerB" }, Names(Tree.Nodes["CashDrawer"].Nodes["CD1"].Nodes));
            // Only the start of the LDN tooltip is pinned: name, description and service object
            // line.
            Assert.StartsWith("DrawerC : Cash Drawer for MiniPOS\nSO : Q.CashDrawer.1", Tree.Nodes["CashDrawer"].Nodes["CD2"].Nodes["DrawerC"].ToolTipText);
        }

        [Fact]
        public void AddLDNNameAddsTheNameUnderTheDeviceAndAnEmptyNameNothing()
        {
            StartMain();
            Select("CashDrawer/CD2");
            // Each answer is queued before the Call that opens the box: the first run types
            // DrawerD, and the second accepts the box with its text left empty.
            WhenShown<InputBox>(box => { Controls<TextBox>(box).Single().Text = "DrawerD"; box.AcceptButton.PerformClick(); });
            Call(View, "MenuAddLDN_Click", null, EventArgs.Empty);
            WhenShown<InputBox>(box => box.AcceptButton.PerformClick());
            Call(View, "MenuAddLDN_Click", null, EventArgs.Empty);

            // The new value DrawerD names CD2; the case of the device name is not pinned.
            Assert.Equal("CD2", (string)Get("CashDrawer", "DrawerD"), ignoreCase: true);
            Assert.Equal(new[] { "DrawerC", "DrawerD" }, Names(Tree.Nodes["CashDrawer"].Nodes["CD2"].Nodes));
            // Four values in all are DrawerA, DrawerB, DrawerC and DrawerD, which shows the empty
            // name wrote nothing.
            Assert.Equal(4, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\OLEforRetail\ServiceOPOS\CashDrawer").ValueCount);
        }

        [Fact]
        public void DeleteDeviceRemovesItAndItsLDNsOnYesOnly()
        {
            StartMain();
            Select("CashDrawer/CD1");
            // With No the device and its node must stay, and the same handler then runs again with
            // Yes.
            AnswerMessage("No");
            Call(View, "MenuDeleteDevice_Click", null, EventArgs.Empty);
            Assert.NotNull(Tree.Nodes["CashDrawer"].Nodes["CD1"]);

            AnswerMessage("Yes");
            Call(View, "MenuDeleteDevice_Click", null, EventArgs.Empty);

            Assert.Null(Tree.Nodes["CashDrawer"].Nodes["CD1"]);
            // Deleting the device also removes the LDN values that name it, while DrawerC, which
            // names CD2, stays.
            Assert.Null(Get("CashDrawer", "DrawerA"));
            Assert.Null(Get("CashDrawer", "DrawerB"));
            Assert.Equal("CD2", Get("CashDrawer", "DrawerC"));
        }

        [Fact]
        public void DeleteLDNRemovesThatNameOnYesOnly()
        {
            StartMain();
            Select("CashDrawer/CD1/DrawerA");
            AnswerMessage("No");
            // The same MenuDeleteDevice_Click handler serves an LDN node; with an LDN selected,
            // only that named value goes.
            Call(View, "MenuDeleteDevice_Click", null, EventArgs.Empty);
            Assert.Equal("CD1", Get("CashDrawer", "DrawerA"));

            AnswerMessage("Yes");
            Call(View, "MenuDeleteDevice_Click", null, EventArgs.Empty);

            Assert.Null(Get("CashDrawer", "DrawerA"));
            Assert.Equal(new[] { "DrawerB" }, Names(Tree.Nodes["CashDrawer"].Nodes["CD1"].Nodes));
        }

        [Fact]
        public void ExportSettingWritesTheKeyOfATypeAndOfADevice()
        {
            // regedit runs in a process of its own, and Mono's registry writes a changed key to its
            // file within three seconds.
            System.Threading.Thread.Sleep(3500);
            // A fresh folder under the temp path keeps the exported files of separate runs apart.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            StartMain();
            Select("CashDrawer");
            string typeFile = Path.Combine(folder, "CashDrawer.key");
            WhenShown<Form>(SaveAs(typeFile));
            Call(View, "MenuExportTypeSetting_Click", null, EventArgs.Empty);

            string reg = File.ReadAllText(typeFile);
            // The export is a regedit file: its header line, each key in brackets with CRLF line
            // ends, and values as "name"="data", with the default value written as @.
            Assert.StartsWith("Windows Registry Editor Version 5.00", reg);
            Assert.Contains("\r\n[HKEY_LOCAL_MACHINE\\SOFTWARE\\OLEforRetail\\ServiceOPOS\\CashDrawer]\r\n", reg);
            Assert.Contains("\r\n\"DrawerA\"=\"CD1\"\r\n", reg);
            // The type export also covers device subkeys, named as stored, here cd2 in lower case.
            Assert.Contains("\\CashDrawer\\cd2]\r\n", reg);
            Assert.Contains("\r\n@=\"Q.CashDrawer.1\"\r\n", reg);

            Select("CashDrawer/CD1");
            string deviceFile = Path.Combine(folder, "CD1.key");
            WhenShown<Form>(SaveAs(deviceFile));
            Call(View, "MenuExportDeviceSetting_Click", null, EventArgs.Empty);

            reg = File.ReadAllText(deviceFile);
            Assert.Contains("\"Port\"=\"COM1\"", reg);
            // The device export holds only the device's own key, so the LDN value DrawerA on the
            // type key is absent.
            Assert.DoesNotContain("DrawerA", reg);
        }

        [Fact]
        public void ScanDeviceRebuildsTheTreeAndKeepsTheSelection()
        {
            StartMain();
            Select("CashDrawer/CD1/DrawerB");
            // PPR1 is written after the tree was built, so it can only appear through the rescan.
            OPOS.Add.POSPrinter_MiniPOS("PPR1", "COM2");

            Call(View, "MenuScan_Click", null, EventArgs.Empty);

            Assert.NotNull(Tree.Nodes["POSPrinter"].Nodes["PPR1"]);
            // After the rebuild DrawerB is selected again, and View.SelectData tags it as an LDN.
            Assert.Equal("DrawerB", Tree.SelectedNode.Text);
            Assert.Equal("LDN", View.SelectData.tag);
        }

        /// <summary>
        /// Returns the texts of a node collection, sorted so that expected arrays can be written in
        /// alphabetical order.
        /// </summary>
        private static string[] Names(TreeNodeCollection nodes)
        {
            string[] names = new string[nodes.Count];
            for (int i = 0; i < nodes.Count; i++) names[i] = nodes[i].Text;
            // Mono's registry does not keep the order values were written in.
            Array.Sort(names);
            return names;
        }

        /// <summary>
        /// Answers a save dialog with that file.
        /// </summary>
        private static Action<Form> SaveAs(string file)
        {
            return dialog =>
            {
                // The file name box is found as the ComboBox whose text ends in .key, and the Save
                // button is matched with its mnemonic ampersand stripped.
                Controls<ComboBox>(dialog).First(c => c.Text.EndsWith(".key")).Text = file;
                Controls<Button>(dialog).First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            };
        }
    }
}
