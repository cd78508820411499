using System;
using Gardalor.CameraAnalytics.Temperature;

namespace Gardalor.CameraAnalytics.Settings
{
    /// <summary>
    /// Class for setting up data required by the integrated camera analytics system.
    /// </summary>
    /// <version>
    /// This class is also used by the Virtual IO Controller plugin since version 4.1 of the ObriRio. 
    /// To use it in the plugin, declare a reference to the Gardalor.CameraAnalytics.dll version 4.1 or higher in the project file.
    /// Gardalor.CameraAnalytics.dll is located in the SDK installation directory.
    /// </version>
    [Serializable]
    public class ThermalMeasurementSettings : BaseCameraBuiltInAnalystSettings
    {
        /// <summary>
        /// Maximum temperature
        /// </summary>
        public Single CameraMaxFaceTemperatureDegreesCelsiusSetting { get; set; }

        /// <summary>
        /// Camera temperature measurement settings
        /// </summary>
        public BlackBodySettings BlackBodySettings { get; set; }
    }
}
