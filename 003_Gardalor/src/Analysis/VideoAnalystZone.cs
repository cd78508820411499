using System;
using Gardalor.Util;
using JetBrains.Annotations;

namespace Gardalor.Analysis
{
	/// <summary>
	///     Defines analytic zone.
	/// </summary>
	[Serializable]
	[GardalorSerializable]
	public class VideoAnalystZone
	{
		/// <summary>
		///     Unique zone identifier.
		/// </summary>
		[NotNull]
		private readonly Guid _id;

		/// <summary>
		///     Zone name.
		/// </summary>
		[NotNull]
		private readonly string _name;

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoAnalystZone" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="name">The name.</param>
		public VideoAnalystZone([NotNull] Guid id, [NotNull] String name)
		{
			// Stored as given; nothing here checks for null.
			_id = id;
			_name = name;
		}

		/// <summary>
		///     Unique identifier of the zone
		/// </summary>
		[NotNull]
		public Guid Id => _id;

		/// <summary>
		///     Name of the zone. Name is need to display.
		/// </summary>
		public string Name => _name;

		/// <summary>
		///     Name of zone.
		/// </summary>
		/// <returns />
		public override System.String ToString()
		{
			// May return null when the zone was built with a null name.
			return Name;
		}
	}
}
