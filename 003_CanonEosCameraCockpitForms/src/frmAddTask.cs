/*
 * Shows a dialog that collects a count, a rule name from GRule and a template name from GReport,
 * and hands them back through public fields. On load, the two drop-down lists are filled from
 * queries run through Database.webExecuteQuery and limited to the current user's department. The
 * rules query drops that limit for the admin user. buttonX2_Click copies the entries into gbTotal,
 * gbRuleName and gbCertKind before closing, while buttonX1_Click closes without touching them. The
 * caller reads the fields after the form closes.
 */
namespace Canon.Eos.CameraCockpit.Forms
{
    using DevComponents.DotNetBar;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmAddTask : Form
    {
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.TabItem 证书打印设置;
        private DevComponents.DotNetBar.ButtonItem buttonItem16;
        private DevComponents.DotNetBar.ButtonItem buttonItem15;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.ButtonItem buttonItem17;
        private DevComponents.DotNetBar.ItemContainer itemContainer9;
        private DevComponents.DotNetBar.ButtonItem buttonItem18;
        private DevComponents.DotNetBar.ButtonItem buttonItem19;
        private DevComponents.DotNetBar.LabelItem gbInfo;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ProgressBarItem gbProgressBar;
        private DevComponents.DotNetBar.Controls.ComboBoxEx txtCount;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx txtRules;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx txtKinds;
        private DevComponents.DotNetBar.LabelX labelX2;
        /// <summary>
        /// Results read by the caller. If the form is closed through buttonX1, they keep these
        /// defaults: a count of 1 and empty names.
        /// </summary>
        public int gbTotal = 1;
        public string gbRuleName = "";
        public string gbCertKind = "";
        private IContainer components = null;

        public frmAddTask()
        {
            this.InitializeComponent();
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                this.gbRuleName = this.txtRules.Text;
                // Convert.ToInt32 throws on text such as "" or "abc", which jumps to the catch
                // before gbCertKind is assigned.
                this.gbTotal = Convert.ToInt32(this.txtCount.Text);
                this.gbCertKind = this.txtKinds.Text;
            }
            catch
            {
                // After a failed parse, a count of 0 and an empty rule name mark the result as
                // unusable. gbCertKind keeps its previous value.
                this.gbRuleName = "";
                this.gbTotal = 0;
            }
            base.Close();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil, and null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        private void frmAddTask_Load(object sender, EventArgs e)
        {
            DataTable table;
            int num;
            string departmentFilter;
            string str2;
            // Any failure ends loading with a message, leaving the lists as filled so far.
            try
            {
                departmentFilter = "select 规则名称 from GRule where (所属科室='全部' or 所属科室='" + SqlText(Database.gbCurrentUserDepartment) + "')  order by 规则名称 asc";
                // The admin user gets every rule, with no department condition.
                if (Database.gbCurrentUserName == "admin")
                {
                    departmentFilter = "select 规则名称 from GRule order by 规则名称 asc";
                }
                table = Database.webExecuteQuery(departmentFilter);
                // When a default department name is set, it further narrows which rule names are
                // listed.
                str2 = Database.gbDefaultDepartmentName;
                for (num = 0; num < table.Rows.Count; num++)
                {
                    departmentFilter = Database.GV(table.Rows[num]["规则名称"]);
                    // An empty default department name lets every returned rule through.
                    if (str2.Length == 0)
                    {
                        this.txtRules.Items.Add(departmentFilter);
                        continue;
                    }
                    // Only names containing the default department are added.
                    if (departmentFilter.IndexOf(str2) >= 0)
                    {
                        this.txtRules.Items.Add(departmentFilter);
                    }
                }
                if (this.txtRules.Items.Count > 0)
                {
                    this.txtRules.SelectedIndex = 0;
                }
                this.txtRules.Text = "中卡号";
                // Unlike the rules query, the template query keeps the department condition for
                // every user, admin included.
                departmentFilter = "select 模板名称 from GReport where (所属科室='全部' or 所属科室='" + SqlText(Database.gbCurrentUserDepartment) + "') order by 模板名称 asc";
                table = Database.webExecuteQuery(departmentFilter);
                for (num = 0; num < table.Rows.Count; num++)
                {
                    departmentFilter = Database.GV(table.Rows[num]["模板名称"]);
                    this.txtKinds.Items.Add(departmentFilter);
                }
                if (this.txtKinds.Items.Count > 0)
                {
                    this.txtKinds.SelectedIndex = 0;
                }
                this.txtKinds.Text = "中卡";
            }
            catch
            {
                MessageBox.Show("读取数据失败");
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the TabItem created with it,
        /// before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a button strip at the top, an input panel, and a status bar docked at
        /// the bottom. txtCount uses the Simple style so a number can be typed, while the other two
        /// lists only allow picking an item. Within statusGroup, only buttonItem15 starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAddTask));
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.证书打印设置 = new DevComponents.DotNetBar.TabItem(this.components);
            this.buttonItem16 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem15 = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.txtKinds = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.txtCount = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txtRules = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.buttonItem17 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem18 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem19 = new DevComponents.DotNetBar.ButtonItem();
            this.gbInfo = new DevComponents.DotNetBar.LabelItem();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.gbProgressBar = new DevComponents.DotNetBar.ProgressBarItem();
            this.panelEx4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((ISupportInitialize)this.bar1).BeginInit();
            base.SuspendLayout();
            this.panelEx4.Controls.Add(this.buttonX1);
            this.panelEx4.Controls.Add(this.buttonX2);
            this.panelEx4.Location = new Point(0, 1);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new Size(0x228, 0x29);
            this.panelEx4.Style.Alignment = StringAlignment.Center;
            this.panelEx4.Style.BackColor1.Color = Color.FromArgb(0xdd, 230, 0xf7);
            this.panelEx4.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 0x5f;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.Flat;
            this.buttonX1.Font = new Font("微软雅黑", 9.5f, FontStyle.Bold);
            this.buttonX1.Image = CameraCockpit.Properties.Resources.退出1;
            this.buttonX1.Location = new Point(0x63, 5);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(0x58, 30);
            this.buttonX1.TabIndex = 0x48;
            this.buttonX1.Text = "关闭退出";
            this.buttonX1.TextColor = Color.Red;
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.Flat;
            this.buttonX2.Font = new Font("微软雅黑", 9.5f, FontStyle.Bold);
            this.buttonX2.Image = CameraCockpit.Properties.Resources.查询1;
            this.buttonX2.Location = new Point(7, 5);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(0x58, 30);
            this.buttonX2.TabIndex = 0x47;
            this.buttonX2.Text = "开始新增";
            this.buttonX2.TextColor = Color.Red;
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            this.证书打印设置.Name = "证书打印设置";
            this.证书打印设置.Text = "待打印证书";
            this.buttonItem16.Image = (Image)resources.GetObject("buttonItem16.Image");
            this.buttonItem16.ImagePaddingVertical = 9;
            this.buttonItem16.Name = "buttonItem16";
            this.buttonItem16.OptionGroup = "statusGroup";
            this.buttonItem16.Text = "Web Layout";
            this.buttonItem16.Tooltip = "Web Layout";
            this.buttonItem15.Checked = true;
            this.buttonItem15.Image = (Image)resources.GetObject("buttonItem15.Image");
            this.buttonItem15.ImagePaddingVertical = 9;
            this.buttonItem15.Name = "buttonItem15";
            this.buttonItem15.OptionGroup = "statusGroup";
            this.buttonItem15.Text = "Print Layout";
            this.buttonItem15.Tooltip = "Print Layout";
            this.panelEx3.Controls.Add(this.txtKinds);
            this.panelEx3.Controls.Add(this.labelX2);
            this.panelEx3.Controls.Add(this.txtCount);
            this.panelEx3.Controls.Add(this.labelX1);
            this.panelEx3.Controls.Add(this.txtRules);
            this.panelEx3.Controls.Add(this.labelX4);
            this.panelEx3.Location = new Point(1, 0x2d);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new Size(0x227, 260);
            this.panelEx3.Style.Alignment = StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Color = Color.White;
            this.panelEx3.Style.BackColor2.Color = Color.White;
            this.panelEx3.Style.BackgroundImage = CameraCockpit.Properties.Resources.TBar;
            this.panelEx3.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 0x60;
            this.txtKinds.DisplayMember = "Text";
            this.txtKinds.DrawMode = DrawMode.OwnerDrawFixed;
            this.txtKinds.DropDownStyle = ComboBoxStyle.DropDownList;
            this.txtKinds.Font = new Font("微软雅黑", 10.5f);
            this.txtKinds.ForeColor = Color.Black;
            this.txtKinds.FormattingEnabled = true;
            this.txtKinds.ItemHeight = 20;
            this.txtKinds.Location = new Point(0x58, 0x5e);
            this.txtKinds.Name = "txtKinds";
            this.txtKinds.Size = new Size(0x147, 26);
            this.txtKinds.TabIndex = 0x6b;
            this.labelX2.AutoSize = true;
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelX2.ForeColor = Color.Black;
            this.labelX2.Location = new Point(14, 0x5e);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(0x4f, 0x17);
            this.labelX2.TabIndex = 0x6c;
            this.labelX2.Text = "证书类型：";
            this.txtCount.DisplayMember = "Text";
            this.txtCount.DrawMode = DrawMode.OwnerDrawFixed;
            this.txtCount.DropDownStyle = ComboBoxStyle.Simple;
            this.txtCount.Font = new Font("微软雅黑", 9f);
            this.txtCount.ForeColor = Color.Black;
            this.txtCount.FormattingEnabled = true;
            this.txtCount.ItemHeight = 0x11;
            this.txtCount.Location = new Point(0x58, 0x13);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new Size(0x147, 0x1b);
            this.txtCount.TabIndex = 0x69;
            this.txtCount.Text = "1";
            this.labelX1.AutoSize = true;
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelX1.ForeColor = Color.Black;
            this.labelX1.Location = new Point(15, 20);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(0x4f, 0x17);
            this.labelX1.TabIndex = 0x6a;
            this.labelX1.Text = "新增数量：";
            this.txtRules.DisplayMember = "Text";
            this.txtRules.DrawMode = DrawMode.OwnerDrawFixed;
            this.txtRules.DropDownStyle = ComboBoxStyle.DropDownList;
            this.txtRules.Font = new Font("微软雅黑", 10.5f);
            this.txtRules.ForeColor = Color.Black;
            this.txtRules.FormattingEnabled = true;
            this.txtRules.ItemHeight = 20;
            this.txtRules.Location = new Point(0x58, 0x3a);
            this.txtRules.Name = "txtRules";
            this.txtRules.Size = new Size(0x147, 26);
            this.txtRules.TabIndex = 0x67;
            this.labelX4.AutoSize = true;
            this.labelX4.BackColor = Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelX4.ForeColor = Color.Black;
            this.labelX4.Location = new Point(14, 0x3a);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(0x4f, 0x17);
            this.labelX4.TabIndex = 0x68;
            this.labelX4.Text = "编号规则：";
            this.buttonItem17.Image = (Image)resources.GetObject("buttonItem17.Image");
            this.buttonItem17.ImagePaddingVertical = 9;
            this.buttonItem17.Name = "buttonItem17";
            this.buttonItem17.OptionGroup = "statusGroup";
            this.buttonItem17.Text = "Full Screen";
            this.buttonItem17.Tooltip = "Full Screen Reading";
            this.itemContainer9.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer9.BeginGroup = true;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new BaseItem[] { this.buttonItem15, this.buttonItem16, this.buttonItem17, this.buttonItem18, this.buttonItem19 });
            this.buttonItem18.Image = (Image)resources.GetObject("buttonItem18.Image");
            this.buttonItem18.ImagePaddingVertical = 9;
            this.buttonItem18.Name = "buttonItem18";
            this.buttonItem18.OptionGroup = "statusGroup";
            this.buttonItem18.Text = "Outline";
            this.buttonItem18.Tooltip = "Outline";
            this.buttonItem19.Image = (Image)resources.GetObject("buttonItem19.Image");
            this.buttonItem19.ImagePaddingVertical = 9;
            this.buttonItem19.Name = "buttonItem19";
            this.buttonItem19.OptionGroup = "statusGroup";
            this.buttonItem19.Text = "Draft";
            this.buttonItem19.Tooltip = "Draft";
            this.gbInfo.Font = new Font("微软雅黑", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.gbInfo.ForeColor = Color.Red;
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.PaddingLeft = 2;
            this.gbInfo.PaddingRight = 2;
            this.gbInfo.SingleLineColor = Color.FromArgb(0x3b, 0x61, 0x9c);
            this.gbInfo.Stretch = true;
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "DotNetBar Bar";
            this.bar1.AccessibleRole = AccessibleRole.StatusBar;
            this.bar1.AntiAlias = true;
            this.bar1.BarType = eBarType.StatusBar;
            this.bar1.Dock = DockStyle.Bottom;
            this.bar1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bar1.GrabHandleStyle = eGrabHandleStyle.ResizeHandle;
            this.bar1.Items.AddRange(new BaseItem[] { this.gbInfo, this.itemContainer9, this.gbProgressBar });
            this.bar1.ItemSpacing = 2;
            this.bar1.Location = new Point(0, 0x135);
            this.bar1.Name = "bar1";
            this.bar1.Size = new Size(0x228, 0x15);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 0x61;
            this.bar1.TabStop = false;
            this.bar1.Text = "barStatus";
            this.gbProgressBar.BackStyle.CornerType = eCornerType.Square;
            this.gbProgressBar.ChunkGradientAngle = 0f;
            this.gbProgressBar.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.gbProgressBar.Name = "gbProgressBar";
            this.gbProgressBar.RecentlyUsed = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x228, 330);
            base.Controls.Add(this.panelEx4);
            base.Controls.Add(this.panelEx3);
            base.Controls.Add(this.bar1);
            base.MaximizeBox = false;
            base.Name = "frmAddTask";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "新增检测记录";
            base.Load += new EventHandler(this.frmAddTask_Load);
            this.panelEx4.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((ISupportInitialize)this.bar1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
