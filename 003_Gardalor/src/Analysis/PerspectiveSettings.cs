/*
 * Serializable holder of six doubles used in perspective mode, plus an extension method that
 * copies the same six fields out of the obsolete abstract base class. That base class declares the
 * same fields but fills them through an abstract SetSettings, which each subclass implements from
 * a frame size, two screen points and two screen heights.
 */
using System;
using System.Windows;
using Gardalor.Util;

namespace Gardalor.Analysis
{
    /// <summary>
    /// Defines parameters which are specified in the perspective mode. 
    /// Perspective analytics objects sizes calculation on video by dividing video into two different depths zone can be used in analytics.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class PerspectiveSettings
    {
        public double X1;
        public double Y1;
        public double H1;
        public double X2;
        public double Y2;
        public double H2;
    }

    public static class PerspectiveSettingsExtension
    {
        /// <summary>
        /// Copies each of the six fields one by one, so the result holds its own values, and it
        /// throws if the source is null.
        /// </summary>
        public static PerspectiveSettings ToNewPerspectiveSettings(
            this BasePerspectiveInitialiseSettings oldPerspectiveInitialiseSettings)
        {
            return new PerspectiveSettings
            {
                H1 = oldPerspectiveInitialiseSettings.H1,
                H2 = oldPerspectiveInitialiseSettings.H2,
                X1 = oldPerspectiveInitialiseSettings.X1,
                X2 = oldPerspectiveInitialiseSettings.X2,
                Y1 = oldPerspectiveInitialiseSettings.Y1,
                Y2 = oldPerspectiveInitialiseSettings.Y2
            };
        }
    }

#pragma warning disable 618
    [Serializable]
    [Obsolete(
        "BasePerspectiveInitialiseSettings is deprecated! Use PerspectiveSettings instead")]
    [GardalorSerializable]
    public abstract class BasePerspectiveInitialiseSettings
    {
        public double X1;
        public double Y1;
        public double H1;
        public double X2;
        public double Y2;
        public double H2;
        public abstract void SetSettings(Size frameSize, Point screenStartPoint1, double screenH1, Point screenStartPoint2,
            double screenH2);

        public BasePerspectiveInitialiseSettings()
        {
        }

        /// <summary>
        /// This constructor calls the abstract SetSettings, so a subclass override runs before the
        /// subclass's own constructor body.
        /// </summary>
        public BasePerspectiveInitialiseSettings(Size frameSize, Point screenStartPoint1, double screenH1,
            Point screenStartPoint2, double screenH2)
        {
            SetSettings(frameSize, screenStartPoint1, screenH1, screenStartPoint2, screenH2);
        }
    }
#pragma warning restore 618
}
