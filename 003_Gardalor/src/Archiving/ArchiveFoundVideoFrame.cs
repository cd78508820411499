/*
 * Immutable holder for one found video frame: width, height, stride, a numeric format code, the
 * raw pixel bytes and a frame time that may be null. The constructor stores the byte array
 * reference as given.
 */
using System;

namespace Gardalor.Archiving
{
	[Serializable, GardalorSerializable]
    public class ArchiveFoundVideoFrame
    {
        public readonly int Width;
        public readonly int Height;
        public readonly int Stride;
        public readonly int Format;
        public readonly byte[] Bytes;

        /// <summary>
        /// Время кадра
        /// </summary>
        public readonly DateTime? FrameTime;

        public ArchiveFoundVideoFrame(int width, int height, int stride, int format, byte[] bytes, DateTime? frameTime)
        {
            Width = width;
            Height = height;
            Stride = stride;
            Format = format;
            Bytes = bytes;
            FrameTime = frameTime;
        }
    }
}
