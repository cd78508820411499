using System;

namespace Gardalor.IpDevices
{
    /// <summary>
    /// Stream of a channel that a frame belongs to.
    /// </summary>
    public enum ChannelStreamTypes
    {
    }

    /// <summary>
    /// Parameters of the codec of an audio frame.
    /// </summary>
    [Serializable]
    public class AudioCodecParameters
    {
    }
}
