/*
 * Exercises the main window end to end. The constructor registers one device of each type and an
 * LDN, captures standard output and starts the window. Each test selects a tree path, presses the
 * shared buttons or the panel's own controls, and checks the log entries. The line display prints
 * its rows after each change, so display tests compare the end of that text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace POS_Manager_v2.Tests
{
    /// <summary>
    /// Opening and trying devices from the main window, through its buttons and the panel it joins
    /// to the selected node's control object.
    /// </summary>
    public class DeviceTests : ProgramTest
    {
        // What the line display stand-in prints of its rows.
        private StringWriter Display = new StringWriter();
        private TextWriter Out = Console.Out;

        public DeviceTests()
        {
            OPOS.Add.LineDisplay_WinPOS("LD1", "COM1", "9600");
            OPOS.Add.LDN("LineDisplay", "Display", "LD1");
            OPOS.Add.CashDrawer_DV("CD1", "COM1", "9600", "CASH");
            OPOS.Add.MSR_GIGA_COM("MSR1", "COM2");
            OPOS.Add.POSPrinter_MiniPOS("PPR1", "COM3");
            OPOS.Add.Scanner_Opticon("SCR1", "COM4", "9600");
            // Output is captured before the window starts, so every row the display prints lands
            // in Display.
            Console.SetOut(Display);
            StartMain();
        }

        public override void Dispose()
        {
            Console.SetOut(Out);
            base.Dispose();
        }

        /// <summary>
        /// Single throws unless exactly one panel is in the window, so tests read it only after
        /// selecting a device node.
        /// </summary>
        private uDeviceBase Panel
        {
            get { return Controls<uDeviceBase>(Main).Single(); }
        }

        private void PanelClick(string button)
        {
            Controls<Button>(Panel).Single(b => b.Name == button).PerformClick();
        }

        private void OpenClaimEnable(string path)
        {
            Select(path);
            Click("Open");
            Click("ClaimDevice");
            Click("DeviceEnabled");
        }

        [Fact]
        public void LineDisplayOpensByLDNAndShowsTextClearsAndScrolls()
        {
            // Opening through the LDN node logs the logical name Display, not LD1.
            OpenClaimEnable("LineDisplay/LD1/Display");
            Assert.Equal(new[] { "Open [Display] OPOS_SUCCESS", "ClaimDevice [1000] OPOS_SUCCESS", "DeviceEnabled [True] OPOS_SUCCESS" }, Log);

            ComboBox textType = Controls<ComboBox>(Panel).Single(c => c.Name == "cmbTextType");
            // Attributes 0 to 3 each write 1234567890 once, forty characters on the 2 by 20
            // display.
            for (int attribute = 0; attribute < 4; attribute++)
            {
                textType.SelectedIndex = attribute;
                PanelClick("btn_DisplayText");
                Assert.Equal(string.Format("DisplayText [1234567890, {0}] OPOS_SUCCESS", attribute), LastLog);
            }
            // Writes one and two fill row 0, and writes three and four fill row 1. The last
            // character pushes the cursor past the last row, so the text scrolls up: row 0 holds
            // twenty characters and row 1 is blank.
            Assert.EndsWith("|12345678901234567890|\n|                    |\n", Display.ToString().Replace("\r", ""));

            Controls<TextBox>(Panel).Single(c => c.Name == "txtRow").Text = "1";
            Controls<TextBox>(Panel).Single(c => c.Name == "txtColumn").Text = "15";
            PanelClick("btn_DisplayTextAt");
            // The attribute stays 3 from the loop. 12345 fills columns 15 to 19 of row 1, the wrap
            // scrolls that row up, and 67890 starts the new blank row 1.
            Assert.Equal("DisplayTextAt  [1, 15, 1234567890, 3] OPOS_SUCCESS", LastLog);
            Assert.EndsWith("|               12345|\n|67890               |\n", Display.ToString().Replace("\r", ""));

            PanelClick("btn_up");
            PanelClick("btn_Right");
            PanelClick("btn_Down");
            PanelClick("btn_Left");
            // Up leaves 67890 on row 0 and Right shifts it one column. Down moves it to row 1
            // under a blank row 0, and Left shifts it back, as checked below.
            Assert.Equal(new[] { "ScrollText [1, 1] OPOS_SUCCESS", "ScrollText [4, 1] OPOS_SUCCESS", "ScrollText [2, 1] OPOS_SUCCESS", "ScrollText [3, 1] OPOS_SUCCESS" }, Log.Skip(Log.Count - 4));
            Assert.EndsWith("|                    |\n|67890               |\n", Display.ToString().Replace("\r", ""));

            PanelClick("btn_ClearText");
            Assert.Equal("ClearText  OPOS_SUCCESS", LastLog);
            Assert.EndsWith("|                    |\n|                    |\n", Display.ToString().Replace("\r", ""));
        }

        [Fact]
        public void AnUnknownNameLogsNoExist()
        {
            Select("LineDisplay/LD1");
            // The node is already selected, so Open then asks for a name the registry no longer
            // holds.
            OPOS.Del.Device("LineDisplay", "LD1");

            Click("Open");

            Assert.Equal("Open [ld1] OPOS_E_NOEXIST", LastLog, ignoreCase: true);
            // State 1 is the OPOS closed state: the failed Open leaves the device closed.
            Assert.Equal(1, Panel.State);
        }

        [Fact]
        public void LineDisplayCallsOutOfOrderLogTheirErrors()
        {
            Select("LineDisplay/LD1");
            PanelClick("btn_ClearText");
            Assert.Equal("ClearText  OPOS_E_CLOSED", LastLog);
            Click("Open");
            PanelClick("btn_DisplayText");
            Assert.Equal("DisplayText [1234567890, 0] OPOS_E_NOTCLAIMED", LastLog);
            Click("DeviceEnabled");
            Assert.Equal("DeviceEnabled [True] OPOS_E_NOTCLAIMED", LastLog);
            Click("ClaimDevice");
            PanelClick("btn_up");
            Assert.Equal("ScrollText [1, 1] OPOS_E_DISABLED", LastLog);
            Click("DeviceEnabled");
            ((uLineDisplay)Panel).DisplayTextAt(2, 0, "x", 0);
            Assert.Equal("DisplayTextAt  [2, 0, x, 0] OPOS_E_ILLEGAL", LastLog);
        }

        [Fact]
        public void RowAndColumnBoxesTakeDigitsOnlyAndClampToTheDisplay()
        {
            Select("LineDisplay/LD1");
            TextBox row = Controls<TextBox>(Panel).Single(c => c.Name == "txtRow");
            TextBox column = Controls<TextBox>(Panel).Single(c => c.Name == "txtColumn");
            row.Text = "7";
            column.Text = "30";
            // Before the device is opened, the boxes keep the values as typed.
            Assert.Equal("7", row.Text);
            Assert.Equal("30", column.Text);

            OpenClaimEnable("LineDisplay/LD1");
            row.Text = "5";
            column.Text = "25";
            // Once the device is enabled they clamp to the last row and column: 5 becomes 1 and 25
            // becomes 19 on the 2 by 20 display.
            Assert.Equal("1", row.Text);
            Assert.Equal("19", column.Text);
            row.Text = "";
            PanelClick("btn_DisplayTextAt");
            // With an empty row box the click makes no call, so the last entry is still the
            // enable.
            Assert.Equal("DeviceEnabled [True] OPOS_SUCCESS", LastLog);

            foreach (char key in "-a1\b")
            {
                KeyPressEventArgs press = new KeyPressEventArgs(key);
                Call(Panel, "txtRow_KeyPress", row, press);
                // The minus sign and the letter are swallowed; the digit and Backspace get
                // through.
                Assert.Equal(!char.IsDigit(key) && key != '\b', press.Handled);
            }
        }

        [Fact]
        public void CharacterSetListComesFromTheDeviceAndAPickIsSet()
        {
            OpenClaimEnable("LineDisplay/LD1");
            ComboBox sets = Controls<ComboBox>(Panel).Single(c => c.Name == "cmbCharacterSetList");
            // The list is the one LineDisplay_WinPOS stored for LD1, and its first set is the
            // current one after Open.
            Assert.Equal(new[] { "437", "850", "860", "863", "865" }, sets.Items.Cast<string>());
            Assert.Equal("437", sets.Text);

            sets.SelectedIndex = 1;
            Call(Panel, "cmbCharacterSetList_SelectionChangeCommitted", sets, EventArgs.Empty);

            Assert.Equal("CharacterSet [850] [850]", LastLog);
            Assert.Equal(850, Panel.LD.CharacterSet);
            Panel.LD.CharacterSet = 866;
            // 866 is not in the list, so the control object refuses it with result code 106,
            // OPOS_E_ILLEGAL.
            Assert.Equal(106, Panel.LD.ResultCode);
        }

        [Fact]
        public void ChangedLabelsAreHighlightedUntilTheNextRefresh()
        {
            OpenClaimEnable("LineDisplay/LD1");
            Label cursorColumn = Controls<Label>(Panel).Single(l => l.Name == "CursorColumn");
            Label deviceRows = Controls<Label>(Panel).Single(l => l.Name == "DeviceRows");

            PanelClick("btn_DisplayText");
            // One DisplayText of ten characters from column 0 moves the cursor to column 10, a
            // change, so its label turns yellow. The unchanged row count keeps the default colour.
            Assert.Equal("10", cursorColumn.Text);
            Assert.Equal(Color.Yellow, cursorColumn.BackColor);
            Assert.Equal("2", deviceRows.Text);
            Assert.Equal(SystemColors.ActiveBorder, deviceRows.BackColor);

            PanelClick("btn_up");
            // Scrolling leaves the cursor where it was, so the next refresh clears the highlight.
            Assert.Equal(SystemColors.ActiveBorder, cursorColumn.BackColor);
        }

        [Fact]
        public void OtherDevicesOpenClaimEnableCheckHealthReleaseAndClose()
        {
            foreach (string path in new[] { "CashDrawer/CD1", "MSR/MSR1", "POSPrinter/PPR1", "Scanner/SCR1" })
            {
                OpenClaimEnable(path);
                Click("CheckHealth");
                // The health text is found by its content, since the label sits among the main
                // window's buttons.
                Assert.Equal("Internal HCheck: Successful", Controls<Label>(Main).Single(l => l.Text.Contains("HCheck")).Text);
                Click("ReleaseDevice");
                Click("Close");
                // Each device's six calls are the last six entries, and all must succeed.
                Assert.All(Log.Skip(Log.Count - 6), entry => Assert.EndsWith(" OPOS_SUCCESS", entry));
                Assert.Equal(new[] { "Open", "ClaimDevice", "DeviceEnabled", "CheckHealth", "ReleaseDevice", "Close" }, Log.Skip(Log.Count - 6).Select(e => e.Split(' ')[0]));
            }
        }

        [Fact]
        public void CallsOutOfOrderOnThePlainPanelLogTheirErrors()
        {
            Select("MSR/MSR1");
            Click("ClaimDevice");
            Assert.Equal("ClaimDevice [1000] OPOS_E_CLOSED", LastLog);
            Click("Open");
            Click("DeviceEnabled");
            Assert.Equal("DeviceEnabled [True] OPOS_E_NOTCLAIMED", LastLog);
            Click("ReleaseDevice");
            Assert.Equal("ReleaseDevice  OPOS_E_ILLEGAL", LastLog);
            Click("ClaimDevice");
            Click("CheckHealth");
            // The device is claimed but not enabled, so the health check is refused as disabled.
            Assert.Equal("CheckHealth [1] OPOS_E_DISABLED", LastLog);

            // A cash drawer is sharable: it is enabled without a claim.
            Select("CashDrawer/CD1");
            Click("Open");
            Click("DeviceEnabled");
            Assert.Equal("DeviceEnabled [True] OPOS_SUCCESS", LastLog);
        }

        [Fact]
        public void PowerNotifyLogsThePowerStatusWhenEnabled()
        {
            foreach (string path in new[] { "CashDrawer/CD1", "MSR/MSR1", "POSPrinter/PPR1" })
            {
                Select(path);
                Click("Open");
                Click("ClaimDevice");
                Click("PowerNotify");
                Click("DeviceEnabled");
                // The power event comes during the enable, so its entry is the one before the
                // DeviceEnabled entry.
                Assert.Equal("StatusUpdateEvent [2001] OPOS_SUE_POWER_ONLINE", Log[Log.Count - 2]);
                Assert.Equal(2001, Panel.PowerState);
                Click("PowerNotify");
                // The second click comes while the device is enabled, and PowerNotify is expected
                // to stay 1.
                Assert.Equal(1, Panel.PowerNotify);
            }
        }

        [Fact]
        public void DataHandedToTheMSRAndScannerIsLoggedAndHeldWhileFrozen()
        {
            OpenClaimEnable("MSR/MSR1");
            // Swipe hands track data to the MSR control object as if a card were read; the data
            // event is logged at once.
            Panel.MSR.Swipe("%B4111^CARD^25?", ";4111=25?", "");
            Assert.Equal("DataEvent [2319] [2319]", LastLog);
            Assert.Equal(";4111=25?", Panel.MSR.Track2Data);

            OpenClaimEnable("Scanner/SCR1");
            Click("FreezeEvents");
            Panel.SCR.Scan("4901234567894");
            Assert.Equal("FreezeEvents [True] OPOS_SUCCESS", LastLog);
            Assert.Equal("", Panel.SCR.ScanData);
            Click("FreezeEvents");
            // Unfreezing delivers the held data event, logged just before the FreezeEvents entry.
            Assert.Equal("DataEvent [0] [0]", Log[Log.Count - 2]);
            Assert.Equal("4901234567894", Panel.SCR.ScanData);
        }
    }
}
