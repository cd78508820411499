/*
 * Contracts for a side panel that holds selectable buttons. Each button yields closeable content,
 * which a presenter shows or hides. The internal ISidePanel joins IDisposable, ICloseableContent
 * and ISidePanelContentPresenter. It keeps a read-only Buttons list and one SelectedButton, and
 * registers each button together with its own presenter.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using GUISDK.SidePanel;
using GUISDK.Styles;

namespace GUISDK.SidePanel
{
    interface ISidePanel : IDisposable, ICloseableContent, ISidePanelContentPresenter
    {
        event Action ContentClosed;
        ReadOnlyCollection<ISidePanelButton> Buttons { get; }
        ISidePanelButton SelectedButton { get; }
        bool IsShortcutButtonsView { get; set; }
        bool IsSmallButtonsView { get; }

        void AddButton(ISidePanelButton button, ISidePanelContentPresenter presenter);
        void RemoveButton(ISidePanelButton button);
        void ClearButtons();

        bool ContainsButton(ISidePanelButton button);
        bool TryUnselectButton();
        /// <summary>
        /// TrySelectButton and TryUnselectButton return a bool, so a caller learns whether the
        /// selection actually changed.
        /// </summary>
        bool TrySelectButton(ISidePanelButton button);
    }

    public interface ISidePanelButton : IDisposable, IFrameworkInputElement
    {
        event Action SelectedByUser;
        bool IsSelected { get; set; }
        bool IsShortcutView { get; set; }
        bool IsMinimized { get; set; }
        bool CanUnselect { get; }
        ICloseableContent GetContent();
        void OnResizedSidePanel(SizeChangedEventArgs sizeChangedEventArgs);
        void UpdateSize(bool isMinimized);
    }

    public interface ISidePanelContentPresenter
    {
        ICloseableContent ShowingContent { get; }
        void ShowContent(ICloseableContent content);
        void HideContent();
    }
}
