using System.Windows;
using System.Windows.Controls;

namespace GUISDK
{
    /// <summary>
    /// Through it the host gives plug-in controls its GUI fabric.
    /// </summary>
    public static class SdkGui
    {
        /// <summary>
        /// Set by the host before plug-in controls are created.
        /// </summary>
        public static ISdkGuiFabric SdkGuiFabric { get; set; }

        /// <summary>
        /// Lets a control that the fabric created fill the plug-in control that hosts it.
        /// </summary>
        public static void SetDefaultUserControlsParams(UserControl control)
        {
            control.Width = double.NaN;
            control.Height = double.NaN;
            control.Margin = new Thickness(0);
            control.HorizontalAlignment = HorizontalAlignment.Stretch;
            control.VerticalAlignment = VerticalAlignment.Stretch;
        }
    }
}
