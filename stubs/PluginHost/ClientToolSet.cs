// Stand-in for the host program that loads Gardalor plug-ins: the tool set it hands to client menu
// items. See StandInHost.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor;

namespace PluginHost
{
    /// <summary>
    /// A tool set whose configuration holds the channels listed in a file, one a line: the id, a
    /// space, the name. Blank lines are passed over.
    /// </summary>
    public class ClientToolSet : IPluginClientToolSet, IConfigReader
    {
        private readonly List<ChannelDescription> _channels = new List<ChannelDescription>();

        /// <summary>
        /// Reads the channels file; with no file the configuration has no channels.
        /// </summary>
        public ClientToolSet(string channelsFile)
        {
            if (channelsFile == null)
            {
                return;
            }

            var lineNumber = 0;
            foreach (var line in File.ReadAllLines(channelsFile).Select(text => text.Trim()))
            {
                lineNumber++;
                if (line.Length == 0)
                {
                    continue;
                }

                var parts = line.Split(new[] { ' ' }, 2);
                if (parts.Length != 2 || !Guid.TryParse(parts[0], out var id))
                {
                    throw new InvalidDataException(string.Format("{0}, line {1}: expected a channel id and name", channelsFile, lineNumber));
                }
                _channels.Add(new ChannelDescription(id, parts[1].Trim()));
            }
        }

        public IConfigReader ConfigReader => this;

        public IEnumerable<IChannelDescription> GetChannels()
        {
            return _channels;
        }

        public class ChannelDescription : IChannelDescription
        {
            public ChannelDescription(Guid id, string name)
            {
                Id = id;
                Name = name;
            }

            public Guid Id { get; }

            public string Name { get; }
        }
    }
}
