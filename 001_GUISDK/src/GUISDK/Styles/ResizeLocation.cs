/*
 * Internal enum of eight resize grips, listed clockwise starting at Left.
 */
using System.Windows;
using GUISDK.Plugins.InteractiveSizeSetter;
using System.Windows.Controls;

namespace GUISDK.Styles
{
    internal enum ResizeLocation
    {
      Left,
      TopLeft,
      Top,
      TopRight,
      Right,
      BottomRight,
      Bottom,
      BottomLeft
    }
}
