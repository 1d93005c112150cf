/*
 * Edits one multi-line text value in a row of the gtask table. The caller passes a key, a column
 * name and the stored text. The Load handler turns each ! back into a line break for display, and
 * the save handler turns line breaks into ! and writes the text to that column through
 * Database.webExecuteCommand. After closing, gbContent holds the saved text, or an empty string
 * after the close button or a failed write.
 */
namespace Canon.Eos.CameraCockpit.Forms
{
    using DevComponents.DotNetBar;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmInput : Form
    {
        private TabItem 证书打印设置;
        /// <summary>
        /// Text in its stored form, with ! marking line breaks; the caller reads it after the form
        /// closes.
        /// </summary>
        public string gbContent = "";
        public string gbKeyCode = "";
        public string gbName = "";
        private LabelItem gbInfo;
        private Bar bar1;
        private ItemContainer itemContainer9;
        private ButtonItem buttonItem15;
        private ButtonItem buttonItem16;
        private ButtonItem buttonItem17;
        private ButtonItem buttonItem18;
        private ButtonItem buttonItem19;
        private ProgressBarItem gbProgressBar;
        private PanelEx panelEx3;
        private PanelEx panelEx4;
        private ButtonX buttonX2;
        private ButtonX buttonX1;
        private RichTextBox txtContent;

        private System.ComponentModel.IContainer components = null;

        public frmInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text is copied into the editor only on Load, so these fields must be set before the
        /// form is shown.
        /// </summary>
        public frmInput(string strKeyCode, string strName, string strContent)
        {
            this.InitializeComponent();
            this.gbKeyCode = strKeyCode;
            this.gbName = strName;
            this.gbContent = strContent;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // An empty gbContent tells the caller that nothing was saved.
            this.gbContent = "";
            base.Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                this.gbContent = this.txtContent.Text;
                // CRLF becomes LF first so each break becomes one !; for example "a\r\nb" becomes
                // "a!b", not "a!!b".
                this.gbContent = this.gbContent.Replace("\r\n", "\n").Replace("\n", "!");
                // Single quotes are doubled so that text such as it's stays inside the SQL
                // literal; a null key becomes empty.
                string str = "update gtask set " + this.gbName + "='" + this.gbContent.Replace("'", "''") + "' where 关键码='" + (this.gbKeyCode ?? "").Replace("'", "''") + "'";
                // On a false result the form stays open and gbContent is cleared.
                if (!Database.webExecuteCommand(str))
                {
                    this.gbContent = "";
                    MessageBox.Show("保存失败");
                    return;
                }
                base.Close();
            }
            catch
            {
            }
        }

        private void frmInput_Load(object sender, EventArgs e)
        {
            // Reverses the save encoding, so a ! the user typed also comes back as a line break.
            this.txtContent.Text = this.gbContent.Replace("!", "\r\n");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(frmInput));
            this.证书打印设置 = new TabItem(this.components);
            this.gbInfo = new LabelItem();
            this.bar1 = new Bar();
            this.itemContainer9 = new ItemContainer();
            this.buttonItem15 = new ButtonItem();
            this.buttonItem16 = new ButtonItem();
            this.buttonItem17 = new ButtonItem();
            this.buttonItem18 = new ButtonItem();
            this.buttonItem19 = new ButtonItem();
            this.gbProgressBar = new ProgressBarItem();
            this.panelEx3 = new PanelEx();
            this.txtContent = new RichTextBox();
            this.panelEx4 = new PanelEx();
            this.buttonX1 = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.bar1.BeginInit();
            this.panelEx3.SuspendLayout();
            this.panelEx4.SuspendLayout();
            base.SuspendLayout();
            this.证书打印设置.Name = "证书打印设置";
            this.证书打印设置.Text = "待打印证书";
            this.gbInfo.Font = new Font("微软雅黑", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.gbInfo.ForeColor = Color.Red;
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.PaddingLeft = 2;
            this.gbInfo.PaddingRight = 2;
            this.gbInfo.SingleLineColor = Color.FromArgb(0x3b, 0x61, 0x9c);
            this.gbInfo.Stretch = true;
            this.gbInfo.Text = "说明：多行文本输入,文本字体及行距请在证书模板中进行设置。";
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
            this.bar1.Location = new Point(0, 0x22d);
            this.bar1.Name = "bar1";
            this.bar1.Size = new Size(0x444, 0x15);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 0x67;
            this.bar1.TabStop = false;
            this.bar1.Text = "barStatus";
            this.itemContainer9.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer9.BeginGroup = true;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new BaseItem[] { this.buttonItem15, this.buttonItem16, this.buttonItem17, this.buttonItem18, this.buttonItem19 });
            this.buttonItem15.Checked = true;
            this.buttonItem15.Image = (Image)manager.GetObject("buttonItem15.Image");
            this.buttonItem15.ImagePaddingVertical = 9;
            this.buttonItem15.Name = "buttonItem15";
            this.buttonItem15.OptionGroup = "statusGroup";
            this.buttonItem15.Text = "Print Layout";
            this.buttonItem15.Tooltip = "Print Layout";
            this.buttonItem16.Image = (Image)manager.GetObject("buttonItem16.Image");
            this.buttonItem16.ImagePaddingVertical = 9;
            this.buttonItem16.Name = "buttonItem16";
            this.buttonItem16.OptionGroup = "statusGroup";
            this.buttonItem16.Text = "Web Layout";
            this.buttonItem16.Tooltip = "Web Layout";
            this.buttonItem17.Image = (Image)manager.GetObject("buttonItem17.Image");
            this.buttonItem17.ImagePaddingVertical = 9;
            this.buttonItem17.Name = "buttonItem17";
            this.buttonItem17.OptionGroup = "statusGroup";
            this.buttonItem17.Text = "Full Screen";
            this.buttonItem17.Tooltip = "Full Screen Reading";
            this.buttonItem18.Image = (Image)manager.GetObject("buttonItem18.Image");
            this.buttonItem18.ImagePaddingVertical = 9;
            this.buttonItem18.Name = "buttonItem18";
            this.buttonItem18.OptionGroup = "statusGroup";
            this.buttonItem18.Text = "Outline";
            this.buttonItem18.Tooltip = "Outline";
            this.buttonItem19.Image = (Image)manager.GetObject("buttonItem19.Image");
            this.buttonItem19.ImagePaddingVertical = 9;
            this.buttonItem19.Name = "buttonItem19";
            this.buttonItem19.OptionGroup = "statusGroup";
            this.buttonItem19.Text = "Draft";
            this.buttonItem19.Tooltip = "Draft";
            this.gbProgressBar.BackStyle.CornerType = eCornerType.Square;
            this.gbProgressBar.ChunkGradientAngle = 0f;
            this.gbProgressBar.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.gbProgressBar.Name = "gbProgressBar";
            this.gbProgressBar.RecentlyUsed = false;
            this.panelEx3.Controls.Add(this.txtContent);
            this.panelEx3.Location = new Point(1, 0x2c);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new Size(0x443, 0x1fb);
            this.panelEx3.Style.Alignment = StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Color = SystemColors.Control;
            this.panelEx3.Style.BackColor2.Color = SystemColors.Control;
            this.panelEx3.Style.Border = eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 12;
            this.txtContent.BackColor = Color.Beige;
            this.txtContent.BorderStyle = BorderStyle.FixedSingle;
            this.txtContent.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtContent.Location = new Point(4, 3);
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new Size(0x43c, 0x1f5);
            this.txtContent.TabIndex = 0x67;
            this.txtContent.Text = "";
            this.panelEx4.Controls.Add(this.buttonX1);
            this.panelEx4.Controls.Add(this.buttonX2);
            this.panelEx4.Location = new Point(1, 2);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new Size(0x443, 40);
            this.panelEx4.Style.Alignment = StringAlignment.Center;
            this.panelEx4.Style.BackColor1.Color = Color.FromArgb(0xdd, 230, 0xf7);
            this.panelEx4.Style.Border = eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 11;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.BlueOrb;
            this.buttonX1.Font = new Font("微软雅黑", 10f, FontStyle.Bold);
            this.buttonX1.Image = Properties.Resources.退出1;
            this.buttonX1.Location = new Point(0x68, 5);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(0x5e, 0x1d);
            this.buttonX1.TabIndex = 0x48;
            this.buttonX1.Text = "关闭退出";
            this.buttonX1.TextColor = Color.Red;
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.BlueOrb;
            this.buttonX2.Font = new Font("微软雅黑", 10f, FontStyle.Bold);
            this.buttonX2.Image = Properties.Resources.项目分派1;
            this.buttonX2.Location = new Point(6, 5);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(0x5e, 0x1d);
            this.buttonX2.TabIndex = 0x47;
            this.buttonX2.Text = "保存内容";
            this.buttonX2.TextColor = Color.Red;
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x444, 0x242);
            base.Controls.Add(this.panelEx3);
            base.Controls.Add(this.bar1);
            base.Controls.Add(this.panelEx4);
            base.MaximizeBox = false;
            base.Name = "frmInput";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "检测参数内容编辑";
            base.Load += new EventHandler(this.frmInput_Load);
            this.bar1.EndInit();
            this.panelEx3.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
