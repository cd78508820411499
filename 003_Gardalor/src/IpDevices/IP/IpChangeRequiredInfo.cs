/*
 * Plain mutable settings bag for changing a device's IP configuration.
 */
namespace Gardalor.IpDevices.IP
{
	public class IpChangeRequiredInfo
	{
		public string LinkLocalAddress;
		public string NewAddress;
		public string GatewayAddress;
		public string SubNetMask;
		public bool EnableDHCP;
	}
}
