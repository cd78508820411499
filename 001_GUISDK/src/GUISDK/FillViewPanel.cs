/*
 * Stacks its children along one axis and scales them all by the same factor, so that their
 * combined natural length fills the panel along that axis. The measure pass first sizes each child
 * without limits, sums the lengths and derives the factor. It then measures again with the cross
 * axis narrowed by that factor. The factor is kept in a field between the two passes. The arrange
 * pass reuses it, giving every child the same ScaleTransform and placing each at its scaled
 * running offset.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GUISDK
{
  public class FillViewPanel : Panel
  {
    public static readonly DependencyProperty FillDirectionPropertyProperty =
      DependencyProperty.Register("FillDirection", typeof(FillDirection), typeof(FillViewPanel));

    /// <summary>
    /// Uniform factor computed in MeasureOverride and read by ArrangeOverride, so arranging depends
    /// on a prior measure pass.
    /// </summary>
    private double _scale;

    public enum FillDirection
    {
      Vertically,
      Horizontally
    }

    public FillDirection FillDirectionProperty
    {
      get
      {
        return (FillDirection) GetValue(FillDirectionPropertyProperty);
      }
      set
      {
        SetValue(FillDirectionPropertyProperty, value);
      }
    }

    protected override Size MeasureOverride(Size availableSize)
    {
      double storageVertically = 0;
      double storageHorizontally = 0;

      // Infinite in both axes so the first pass yields each child's natural size; the cross-axis
      // side is replaced below before the second pass.
      Size untrimmedSize = new Size(double.PositiveInfinity, double.PositiveInfinity);

      foreach (UIElement element in Children)
      {
        element.Measure(untrimmedSize);
        if (FillDirectionProperty == FillDirection.Vertically)
          storageVertically += element.DesiredSize.Height;
        else
          storageHorizontally += element.DesiredSize.Width;
      }
      if (FillDirectionProperty == FillDirection.Vertically)
      {
        // Example: two children 100 and 200 high in a 600-high slot give scale 2; zero total
        // height gives an infinite or NaN scale. An infinite height, as in a ScrollViewer or a
        // vertical stack, leaves the children at their natural size.
        _scale = double.IsInfinity(availableSize.Height) ? 1 : availableSize.Height / storageVertically;
        // Divides by the scale so each child, once scaled, spans the panel's width: a width of 300
        // at scale 2 measures the children at 150.
        untrimmedSize.Width = availableSize.Width / _scale;
      }
      else
      {
        _scale = double.IsInfinity(availableSize.Width) ? 1 : availableSize.Width / storageHorizontally;
        untrimmedSize.Height = availableSize.Height / _scale;
      }

      Size childrenSize = new Size();
      foreach (UIElement element in Children)
      {
        // This second measure sets the DesiredSize values that ArrangeOverride uses as lengths and
        // running offsets.
        element.Measure(untrimmedSize);
        if (FillDirectionProperty == FillDirection.Vertically)
          childrenSize = new Size(Math.Max(childrenSize.Width, element.DesiredSize.Width), childrenSize.Height + element.DesiredSize.Height);
        else
          childrenSize = new Size(childrenSize.Width + element.DesiredSize.Width, Math.Max(childrenSize.Height, element.DesiredSize.Height));
      }

      // Claims the whole available size; layout refuses an infinite desired size, so an infinite
      // side, as inside a ScrollViewer, takes what the scaled children need on it.
      return new Size(double.IsInfinity(availableSize.Width) ? childrenSize.Width * _scale : availableSize.Width,
        double.IsInfinity(availableSize.Height) ? childrenSize.Height * _scale : availableSize.Height);
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
      // One transform instance is shared by all children and replaces any RenderTransform they
      // already had.
      ScaleTransform transform = new ScaleTransform(_scale, _scale);

      double offsetVertically = 0;
      double offsetHorizontally = 0;

      foreach (UIElement element in Children)
      {
        Point origin;
        Size elementSize;
        if (FillDirectionProperty == FillDirection.Vertically)
        {
          // The running offset sums unscaled heights, so it is multiplied here: at scale 2, a
          // child after 100 units of content starts at 200.
          origin = new Point(0, _scale*offsetVertically);
          // The cross-axis size is given in unscaled units, so the render scale stretches it back
          // to the full width.
          elementSize = new Size(finalSize.Width/_scale, element.DesiredSize.Height);
        }
        else
        {
          origin = new Point(_scale * offsetHorizontally, 0);
          elementSize = new Size(element.DesiredSize.Width, finalSize.Height / _scale);
        }
        Rect rect = new Rect(origin, elementSize);

        element.RenderTransform = transform;
        element.Arrange(rect);

        if (FillDirectionProperty == FillDirection.Vertically)
          offsetVertically += element.DesiredSize.Height;
        else
          offsetHorizontally += element.DesiredSize.Width;
      }
      return finalSize;
    }
  }
}
