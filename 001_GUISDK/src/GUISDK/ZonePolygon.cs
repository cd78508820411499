using System;
using System.Windows;

namespace GUISDK
{
    /// <summary>
    /// A polygonal zone: its id and its corner points.
    /// </summary>
    public class ZonePolygon
    {
        public ZonePolygon(Guid id, Point[] points)
        {
            Id = id;
            Points = points;
        }

        public Guid Id { get; }

        public Point[] Points { get; set; }
    }
}
