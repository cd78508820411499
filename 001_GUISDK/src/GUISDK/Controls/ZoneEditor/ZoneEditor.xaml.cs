/*
 * Paints a binary zone mask on a grid. Mouse positions are turned from pixels into mask cells, and
 * a square brush centred on that cell writes 1 with the left button or 0 with the right button
 * into the MDZone's Map. After each edit, ZoneEditorMaskGenerator rebuilds one translucent Path
 * from the set cells. A second layer of one Rectangle per cell shows the brush footprint under the
 * mouse. OnDataContextChanged must run first, because it creates the generator and the rectangles.
 * UpdateRectanglesLayout then sizes both from GridEditor's actual size and runs again on every
 * resize.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Gardalor.Analysis;
using GUISDK.Themes;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace GUISDK.Controls.ZoneEditor
{
    public partial class ZoneEditor
    {
        /// <summary>
        /// Brush-footprint preview cells are blue at 0.8 opacity, drawn over the mask path, which
        /// the generator draws at 0.4 opacity.
        /// </summary>
        private const double MaskUnderMouseOpacity = 0.8;
        private static readonly Brush MaskUnderMouseColor = StyleDictionary.BlueBrush;

        /// <summary>
        /// Side length of the square brush in mask cells, with a default of 3.
        /// </summary>
        private static readonly DependencyProperty BrushSizeProperty =
            DependencyProperty.Register("BrushSize", typeof (int), typeof (ZoneEditor), new PropertyMetadata(3));

        /// <summary>
        /// Created anew in InitRectangles for each MDZone.
        /// </summary>
        private ZoneEditorMaskGenerator _zoneEditorMaskGenerator;
        /// <summary>
        /// Indexed [x, y] (column, then row), unlike the mask array, which is indexed [row,
        /// column].
        /// </summary>
        private Rectangle[,] _underMouseRectanglesMap;

        private MDZone _viewModel;

        /// <summary>
        /// Mask columns and rows, cached from Map in InitRectangles. Every loop and bounds check
        /// uses these values.
        /// </summary>
        private int _maskWidth;
        private int _maskHeight;

        /// <summary>
        /// Pixel size of one cell, set by UpdateRectanglesLayout and used to map mouse positions to
        /// cells. Both stay zero until a layout pass with a nonzero grid size.
        /// </summary>
        private double _maskBitWidth;
        private double _maskBitHeight;
        /// <summary>
        /// Left press sets drawing and clears erasing, and right press does the reverse, so the
        /// most recent button decides what a mouse move does.
        /// </summary>
        private bool _isDrawing;
        private bool _isErasing;

        public ZoneEditor()
        {
            InitializeComponent();
        }

        public int BrushSize
        {
            get { return (int) GetValue(BrushSizeProperty); }
            set { SetValue(BrushSizeProperty, value); }
        }

        /// <summary>
        /// Map is indexed [y, x], row first, so the column count is GetLength(1).
        /// </summary>
        private byte[,] Mask => _viewModel.Map;

        public void DrawInPosition(int xInMask, int yInMask, bool isErasing = false)
        {
            DrawInPosition(xInMask, yInMask, BrushSize, isErasing);
        }

        public void DrawInPosition(int xInMask, int yInMask, int brushSize, bool isErasing = false)
        {
            // Size 3 at cell (5, 5) gives a rectangle from X 4 to 6 and Y 4 to 6.
            var brushedRect = GetBrushedRect(xInMask, yInMask, brushSize);

            // 1 marks a cell as part of the zone and 0 clears it. The generator draws any cell
            // above zero.
            var newState = isErasing ? (byte) 0 : (byte) 1;
            // brushedRect contains the extended region enclosing the brush; we should check whether
            // each coordinate is out the mask bounds (not everyone in it can be changed)
            for (var i = 0; i < brushedRect.Width; i++)
                for (var q = 0; q < brushedRect.Height; q++)
                {
                    var currentX = brushedRect.X + i;
                    var currentY = brushedRect.Y + q;

                    // Cells outside the mask are skipped, so a brush at the edge paints only its
                    // overlapping part. For example, size 3 at (0, 0) starts at X = -1, and column
                    // -1 is dropped.
                    if (currentX >= 0 && currentX < _maskWidth &&
                        currentY >= 0 && currentY < _maskHeight)
                        Mask[currentY, currentX] = newState;
                }

            // Rebuilds the whole path from the array after every stroke step.
            UpdateRectanglesVisibility();
        }

        public void FillAll()
        {
            for (var x = 0; x < _maskWidth; x++)
                for (var y = 0; y < _maskHeight; y++)
                {
                    Mask[y, x] = 1;
                }
            UpdateRectanglesVisibility();
        }

        public void ClearAll()
        {
            for (var x = 0; x < _maskWidth; x++)
                for (var y = 0; y < _maskHeight; y++)
                {
                    Mask[y, x] = 0;
                }
            // Instead of rebuilding the path, its geometry is simply dropped, which gives the same
            // empty picture as an all-zero mask.
            _zoneEditorMaskGenerator.ClearMask();
        }

        /// <summary>
        /// A DataContext that is not an MDZone is ignored and leaves the previous state in place.
        /// Rectangles must exist before the layout can size them.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var zone = e.NewValue as MDZone;
            if (zone == null) return;
            _viewModel = zone;

            InitRectangles();
            // This draws the path using whatever cell size the new generator has.
            // UpdateRectanglesLayout then sets the real size and redraws, or returns early if the
            // grid has no size yet.
            UpdateRectanglesVisibility();
            UpdateRectanglesLayout();
        }

        /// <summary>
        /// Refreshes only the mask path. The preview rectangles are shown and hidden by
        /// UpdateUnderMouseDrawing.
        /// </summary>
        private void UpdateRectanglesVisibility()
        {
            _zoneEditorMaskGenerator.UpdateMaskPath();
        }

        private void InitRectangles()
        {
            // Clearing removes the previous zone's path and rectangles. The path is added before
            // the rectangles so the preview rectangles sit above it on the canvas.
            MapCanvas.Children.Clear();

            _maskWidth = Mask.GetLength(1);
            _maskHeight = Mask.GetLength(0);
            _underMouseRectanglesMap = new Rectangle[_maskWidth, _maskHeight];

            _zoneEditorMaskGenerator = new ZoneEditorMaskGenerator(Mask);
            MapCanvas.Children.Add(_zoneEditorMaskGenerator.MaskPath);

            for (var x = 0; x < _maskWidth; x++)
            {
                for (var y = 0; y < _maskHeight; y++)
                {
                    _underMouseRectanglesMap[x, y] = new Rectangle
                    {
                        Visibility = Visibility.Collapsed,
                        Stroke = Brushes.Transparent,
                        StrokeThickness = 0,
                        Fill = MaskUnderMouseColor,
                        Opacity = MaskUnderMouseOpacity
                    };
                    MapCanvas.Children.Add(_underMouseRectanglesMap[x, y]);
                }
            }
        }

        private void UpdateRectanglesLayout()
        {
            var totalWidth = GridEditor.ActualWidth;
            var totalHeight = GridEditor.ActualHeight;

            // ActualWidth and ActualHeight are 0 before the first layout. Returning here avoids
            // zero cell sizes, and ZoneEditor_OnSizeChanged calls this again when the control is
            // resized.
            if (totalWidth < 1.0 || totalHeight < 1.0)
                return;

            _zoneEditorMaskGenerator.SetMaskAreaSize(GridEditor.ActualWidth, GridEditor.ActualHeight);

            // Example: a 300 x 200 grid with a 20 x 10 mask gives 15 x 20 pixel cells, so cell (4,
            // 2) is placed at left 60, top 40.
            _maskBitWidth = totalWidth/_maskWidth;
            _maskBitHeight = totalHeight/_maskHeight;

            for (var x = 0; x < _maskWidth; x++)
            {
                for (var y = 0; y < _maskHeight; y++)
                {
                    //border to prevent filled squares stuck together
                    const double cutBorderSize = 0.0;
                    var newWidth = _maskBitWidth - 2*cutBorderSize;
                    var newHeight = _maskBitHeight - 2*cutBorderSize;
                    var newTop = y*_maskBitHeight + cutBorderSize;
                    var newLeft = x*_maskBitWidth + cutBorderSize;

                    var rect = _underMouseRectanglesMap[x, y];

                    rect.Width = newWidth;
                    rect.Height = newHeight;

                    Canvas.SetTop(rect, newTop);
                    Canvas.SetLeft(rect, newLeft);
                }
            }
            // The path is rebuilt because SetMaskAreaSize changed the cell size it draws with.
            _zoneEditorMaskGenerator.UpdateMaskPath();
        }

        private void GridEditor_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isDrawing = true;
            _isErasing = false;
            // Paints at once, so a click without any movement still marks the cell under the
            // cursor.
            var pt = DisplayPointToZonePoint(e.GetPosition(GridEditor));
            // The (int) cast truncates toward zero. A point 37.5 px from the left with 15 px cells
            // gives 2.5, which becomes cell 2.
            DrawInPosition((int) pt.X, (int) pt.Y);
        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isDrawing = false;
        }

        private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void UIElement_OnMouseMove(object sender, MouseEventArgs e)
        {
            // Button states are read from the event, so a release that the button-up handlers did
            // not see still ends drawing or erasing on the next move.
            if (e.RightButton != MouseButtonState.Pressed)
                _isErasing = false;
            if (e.LeftButton != MouseButtonState.Pressed)
                _isDrawing = false;

            var pt = DisplayPointToZonePoint(e.GetPosition(GridEditor));
            if (_isDrawing || _isErasing)
                DrawInPosition((int) pt.X, (int) pt.Y, _isErasing);

            // The preview follows the mouse whether or not a button is pressed.
            UpdateUnderMouseDrawing((int) pt.X, (int) pt.Y);
        }

        private void UIElement_OnMouseLeave(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
            // Hides the brush preview so that no footprint is left on the grid once the pointer is
            // gone.
            ClearUnderMouseDrawing();
        }

        private void UIElement_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isErasing = false;
        }

        private void UIElement_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isErasing = true;
            _isDrawing = false;
            var pt = DisplayPointToZonePoint(e.GetPosition(GridEditor));
            DrawInPosition((int) pt.X, (int) pt.Y, true);
        }

        /// <summary>
        /// Visits every cell on each move and shows only those inside the brush square. Parts of
        /// the square beyond the mask match no cell, so no bounds check is needed.
        /// </summary>
        private void UpdateUnderMouseDrawing(int xInMask, int yInMask)
        {
            var brushedRect = GetBrushedRect(xInMask, yInMask, BrushSize);

            for (var x = 0; x < _maskWidth; x++)
                for (var y = 0; y < _maskHeight; y++)
                {
                    var isToBeVisible = x >= brushedRect.X && x < (brushedRect.X + brushedRect.Width) &&
                                        y >= brushedRect.Y && y < (brushedRect.Y + brushedRect.Height);
                    _underMouseRectanglesMap[x, y].Visibility = isToBeVisible
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
        }

        private void ClearUnderMouseDrawing()
        {
            for (var x = 0; x < _maskWidth; x++)
                for (var y = 0; y < _maskHeight; y++)
                    _underMouseRectanglesMap[x, y].Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Integer halving centres the square: size 3 at (5, 5) covers 4 to 6, while size 4 covers
        /// 3 to 6, so even sizes reach one cell further up and left. X and Y may fall outside the
        /// mask, and callers clip them.
        /// </summary>
        private Int32Rect GetBrushedRect(int x, int y, int brushSize)
        {
            return new Int32Rect(x - brushSize/2, y - brushSize/2, brushSize, brushSize);
        }

        /// <summary>
        /// Produces fractional cell coordinates, which callers truncate to whole cells.
        /// </summary>
        private Point DisplayPointToZonePoint(Point displayPoint)
        {
            var x = displayPoint.X/_maskBitWidth;
            var y = displayPoint.Y/_maskBitHeight;

            return new Point(x, y);
        }

        private void ZoneEditor_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Before the first MDZone arrives, the generator and rectangles do not exist, so
            // layout is skipped.
            if (_viewModel != null)
                UpdateRectanglesLayout();
        }
    }
}
