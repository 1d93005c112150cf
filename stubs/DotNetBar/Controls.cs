// Stand-in for the DevComponents.DotNetBar control library (not served by any registry):
// each control is its Windows Forms counterpart showing what the dialogs give it.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A panel painted with its style's back colour and background image.</summary>
    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Style.BackColor1.Color.IsEmpty)
            {
                base.OnPaintBackground(e);
            }
            else
            {
                using (Brush brush = new SolidBrush(Style.BackColor1.Color))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            if (Style.BackgroundImage != null)
            {
                e.Graphics.DrawImage(Style.BackgroundImage, ClientRectangle);
            }
        }
    }

    /// <summary>A button showing its image beside its text in TextColor.</summary>
    public class ButtonX : Button
    {
        public ButtonX()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public eButtonColor ColorTable { get; set; }

        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }
    }

    public class LabelX : Label
    {
        public ItemStyle BackgroundStyle { get; } = new ItemStyle();
    }

    /// <summary>A status bar showing the text of its label items.</summary>
    public class Bar : Control, ISupportInitialize
    {
        public List<BaseItem> Items { get; } = new List<BaseItem>();
        public bool AntiAlias { get; set; }
        public eBarType BarType { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public int ItemSpacing { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            float x = 0;
            foreach (BaseItem item in Items)
            {
                LabelItem label = item as LabelItem;
                if (label == null || string.IsNullOrEmpty(label.Text))
                {
                    continue;
                }
                Font font = label.Font ?? Font;
                x += label.PaddingLeft;
                using (Brush brush = new SolidBrush(label.ForeColor.IsEmpty ? ForeColor : label.ForeColor))
                {
                    e.Graphics.DrawString(label.Text, font, brush, x, 2);
                }
                x += e.Graphics.MeasureString(label.Text, font).Width + label.PaddingRight + ItemSpacing;
            }
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A combo box that draws its items' text itself, as owner-drawn lists need.</summary>
    public class ComboBoxEx : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
