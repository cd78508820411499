/*
 * Shared constants: one Guid parsed once from a fixed string when the class is first used, and a
 * Single set to 37.5.
 */
using System;
using JetBrains.Annotations;

namespace Gardalor.CameraAnalytics
{
	public static class CameraAnalystsConstants
	{
		private const string TemperatureReceivingAnalystId = "49C0C250-E2AD-4BA4-B1C5-E3F497146CB4";

		[NotNull]
		public static readonly Guid TemperatureReceivingAnalystGuid = new Guid(TemperatureReceivingAnalystId);

		public const Single DefaultAlarmTemperature = 37.5f;
	}
}
