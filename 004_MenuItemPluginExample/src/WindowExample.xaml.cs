using System.Windows;

namespace MenuItem_PluginExample
{
    /// <summary>
    /// Interaction logic for WindowExample.xaml
    /// </summary>
    public partial class WindowExample : Window
    {
        public WindowExample()
        {
            // InitializeComponent creates TestControl from the XAML; ShowWindow sets its
            // ItemsSource only after construction.
            InitializeComponent();
        }
    }
}
