/*
 * Shows a warning box owned by the window given to the constructor, titled with the shared error
 * title and offering only an OK button. The call runs inside Invoking.InvokeIfRequired.
 */
using System.Windows;
using GUISDK.Helpers;
using Localization.Strings.GUI;

namespace GUISDK.Controls.MessageBox
{
    public class MessageBoxService : IMessageBoxService
    {
        private readonly Window _owner;

        public MessageBoxService(Window owner)
        {
            _owner = owner;
        }

        public void ShowWarning(string message)
        {
            Invoking.InvokeIfRequired(() =>
            {
                McMessageBox.Show(_owner, message,
                    GUIcommon.ErrorTitle, McMessageBoxButton.OK, MessageBoxType.Warning);
            });
        }
    }
}
