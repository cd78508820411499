/*
 * Drawing surface contract: panel size, an int rotation mode, visuals that can be added or
 * cleared, the draw surface itself, and selection and archive-frame events.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Gardalor.GUI
{
    public interface IDrawingPanel
    {
        double PanelWidth { get; }
        double PanelHeight { get; }
        int RotationMode { get; }
        void AddVisual(Visual visual);
        void ClearVisual();
        FrameworkElement GetDrawSurface();


        event Action<bool> SelectionChanged;
        event Action ArchiveFrameVisualized;
    }
}
