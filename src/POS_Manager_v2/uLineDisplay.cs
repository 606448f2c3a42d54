/*
 * Builds a panel that drives LD through wrapper methods and shows its state in labels. Open,
 * ClearText, DisplayText, DisplayTextAt and ScrollText each forward to LD, log the call with its
 * arguments and result text through NewLogEvent, call updateProp and return LD's code unchanged.
 * Button and combo handlers feed these wrappers from the text boxes and combo boxes. A successful
 * Open is what fills the character-set list, and the Row and Column boxes can only be clamped once
 * DeviceRows and DeviceColumns hold numbers. Character-set selection works both ways: a user pick
 * writes LD.CharacterSet, and a change to the CharacterSet label selects the matching list entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace POS_Manager_v2
{
    public partial class uLineDisplay : uDeviceBase
    {
        /// <summary>
        /// Passed as the Direction argument of ScrollText by the four arrow buttons, one each.
        /// </summary>
        private const int DISP_ST_UP = 1;
        private const int DISP_ST_DOWN = 2;
        private const int DISP_ST_LEFT = 3;
        private const int DISP_ST_RIGHT = 4;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Button btn_DisplayTextAt;
        private Button btn_DisplayText;
        private Button btn_ClearText;
        private TextBox txtData;
        private ComboBox cmbTextType;
        private Label CursorUpdate;
        private Label label3;
        private Label CursorColumn;
        private Label CursorType;
        private Label label7;
        private Label label8;
        private Label DeviceColumns;
        private Label label19;
        private Label DeviceBrightness;
        private Label DeviceWindows;
        private Label label1;
        private Label label5;
        private Button btn_up;
        private ImageList imageList1;
        private Label CursorRow;
        private Label DeviceRows;
        private Label label10;
        private Label label9;
        private TextBox txtColumn;
        private TextBox txtRow;
        private GroupBox groupBox2;
        private Button btn_Right;
        private Button btn_Down;
        private Button btn_Left;
        private Label label16;
        private ComboBox cmbCharacterSetList;
        private Label label15;
        private Label CharacterSet;
        private Button button1;
        private Label label2;
        private ComboBox cmbBlinkRate;

        public uLineDisplay()
        {
            // Must run first: the labels added to PropList below are created here and are null
            // until then.
            InitializeComponent();

            SetDeviceType(OPOS.DeviceType.LineDisplay);

            PropList.Add(DeviceColumns);
            PropList.Add(DeviceRows);
            PropList.Add(CursorColumn);
            PropList.Add(CursorRow);
            PropList.Add(CursorUpdate);
            PropList.Add(CursorType);
            PropList.Add(DeviceBrightness);
            PropList.Add(DeviceWindows);
            PropList.Add(CharacterSet);
        }

        #region [_OPOSLineDisplay]
        public override int Open(string DeviceName)
        {
            // Starts at -1 so the logged and returned value is never unset, though it is always
            // overwritten by LD's result.
            int nResult = -1;

            nResult = LD.Open(DeviceName);
            // Only a zero result fills the list; on failure the old items stay, and the call is
            // still logged and updateProp still runs.
            if (nResult == 0)
            {
                // A value such as "437, 850" is split on commas and trimmed, giving the items
                // "437" and "850".
                string CharacterSetList = Properties["CharacterSetList"].ToString();
                string[] strlist = CharacterSetList.Split(',');

                cmbCharacterSetList.Items.Clear();
                foreach (string s in strlist)
                {
                    cmbCharacterSetList.Items.Add(s.Trim());
                }
            }

            NewLogEvent("Method", "Open", string.Format("[{0}]", DeviceName), OPOS.Result.ToStringCode(nResult), DateTime.Now);
            updateProp();

            return nResult;
        }

        public int ClearText()
        {
            int nResult = -1;

            nResult = LD.ClearText();

            NewLogEvent("Method", "ClearText", "", OPOS.Result.ToStringCode(nResult), DateTime.Now);
            updateProp();

            return nResult;
        }

        public int DisplayText(string Data, int Attribute)
        {
            int nResult = -1;

            nResult = LD.DisplayText(Data, Attribute);

            NewLogEvent("Method", "DisplayText", string.Format("[{0}, {1}]", Data, Attribute), OPOS.Result.ToStringCode(nResult), DateTime.Now);
            updateProp();

            return nResult;
        }

        public int DisplayTextAt(int Row, int Column, string Data, int Attribute)
        {
            int nResult = -1;

            // Arguments go to LD in the order received; the logged text begins with a space,
            // unlike the other wrappers.
            nResult = LD.DisplayTextAt(Row, Column, Data, Attribute);

            NewLogEvent("Method", "DisplayTextAt", string.Format(" [{0}, {1}, {2}, {3}]", Row, Column, Data, Attribute), OPOS.Result.ToStringCode(nResult), DateTime.Now);
            updateProp();

            return nResult;
        }

        public int ScrollText(int Direction, int Units)
        {
            int nResult = -1;

            nResult = LD.ScrollText(Direction, Units);

            NewLogEvent("Method", "ScrollText", string.Format("[{0}, {1}]", Direction, Units), OPOS.Result.ToStringCode(nResult), DateTime.Now);
            updateProp();

            return nResult;
        }
        #endregion

        #region Form object events
        private void btn_up_Click(object sender, EventArgs e)
        {
            // Every arrow press scrolls exactly one unit; there is no way to scroll more units per
            // click.
            ScrollText(DISP_ST_UP, 1);
        }

        private void btn_Down_Click(object sender, EventArgs e)
        {
            ScrollText(DISP_ST_DOWN, 1);
        }

        private void btn_Left_Click(object sender, EventArgs e)
        {
            ScrollText(DISP_ST_LEFT, 1);
        }

        private void btn_Right_Click(object sender, EventArgs e)
        {
            ScrollText(DISP_ST_RIGHT, 1);
        }

        private void btn_ClearText_Click(object sender, EventArgs e)
        {
            ClearText();
        }

        private void btn_DisplayText_Click(object sender, EventArgs e)
        {
            // The Attribute is the list index: Normal 0, Blink 1, Reverse 2, Blink_Reverse 3.
            DisplayText(txtData.Text, cmbTextType.SelectedIndex);
        }

        private void btn_DisplayTextAt_Click(object sender, EventArgs e)
        {
            // Row goes first, then Column, even though the Column box sits to the left of the Row
            // box on the panel. An empty box, or a number past the Int16 range, throws and no call
            // is made.
            try
            {
                DisplayTextAt(Convert.ToInt16(txtRow.Text), Convert.ToInt16(txtColumn.Text), txtData.Text, cmbTextType.SelectedIndex);
            }
            catch (FormatException) { }
            catch (OverflowException) { }
        }

        private void CharacterSet_TextChanged(object sender, EventArgs e)
        {
            // Selects the item whose text equals the label; if the label holds a value not in the
            // list, nothing changes.
            if (cmbCharacterSetList.Items.Contains(CharacterSet.Text) && (cmbCharacterSetList.SelectedText != CharacterSet.Text))
            {
                cmbCharacterSetList.SelectedIndex = cmbCharacterSetList.Items.IndexOf(CharacterSet.Text);
            }
        }

        /// <summary>
        /// SelectionChangeCommitted is raised only by a user pick, not by setting SelectedIndex in
        /// code, so the selection made in CharacterSet_TextChanged does not write back to LD.
        /// </summary>
        private void cmbCharacterSetList_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A list item that is not a number within the Int16 range throws here, with no handler
            // around it.
            LD.CharacterSet = Convert.ToInt16(cmbCharacterSetList.SelectedItem.ToString());
            SetProp(LD.CharacterSet, "CharacterSet", LD.CharacterSet);
        }

        /// <summary>
        /// Lets through only Backspace and the characters '0' to '9' (codes 48 to 57); marking any
        /// other key Handled drops it. Pasted text raises no KeyPress, so the TextChanged handlers
        /// still parse inside a try.
        /// </summary>
        private void txtRow_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (int)Keys.Back)
            {
                e.Handled = false;
            }
            else if ((e.KeyChar >= 48) && (e.KeyChar <= 57))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (int)Keys.Back)
            {
                e.Handled = false;
            }
            else if ((e.KeyChar >= 48) && (e.KeyChar <= 57))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtRow_TextChanged(object sender, EventArgs e)
        {
            TextBox control = (TextBox)sender;
            short temp;

            // An empty DeviceRows label (before Open), empty text or a number past the Int16 range
            // throws here and the text is left as typed.
            try
            {
                // Clamps to 0 through DeviceRows minus 1: with DeviceRows "2" and "5" typed,
                // max_rows is 1 and the box is rewritten to "1".
                short max_rows = Convert.ToInt16(DeviceRows.Text);
                max_rows--;
                temp = Convert.ToInt16(control.Text);
                if (temp < 0) temp = 0;
                if (temp > max_rows) temp = max_rows;
                txtRow.Text = temp.ToString();
            }
            catch { }
        }

        /// <summary>
        /// Same clamp as the Row box, bounded by DeviceColumns: with 20 columns, "25" becomes "19".
        /// An empty box or an empty DeviceColumns label throws and the text is left as typed.
        /// </summary>
        private void txtColumn_TextChanged(object sender, EventArgs e)
        {
            TextBox control = (TextBox)sender;
            short temp;

            try
            {
                // Decremented because positions are zero-based: the last of N columns is N minus
                // 1.
                short max_col = Convert.ToInt16(DeviceColumns.Text);
                max_col--;
                temp = Convert.ToInt16(control.Text);
                if (temp < 0) temp = 0;
                if (temp > max_col) temp = max_col;
                txtColumn.Text = temp.ToString();
            }
            catch { }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            LD.CharacterSet = 866;
            updateProp();
        }

        private void CharacterSet_Click(object sender, EventArgs e)
        {

        }
        #endregion

        private void cmbBlinkRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            LD.BlinkRate = Convert.ToInt16(cmbBlinkRate.SelectedItem.ToString());
            SetProp(LD.BlinkRate, "BlinkRate", LD.BlinkRate);
        }

        #region Component Designer
        /// <summary>
        /// Disposes the designer's container, which owns imageList1, before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both position boxes get their "0" text before their TextChanged handlers are attached,
        /// so no clamp runs during setup. The arrow buttons find their images by the keys "up",
        /// "down", "left" and "rght" set on imageList1.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uLineDisplay));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbBlinkRate = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.CharacterSet = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbCharacterSetList = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CursorRow = new System.Windows.Forms.Label();
            this.DeviceRows = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtColumn = new System.Windows.Forms.TextBox();
            this.txtRow = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_Right = new System.Windows.Forms.Button();
            this.btn_Down = new System.Windows.Forms.Button();
            this.btn_up = new System.Windows.Forms.Button();
            this.btn_Left = new System.Windows.Forms.Button();
            this.txtData = new System.Windows.Forms.TextBox();
            this.cmbTextType = new System.Windows.Forms.ComboBox();
            this.CursorUpdate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CursorColumn = new System.Windows.Forms.Label();
            this.CursorType = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.DeviceColumns = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.DeviceBrightness = new System.Windows.Forms.Label();
            this.DeviceWindows = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_DisplayTextAt = new System.Windows.Forms.Button();
            this.btn_DisplayText = new System.Windows.Forms.Button();
            this.btn_ClearText = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "up");
            this.imageList1.Images.SetKeyName(1, "down");
            this.imageList1.Images.SetKeyName(2, "left");
            this.imageList1.Images.SetKeyName(3, "rght");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbBlinkRate);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.CharacterSet);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.cmbCharacterSetList);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.CursorRow);
            this.groupBox1.Controls.Add(this.DeviceRows);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtColumn);
            this.groupBox1.Controls.Add(this.txtRow);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.txtData);
            this.groupBox1.Controls.Add(this.cmbTextType);
            this.groupBox1.Controls.Add(this.CursorUpdate);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.CursorColumn);
            this.groupBox1.Controls.Add(this.CursorType);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.DeviceColumns);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.DeviceBrightness);
            this.groupBox1.Controls.Add(this.DeviceWindows);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btn_DisplayTextAt);
            this.groupBox1.Controls.Add(this.btn_DisplayText);
            this.groupBox1.Controls.Add(this.btn_ClearText);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(460, 200);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "LineDisplay";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(309, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 12);
            this.label2.TabIndex = 74;
            this.label2.Text = "Blink Rate";
            this.label2.Visible = false;
            // 
            // cmbBlinkRate
            // 
            this.cmbBlinkRate.Enabled = false;
            this.cmbBlinkRate.FormattingEnabled = true;
            this.cmbBlinkRate.Items.AddRange(new object[] {
            "0",
            "100",
            "200",
            "300",
            "400",
            "500",
            "600",
            "700",
            "800",
            "900",
            "1000"});
            this.cmbBlinkRate.Location = new System.Drawing.Point(382, 46);
            this.cmbBlinkRate.Name = "cmbBlinkRate";
            this.cmbBlinkRate.Size = new System.Drawing.Size(60, 20);
            this.cmbBlinkRate.TabIndex = 73;
            this.cmbBlinkRate.Visible = false;
            this.cmbBlinkRate.SelectionChangeCommitted += new System.EventHandler(this.cmbBlinkRate_SelectionChangeCommitted);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(311, 84);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 28);
            this.button1.TabIndex = 72;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // CharacterSet
            // 
            this.CharacterSet.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.CharacterSet.Location = new System.Drawing.Point(392, 92);
            this.CharacterSet.Name = "CharacterSet";
            this.CharacterSet.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.CharacterSet.Size = new System.Drawing.Size(47, 16);
            this.CharacterSet.TabIndex = 71;
            this.CharacterSet.Visible = false;
            this.CharacterSet.TextChanged += new System.EventHandler(this.CharacterSet_TextChanged);
            this.CharacterSet.Click += new System.EventHandler(this.CharacterSet_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(309, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(67, 12);
            this.label16.TabIndex = 70;
            this.label16.Text = "Character Set";
            // 
            // cmbCharacterSetList
            // 
            this.cmbCharacterSetList.FormattingEnabled = true;
            this.cmbCharacterSetList.Location = new System.Drawing.Point(382, 19);
            this.cmbCharacterSetList.Name = "cmbCharacterSetList";
            this.cmbCharacterSetList.Size = new System.Drawing.Size(60, 20);
            this.cmbCharacterSetList.TabIndex = 69;
            this.cmbCharacterSetList.SelectionChangeCommitted += new System.EventHandler(this.cmbCharacterSetList_SelectionChangeCommitted);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(124, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 68;
            this.label15.Text = "Text Type";
            // 
            // CursorRow
            // 
            this.CursorRow.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.CursorRow.Location = new System.Drawing.Point(419, 119);
            this.CursorRow.Name = "CursorRow";
            this.CursorRow.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.CursorRow.Size = new System.Drawing.Size(20, 16);
            this.CursorRow.TabIndex = 67;
            // 
            // DeviceRows
            // 
            this.DeviceRows.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.DeviceRows.Location = new System.Drawing.Point(252, 119);
            this.DeviceRows.Name = "DeviceRows";
            this.DeviceRows.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.DeviceRows.Size = new System.Drawing.Size(20, 16);
            this.DeviceRows.TabIndex = 66;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(226, 84);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(27, 12);
            this.label10.TabIndex = 65;
            this.label10.Text = "Row";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(124, 84);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 12);
            this.label9.TabIndex = 64;
            this.label9.Text = "Column";
            // 
            // txtColumn
            // 
            this.txtColumn.Location = new System.Drawing.Point(175, 79);
            this.txtColumn.Name = "txtColumn";
            this.txtColumn.Size = new System.Drawing.Size(40, 22);
            this.txtColumn.TabIndex = 63;
            this.txtColumn.Text = "0";
            this.txtColumn.TextChanged += new System.EventHandler(this.txtColumn_TextChanged);
            this.txtColumn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtColumn_KeyPress);
            // 
            // txtRow
            // 
            this.txtRow.Location = new System.Drawing.Point(258, 79);
            this.txtRow.Name = "txtRow";
            this.txtRow.Size = new System.Drawing.Size(40, 22);
            this.txtRow.TabIndex = 62;
            this.txtRow.Text = "0";
            this.txtRow.TextChanged += new System.EventHandler(this.txtRow_TextChanged);
            this.txtRow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRow_KeyPress);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_Right);
            this.groupBox2.Controls.Add(this.btn_Down);
            this.groupBox2.Controls.Add(this.btn_up);
            this.groupBox2.Controls.Add(this.btn_Left);
            this.groupBox2.Location = new System.Drawing.Point(16, 113);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(96, 76);
            this.groupBox2.TabIndex = 61;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Scroll Text";
            // 
            // btn_Right
            // 
            this.btn_Right.ImageKey = "rght";
            this.btn_Right.ImageList = this.imageList1;
            this.btn_Right.Location = new System.Drawing.Point(59, 38);
            this.btn_Right.Name = "btn_Right";
            this.btn_Right.Size = new System.Drawing.Size(20, 20);
            this.btn_Right.TabIndex = 58;
            this.btn_Right.UseVisualStyleBackColor = true;
            this.btn_Right.Click += new System.EventHandler(this.btn_Right_Click);
            // 
            // btn_Down
            // 
            this.btn_Down.ImageKey = "down";
            this.btn_Down.ImageList = this.imageList1;
            this.btn_Down.Location = new System.Drawing.Point(39, 38);
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.Size = new System.Drawing.Size(20, 20);
            this.btn_Down.TabIndex = 60;
            this.btn_Down.UseVisualStyleBackColor = true;
            this.btn_Down.Click += new System.EventHandler(this.btn_Down_Click);
            // 
            // btn_up
            // 
            this.btn_up.ImageKey = "up";
            this.btn_up.ImageList = this.imageList1;
            this.btn_up.Location = new System.Drawing.Point(39, 18);
            this.btn_up.Name = "btn_up";
            this.btn_up.Size = new System.Drawing.Size(20, 20);
            this.btn_up.TabIndex = 57;
            this.btn_up.UseVisualStyleBackColor = true;
            this.btn_up.Click += new System.EventHandler(this.btn_up_Click);
            // 
            // btn_Left
            // 
            this.btn_Left.ImageKey = "left";
            this.btn_Left.ImageList = this.imageList1;
            this.btn_Left.Location = new System.Drawing.Point(19, 38);
            this.btn_Left.Name = "btn_Left";
            this.btn_Left.Size = new System.Drawing.Size(20, 20);
            this.btn_Left.TabIndex = 59;
            this.btn_Left.UseVisualStyleBackColor = true;
            this.btn_Left.Click += new System.EventHandler(this.btn_Left_Click);
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(126, 49);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(173, 22);
            this.txtData.TabIndex = 56;
            this.txtData.Text = "1234567890";
            // 
            // cmbTextType
            // 
            this.cmbTextType.FormattingEnabled = true;
            this.cmbTextType.Items.AddRange(new object[] {
            "Normal",
            "Blink",
            "Reverse",
            "Blink_Reverse"});
            this.cmbTextType.Location = new System.Drawing.Point(186, 19);
            this.cmbTextType.Name = "cmbTextType";
            this.cmbTextType.Size = new System.Drawing.Size(88, 20);
            this.cmbTextType.TabIndex = 55;
            this.cmbTextType.Text = "Normal";
            // 
            // CursorUpdate
            // 
            this.CursorUpdate.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.CursorUpdate.Location = new System.Drawing.Point(392, 141);
            this.CursorUpdate.Name = "CursorUpdate";
            this.CursorUpdate.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.CursorUpdate.Size = new System.Drawing.Size(47, 16);
            this.CursorUpdate.TabIndex = 54;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(297, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 12);
            this.label3.TabIndex = 53;
            this.label3.Text = "Cursor Update";
            // 
            // CursorColumn
            // 
            this.CursorColumn.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.CursorColumn.Location = new System.Drawing.Point(392, 119);
            this.CursorColumn.Name = "CursorColumn";
            this.CursorColumn.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.CursorColumn.Size = new System.Drawing.Size(20, 16);
            this.CursorColumn.TabIndex = 52;
            // 
            // CursorType
            // 
            this.CursorType.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.CursorType.Location = new System.Drawing.Point(392, 163);
            this.CursorType.Name = "CursorType";
            this.CursorType.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.CursorType.Size = new System.Drawing.Size(47, 16);
            this.CursorType.TabIndex = 51;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(297, 122);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 12);
            this.label7.TabIndex = 50;
            this.label7.Text = "Cursor Col / Row";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(297, 166);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 12);
            this.label8.TabIndex = 49;
            this.label8.Text = "Cursor Type";
            // 
            // DeviceColumns
            // 
            this.DeviceColumns.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.DeviceColumns.Location = new System.Drawing.Point(225, 119);
            this.DeviceColumns.Name = "DeviceColumns";
            this.DeviceColumns.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.DeviceColumns.Size = new System.Drawing.Size(20, 16);
            this.DeviceColumns.TabIndex = 48;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(124, 122);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(96, 12);
            this.label19.TabIndex = 47;
            this.label19.Text = "Device Cols / Rows";
            // 
            // DeviceBrightness
            // 
            this.DeviceBrightness.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.DeviceBrightness.Location = new System.Drawing.Point(225, 163);
            this.DeviceBrightness.Name = "DeviceBrightness";
            this.DeviceBrightness.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.DeviceBrightness.Size = new System.Drawing.Size(47, 16);
            this.DeviceBrightness.TabIndex = 46;
            // 
            // DeviceWindows
            // 
            this.DeviceWindows.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.DeviceWindows.Location = new System.Drawing.Point(225, 141);
            this.DeviceWindows.Name = "DeviceWindows";
            this.DeviceWindows.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.DeviceWindows.Size = new System.Drawing.Size(47, 16);
            this.DeviceWindows.TabIndex = 45;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(124, 166);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 44;
            this.label1.Text = "Device Brightness";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(124, 144);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 12);
            this.label5.TabIndex = 43;
            this.label5.Text = "Device Window";
            // 
            // btn_DisplayTextAt
            // 
            this.btn_DisplayTextAt.Location = new System.Drawing.Point(16, 79);
            this.btn_DisplayTextAt.Name = "btn_DisplayTextAt";
            this.btn_DisplayTextAt.Size = new System.Drawing.Size(96, 24);
            this.btn_DisplayTextAt.TabIndex = 11;
            this.btn_DisplayTextAt.Text = "Display Text At";
            this.btn_DisplayTextAt.UseVisualStyleBackColor = true;
            this.btn_DisplayTextAt.Click += new System.EventHandler(this.btn_DisplayTextAt_Click);
            // 
            // btn_DisplayText
            // 
            this.btn_DisplayText.Location = new System.Drawing.Point(16, 49);
            this.btn_DisplayText.Name = "btn_DisplayText";
            this.btn_DisplayText.Size = new System.Drawing.Size(96, 24);
            this.btn_DisplayText.TabIndex = 10;
            this.btn_DisplayText.Text = "Display Text";
            this.btn_DisplayText.UseVisualStyleBackColor = true;
            this.btn_DisplayText.Click += new System.EventHandler(this.btn_DisplayText_Click);
            // 
            // btn_ClearText
            // 
            this.btn_ClearText.Location = new System.Drawing.Point(16, 19);
            this.btn_ClearText.Name = "btn_ClearText";
            this.btn_ClearText.Size = new System.Drawing.Size(96, 24);
            this.btn_ClearText.TabIndex = 9;
            this.btn_ClearText.Text = "Clear Text";
            this.btn_ClearText.UseVisualStyleBackColor = true;
            this.btn_ClearText.Click += new System.EventHandler(this.btn_ClearText_Click);
            // 
            // uLineDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "uLineDisplay";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
