using System;

namespace Gardalor.Commands.CommandAttributes
{
	/// <summary>
	/// Аттрибут для видеораспознавания, нужен только для отметки
	/// При реализации не наследоваться, самостоятельная сущность
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false)]
	public class NeedVideoAnalyticsServerAttribute : Attribute
	{
		/// <summary>
		/// Used only as a marker; it is not inherited, so each type that needs it must apply it
		/// directly.
		/// </summary>
		public NeedVideoAnalyticsServerAttribute()
		{
		}
	}
}
