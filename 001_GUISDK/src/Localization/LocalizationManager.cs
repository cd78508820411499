/*
 * Turns localization keys into English text through one static dictionary that every caller
 * shares; the Instance property is the access point used by EnumExtensions and by the Strings
 * accessor classes. A lookup is a single dictionary read, and a key that the table lacks falls
 * back to the key itself, so a lookup never leaves the UI with an empty label.
 */
using System.Collections.Generic;

namespace Localization
{
    /// <summary>
    /// Gives the text of a localization key such as "GUI.Report.BuildReport". The SDK carries one
    /// table, in English.
    /// </summary>
    public class LocalizationManager
    {
        /// <summary>
        /// Keys use the default comparer, so they match by exact case: "gui.report.buildreport"
        /// misses and comes back unchanged. A duplicate key in this initializer would throw when
        /// the type is first initialized.
        /// </summary>
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "GUI.GUIcommon.ErrorTitle", "Error" },
            { "GUI.GUIcommon.InformationTitle", "Information" },
            { "GUI.IntervalSelector.AllDays", "All days" },
            { "GUI.IntervalSelector.AllMonths", "All months" },
            { "GUI.IntervalSelector.AllNumbers", "All dates" },
            { "GUI.IntervalSelector.January", "Jan" },
            { "GUI.IntervalSelector.February", "Feb" },
            { "GUI.IntervalSelector.March", "Mar" },
            { "GUI.IntervalSelector.April", "Apr" },
            { "GUI.IntervalSelector.May", "May" },
            { "GUI.IntervalSelector.June", "Jun" },
            { "GUI.IntervalSelector.July", "Jul" },
            { "GUI.IntervalSelector.August", "Aug" },
            { "GUI.IntervalSelector.September", "Sep" },
            { "GUI.IntervalSelector.October", "Oct" },
            { "GUI.IntervalSelector.November", "Nov" },
            { "GUI.IntervalSelector.December", "Dec" },
            { "GUI.IntervalSelector.Mon", "Mo" },
            { "GUI.IntervalSelector.Tue", "Tu" },
            { "GUI.IntervalSelector.Wed", "We" },
            { "GUI.IntervalSelector.Thu", "Th" },
            { "GUI.IntervalSelector.Fri", "Fr" },
            { "GUI.IntervalSelector.Sat", "Sa" },
            { "GUI.IntervalSelector.Sun", "Su" },
            { "GUI.McMessageBox.CancelButton", "Cancel" },
            { "GUI.McMessageBox.NoButton", "No" },
            { "GUI.McMessageBox.OKButton", "OK" },
            { "GUI.McMessageBox.YesButton", "Yes" },
            { "GUI.Report.BuildReport", "Build report" },
            { "GUI.Report.MessageReportBuildFail", "The report could not be built" },
        };

        /// <summary>
        /// Texts is static, so any other instance would translate exactly as this one does.
        /// </summary>
        public static LocalizationManager Instance { get; } = new LocalizationManager();

        /// <summary>
        /// A key that the table lacks comes back as it is.
        /// </summary>
        public string Translate(string key)
        {
            // Example: "GUI.IntervalSelector.May" gives "May", while "GUI.Foo" gives "GUI.Foo". A
            // null key makes TryGetValue throw ArgumentNullException.
            return Texts.TryGetValue(key, out var text) ? text : key;
        }
    }
}
