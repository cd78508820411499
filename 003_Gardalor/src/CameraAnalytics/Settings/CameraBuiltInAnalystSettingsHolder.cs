/*
 * Serializable holder of BaseCameraBuiltInAnalystSettings entries, which may be subclasses such as
 * ThermalMeasurementSettings.
 */
using System;

namespace Gardalor.CameraAnalytics.Settings
{
    [Serializable]
    public class CameraBuiltInAnalystSettingsHolder
    {
        public BaseCameraBuiltInAnalystSettings[] CameraBuiltInAnalystsSettings;
    }
}
