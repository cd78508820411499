using System.Windows;

namespace GUISDK.Helpers
{
    public static class GuiSize
    {
        /// <summary>
        /// True for Size.Empty and for a size whose width or height is below the tolerance.
        /// </summary>
        public static bool IsEmpty(Size size, double tolerance)
        {
            return size.IsEmpty || size.Width < tolerance || size.Height < tolerance;
        }
    }
}
