using System;
using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// Handed in by the client host: the tools a client plug-in works with.
    /// </summary>
    public interface IPluginClientToolSet
    {
        IConfigReader ConfigReader { get; }
    }

    /// <summary>
    /// Reads the configuration the client works with.
    /// </summary>
    public interface IConfigReader
    {
        /// <summary>
        /// The configured channels.
        /// </summary>
        IEnumerable<IChannelDescription> GetChannels();
    }

    /// <summary>
    /// A configured channel.
    /// </summary>
    public interface IChannelDescription
    {
        Guid Id { get; }
    }
}
