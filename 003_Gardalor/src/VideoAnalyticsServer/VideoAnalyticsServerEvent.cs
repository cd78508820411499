/*
 * Serializable event DTO carrying a channel id, the raw event, a category and an initiator. The
 * parameterless constructor passes the string "VideoAnalyticsServerEvent" to the base class.
 */
using System;
using Gardalor.Events.Dto;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

namespace Gardalor.VideoAnalyticsServer
{
    [Serializable]
    [GardalorSerializable]
    public class VideoAnalyticsServerEvent : EventDtoBase
    {
        public Guid ChannelId { get; set; }
        public RawEvent RawEvent { get; set; }
        public EventCategories EventCategory { get; set; }
        public EventInitiator EventInitiator { get; set; }
        public VideoAnalyticsServerEvent() : base(nameof(VideoAnalyticsServerEvent)) { }
    }
}
