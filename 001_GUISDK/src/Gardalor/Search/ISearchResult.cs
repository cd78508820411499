/*
 * A search hit: timestamp, channel id and object rectangle.
 */
using System;
using System.Windows;

namespace Gardalor.Search
{
    public interface ISearchResult
    {
        DateTime Timestamp { get; }
        Guid ChannelId { get; }
        Rect ObjectRect { get; }
    }

}
