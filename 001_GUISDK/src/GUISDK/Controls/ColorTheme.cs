/*
 * Color theme choices for controls; Blue (0) is the default.
 */
namespace GUISDK.Controls
{
    public enum ColorTheme
    {
        Blue,
        Orange,
        White,
        Gray,
        WhiteOrange
    }
}
