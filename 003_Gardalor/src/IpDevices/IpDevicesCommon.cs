/*
 * Finds the folder of an assembly from its CodeBase URI, unescaping characters such as %20, and
 * holds a process-wide volatile start flag that begins true.
 */
using System;
using System.IO;
using System.Reflection;

namespace Gardalor.IpDevices
{
	public static class IpDevicesCommon
	{
		public static string GetAssemblyDirectory(Assembly assembly)
		{
			var uriBuilder = new UriBuilder(assembly.CodeBase);
			var assemblyPath = Uri.UnescapeDataString(uriBuilder.Path);
			return Path.GetDirectoryName(assemblyPath);
		}

		/// <summary>
		/// Флаг: что система запущена, все команды выполняются
		/// </summary>
		public static volatile bool SystemStarted = true;
	}
}
