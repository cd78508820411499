/*
 * Lets a running operation report a status text and a progress value to its host.
 */
using System.Windows;

namespace Gardalor.GUI
{
    public interface WaitDialogHost
    {
        void SetStatusText(string statusText);
        void SetProgress(double progressValue);
    }
}
