/*
 * Where a border triangle appears: top, bottom, both, or none (3).
 */
namespace GUISDK.DateTimeSelector
{
    public enum BorderTriangleOrientation
    {
        Top, Bottom, Both, None
    }
}
