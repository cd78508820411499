using System;
using System.ComponentModel;
using System.Reflection;
using Localization;

namespace GUISDK.Helpers
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Translates the localization key that the value's [Description] holds; a value without
        /// one gives its name.
        /// </summary>
        public static string GetLocalizedDescription(this Enum value)
        {
            var description = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>();
            return description == null ? value.ToString() : LocalizationManager.Instance.Translate(description.Description);
        }
    }
}
