namespace Gardalor.Analysis
{
    /// <summary>
    /// An object (blob) detected in a motion map.
    /// </summary>
    public class MotionObject
    {
        public MotionObject()
        {
        }

        public MotionObject(MotionObject motionObject)
        {
        }
    }

    /// <summary>
    /// Where a motion map comes from.
    /// </summary>
    public enum MotionMapSource
    {
    }

    /// <summary>
    /// Class of an object found by a search index.
    /// </summary>
    public enum PossibleClasses
    {
    }

    /// <summary>
    /// Pixel format of the frames handed to an analytical plug-in.
    /// </summary>
    public enum VAPixelFormat
    {
        BGR24
    }
}
