/*
 * A scroll viewer that can be dragged by the pointer and stepped from code, with scrollbar
 * indicators whose visibility, size and offset are driven from outside. Pointer events and scroll
 * changes are forwarded to a SlideHelper, which reads and writes the control through the
 * explicitly implemented ISlideableContainer members. The two ScrollAvailable flags gate movement
 * on each axis: wheel scrolling, offset writes through the interface and showing the indicators
 * act only on an axis whose flag is set. The scrollbar appearance properties have private setters,
 * so other code changes them only through the interface.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GUISDK
{
  public partial class SlideableScrollViewer : ISlideableContainer
  {
    /// <summary>
    /// Defaults to false, so a new viewer moves on neither axis through the interface, the wheel
    /// override or the indicators until a flag is enabled.
    /// </summary>
    public static readonly DependencyProperty HorizontalScrollAvailableProperty =
      DependencyProperty.Register("HorizontalScrollAvailable", typeof (bool), typeof (SlideableScrollViewer), new PropertyMetadata(false));

    public static readonly DependencyProperty VerticalScrollAvailableProperty =
      DependencyProperty.Register("VerticalScrollAvailable", typeof (bool), typeof (SlideableScrollViewer), new PropertyMetadata(false));

    /// <summary>
    /// Starts hidden; only ShowScrollbars and HideScrollbars change it.
    /// </summary>
    public static readonly DependencyProperty HorizontalScrollbarVisibilityProperty =
      DependencyProperty.Register("HorizontalScrollbarVisibility", typeof(Visibility), typeof(SlideableScrollViewer), new PropertyMetadata(Visibility.Hidden));

    public static readonly DependencyProperty VerticalScrollbarVisibilityProperty =
      DependencyProperty.Register("VerticalScrollbarVisibility", typeof(Visibility), typeof(SlideableScrollViewer), new PropertyMetadata(Visibility.Hidden));

    public static readonly DependencyProperty HorizontalScrollbarMarginProperty =
      DependencyProperty.Register("HorizontalScrollbarMargin", typeof (Thickness), typeof (SlideableScrollViewer), new PropertyMetadata(default(Thickness)));

    public static readonly DependencyProperty VerticalScrollbarMarginProperty =
      DependencyProperty.Register("VerticalScrollbarMargin", typeof (Thickness), typeof (SlideableScrollViewer), new PropertyMetadata(default(Thickness)));

    /// <summary>
    /// Defaults to 50 units; the helper can change it through the interface.
    /// </summary>
    public static readonly DependencyProperty HorizontalScrollbarWidthProperty =
      DependencyProperty.Register("HorizontalScrollbarWidth", typeof (double), typeof (SlideableScrollViewer), new PropertyMetadata(50d));

    public static readonly DependencyProperty VerticalScrollbarHeightProperty =
      DependencyProperty.Register("VerticalScrollbarHeight", typeof (double), typeof (SlideableScrollViewer), new PropertyMetadata(50d));

    public bool HorizontalScrollAvailable
    {
      get { return (bool) GetValue(HorizontalScrollAvailableProperty); }
      set { SetValue(HorizontalScrollAvailableProperty, value); }
    }

    public bool VerticalScrollAvailable
    {
      get { return (bool) GetValue(VerticalScrollAvailableProperty); }
      set { SetValue(VerticalScrollAvailableProperty, value); }
    }

    public Visibility HorizontalScrollbarVisibility
    {
      get { return (Visibility) GetValue(HorizontalScrollbarVisibilityProperty); }
      private set { SetValue(HorizontalScrollbarVisibilityProperty, value); }
    }

    public Visibility VerticalScrollbarVisibility
    {
      get { return (Visibility) GetValue(VerticalScrollbarVisibilityProperty); }
      private set { SetValue(VerticalScrollbarVisibilityProperty, value); }
    }

    public Thickness HorizontalScrollbarMargin
    {
      get { return (Thickness) GetValue(HorizontalScrollbarMarginProperty); }
      private set { SetValue(HorizontalScrollbarMarginProperty, value); }
    }

    public Thickness VerticalScrollbarMargin
    {
      get { return (Thickness) GetValue(VerticalScrollbarMarginProperty); }
      private set { SetValue(VerticalScrollbarMarginProperty, value); }
    }

    public double HorizontalScrollbarWidth
    {
      get { return (double) GetValue(HorizontalScrollbarWidthProperty); }
      private set { SetValue(HorizontalScrollbarWidthProperty, value); }
    }

    public double VerticalScrollbarHeight
    {
      get { return (double) GetValue(VerticalScrollbarHeightProperty); }
      private set { SetValue(VerticalScrollbarHeightProperty, value); }
    }

    #region Internal Interface

    /// <summary>
    /// Writes are ignored while horizontal scrolling is unavailable, so the helper cannot move a
    /// locked axis.
    /// </summary>
    double ISlideableContainer.CurrentHorizontalScrollValue
    {
      get { return HorizontalOffset; }
      set { if (HorizontalScrollAvailable) ScrollToHorizontalOffset(value); }
    }

    double ISlideableContainer.CurrentVerticalScrollValue
    {
      get { return VerticalOffset; }
      set { if (VerticalScrollAvailable) ScrollToVerticalOffset(value); }
    }

    double ISlideableContainer.HorizontalScrollbarWidth
    {
      get { return HorizontalScrollbarWidth; }
      set { HorizontalScrollbarWidth = value; }
    }

    double ISlideableContainer.VerticalScrollbarHeight
    {
      get { return VerticalScrollbarHeight; }
      set { VerticalScrollbarHeight = value; }
    }

    double ISlideableContainer.HorizontalScrollbarOffsetFromLeft
    {
      get { return HorizontalScrollbarMargin.Left; }
      // Only the left side of the margin is kept; any other sides are reset to zero.
      set { HorizontalScrollbarMargin = new Thickness(value, 0, 0, 0); }
    }

    double ISlideableContainer.VerticalScrollbarOffsetFromTop
    {
      get { return VerticalScrollbarMargin.Top; }
      set { VerticalScrollbarMargin = new Thickness(0, value, 0, 0); }
    }

    /// <summary>
    /// The largest offset that ScrollToHorizontalOffset can reach: the scrollable extent beyond the
    /// viewport.
    /// </summary>
    double ISlideableContainer.MaxHorizontalScrollValue
    {
      get { return ScrollableWidth; }
    }

    double ISlideableContainer.MaxVerticalScrollValue
    {
      get { return ScrollableHeight; }
    }

    double ISlideableContainer.ViewportWidth
    {
      get { return ViewportWidth; }
    }

    double ISlideableContainer.ViewportHeight
    {
      get { return ViewportHeight; }
    }

    #endregion Internal Interface

    private readonly SlideHelper _slideHelper;

    public SlideableScrollViewer()
    {
      InitializeComponent();
      // The helper lives as long as the control; a drag ratio of 1 moves the content with the pointer.
      _slideHelper = new SlideHelper(this, 1d);

      ScrollChanged += OnScrollChanged;
      Unloaded += OnUnloaded;
    }

    public void ScrollToHorizontal(bool toRight)
    {
      // The sign picks the direction; the helper always receives a step of magnitude 25.
      int scrollSpeed = toRight ? 25 : -25;
      _slideHelper.ScrollToHorizontal(scrollSpeed);
    }

    public void ScrollToVertical(bool toUp)
    {
      // Up lowers the vertical offset.
      int scrollSpeed = toUp ? -25 : 25;
      _slideHelper.ScrollToVertical(scrollSpeed);
    }

    protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
    {
      // The helper sees the press before the base viewer handles it.
      _slideHelper.OnPreviewMouseLeftButtonDown(e);
      base.OnPreviewMouseLeftButtonDown(e);
    }

    protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
    {
      _slideHelper.OnPreviewMouseLeftButtonUp(e);
      base.OnPreviewMouseLeftButtonUp(e);
    }

    protected override void OnPreviewMouseMove(MouseEventArgs e)
    {
      _slideHelper.OnPreviewMouseMove(e);
      base.OnPreviewMouseMove(e);
    }

    protected override void OnMouseLeave(MouseEventArgs e)
    {
      _slideHelper.OnPreviewMouseMove(e);
      base.OnMouseLeave(e);
    }

    protected override void OnMouseWheel(MouseWheelEventArgs e)
    {
      // With both axes available, the base viewer's own wheel handling applies unchanged.
      if (HorizontalScrollAvailable && VerticalScrollAvailable)
      {
        base.OnMouseWheel(e);
        return;
      }

      // A single enabled axis takes the wheel. A delta of 120 moves it by 30 units, and a positive
      // delta lowers the offset.
      if (HorizontalScrollAvailable)
      {
        ScrollToHorizontalOffset(HorizontalOffset - e.Delta*0.25);
      }

      if (VerticalScrollAvailable)
      {
        ScrollToVerticalOffset(VerticalOffset - e.Delta * 0.25);
      }

      // Marks the wheel event handled before passing it on.
      e.Handled = true;
      base.OnMouseWheel(e);
    }

    private void OnScrollChanged(object sender, ScrollChangedEventArgs scrollChangedEventArgs)
    {
      // Every offset or extent change is reported to the helper, whether it comes from dragging,
      // the wheel or the base viewer.
      _slideHelper.OnScrollValueChanged();
    }

    private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
    {
      // Unloading only ends a drag in progress; a control loaded again still drags, steps and
      // shows its scrollbars.
      _slideHelper.Dispose();
    }

    void ISlideableContainer.ShowScrollbars()
    {
      // Only axes that can scroll are shown; an unavailable axis keeps its current visibility.
      if (HorizontalScrollAvailable)
        HorizontalScrollbarVisibility = Visibility.Visible;

      if (VerticalScrollAvailable)
        VerticalScrollbarVisibility = Visibility.Visible;
    }

    void ISlideableContainer.HideScrollbars()
    {
      // Hides both indicators regardless of availability.
      HorizontalScrollbarVisibility = Visibility.Hidden;
      VerticalScrollbarVisibility = Visibility.Hidden;
    }
  }
}
