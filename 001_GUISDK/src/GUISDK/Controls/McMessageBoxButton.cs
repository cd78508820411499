/*
 * Button sets for a message box; OK (0) is the default.
 */
using System.Windows;

namespace GUISDK.Controls
{
    public enum McMessageBoxButton
    {
        OK,
        OkCancel,
        YesNo,
    }
}
