namespace Gardalor.Frames
{
    /// <summary>
    /// A frame as a device delivers it.
    /// </summary>
    public class RawFrame
    {
    }
}
