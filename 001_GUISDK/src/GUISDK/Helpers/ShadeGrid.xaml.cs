/*
 * Builds the dimming grid for ShadeEffect, sizing XAML rows and columns so that one cell lines up
 * with the given hole rect.
 */
using System.Windows;
using System.Windows.Controls;

namespace GUISDK.Helpers
{
    /// <summary>
    /// Interaction logic for ShadeGrid.xaml
    /// </summary>
    internal partial class ShadeGrid : Grid
   {
        public ShadeGrid(Rect holeRect)
        {
            InitializeComponent();

            if (holeRect.Width < double.Epsilon || holeRect.Height < double.Epsilon)
                return;

            // For example, hole (50,30,200,100) gives offsets of 51 and 31 and a hole cell of 199
            // by 99.
            ControlX.Width = new GridLength(holeRect.Left + 1);
            ControlY.Height = new GridLength(holeRect.Top + 1);
            ControlWidth.Width = new GridLength(holeRect.Width - 1);
            ControlHeight.Height = new GridLength(holeRect.Height - 1);
        }
    }
}
