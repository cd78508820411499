/*
 * Report plugin contracts: a report is initialized with settings exposing the tool set, supplies
 * settings and presentation controls, builds or cancels, and raises success or error-message
 * events.
 */
using System;
using System.Windows;


namespace Gardalor
{


	public interface IPluginReport : IDisposable
	{
		event  Action SuccesCompleted;
        event  Action<string> ExeptionOccured;

		FrameworkElement GetSettingsControl();
		FrameworkElement GetPresentationControl();
		void Initialize(IPluginReportSettings pluginReportSettings);
		void BuildReport();
		void CancelReportBuilding();
	}

    public interface IPluginReportSettings
    {
        IPluginToolSet GetPluginToolSet();
    }
}
