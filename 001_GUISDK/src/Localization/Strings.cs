/*
 * Typed accessors for the localization keys, grouped by key prefix. Each property builds its key
 * from its class path and its own name, so class GUIcommon with property ErrorTitle reads
 * "GUI.GUIcommon.ErrorTitle". Nothing is cached: every get calls
 * LocalizationManager.Instance.Translate again, and callers receive either the table text or the
 * raw key.
 */
namespace Localization.Strings.GUI
{
    /// <summary>
    /// The texts of the "GUI.GUIcommon" keys.
    /// </summary>
    public static class GUIcommon
    {
        /// <summary>
        /// A misspelt key here does not fail; the raw key string shows up in the UI instead.
        /// </summary>
        public static string ErrorTitle => LocalizationManager.Instance.Translate("GUI.GUIcommon.ErrorTitle");
        public static string InformationTitle => LocalizationManager.Instance.Translate("GUI.GUIcommon.InformationTitle");
    }

    /// <summary>
    /// The texts of the "GUI.IntervalSelector" keys.
    /// </summary>
    public static class IntervalSelector
    {
        public static string AllDays => LocalizationManager.Instance.Translate("GUI.IntervalSelector.AllDays");
        public static string AllMonths => LocalizationManager.Instance.Translate("GUI.IntervalSelector.AllMonths");
        /// <summary>
        /// The key follows the property name, but the text is "All dates".
        /// </summary>
        public static string AllNumbers => LocalizationManager.Instance.Translate("GUI.IntervalSelector.AllNumbers");
        /// <summary>
        /// The month properties give three-letter abbreviations, such as January giving "Jan", not
        /// full month names.
        /// </summary>
        public static string January => LocalizationManager.Instance.Translate("GUI.IntervalSelector.January");
        public static string February => LocalizationManager.Instance.Translate("GUI.IntervalSelector.February");
        public static string March => LocalizationManager.Instance.Translate("GUI.IntervalSelector.March");
        public static string April => LocalizationManager.Instance.Translate("GUI.IntervalSelector.April");
        public static string May => LocalizationManager.Instance.Translate("GUI.IntervalSelector.May");
        public static string June => LocalizationManager.Instance.Translate("GUI.IntervalSelector.June");
        public static string July => LocalizationManager.Instance.Translate("GUI.IntervalSelector.July");
        public static string August => LocalizationManager.Instance.Translate("GUI.IntervalSelector.August");
        public static string September => LocalizationManager.Instance.Translate("GUI.IntervalSelector.September");
        public static string October => LocalizationManager.Instance.Translate("GUI.IntervalSelector.October");
        public static string November => LocalizationManager.Instance.Translate("GUI.IntervalSelector.November");
        public static string December => LocalizationManager.Instance.Translate("GUI.IntervalSelector.December");
        /// <summary>
        /// The weekday properties give two-letter forms, such as Mon giving "Mo", running from
        /// Monday to Sunday.
        /// </summary>
        public static string Mon => LocalizationManager.Instance.Translate("GUI.IntervalSelector.Mon");
        public static string Tue => LocalizationManager.Instance.Translate("GUI.IntervalSelector.Tue");
        public static string Wed => LocalizationManager.Instance.Translate("GUI.IntervalSelector.Wed");
        public static string Thu => LocalizationManager.Instance.Translate("GUI.IntervalSelector.Thu");
        public static string Fri => LocalizationManager.Instance.Translate("GUI.IntervalSelector.Fri");
        public static string Sat => LocalizationManager.Instance.Translate("GUI.IntervalSelector.Sat");
        public static string Sun => LocalizationManager.Instance.Translate("GUI.IntervalSelector.Sun");
    }

    /// <summary>
    /// The texts of the "GUI.Report" keys.
    /// </summary>
    public static class Report
    {
        /// <summary>
        /// Gives "Build report"; MessageReportBuildFail below gives the text for a build that
        /// failed.
        /// </summary>
        public static string BuildReport => LocalizationManager.Instance.Translate("GUI.Report.BuildReport");
        public static string MessageReportBuildFail => LocalizationManager.Instance.Translate("GUI.Report.MessageReportBuildFail");
    }
}
