using System;

namespace Gardalor
{
    /// <summary>
    /// A video frame: Height rows of Stride bytes in Data.
    /// </summary>
    public class ImageData
    {
        public int Width;
        public int Height;
        public int Stride;
        public byte[] Data;

        /// <summary>
        /// Copies the frame and its pixel buffer, so the copy shares nothing with the source.
        /// </summary>
        public static ImageData GetDeepCopy(ImageData image)
        {
            return new ImageData
            {
                Width = image.Width,
                Height = image.Height,
                Stride = image.Stride,
                Data = image.Data == null ? null : (byte[])image.Data.Clone()
            };
        }
    }
}
