/*
 * Builds a fixed dialog of five labelled fields for registering an OPOS device, with the model
 * list supplied by a subclass. Picking a model turns on only the fields it uses. In change mode
 * the constructor finds the stored model by service object and description and fills the fields
 * from the device's registry key. OK checks the name, calls the subclass's Save with the model
 * index and closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace POS_Manager_v2
{
    /// <summary>
    /// The fields the add-device dialogs share. With no device name it adds a device; with one
    /// (Change Setting) it shows that device's model and values, keeps its name, and OK writes
    /// them again through the same OPOS.Add helper.
    /// </summary>
    public class frmNewDevice : Form
    {
        /// <summary>
        /// One model a dialog offers: the service object and device description its helper writes
        /// tell it apart in the registry, and the fields say what the helper takes.
        /// </summary>
        protected class Model
        {
            /// <summary>
            /// BaudRateValue is the registry value name the baud rate is stored under, or null when
            /// the model has none.
            /// </summary>
            public string Name, ProgID, DeviceDesc, BaudRateValue;
            /// <summary>
            /// Port and CashDrawerID say whether the model uses those fields.
            /// </summary>
            public bool Port, CashDrawerID;

            public Model(string Name, string ProgID, string DeviceDesc, bool Port, string BaudRateValue, bool CashDrawerID)
            {
                this.Name = Name;
                this.ProgID = ProgID;
                this.DeviceDesc = DeviceDesc;
                this.Port = Port;
                this.BaudRateValue = BaudRateValue;
                this.CashDrawerID = CashDrawerID;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        private TextBox txtDeviceName = new TextBox();
        private ComboBox cmbModel = new ComboBox();
        private ComboBox cmbPort = new ComboBox();
        private ComboBox cmbBaudRate = new ComboBox();
        private TextBox txtCashDrawerID = new TextBox();

        protected frmNewDevice(string DeviceType, string DeviceName, params Model[] Models)
        {
            Text = (DeviceName == null) ? "Add New " + DeviceType : "Change Setting : " + DeviceName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 200);

            AddField("Device Name", txtDeviceName);
            AddField("Model", cmbModel);
            AddField("Port", cmbPort);
            AddField("Baud Rate", cmbBaudRate);
            AddField("Cash Drawer ID", txtCashDrawerID);
            // A new device starts with CASH as its drawer ID; change mode overwrites it from the
            // registry when the model uses one.
            txtCashDrawerID.Text = "CASH";
            cmbModel.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbModel.Items.AddRange(Models);
            cmbPort.Items.AddRange(OPOS.Add.SerialPort().ToArray());
            cmbBaudRate.Items.AddRange(new object[] { "9600", "19200", "38400", "115200" });
            cmbBaudRate.Text = "9600";
            // Runs whenever a model is selected, by the user or in code below, and enables only
            // the fields that model uses. Disabled fields keep their text, and their getters still
            // return it.
            cmbModel.SelectedIndexChanged += delegate
            {
                Model model = (Model)cmbModel.SelectedItem;
                cmbPort.Enabled = model.Port;
                cmbBaudRate.Enabled = model.BaudRateValue != null;
                txtCashDrawerID.Enabled = model.CashDrawerID;
            };

            Button btnOK = new Button { Text = "OK", Location = new Point(130, 165) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 165) };
            btnOK.Click += btnOK_Click;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { btnOK, btnCancel });

            if (DeviceName == null)
            {
                // Setting the index raises SelectedIndexChanged, so the first model's fields are
                // enabled or disabled right away.
                cmbModel.SelectedIndex = 0;
                return;
            }
            txtDeviceName.Text = DeviceName;
            // The name can't change, so Save writes over the same device.
            txtDeviceName.ReadOnly = true;
            OPOS.DeviceInfo Device = new OPOS.DeviceInfo(DeviceType, DeviceName);
            // Both values must match, since some models share a service object. A device written
            // by no model shown here falls back to the first.
            Model current = Models.FirstOrDefault(m => m.ProgID == Device.Service && m.DeviceDesc == Device.Description) ?? Models[0];
            cmbModel.SelectedItem = current;
            string Path = @"HKEY_LOCAL_MACHINE\SOFTWARE\OLEforRetail\ServiceOPOS\" + DeviceType + @"\" + DeviceName;
            // Registry.GetValue gives the default "" for a missing value and null for a missing
            // key; Convert.ToString turns null into an empty string too.
            cmbPort.Text = Convert.ToString(Registry.GetValue(Path, "Port", ""));
            if (current.BaudRateValue != null)
            {
                // Each model reads the baud rate under its own value name.
                cmbBaudRate.Text = Convert.ToString(Registry.GetValue(Path, current.BaudRateValue, ""));
            }
            if (current.CashDrawerID)
            {
                txtCashDrawerID.Text = Convert.ToString(Registry.GetValue(Path, "CashDrawerID", ""));
            }
        }

        protected string Port
        {
            get { return cmbPort.Text; }
        }

        protected string BaudRate
        {
            get { return cmbBaudRate.Text; }
        }

        protected string CashDrawerID
        {
            get { return txtCashDrawerID.Text; }
        }

        /// <summary>
        /// Writes the device through the helper of the model at that index.
        /// </summary>
        protected virtual void Save(int Model, string DeviceName)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // CreateSubKey with an empty name would write over the type key itself.
            if (txtDeviceName.Text.Trim() == "")
            {
                MessageBox.Show("Enter a device name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // SelectedIndex is the position of the model in the order the subclass listed them.
            Save(cmbModel.SelectedIndex, txtDeviceName.Text);
            // Setting DialogResult closes the modal dialog. OK has no DialogResult of its own, so
            // an empty name keeps the dialog open.
            DialogResult = DialogResult.OK;
        }

        private void AddField(string Caption, Control Field)
        {
            // Each field adds a label and a control, so Controls.Count / 2 is the number of fields
            // so far. The first field's top is 12, the second's 42 and the fifth's 132.
            int top = 12 + 30 * (Controls.Count / 2);
            Controls.Add(new Label { Text = Caption, Location = new Point(10, top + 3), AutoSize = true });
            Field.SetBounds(110, top, 180, 20);
            Controls.Add(Field);
        }
    }
}
