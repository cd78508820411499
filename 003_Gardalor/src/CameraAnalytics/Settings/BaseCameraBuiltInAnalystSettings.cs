using System;

namespace Gardalor.CameraAnalytics.Settings
{
    /// <summary>
    /// Base class for setting up data required by the integrated camera analytics system.
    /// </summary>
    [Serializable]
    public class BaseCameraBuiltInAnalystSettings
    {
        /// <summary>
        /// Unique Id of camera analyst
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Camera analytic localizable name
        /// </summary>
        public String LocalizableName { get; set; }

        /// <summary>
        /// Indicates if it is needed to enable the analyst
        /// </summary>
        public Boolean IsAnalystEnabled { get; set; }
    }
}
