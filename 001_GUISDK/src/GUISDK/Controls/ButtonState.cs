/*
 * Visual states of a button; None comes last, with value 3.
 */
namespace GUISDK.Controls
{
    public enum ButtonState
    {
        IsMouseOver,
        IsSelected,
        IsDisabled,
        None
    }
}
