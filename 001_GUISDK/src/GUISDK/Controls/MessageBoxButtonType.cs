/*
 * Message box buttons. Each value carries a dotted DescriptionAttribute key that can be read
 * through reflection.
 */
using System.ComponentModel;

namespace GUISDK.Controls
{
    public enum MessageBoxButtonType
    {
        [Description("GUI.McMessageBox.OKButton")]
        OK,
        [Description("GUI.McMessageBox.CancelButton")]
        Cancel,
        [Description("GUI.McMessageBox.YesButton")]
        Yes, 
        [Description("GUI.McMessageBox.NoButton")]
        No
    }
}
