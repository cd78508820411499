/*
 * Service contract for showing view models and content in windows, plus enums for bottom buttons
 * and color schemes. ShowOkCancel returns a bool result. The three content methods share the same
 * sizing, state and taskbar options, all with defaults.
 */
using System.Windows;

namespace GUISDK.GuiEngine
{
    public interface IWindowPresenter : Gardalor.IService
    {
        double MinWidth { get; }
        double MinHeight { get; }

        bool ShowOkCancel(ViewModelWithOkCancelOptions viewModel, WindowPresenterOptions options);
        /// <summary>
        /// Width and height default to double.NaN, the WPF value for an unset size, so
        /// SizeToContent decides the size unless numbers are passed.
        /// </summary>
        void ShowCloseableContent(ICloseableContent content, string title, ResizeMode resizeMode = ResizeMode.NoResize, 
                                  SizeToContent sizeToContent = SizeToContent.WidthAndHeight, double minWidth = 0, double minHeight = 0,
                                  WindowState windowState = WindowState.Normal, double width = double.NaN, double height = double.NaN, bool showInTaskbar = false);
        void ShowCloseableContentDialog(ICloseableContent content, string title, ResizeMode resizeMode = ResizeMode.NoResize,
                                        SizeToContent sizeToContent = SizeToContent.WidthAndHeight, double minWidth = 0, double minHeight = 0,
                                        WindowState windowState = WindowState.Normal, double width = double.NaN, double height = double.NaN, bool showInTaskbar = false);
        /// <summary>
        /// Unlike the two methods above, width and height default to 0 rather than NaN, so pass
        /// explicit sizes when switching between these methods.
        /// </summary>
        void ShowContentDialog(IFrameworkInputElement content, string title, ResizeMode resizeMode = ResizeMode.NoResize,
                                        SizeToContent sizeToContent = SizeToContent.WidthAndHeight, double minWidth = 0, double minHeight = 0,
                                        WindowState windowState = WindowState.Normal, double width = 0, double height = 0, bool showInTaskbar = false);
    }

    public enum WindowBottomButtons
    {
        OkCancel,
        OnlyOk,
        None
    }

    public enum WindowPresenterColorScheme
    {
        Light,
        Gray,
        Dark
    }
}
