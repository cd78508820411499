/*
 * Serializable group of six integer positions and sizes plus an expected temperature, with value
 * equality.
 */
using System;

namespace Gardalor.CameraAnalytics.Temperature
{
    [Serializable]
    public class BlackBodySettings
    {
        public int MaxHotSpotXCoordinate { get; set; }
        public int MaxHotSpotYCoordinate { get; set; }
        public int BlackBodyAreaXCoordinate { get; set; }
        public int BlackBodyAreaYCoordinate { get; set; }
        public int BlackBodyAreaWidth { get; set; }
        public int BlackBodyAreaHeight { get; set; }
        public Single ExpectedBlackBodyTemperatureCelsius { get; set; }

        /// <summary>
        /// Integers must match exactly, while the temperatures only need to differ by less than
        /// 0.1. For example, 35.0 and 35.05 match, but 35.0 and 35.2 do not. A null argument or
        /// another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as BlackBodySettings;
            if (other == null)
            {
                return false;
            }

            return other.MaxHotSpotXCoordinate == MaxHotSpotXCoordinate &&
                   other.MaxHotSpotYCoordinate == MaxHotSpotYCoordinate &&
                   other.BlackBodyAreaXCoordinate == BlackBodyAreaXCoordinate &&
                   other.BlackBodyAreaYCoordinate == BlackBodyAreaYCoordinate &&
                   other.BlackBodyAreaWidth == BlackBodyAreaWidth &&
                   other.BlackBodyAreaHeight == BlackBodyAreaHeight &&
                   Math.Abs(other.ExpectedBlackBodyTemperatureCelsius - ExpectedBlackBodyTemperatureCelsius) < 0.1;
        }
    }
}
