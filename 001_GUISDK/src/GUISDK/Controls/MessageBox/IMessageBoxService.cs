/*
 * Service contract whose only operation shows a warning message string.
 */
using System.Windows;

namespace GUISDK.Controls.MessageBox
{
	public interface IMessageBoxService
    {
        void ShowWarning(string message);		
	}
}
