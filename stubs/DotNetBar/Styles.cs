// Stand-in for the DevComponents.DotNetBar control library (not served by any registry):
// the enums and style objects that the dialogs set, holding what they are given.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public enum eColorSchemePart { PanelBorder, PanelText }
    public enum eButtonColor { Flat, BlueOrb }
    public enum eCornerType { Square }
    public enum eBarType { StatusBar }
    public enum eGrabHandleStyle { ResizeHandle }
    public enum eDotNetBarStyle { Office2007 }
    public enum eMenuVisibility { VisibleAlways }
    public enum eBorderType { SingleLine }

    /// <summary>A colour given either directly or as a part of the colour scheme.</summary>
    public class StyleColor
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>The look of a panel, label or item.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public StyleColor BackColor1 { get; } = new StyleColor();
        public StyleColor BackColor2 { get; } = new StyleColor();
        public StyleColor BorderColor { get; } = new StyleColor();
        public StyleColor ForeColor { get; } = new StyleColor();
        public Image BackgroundImage { get; set; }
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
        public eCornerType CornerType { get; set; }
    }
}
