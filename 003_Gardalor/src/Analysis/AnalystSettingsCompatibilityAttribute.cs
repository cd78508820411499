using System;
using JetBrains.Annotations;

namespace Gardalor.Analysis
{
	/// <summary>
	/// Attribute to add to a plug-in used to deserialize a general analysis settings.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	[PublicAPI]
	public class AnalystSettingsCompatibilityAttribute : Attribute
	{
		/// <summary>
		/// Used to deserialize an older version of the <see cref="PluginSettings"/> which depends on Brirarel version.
		/// </summary>
		/// <param name="buffer">The serialized <see cref="PluginSettings"/>.</param>
		/// <returns>The <see cref="PluginSettings" /> object.</returns>
		[PublicAPI]
		public virtual Object DeserializeSettings(Byte[] buffer)
		{
			// By default returns null, meaning no conversion is done.
			return null;
		}
	}
}
