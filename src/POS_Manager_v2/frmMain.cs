/*
 * Hosts a tester for OPOS devices. Choosing a node in the device tree builds a panel for that
 * device type, joins it to a new control object and wires the object's events to the panel. The
 * shared buttons act on that panel through Device and DeviceName. Every call the panel makes
 * reports back through NewLog, which adds a log row and redraws the property list and the three
 * check boxes from the device. Only one panel exists at a time; selecting another node disposes
 * the old one first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OposCashDrawer_CCO;
using OposLineDisplay_CCO;
using OposMSR_CCO;
using OposPOSPrinter_CCO;
using OposScanner_CCO;

namespace POS_Manager_v2
{
    /// <summary>
    /// The main window: the device tree on the left; on the right the common calls, the panel of
    /// the selected device and its properties; the log of every call at the bottom.
    /// </summary>
    public class frmMain : Form
    {
        private uDeviceView DeviceView = new uDeviceView();
        private FlowLayoutPanel Buttons = new FlowLayoutPanel();
        private Panel DevicePanel = new Panel();
        private ListView PropView = new ListView();
        private ListView LogView = new ListView();
        private CheckBox chkDeviceEnabled;
        private CheckBox chkFreezeEvents;
        private CheckBox chkPowerNotify;
        private Label lblCheckHealthText = new Label();
        /// <summary>
        /// The current panel, or null while the selected node is not a device or LDN. The shared
        /// buttons stay disabled then, since their handlers use it without a check.
        /// </summary>
        private uDeviceBase Device;
        /// <summary>
        /// For an LDN node this is the logical name, not the device key it points to.
        /// </summary>
        private string DeviceName;

        public frmMain()
        {
            Text = "POS Manager v2";
            Size = new Size(1000, 720);

            Panel right = new Panel();
            right.Dock = DockStyle.Fill;
            PropView.Dock = DockStyle.Fill;
            DevicePanel.Dock = DockStyle.Top;
            DevicePanel.Height = 240;
            Buttons.Dock = DockStyle.Top;
            Buttons.AutoSize = true;
            // Docking lays out the last control of a collection first, so Buttons takes the top,
            // DevicePanel sits under it and PropView fills the rest.
            right.Controls.AddRange(new Control[] { PropView, DevicePanel, Buttons });

            AddButton("Open", delegate { Device.Open(DeviceName); });
            AddButton("ClaimDevice", delegate { Device.ClaimDevice(1000); });
            // AutoCheck is off, so the box still shows the device's value and the click asks for
            // the opposite. ShowProperties sets the box once the call is logged.
            chkDeviceEnabled = AddCheck("DeviceEnabled", delegate { Device.DeviceEnabled = !chkDeviceEnabled.Checked; });
            chkFreezeEvents = AddCheck("FreezeEvents", delegate { Device.FreezeEvents = !chkFreezeEvents.Checked; });
            // PowerNotify is an int: a checked box (1) asks for 0 and an empty one asks for 1. The
            // list is redrawn right after, so the box shows whatever value the device kept.
            chkPowerNotify = AddCheck("PowerNotify", delegate { Device.PowerNotify = chkPowerNotify.Checked ? 0 : 1; ShowProperties(); });
            // CheckHealth(1) asks for the internal check. The text the device returns stays next
            // to the buttons until another node is selected.
            AddButton("CheckHealth", delegate { Device.CheckHealth(1); lblCheckHealthText.Text = Device.CheckHealthText; });
            AddButton("ReleaseDevice", delegate { Device.ReleaseDevice(); });
            AddButton("Close", delegate { Device.Close(); });
            lblCheckHealthText.AutoSize = true;
            lblCheckHealthText.Margin = new Padding(3, 9, 3, 3);
            Buttons.Controls.Add(lblCheckHealthText);
            Buttons.Enabled = false;

            SetColumns(PropView, "Property", "Value");
            SetColumns(LogView, "Time", "Type", "Description", "Data", "Result");
            LogView.Dock = DockStyle.Bottom;
            LogView.Height = 200;
            DeviceView.Dock = DockStyle.Left;
            DeviceView.Width = 240;
            // LogView, added last, takes the bottom across the full width; DeviceView then takes
            // the left of what remains.
            Controls.AddRange(new Control[] { right, DeviceView, LogView });

            // The view lists only cash drawers and POS printers by default.
            DeviceView.Devices = new string[] { "CashDrawer", "LineDisplay", "MSR", "POSPrinter", "Scanner" };
            DeviceView.Selecting += DeviceView_Selecting;
            DeviceView.ScanOPOS();
        }

        /// <summary>
        /// A device or LDN node gets the panel of its type, joined to a new control object; the
        /// name Open uses is the node's name.
        /// </summary>
        private void DeviceView_Selecting(string tag, string type, string name)
        {
            // The old panel leaves the window and is disposed before anything else, so a node that
            // is not a device leaves no panel behind.
            if (Device != null)
            {
                DevicePanel.Controls.Remove(Device);
                Device.Dispose();
                Device = null;
            }
            if (tag == "DEVICE" || tag == "LDN")
            {
                // Only a line display has its own panel class. Every other type shares the plain
                // panel, which gets the control object in the field for its type.
                Device = (type == "LineDisplay") ? new uLineDisplay() : new uDeviceBase();
                switch (type)
                {
                    case "CashDrawer":
                        Device.SetDeviceType(OPOS.DeviceType.CashDrawer);
                        Device.CD = new OPOSCashDrawer();
                        Device.CD.StatusUpdateEvent += Device.StatusUpdateEvent;
                        break;
                    case "LineDisplay":
                        Device.SetDeviceType(OPOS.DeviceType.LineDisplay);
                        Device.LD = new OPOSLineDisplay();
                        Device.LD.StatusUpdateEvent += Device.StatusUpdateEvent;
                        break;
                    case "MSR":
                        Device.SetDeviceType(OPOS.DeviceType.MSR);
                        Device.MSR = new OPOSMSR();
                        Device.MSR.StatusUpdateEvent += Device.StatusUpdateEvent;
                        // The MSR and the scanner also deliver data, so only they get a DataEvent
                        // handler.
                        Device.MSR.DataEvent += Device.DataEvent;
                        break;
                    case "POSPrinter":
                        Device.SetDeviceType(OPOS.DeviceType.POSPrinter);
                        Device.PPR = new OPOSPOSPrinter();
                        Device.PPR.StatusUpdateEvent += Device.StatusUpdateEvent;
                        break;
                    case "Scanner":
                        Device.SetDeviceType(OPOS.DeviceType.Scanner);
                        Device.SCR = new OPOSScanner();
                        Device.SCR.StatusUpdateEvent += Device.StatusUpdateEvent;
                        Device.SCR.DataEvent += Device.DataEvent;
                        break;
                }
                // The label colour of the panels' designer, and the highlight of a changed value.
                Device.DefaultColor = SystemColors.ActiveBorder;
                Device.HighlightColor = Color.Yellow;
                Device.NewLog += Device_NewLog;
                Device.Dock = DockStyle.Fill;
                DevicePanel.Controls.Add(Device);
            }
            DeviceName = name;
            lblCheckHealthText.Text = "";
            Buttons.Enabled = Device != null;
            ShowProperties();
        }

        private void Device_NewLog(string type, string description, string data, string result, DateTime logTime)
        {
            // The time is shown to milliseconds, for example 14:03:07.125. EnsureVisible keeps the
            // newest row in view.
            LogView.Items.Add(new ListViewItem(new string[] { logTime.ToString("HH:mm:ss.fff"), type, description, data, result })).EnsureVisible();
            // Any call may change properties, so the list and check boxes are rebuilt after every
            // log entry.
            ShowProperties();
        }

        private void ShowProperties()
        {
            PropView.Items.Clear();
            if (Device == null)
            {
                return;
            }
            // Properties come first, then capabilities. Each value is turned to text with
            // Convert.ToString, which gives an empty string for null.
            foreach (KeyValuePair<string, object> p in Device.Properties.Concat(Device.Capability))
            {
                PropView.Items.Add(new ListViewItem(new string[] { p.Key, Convert.ToString(p.Value) }));
            }
            chkDeviceEnabled.Checked = Device.DeviceEnabled;
            chkFreezeEvents.Checked = Device.FreezeEvents;
            chkPowerNotify.Checked = Device.PowerNotify == 1;
        }

        private void AddButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            Buttons.Controls.Add(button);
        }

        /// <summary>
        /// The box shows the device's value; a click asks the device for the other one.
        /// </summary>
        private CheckBox AddCheck(string text, EventHandler click)
        {
            CheckBox check = new CheckBox();
            check.Text = text;
            check.AutoSize = true;
            // With AutoCheck off a click doesn't toggle the box; only ShowProperties changes it.
            check.AutoCheck = false;
            check.Click += click;
            Buttons.Controls.Add(check);
            return check;
        }

        private static void SetColumns(ListView view, params string[] columns)
        {
            view.View = View.Details;
            view.FullRowSelect = true;
            foreach (string column in columns)
            {
                view.Columns.Add(column, 120);
            }
        }
    }
}
