/*
 * Serializable, immutable channel description holding its id, name and IP string exactly as passed
 * to the constructor.
 */
using System;

namespace Gardalor.Archiving
{
	[System.Serializable, GardalorSerializable]
    public class RawChannelInfo
    {
		public readonly Guid Id;
		public readonly string Name;
        public readonly string Ip;

        public RawChannelInfo(Guid id, string name, string ip)
        {
            Id = id;
            Name = name;
            Ip = ip;
        }
    }
}
