/*
 * Where a radio button is placed: left (0), right or center.
 */
namespace GUISDK
{
    public enum RadioButtonPlacementMode
    {
        Left,
        Right,
        Center
    }
}
