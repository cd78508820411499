using System;

namespace Gardalor.CameraAnalytics
{
    /// <summary>
    /// This class defines an interface that may be implemented to create a service provider 
    /// to communicate with a thermal cameras in case they support this
    /// functionality. 
    /// </summary>
    [Obsolete("Not supported since version 3.3. Needed to support Device Pack version 3.2")]
    public abstract class CameraThermalAnalyticServiceProvider
    {
        /// <summary>
        /// Method to enable calculate temperature analytics on device.
        /// Device returns thermal analytic data as stream via Onvif.
        /// </summary>
        public abstract void StartThermalCameraAnalyticsStream();

        /// <summary>
        /// Method to disable calculate temperature analytics on device.
        /// </summary>
        public abstract void StopThermalCameraAnalyticsStream();
    }
}
