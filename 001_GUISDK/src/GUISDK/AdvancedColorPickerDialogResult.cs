/*
 * Dialog outcome flags; Ok (1) and Cancel (2) sit in separate bits.
 */
using System;
// ReSharper disable InconsistentNaming

namespace GUISDK
{
    [Flags]
    public enum AdvancedColorPickerDialogResult
    {
        Ok = 1,
        Cancel = 2
    }

}
