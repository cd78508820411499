using System;

namespace GUISDK.Plugins
{
    /// <summary>
    /// Определяет возможные результаты работы диалогового окна.
    /// </summary>
    [Flags]
    public enum DialogResult
    {
        /// <summary>
        /// Flags enum with no zero member, so a default value matches neither Ok nor Cancel.
        /// </summary>
        Ok = 1,
        Cancel = 2
    }
}
