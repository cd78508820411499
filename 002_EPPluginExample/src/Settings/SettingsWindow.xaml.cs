/*
 * Settings dialog code-behind; the OK button just closes it, leaving callers to read its fields on
 * close.
 */
using System.Windows;

namespace EP_PluginExample.Settings
{
    public partial class SettingsWindow : Window
    {
        public SettingsWindow ()
        {
            InitializeComponent ();
        }

        private void OKButton_Click (object sender, RoutedEventArgs e)
        {
            Close ();
        }
    }
}
