/*
 * Shows the OPOS device setup as a three-level tree: one node per type listed in Devices, each
 * device from that type's OPOS.CO DeviceList under it, and each of a device's LDN entries under
 * the device. The Tag strings TYPE, DEVICE and LDN mark the level, and node keys equal the
 * displayed names. ScanOPOS rebuilds the tree and tries to restore the selection, and every add,
 * change or delete action calls it afterwards. Selecting a node copies its level, type and name
 * into the shared SelectItem and raises Selecting; a right-click selects first, so the
 * context-menu handlers, which read SelectData, act on the clicked node. Editing items are enabled
 * only for members of the Windows Administrators role.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;

namespace POS_Manager_v2
{
    /// <summary>
    /// User Control สำหรับ แสดง Device ทั้งหมดใน OPOS
    /// </summary>
    public class uDeviceView : UserControl
    {
        private IContainer components = null;
        private TreeView treeView1;
        private ImageList imageList1;
        private ContextMenuStrip MenuStripType;
        private ToolStripMenuItem MenuAddDevice;
        private ToolStripMenuItem MenuExportTypeSetting;
        private ContextMenuStrip MenuStripDevice;
        private ContextMenuStrip MenuStripLDN;
        private ToolStripSeparator s5;
        private ToolStripSeparator s6;
        private ToolStripMenuItem MenuScan2;
        private ToolStripMenuItem MenuAddLDN;
        private ToolStripSeparator s1;
        private ToolStripMenuItem MenuChangeSetting;
        private ToolStripSeparator s2;
        private ToolStripMenuItem MenuExportDeviceSetting;
        private ToolStripSeparator s3;
        private ToolStripMenuItem MenuDeleteDevice;
        private ToolStripSeparator s4;
        private ToolStripMenuItem MenuScan;
        private ToolStripMenuItem MenuDeleteLDN;
        private ToolStripSeparator s7;
        private ToolStripMenuItem MenuScan1;

        /// <summary>
        /// Types shown in the tree, in this order, one root node each. The constructor scans with
        /// this default, so a change made by a caller shows only after ScanOPOS is called again.
        /// The image list and the add and change menus also know LineDisplay, MSR and Scanner.
        /// </summary>
        public string[] Devices = new string[] { "CashDrawer", "POSPrinter"};
        /// <summary>
        /// Single instance rewritten in place by treeView1_AfterSelect; it starts with all
        /// properties null.
        /// </summary>
        private SelectItem _SelectData = new SelectItem();
        /// <summary>
        /// Create User control
        /// </summary>
        public uDeviceView()
        {
            InitializeComponent();
            // Fills the tree as soon as the control is built; SelectData.tag is still null here,
            // so no selection is restored.
            ScanOPOS();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(uDeviceView));
            this.treeView1 = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.MenuStripType = new ContextMenuStrip(this.components);
            this.MenuAddDevice = new ToolStripMenuItem();
            this.s5 = new ToolStripSeparator();
            this.MenuExportTypeSetting = new ToolStripMenuItem();
            this.s6 = new ToolStripSeparator();
            this.MenuScan2 = new ToolStripMenuItem();
            this.MenuStripDevice = new ContextMenuStrip(this.components);
            this.MenuAddLDN = new ToolStripMenuItem();
            this.s1 = new ToolStripSeparator();
            this.MenuChangeSetting = new ToolStripMenuItem();
            this.s2 = new ToolStripSeparator();
            this.MenuExportDeviceSetting = new ToolStripMenuItem();
            this.s3 = new ToolStripSeparator();
            this.MenuDeleteDevice = new ToolStripMenuItem();
            this.s4 = new ToolStripSeparator();
            this.MenuScan = new ToolStripMenuItem();
            this.MenuStripLDN = new ContextMenuStrip(this.components);
            this.MenuDeleteLDN = new ToolStripMenuItem();
            this.s7 = new ToolStripSeparator();
            this.MenuScan1 = new ToolStripMenuItem();
            this.MenuStripType.SuspendLayout();
            this.MenuStripDevice.SuspendLayout();
            this.MenuStripLDN.SuspendLayout();
            this.SuspendLayout();

            // treeView1
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new Size(232, 353);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.MouseEnter += new EventHandler(this.treeView1_MouseEnter);

            // imageList1
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "CashDrawer");
            this.imageList1.Images.SetKeyName(1, "CashDrawer_Y");
            this.imageList1.Images.SetKeyName(2, "LineDisplay");
            this.imageList1.Images.SetKeyName(3, "LineDisplay_Y");
            this.imageList1.Images.SetKeyName(4, "MSR");
            this.imageList1.Images.SetKeyName(5, "MSR_Y");
            this.imageList1.Images.SetKeyName(6, "POSPrinter");
            this.imageList1.Images.SetKeyName(7, "POSPrinter_Y");
            this.imageList1.Images.SetKeyName(8, "Scanner");
            this.imageList1.Images.SetKeyName(9, "Scanner_Y");

            // MenuStripType
            this.MenuStripType.Items.AddRange(new ToolStripItem[] {
                this.MenuAddDevice,
                this.s5,
                this.MenuExportTypeSetting,
                this.s6,
                this.MenuScan2});
            this.MenuStripType.Name = "MenuStripType";
            this.MenuStripType.ShowImageMargin = false;
            this.MenuStripType.Size = new Size(125, 82);

            // MenuAddDevice
            this.MenuAddDevice.Name = "MenuAddDevice";
            this.MenuAddDevice.Size = new Size(124, 22);
            this.MenuAddDevice.Text = "Add New Device";
            this.MenuAddDevice.Click += new EventHandler(this.MenuAddDevice_Click);

            // s5
            this.s5.Name = "s5";
            this.s5.Size = new Size(121, 6);

            // MenuExportTypeSetting
            this.MenuExportTypeSetting.Name = "MenuExportTypeSetting";
            this.MenuExportTypeSetting.Size = new Size(124, 22);
            this.MenuExportTypeSetting.Text = "Export Setting";
            this.MenuExportTypeSetting.Click += new EventHandler(this.MenuExportTypeSetting_Click);

            // s6
            this.s6.Name = "s6";
            this.s6.Size = new Size(121, 6);

            // MenuScan2
            this.MenuScan2.Name = "MenuScan2";
            this.MenuScan2.Size = new Size(124, 22);
            this.MenuScan2.Text = "Scan Device";
            this.MenuScan2.Click += new EventHandler(this.MenuScan_Click);

            // MenuStripDevice
            this.MenuStripDevice.Items.AddRange(new ToolStripItem[] {
                this.MenuAddLDN,
                this.s1,
                this.MenuChangeSetting,
                this.s2,
                this.MenuExportDeviceSetting,
                this.s3,
                this.MenuDeleteDevice,
                this.s4,
                this.MenuScan});
            this.MenuStripDevice.Name = "MenuStripDevice";
            this.MenuStripDevice.ShowImageMargin = false;
            this.MenuStripDevice.Size = new Size(128, 160);

            // MenuAddLDN
            this.MenuAddLDN.Name = "MenuAddLDN";
            this.MenuAddLDN.Size = new Size(127, 22);
            this.MenuAddLDN.Text = "Add LDN Name";
            this.MenuAddLDN.Click += new EventHandler(this.MenuAddLDN_Click);

            // s1
            this.s1.Name = "s1";
            this.s1.Size = new Size(124, 6);

            // MenuChangeSetting
            this.MenuChangeSetting.Name = "MenuChangeSetting";
            this.MenuChangeSetting.Size = new Size(127, 22);
            this.MenuChangeSetting.Text = "Change Setting";
            this.MenuChangeSetting.Click += new EventHandler(this.MenuChangeSetting_Click);

            // s2
            this.s2.Name = "s2";
            this.s2.Size = new Size(124, 6);

            // MenuExportDeviceSetting
            this.MenuExportDeviceSetting.Name = "MenuExportDeviceSetting";
            this.MenuExportDeviceSetting.Size = new Size(127, 22);
            this.MenuExportDeviceSetting.Text = "Export Setting";
            this.MenuExportDeviceSetting.Click += new EventHandler(this.MenuExportDeviceSetting_Click);

            // s3
            this.s3.Name = "s3";
            this.s3.Size = new Size(124, 6);

            // MenuDeleteDevice
            this.MenuDeleteDevice.Name = "MenuDeleteDevice";
            this.MenuDeleteDevice.Size = new Size(127, 22);
            this.MenuDeleteDevice.Text = "Delete Device";
            this.MenuDeleteDevice.Click += new EventHandler(this.MenuDeleteDevice_Click);

            // s4
            this.s4.Name = "s4";
            this.s4.Size = new Size(124, 6);

            // MenuScan
            this.MenuScan.Name = "MenuScan";
            this.MenuScan.Size = new Size(127, 22);
            this.MenuScan.Text = "Scan Device";
            this.MenuScan.Click += new EventHandler(this.MenuScan_Click);

            // MenuStripLDN
            this.MenuStripLDN.Items.AddRange(new ToolStripItem[] {
                this.MenuDeleteLDN,
                this.s7,
                this.MenuScan1});
            this.MenuStripLDN.Name = "MenuStripLDN";
            this.MenuStripLDN.ShowImageMargin = false;
            this.MenuStripLDN.Size = new Size(103, 54);

            // MenuDeleteLDN
            this.MenuDeleteLDN.Name = "MenuDeleteLDN";
            this.MenuDeleteLDN.Size = new Size(102, 22);
            this.MenuDeleteLDN.Text = "Delete LDN";
            this.MenuDeleteLDN.Click += new EventHandler(this.MenuDeleteDevice_Click);

            // s7
            this.s7.Name = "s7";
            this.s7.Size = new Size(99, 6);

            // MenuScan1
            this.MenuScan1.Name = "MenuScan1";
            this.MenuScan1.Size = new Size(102, 22);
            this.MenuScan1.Text = "Scan Device";
            this.MenuScan1.Click += new EventHandler(this.MenuScan_Click);

            // uDeviceView
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Name = "uDeviceView";
            this.Size = new Size(232, 353);
            this.MenuStripType.ResumeLayout(false);
            this.MenuStripDevice.ResumeLayout(false);
            this.MenuStripLDN.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the same SelectItem object each time, so a caller holding it sees later
        /// selections without asking again.
        /// </summary>
        public SelectItem SelectData
        {
            get { return _SelectData; }
        }

        /// <summary>
        /// Event Delegate For User control
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="type"></param>
        /// <param name="name"></param>
        public delegate void LogEvent(string tag, string type, string name);

        /// <summary>
        /// Event For User control
        /// </summary>
        public event LogEvent Selecting;

        /// <summary>
        /// Fire Event For User control
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="type"></param>
        /// <param name="name"></param>
        protected virtual void OnSelecting(string tag, string type, string name)
        {
            if (Selecting != null)
            {
                Selecting(tag, type, name);
            }
        }

        /// <summary>
        /// Scan Device in OPOS
        /// </summary>
        public void ScanOPOS()
        {
            // Held before Clear because the rebuilt nodes are new objects; only this node's Name
            // (and its parent's Name) is used to find its replacement.
            TreeNode _currentNode = treeView1.SelectedNode;

            treeView1.Nodes.Clear();

            foreach (string D in Devices)
            {
                GetDevices(treeView1, D);
            }
            treeView1.ExpandAll();
            treeView1.SelectedNode = _currentNode;

            // The level of the last selection decides how deep to search. For example, device
            // "Drawer1" under "CashDrawer" is looked up as Nodes["CashDrawer"].Nodes["Drawer1"].
            switch (SelectData.tag)
            {
                case "TYPE":
                    // A null reference anywhere in the lookup, such as no earlier selection, lands
                    // in the catch, which falls back to the type node of the last selection.
                    try
                    {
                        treeView1.SelectedNode = treeView1.Nodes[_currentNode.Name];
                    }
                    catch
                    {
                        treeView1.SelectedNode = treeView1.Nodes[SelectData.type];
                    }

                    break;

                case "DEVICE":
                    try
                    {
                        treeView1.SelectedNode = treeView1.Nodes[SelectData.type].Nodes[_currentNode.Name];
                    }
                    catch
                    {
                        treeView1.SelectedNode = treeView1.Nodes[SelectData.type];
                    }
                    break;

                case "LDN":
                    try
                    {
                        treeView1.SelectedNode = treeView1.Nodes[SelectData.type].Nodes[_currentNode.Parent.Name].Nodes[_currentNode.Name];
                    }
                    catch
                    {
                        treeView1.SelectedNode = treeView1.Nodes[SelectData.type];
                    }
                    break;
            }

        }

        private TreeNode GetDevices(TreeView Trv, string DeviceType)
        {
            // One OPOS.CO per type supplies the control's Service and Location plus the DeviceList
            // and LDNList used below.
            OPOS.CO CO = new OPOS.CO(DeviceType);

            // Key, text and both image keys are all the type name, so the type's icon in
            // imageList1 is picked by its key.
            TreeNode NodeType = Trv.Nodes.Add(DeviceType, DeviceType, DeviceType, DeviceType);
            NodeType.Tag = "TYPE";
            // An empty Service string gets a fixed "not installed" text instead of the CO and path
            // lines.
            NodeType.ToolTipText = (CO.Service == "") ? "Service not install or Unknown" : "CO : " + CO.Service + "\nPath : " + CO.Location;

            //นำมาใส่ใน Normal Node
            if (CO.DeviceList != null)
            {
                foreach (OPOS.DeviceInfo DevInfo in CO.DeviceList)
                {
                    // Device nodes are keyed by DeviceName, which the LDN loop below and ScanOPOS
                    // use to find them.
                    TreeNode NodeDevice = NodeType.Nodes.Add(DevInfo.DeviceName, DevInfo.DeviceName, DeviceType, DeviceType);
                    NodeDevice.Tag = "DEVICE";
                    // Both tooltip forms keep "SO : <service>" as the second line, which
                    // treeView1_NodeMouseClick reads by splitting on newlines; the path line is
                    // added only when Location is not empty.
                    if (DevInfo.Location == "")
                    {
                        NodeDevice.ToolTipText = DevInfo.DeviceName + " : " + DevInfo.Description + "\nSO : " + DevInfo.Service;
                    }
                    else
                    {
                        NodeDevice.ToolTipText = DevInfo.DeviceName + " : " + DevInfo.Description + "\nSO : " + DevInfo.Service + "\nPath : " + DevInfo.Location;
                    }
                }
            }

            //นำมาใส่ใน LDN Node
            if (CO.LDNList != null)
            {
                TreeNode NodeDevice;
                foreach (OPOS.DeviceInfo DevInfo in CO.LDNList)
                {
                    // An LDN goes under the device node of its DeviceName, added from DeviceList;
                    // one whose device has no entry is left out.
                    NodeDevice = NodeType.Nodes[DevInfo.DeviceName];
                    if (NodeDevice == null)
                    {
                        continue;
                    }

                    // LDN nodes use the "_Y" variant of the type icon, such as "CashDrawer_Y".
                    TreeNode NodeLDN = NodeDevice.Nodes.Add(DevInfo.LDNName, DevInfo.LDNName, DeviceType + "_Y", DeviceType + "_Y");
                    NodeLDN.Tag = "LDN";
                    NodeLDN.ToolTipText = DevInfo.LDNName + " : " + DevInfo.Description + "\nSO : " + DevInfo.Service + "\nPath : " + DevInfo.Location;

                }

            }
            // ScanOPOS ignores this return value and relies on the node already being added to
            // Trv.
            return NodeType;
        }


        /// <summary>
        /// Check Administrator
        /// </summary>
        /// <returns>Return True If Administrator</returns>
        private bool IsAdministrator()
        {
            // The identity is disposed when the block ends; the principal built from it answers
            // the role check.
            using (WindowsIdentity WId = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal Wprin = new WindowsPrincipal(WId);
                return Wprin.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// แสดง Menu ของ TreeView
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Checked on every click, so a change in the user's rights shows up the next time a
            // menu opens.
            bool isAdmin = IsAdministrator();

            if (e.Button == MouseButtons.Right)
            {
                // Selecting here fires treeView1_AfterSelect, which updates SelectData before any
                // menu item can be clicked.
                treeView1.SelectedNode = e.Node;
                switch (e.Node.Tag.ToString())
                {
                    case "TYPE":
                        MenuAddDevice.Enabled = isAdmin;
                        // Export Setting and Scan Device stay enabled for every user; only Add New
                        // Device needs admin rights.
                        MenuStripType.Show(treeView1, e.Location);
                        break;
                    case "DEVICE":
                        // D[1] is the "SO : <service>" line written by GetDevices, so the match
                        // below is on the exact service object name.
                        string[] D = e.Node.ToolTipText.Split('\n');

                        // Change Setting is enabled only for an admin and only for a device whose
                        // service object is one of the listed names; any other service leaves it
                        // disabled.
                        switch (D[1])
                        {
                            case "SO : DVCashDrawer.CCashDrawerServiceObject":
                            case "SO : Q.CashDrawer.1":
                            case "SO : WinPOS.LineDisplay.SO.22":
                            case "SO : LineDisplay.CPOS.1":
                            case "SO : GIGATMS.OPOSMSR.Service":
                            case "SO : IDTechMMII.USBHID":
                            case "SO : Opticon.ServiceObject":
                                if (isAdmin)
                                {
                                    MenuChangeSetting.Enabled = true;
                                }
                                else
                                {
                                    MenuChangeSetting.Enabled = false;
                                }
                                break;
                            default:
                                MenuChangeSetting.Enabled = false;
                                break;
                        }

                        MenuAddLDN.Enabled = isAdmin;
                        MenuDeleteDevice.Enabled = isAdmin;
                        MenuStripDevice.Show(treeView1, e.Location);
                        break;
                    case "LDN":
                        MenuDeleteLDN.Enabled = isAdmin;
                        MenuStripLDN.Show(treeView1, e.Location);
                        break;
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Each level takes its type name from a different ancestor: the node itself for TYPE,
            // the parent for DEVICE and the grandparent for LDN. The name stays empty for a type
            // node.
            switch (treeView1.SelectedNode.Tag.ToString())
            {
                case "TYPE":
                    _SelectData.tag = "TYPE";
                    _SelectData.type = treeView1.SelectedNode.Name;
                    _SelectData.name = "";
                    _SelectData.tips = treeView1.SelectedNode.ToolTipText;

                    this.Selecting(_SelectData.tag, _SelectData.type, _SelectData.name);
                    break;
                case "DEVICE":
                    _SelectData.tag = "DEVICE";
                    _SelectData.type = treeView1.SelectedNode.Parent.Name;
                    _SelectData.name = treeView1.SelectedNode.Name;
                    _SelectData.tips = treeView1.SelectedNode.ToolTipText;

                    this.Selecting(_SelectData.tag, _SelectData.type, _SelectData.name);
                    break;
                case "LDN":
                    _SelectData.tag = "LDN";
                    _SelectData.type = treeView1.SelectedNode.Parent.Parent.Name;
                    _SelectData.name = treeView1.SelectedNode.Name;
                    _SelectData.tips = treeView1.SelectedNode.ToolTipText;

                    this.Selecting(_SelectData.tag, _SelectData.type, _SelectData.name);
                    break;
                // A tag outside the three levels clears SelectData and raises no event.
                default:
                    _SelectData.tag = "";
                    _SelectData.type = "";
                    _SelectData.name = "";
                    _SelectData.tips = "";
                    break;
            }
        }

        private void treeView1_MouseEnter(object sender, EventArgs e)
        {
            // Moves keyboard focus to the tree whenever the pointer enters it.
            this.treeView1.Focus();
        }

        private void DeleteDevice(string DeviceType, string DeviceName)
        {
            string Message = String.Format("Are you sure you want to delete device \"{0}\" ?", DeviceName);
            string Caption = String.Format("Delete {0} device", DeviceType);

            // The OPOS delete and the rescan run only when the user answers Yes.
            DialogResult DialogResult = MessageBox.Show(Message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (DialogResult == DialogResult.Yes)
            {
                OPOS.Del.Device(DeviceType, DeviceName);
                ScanOPOS();
            }
        }

        private void DeleteLDN(string DeviceType, string LDNName)
        {
            string Message = String.Format("Are you sure you want to delete LDN \"{0}\" ?", LDNName);
            string Caption = String.Format("Delete {0} LDN", DeviceType);

            DialogResult DialogResult = MessageBox.Show(Message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (DialogResult == DialogResult.Yes)
            {
                OPOS.Del.LDN(DeviceType, LDNName);
                ScanOPOS();
            }
        }

        /// <summary>
        /// Also wired to Delete LDN, so the node's Tag decides which delete runs; node Text equals
        /// its key, so the names match those in OPOS.
        /// </summary>
        private void MenuDeleteDevice_Click(object sender, EventArgs e)
        {
            TreeNode Node = treeView1.SelectedNode;
            switch (Node.Tag.ToString())
            {
                case "DEVICE":
                    DeleteDevice(Node.Parent.Text, Node.Text);
                    // Runs even when the user answered No; after Yes the tree is scanned twice.
                    ScanOPOS();
                    break;
                case "LDN":
                    DeleteLDN(Node.Parent.Parent.Text, Node.Text);
                    ScanOPOS();
                    break;
            }
        }

        private void MenuScan_Click(object sender, EventArgs e)
        {
            ScanOPOS();
        }

        private void MenuExportTypeSetting_Click(object sender, EventArgs e)
        {
            SaveFileDialog SaveDialog = new SaveFileDialog();
            SaveDialog.Filter = @"Registry File|*.key";
            SaveDialog.Title = @"Save device setting...";
            SaveDialog.InitialDirectory = Environment.CurrentDirectory;
            SaveDialog.DefaultExt = "log";
            // The suggested file name is the type, such as "CashDrawer.key"; the whole ServiceOPOS
            // subkey of that type is exported.
            SaveDialog.FileName = SelectData.type + ".key";

            if (SaveDialog.ShowDialog() == DialogResult.OK)
            {
                ExportSetting(SaveDialog.FileName, @"HKEY_LOCAL_MACHINE\SOFTWARE\OLEforRetail\ServiceOPOS\" + SelectData.type);
            }

        }

        private void MenuExportDeviceSetting_Click(object sender, EventArgs e)
        {
            SaveFileDialog SaveDialog = new SaveFileDialog();
            SaveDialog.Filter = @"Registry File|*.key";
            SaveDialog.Title = @"Save device setting...";
            SaveDialog.InitialDirectory = Environment.CurrentDirectory;
            SaveDialog.DefaultExt = "log";
            // Uses the node's Text while the registry path uses SelectData.name; both name the
            // same device because the right-click selected the node first.
            SaveDialog.FileName = treeView1.SelectedNode.Text + ".key";

            if (SaveDialog.ShowDialog() == DialogResult.OK)
            {
                ExportSetting(SaveDialog.FileName, @"HKEY_LOCAL_MACHINE\SOFTWARE\OLEforRetail\ServiceOPOS\" + SelectData.type + "\\" + SelectData.name);
            }
        }

        private static void ExportSetting(string RegFileName, string RegistryKey)
        {
            // Quotes keep paths that contain spaces as single arguments to regedit /e, which takes
            // the output file first and then the key.
            string strRegFile = "\"" + RegFileName + "\"";
            string strRegKey = "\"" + RegistryKey + "\"";

            System.Diagnostics.Process p = new System.Diagnostics.Process();
            try
            {
                // set start-up info
                p.StartInfo.FileName = "regedit.exe";
                p.StartInfo.UseShellExecute = false;

                // start
                p = System.Diagnostics.Process.Start("regedit.exe", "/e " + strRegFile + " " + strRegKey);
                // Blocks the UI thread until regedit exits, so the export is finished when this
                // method returns.
                p.WaitForExit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Export Setting", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // If Process.Start throws, p still refers to the first Process object, and that
                // one is disposed instead.
                p.Dispose();
            }
        }

        private void MenuAddDevice_Click(object sender, EventArgs e)
        {
            // The dialog is chosen by the selected type; a type with no case opens nothing but
            // still rescans.
            switch (SelectData.type)
            {
                case "CashDrawer":
                    using (frmNewCD NewCD = new frmNewCD())
                    {
                        NewCD.ShowDialog(this);
                    }
                    break;
                case "LineDisplay":
                    using (frmNewLD NewLD = new frmNewLD())
                    {
                        NewLD.ShowDialog(this);
                    }
                    break;
                case "MSR":
                    using (frmNewMSR NewMSR = new frmNewMSR())
                    {
                        NewMSR.ShowDialog(this);
                    }
                    break;
                case "POSPrinter":
                    using (frmNewPPR NewPPR = new frmNewPPR())
                    {
                        NewPPR.ShowDialog(this);
                    }
                    break;
                case "Scanner":
                    using (frmNewSCR NewSCR = new frmNewSCR())
                    {
                        NewSCR.ShowDialog(this);
                    }
                    break;
            }

            // Rescans whether the dialog was confirmed or cancelled, because the dialog's outcome
            // is not checked.
            ScanOPOS();
        }

        private void MenuChangeSetting_Click(object sender, EventArgs e)
        {
            // Like the add menu, but each dialog gets SelectData.name, the device chosen when the
            // menu opened.
            switch (SelectData.type)
            {
                case "CashDrawer":
                    using (frmNewCD NewCD = new frmNewCD(SelectData.name))
                    {
                        NewCD.ShowDialog(this);
                    }
                    break;
                case "LineDisplay":
                    using (frmNewLD NewLD = new frmNewLD(SelectData.name))
                    {
                        NewLD.ShowDialog(this);
                    }
                    break;
                case "MSR":
                    using (frmNewMSR NewMSR = new frmNewMSR(SelectData.name))
                    {
                        NewMSR.ShowDialog(this);
                    }
                    break;
                case "POSPrinter":
                    using (frmNewPPR NewPPR = new frmNewPPR(SelectData.name))
                    {
                    }
                    break;
                case "Scanner":
                    using (frmNewSCR NewSCR = new frmNewSCR(SelectData.name))
                    {
                        NewSCR.ShowDialog(this);
                    }
                    break;
            }
            ScanOPOS();
        }

        private void MenuAddLDN_Click(object sender, EventArgs e)
        {
            InputBox NewLDN = new InputBox("Add LDN Name", String.Format("Add LDN name for device \"{0}\" ", SelectData.name));

            DialogResult DialogResult = NewLDN.ShowDialog(this);
            // An LDN is added only on OK with non-empty text; it is linked to the selected device
            // and stored under its type.
            if ((DialogResult == DialogResult.OK) && (NewLDN.InputString != ""))
            {
                OPOS.Add.LDN(SelectData.type, NewLDN.InputString, SelectData.name);
            }

            ScanOPOS();
        }
    }

    /// <summary>
    /// Select Device item from DeviceView
    /// </summary>
    public class SelectItem
    {
        /// <summary>
        /// One of "TYPE", "DEVICE" or "LDN" while a node is selected, "" for an unknown tag, and
        /// null before any selection; ScanOPOS switches on it to restore the selection.
        /// </summary>
        public string tag { get; set; }
        public string type { get; set; }
        public string name { get; set; }
        public string tips{ get; set; }
    }

}
