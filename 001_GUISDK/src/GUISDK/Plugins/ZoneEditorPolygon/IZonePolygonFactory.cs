/*
 * Factory that builds a ZonePolygon from an int zone count.
 */
using System.Windows;

namespace GUISDK.Plugins.ZoneEditorPolygon
{
    public interface IZonePolygonFactory
    {
        ZonePolygon CreateZonePolygon(int zonesCount);
    }
}
