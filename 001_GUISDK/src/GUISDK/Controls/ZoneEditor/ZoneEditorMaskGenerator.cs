/*
 * Turns a byte mask into one translucent WPF Path: every cell above zero becomes a rectangle the
 * size of one cell, collected in a GeometryGroup. SetMaskAreaSize must run before UpdateMaskPath
 * gives a visible result, because until then the cell size is zero.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using GUISDK.Themes;

namespace GUISDK.Controls.ZoneEditor
{
    internal class ZoneEditorMaskGenerator
    {
        private readonly byte[,] _mask;
        private readonly int _maskBitWidth;
        private readonly int _maskBitHeight;

        private double _widthPxs;
        private double _heightPxs;

        private double _columnWidth;
        private double _rowHeight;

        private Size _minRectSize;

        public ZoneEditorMaskGenerator(byte[,] mask)
        {
            _mask = mask;
            _maskBitWidth = _mask.GetLength(1);
            _maskBitHeight = mask.GetLength(0);

            MaskPath = new Path
            {
                Fill = StyleDictionary.BlueBrush,
                Opacity = 0.4
            };
        }

        public Path MaskPath { get; }

        public void ClearMask()
        {
            // UpdateMaskPath fills the path again on its next call.
            MaskPath.Data = null;
        }

        public void SetMaskAreaSize(double width, double height)
        {
            _widthPxs = width;
            _heightPxs = height;

            // Example: 300 px across 20 columns gives 15 px per column.
            _columnWidth = _widthPxs/_maskBitWidth;
            _rowHeight = _heightPxs/_maskBitHeight;

            _minRectSize = new Size(_columnWidth, _rowHeight);
        }

        public void UpdateMaskPath()
        {
            var group = new GeometryGroup();
            for (var x = 0; x < _maskBitWidth; x++)
            {
                for (var y = 0; y < _maskBitHeight; y++)
                {
                    // The mask is indexed row first, so y comes before x.
                    if (_mask[y, x] > 0)
                    {
                        var rect = GetRectangle(x, y);
                        group.Children.Add(rect);
                    }
                }
            }

            MaskPath.Data = group;
        }

        private RectangleGeometry GetRectangle(int columnIndex, int rowIndex)
        {
            // Column 4 with 15 px columns starts at 60 px.
            var left = (columnIndex) * _columnWidth;
            var top = (rowIndex) * _rowHeight;

            var startPoint = new Point(left, top);
            return new RectangleGeometry(new Rect(startPoint, _minRectSize));
        }
    }
}
