/*
 * Serializable header for a binary frame carrying Usr and PwdH, the channel id, encoding format,
 * dependency count, a video flag, its number within sequence SeqId, the stream type and audio
 * codec parameters.
 */
using System;
using Gardalor.IpDevices;

namespace Gardalor.CloudProviding
{
    [Serializable]
    public class BinaryFrameHeader
    {
        public string Usr;
        public string PwdH;
        public Guid ChannelId;
        public string EncodingFormat;
        public int DependenciesCount;
        public bool IsVideoframe;
        public long NumInSeq;
        public Guid SeqId;
        public ChannelStreamTypes ChannelStreamType;

        public AudioCodecParameters AudioCodecParameters;
        /// <summary>
        /// Copies every argument into the same-named public field without checks; the fields stay
        /// writable afterwards.
        /// </summary>
        public BinaryFrameHeader(string usr, string pwdH, Guid channelId, string encodingFormat, int dependenciesCount, bool isVideoframe, long numInSeq, Guid seqId, ChannelStreamTypes channelStreamType, AudioCodecParameters audioCodecParameters)
        {
            Usr = usr;
            PwdH = pwdH;
            ChannelId = channelId;
            EncodingFormat = encodingFormat;
            DependenciesCount = dependenciesCount;
            IsVideoframe = isVideoframe;
            NumInSeq = numInSeq;
            SeqId = seqId;
            ChannelStreamType = channelStreamType;

            AudioCodecParameters = audioCodecParameters;
        }
    }
}
