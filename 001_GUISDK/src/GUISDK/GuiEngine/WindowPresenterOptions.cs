using GUISDK.Helpers;

namespace GUISDK.GuiEngine
{
    /// <summary>
    /// Screen logic shown by IWindowPresenter.ShowOkCancel in a window with OK and Cancel.
    /// </summary>
    public abstract class ViewModelWithOkCancelOptions : BaseViewModel
    {
    }

    /// <summary>
    /// Options of a window that IWindowPresenter shows.
    /// </summary>
    public class WindowPresenterOptions
    {
    }
}
