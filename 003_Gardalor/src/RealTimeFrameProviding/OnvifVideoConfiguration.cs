using System;
using System.Collections.Generic;
using Gardalor.Util;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Parameters of single video encoding configuration (type of codec and all possibilities for its setup).
    /// Parameters' names and units are complying with ONVIF standard.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class OnvifVideoConfiguration
    {
        /// <summary>
        /// Available range of frame rate setting (number of video frame per second).
        /// </summary>
        public IntRange FrameRateRange;
        
        /// <summary>
        /// Available range of GOP lenght setting in video encoding.
        /// </summary>
        public IntRange GovLengthRange;

        /// <summary>
        /// Corresponding lists of video source resolutions for each video encoder according its current encoding settings
        /// (type of codec and parameters of this codec).
        /// </summary>
        public Dictionary<string, List<OnvifVideoSourceResolution>> VideoEncoderResolutionsMap = new Dictionary<string, List<OnvifVideoSourceResolution>>();
    }

    /// <summary>
    /// Size of video frame setting.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class OnvifVideoSourceResolution
    {
        /// <summary>
        /// Keeps the spelling Wdith; renaming it would change the serialized member name and every
        /// caller that reads it.
        /// </summary>
        public int Wdith { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// Initializes the instance of <see cref="OnvifVideoSourceResolution"/> class.
        /// </summary>
        /// <param name="width"> Width of video frame in pixels. </param>
        /// <param name="height"> Height of video frame in pixels. </param>
        public OnvifVideoSourceResolution(int width, int height)
        {
            Wdith = width;
            Height = height;
        }

        /// <summary>
        /// Produces text such as "1920 x 1080" from width then height.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} x {1}", Wdith, Height);
        }
    }
}
