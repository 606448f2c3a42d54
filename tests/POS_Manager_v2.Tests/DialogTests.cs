/*
 * Fills in the add-device and change-setting dialogs of each device type and checks the values
 * they write under ServiceOPOS. The constructor opens the main window before every test. Add
 * selects a type node, queues an answer that types name, model, port, baud rate and drawer ID,
 * then runs MenuAddDevice_Click. Change selects a device node, checks what the dialog shows and
 * saves new values through MenuChangeSetting_Click. Both helpers reach the dialog's controls by
 * the field names txtDeviceName, cmbModel, cmbPort, cmbBaudRate and txtCashDrawerID.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace POS_Manager_v2.Tests
{
    /// <summary>
    /// Add New Device on a type node and Change Setting on a device node, as uDeviceView opens the
    /// dialogs.
    /// </summary>
    public class DialogTests : ProgramTest
    {
        public DialogTests()
        {
            StartMain();
        }

        [Fact]
        public void CashDrawerDialogAddsEachModelAndChangesASetting()
        {
            // The three models take different inputs here: DV gets port, baud rate and drawer ID,
            // MiniPOS none of them, and CPOS only a port.
            Add<frmNewCD>("CashDrawer", "DV1", "DV", "COM3", "19200", "DRAWER");
            Add<frmNewCD>("CashDrawer", "MINI1", "MiniPOS");
            Add<frmNewCD>("CashDrawer", "CPOS1", "CPOS", "COM4");

            // The default value of the device key holds the service object that belongs to the
            // chosen model.
            Assert.Equal("DVCashDrawer.CCashDrawerServiceObject", Get(@"CashDrawer\DV1", ""));
            Assert.Equal("19200", Get(@"CashDrawer\DV1", "Baud_Rate"));
            Assert.Equal("DRAWER", Get(@"CashDrawer\DV1", "CashDrawerID"));
            Assert.Equal("Cash Drawer for MiniPOS", Get(@"CashDrawer\MINI1", "DeviceDesc"));
            Assert.Equal("COM4", Get(@"CashDrawer\CPOS1", "Port"));
            Assert.NotNull(Tree.Nodes["CashDrawer"].Nodes["CPOS1"]);

            // Moving DV1 to COM5 must leave its CashDrawerID as it was added.
            Change<frmNewCD>("CashDrawer/DV1", "DV", "COM3", "19200", "COM5", null);
            Change<frmNewCD>("CashDrawer/CPOS1", "CPOS", "COM4", null, "COM6", null);
            Assert.Equal("COM5", Get(@"CashDrawer\DV1", "Port"));
            Assert.Equal("DRAWER", Get(@"CashDrawer\DV1", "CashDrawerID"));
            Assert.Equal("COM6", Get(@"CashDrawer\CPOS1", "Port"));
            // CPOS1 was never given a baud rate, yet holds Baudrate as the integer 110, while DV1
            // keeps Baud_Rate as the string 19200, so value names and kinds differ by model.
            Assert.Equal(110, Get(@"CashDrawer\CPOS1", "Baudrate"));
        }

        [Fact]
        public void LineDisplayDialogAddsEachModelAndChangesASetting()
        {
            Add<frmNewLD>("LineDisplay", "WIN1", "WinPOS", "COM1", "38400");
            Add<frmNewLD>("LineDisplay", "CPOS1", "CPOS", "COM2", "9600");

            Assert.Equal("38400", Get(@"LineDisplay\WIN1", "Baudrate"));
            // A WinPOS display also gets a fixed CharacterSetList value.
            Assert.Equal("437,850,860,863,865", Get(@"LineDisplay\WIN1", "CharacterSetList"));
            // CPOS stores Baudrate as an integer (9600), while WinPOS stores it as a string
            // ("38400").
            Assert.Equal(9600, Get(@"LineDisplay\CPOS1", "Baudrate"));

            // The baud rate box stays enabled for CPOS, and 115200 is written back as an integer.
            Change<frmNewLD>("LineDisplay/CPOS1", "CPOS", "COM2", "9600", null, "115200");
            Change<frmNewLD>("LineDisplay/WIN1", "WinPOS", "COM1", "38400", "COM7", null);
            Assert.Equal(115200, Get(@"LineDisplay\CPOS1", "Baudrate"));
            Assert.Equal("COM7", Get(@"LineDisplay\WIN1", "Port"));
        }

        [Fact]
        public void MSRDialogAddsEachModelAndChangesASetting()
        {
            // Five MSR models are added, and only GIGATMS COM is given a port.
            Add<frmNewMSR>("MSR", "IDTKB", "IDT USB-KB");
            Add<frmNewMSR>("MSR", "IDTHID", "IDT USB-HID");
            Add<frmNewMSR>("MSR", "GIGACOM", "GIGATMS COM", "COM8");
            Add<frmNewMSR>("MSR", "GIGAKB", "GIGATMS USB-KB");
            Add<frmNewMSR>("MSR", "GIGAHID", "GIGATMS USB-HID");

            Assert.Equal("IDTechMMII.USBKB", Get(@"MSR\IDTKB", ""));
            // IDT USB-HID also gets a CONNECTOR subkey that holds a USBHID value.
            Assert.Equal("usbhidConn.dll", Get(@"MSR\IDTHID\CONNECTOR", "USBHID"));
            Assert.Equal("MSR250-RS232", Get(@"MSR\GIGACOM", "Model"));
            Assert.Equal("MSRHK", Get(@"MSR\GIGAKB", "Model"));
            Assert.Equal("MSRHK-HID", Get(@"MSR\GIGAHID", "Model"));

            Change<frmNewMSR>("MSR/GIGACOM", "GIGATMS COM", "COM8", null, "COM9", null);
            // IDT USB-HID shows an empty port and a disabled baud rate box, and accepting with
            // nothing changed must still go through.
            Change<frmNewMSR>("MSR/IDTHID", "IDT USB-HID", "", null, null, null);
            Assert.Equal("COM9", Get(@"MSR\GIGACOM", "Port"));
            // Changing the port keeps the Model value written when the device was added.
            Assert.Equal("MSR250-RS232", Get(@"MSR\GIGACOM", "Model"));
        }

        [Fact]
        public void POSPrinterDialogAddsAMiniPOSPrinter()
        {
            Add<frmNewPPR>("POSPrinter", "PPR1", "MiniPOS", "COM2");

            Assert.Equal("RiPAC.Printer.1", Get(@"POSPrinter\PPR1", ""));
            Assert.NotNull(Tree.Nodes["POSPrinter"].Nodes["PPR1"]);
        }

        [Fact]
        public void ScannerDialogAddsAnOpticonScannerAndChangesItsBaudRate()
        {
            Add<frmNewSCR>("Scanner", "SCR1", "Opticon", "COM5", "9600");
            Assert.Equal("COM5", Get(@"Scanner\SCR1", "Port"));

            Change<frmNewSCR>("Scanner/SCR1", "Opticon", "COM5", "9600", null, "38400");
            // Opticon keeps the baud rate as a string under BaudRate, a spelling unlike the
            // Baudrate and Baud_Rate of other types.
            Assert.Equal("38400", Get(@"Scanner\SCR1", "BaudRate"));
        }

        [Fact]
        public void AnEmptyNameIsRefusedAndCancelWritesNothing()
        {
            Select("CashDrawer");
            // The OK answer is queued for the message the empty name raises, and the dialog must
            // still be open afterwards; then a name is typed and Cancel is pressed.
            WhenShown<frmNewCD>(dialog =>
            {
                AnswerMessage("OK");
                dialog.AcceptButton.PerformClick();
                Assert.True(dialog.Visible);
                Field<TextBox>(dialog, "txtDeviceName").Text = "CD1";
                dialog.CancelButton.PerformClick();
            });
            Call(View, "MenuAddDevice_Click", null, EventArgs.Empty);

            // Not even the CashDrawer type key may exist after the refusal and the cancel.
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\OLEforRetail\ServiceOPOS\CashDrawer"));
        }

        /// <summary>
        /// Arguments left null are not typed into the dialog, so models that never ask for them
        /// keep the dialog's defaults.
        /// </summary>
        private void Add<T>(string type, string name, string model, string port = null, string baudRate = null, string cashDrawerID = null) where T : frmNewDevice
        {
            Select(type);
            WhenShown<T>(dialog =>
            {
                Field<TextBox>(dialog, "txtDeviceName").Text = name;
                ComboBox models = Field<ComboBox>(dialog, "cmbModel");
                // FindStringExact returns -1 when the text is not in the list, and setting -1
                // clears the selection instead of throwing here.
                models.SelectedIndex = models.FindStringExact(model);
                if (port != null) Field<ComboBox>(dialog, "cmbPort").Text = port;
                if (baudRate != null) Field<ComboBox>(dialog, "cmbBaudRate").Text = baudRate;
                if (cashDrawerID != null) Field<TextBox>(dialog, "txtCashDrawerID").Text = cashDrawerID;
                dialog.AcceptButton.PerformClick();
            });
            Call(View, "MenuAddDevice_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Checks that the dialog shows the device's model, port and baud rate (null: not asked),
        /// then saves a new port or baud rate (null: unchanged).
        /// </summary>
        private void Change<T>(string path, string model, string port, string baudRate, string newPort, string newBaudRate) where T : frmNewDevice
        {
            Select(path);
            WhenShown<T>(dialog =>
            {
                // The name box must be read-only when an existing device is changed.
                Assert.True(Field<TextBox>(dialog, "txtDeviceName").ReadOnly);
                Assert.Equal(model, Field<ComboBox>(dialog, "cmbModel").Text);
                ComboBox ports = Field<ComboBox>(dialog, "cmbPort");
                ComboBox baudRates = Field<ComboBox>(dialog, "cmbBaudRate");
                Assert.Equal(port, ports.Text);
                // A null expected baud rate means the box must be disabled.
                Assert.Equal(baudRate != null, baudRates.Enabled);
                if (baudRate != null) Assert.Equal(baudRate, baudRates.Text);
                if (newPort != null) ports.Text = newPort;
                if (newBaudRate != null) baudRates.Text = newBaudRate;
                dialog.AcceptButton.PerformClick();
            });
            Call(View, "MenuChangeSetting_Click", null, EventArgs.Empty);
        }
    }
}
