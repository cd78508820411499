/*
 * Hosts caller-supplied content in a styled dialog window and exposes it through WindowContent,
 * which raises PropertyChanged so XAML bindings can pick up a new value. The constructor runs
 * InitializeComponent first, then sets the title, the content and the owner. An owner that is not
 * a Window leaves Owner null.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace GUISDK.Controls
{
    public partial class StyledDialogWindow : INotifyPropertyChanged
    {        
        private UIElement _windowContent;
        public UIElement WindowContent
        {
            get { return _windowContent; }
            set
            {
                // Setting the same element again neither reassigns it nor raises a notification.
                if (Equals(_windowContent, value)) return;
                _windowContent = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public StyledDialogWindow(DependencyObject owner, string title, UIElement windowContent)
        {
            InitializeComponent();
            Title = title;
            WindowContent = windowContent;
            Owner = owner as Window;
        }        

        /// <summary>
        /// OK, by click or Enter, closes the dialog with DialogResult true; Cancel (IsCancel)
        /// closes it with false.
        /// </summary>
        private void OnSelectClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
