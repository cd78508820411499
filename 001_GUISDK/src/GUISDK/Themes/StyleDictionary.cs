using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace GUISDK.Themes
{
    /// <summary>
    /// The brushes and styles that SDK controls set from code. The styles only name their target
    /// type, so the controls keep the system look.
    /// </summary>
    public static class StyleDictionary
    {
        public static Brush BlueBrush { get; } = Frozen(Color.FromRgb(0x1E, 0x78, 0xD2));

        public static Brush LightGrayBrush { get; } = Frozen(Color.FromRgb(0xC8, 0xC8, 0xC8));

        public static Style GridViewColumnHeaderStyle { get; } = new Style(typeof(GridViewColumnHeader));

        public static Style ListViewStyleTable { get; } = new Style(typeof(ListView));

        public static Style ScrollBarStyle { get; } = new Style(typeof(ScrollBar));

        public static Style DateSelectorToggleButtonStyle { get; } = new Style(typeof(ToggleButton));

        private static Brush Frozen(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}
