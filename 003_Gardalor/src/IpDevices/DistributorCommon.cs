/*
 * Small data types for device streaming: device capabilities, plus event-argument classes carrying
 * either a new raw frame with its stream type or a new event object.
 */
using System;
using System.Collections.Generic;

using Gardalor.Frames;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.IpDevices
{
	[Serializable, GardalorSerializable]
	public class DeviceCapabilities
	{
		public readonly string FirmwareVersion;

		public readonly List<string> CamerasProfiles;

		/// <summary>
		/// Each constructor fills only one field, so the other one stays null.
		/// </summary>
		public DeviceCapabilities(string firmwareVersion)
		{
			FirmwareVersion = firmwareVersion;
		}

		public DeviceCapabilities(List<string> camerasProfiles)
		{
			CamerasProfiles = camerasProfiles;
		}
	}

	public class NewRawFrameEventArgs:EventArgs
	{
		public ChannelStreamTypes StreamType { get; set; }
		public RawFrame Frame { get; set; }

		public NewRawFrameEventArgs(ChannelStreamTypes streamType, RawFrame frame)
		{
			StreamType = streamType;
			Frame = frame;
		}
	}

	public class NewEventEventArgs:EventArgs
	{
		public readonly object Event;

		public NewEventEventArgs(object @event)
		{
			Event = @event;
		}
	}
}
