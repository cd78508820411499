/*
 * Receives status text and a double percentage value while waiting runs.
 */
using System.Windows;
using System.Windows.Threading;
using GUISDK.Controls;

namespace GUISDK.Controls
{
	public interface IWaitDialogProgress 
    {
      void SetStatusText(string statusText);
      void SetProgress(double percentageValue);
    }

}
