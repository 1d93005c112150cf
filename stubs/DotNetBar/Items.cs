// Stand-in for the DevComponents.DotNetBar control library (not served by any registry):
// the items a Bar holds, keeping what the dialogs set on them.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class BaseItem
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string Tooltip { get; set; }
        public bool BeginGroup { get; set; }
        public bool Stretch { get; set; }
        public bool RecentlyUsed { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public List<BaseItem> SubItems { get; } = new List<BaseItem>();
    }

    public class ButtonItem : BaseItem
    {
        public bool Checked { get; set; }
        public Image Image { get; set; }
        public int ImagePaddingVertical { get; set; }
        public string OptionGroup { get; set; }
    }

    public class LabelItem : BaseItem
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public Color SingleLineColor { get; set; }
    }

    public class ItemContainer : BaseItem
    {
        public ItemStyle BackgroundStyle { get; } = new ItemStyle();
    }

    public class ProgressBarItem : BaseItem
    {
        public ItemStyle BackStyle { get; } = new ItemStyle();
        public float ChunkGradientAngle { get; set; }
    }

    public class TabItem : Component
    {
        public TabItem(IContainer container)
        {
            container.Add(this);
        }

        public string Name { get; set; }
        public string Text { get; set; }
    }
}
