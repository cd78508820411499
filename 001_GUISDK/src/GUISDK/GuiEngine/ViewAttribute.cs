/*
 * Class-only attribute that stores a required view type and an optional second view type.
 */
using System;

namespace GUISDK.GuiEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ViewAttribute : Attribute
	{
		public Type ViewType { get; }
		public Type UltraViewType { get; set; }

		public ViewAttribute(Type viewType)
		{
			ViewType = viewType;
		}
	}
}
