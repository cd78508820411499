using System;
using JetBrains.Annotations;

namespace Gardalor.CameraAnalytics
{
    /// <summary>
    /// This class defines an interface that may be implemented to create a service provider 
    /// to communicate with a cameras in case they support this functionality. 
    /// </summary>
    public abstract class CameraBuiltInAnalystServiceProvider
    {
        /// <summary>
        /// Method for enable particular analyst.
        /// </summary>
        /// <param name="cameraAnalystId">Id of camera analyst</param>
        public abstract void StartCameraBuiltInAnalyst([NotNull] Guid cameraAnalystId);

        /// <summary>
        /// Method for disable particular analyst.
        /// </summary>
        /// <param name="cameraAnalystId">Id of camera analyst</param>
        public abstract void StopCameraBuiltInAnalyst([NotNull] Guid cameraAnalystId);
    }
}
