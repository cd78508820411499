/*
 * Lets the user drag an element with the left mouse button when its direct visual parent is a
 * Canvas, by writing Canvas.Top and Canvas.Left as the mouse moves. A press finds the parent
 * canvas, records where inside the element it was grabbed and captures the mouse. Each move places
 * the element so that the grab point stays under the cursor. Release ends the drag. When
 * IsCenterStaysInBounds is set, the new position is clamped so that the element's centre stays
 * inside the canvas.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace GUISDK.Behaviors
{
    public class DragInCanvasBehavior : Behavior<FrameworkElement>
    {      
        public static readonly DependencyProperty IsCenterStaysInBoundsProperty =
            DependencyProperty.Register("IsCenterStaysInBounds", typeof(Boolean), typeof(DragInCanvasBehavior),
            new PropertyMetadata(false));

        public bool IsCenterStaysInBounds
        {
            get { return (bool)GetValue(IsCenterStaysInBoundsProperty); }
            set { SetValue(IsCenterStaysInBoundsProperty, value); }
        }

        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(Boolean), typeof(DragInCanvasBehavior),
            new PropertyMetadata(true));

        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        /// <summary>
        /// These fields hold the drag state between the down, move and up handlers: the parent
        /// canvas, whether a drag is running, and the grab point relative to the element.
        /// </summary>
        Canvas _canvas;
        bool _isDragging = false;
        Point _mouseOffset;
        
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseMove += AssociatedObject_MouseMove;
            AssociatedObject.MouseLeftButtonUp += AssociatedObject_MouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseMove -= AssociatedObject_MouseMove;
            AssociatedObject.MouseLeftButtonUp -= AssociatedObject_MouseLeftButtonUp;
        }

        void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The parent is looked up once and cached, but a failed lookup stays null and is tried
            // again on the next press.
            if (_canvas == null)
                _canvas = VisualTreeHelper.GetParent(AssociatedObject) as Canvas;

            if (!IsEnabled || _canvas == null)
                return;

            _isDragging = true;
            // Keeping the grab point stops the element from jumping so that its top-left corner
            // lands on the cursor.
            _mouseOffset = e.GetPosition(AssociatedObject);
            // Capturing the mouse keeps move and up events arriving even after the cursor leaves
            // the element during a fast drag.
            AssociatedObject.CaptureMouse();
        }
        
        void AssociatedObject_MouseMove(object sender, MouseEventArgs e)
        {
            // Turning IsEnabled off during a drag freezes the element, but _isDragging stays true
            // until the button is released.
            if (!IsEnabled)
                return;

            if (_isDragging)
            {
                Point newPoint = e.GetPosition(_canvas);
                double newTop = GetCanvasTop(newPoint);
                AssociatedObject.SetValue(Canvas.TopProperty, newTop);

                double newLeft = GetCanvasLeft(newPoint);
                AssociatedObject.SetValue(Canvas.LeftProperty, newLeft);
            }
        }
        private double GetCanvasTop(Point point)
        {
            // For example, with the cursor at canvas Y 220 after grabbing at element Y 20, the top
            // becomes 200.
            double dragDeltaY = point.Y - _mouseOffset.Y;

            // These bounds put the element's centre on the canvas edges. For a 100-high element on
            // a 400-high canvas, top is limited to -50..350, so the centre stays within 0..400.
            double minTop = -AssociatedObject.ActualHeight / 2;
            double maxTop = _canvas.ActualHeight - AssociatedObject.ActualHeight / 2;

            return ChoseValueBetween(dragDeltaY, minTop, maxTop);
        }

        private double GetCanvasLeft(Point point)
        {
            double dragDeltaX = point.X - _mouseOffset.X;

            double minLeft = -AssociatedObject.ActualWidth / 2;
            double maxLeft = _canvas.ActualWidth - AssociatedObject.ActualWidth / 2;

            return ChoseValueBetween(dragDeltaX, minLeft, maxLeft);
        }

        private double ChoseValueBetween(double value, double minValue, double maxValue)
        {
            bool isValueBelowMinimum = value < minValue;
            bool isValueExceedMaximum = value > maxValue;

            // With clamping off, the raw position is returned, and the element can be dragged
            // fully outside the canvas.
            if (!IsCenterStaysInBounds)
                return value;

            if (isValueBelowMinimum)
                value = minValue;
            else if (isValueExceedMaximum)
                value = maxValue;

            return value;
        }

        void AssociatedObject_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A release that did not start a drag here leaves any mouse capture alone.
            if (_isDragging)
            {
                AssociatedObject.ReleaseMouseCapture();
                _isDragging = false;
            }
        }
    }
}
