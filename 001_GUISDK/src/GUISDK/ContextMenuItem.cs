/*
 * Represents one context-menu entry: either a clickable item carrying a ContextMenuAction, or a
 * separator. The constructor is private, so entries are built through the two factory methods.
 * Invoking ActionCommand raises ActionExecuted with the item's action, and a subscriber decides
 * what to do with it.
 */
using System;
using Gardalor.GUI;
using System.Windows.Input;
using GUISDK.Helpers;

namespace GUISDK
{
    public class ContextMenuItem : BaseViewModel
    {
        public static ContextMenuItem CreateContextMenuItem(string text, ContextMenuAction contextMenuAction, bool isEnabled = true)
        {
            return new ContextMenuItem()
            {
                Text = text,
                ContextMenuAction = contextMenuAction,
                IsEnabled = isEnabled
            };
        }

        /// <summary>
        /// Only IsSeparator is set here, so a separator has no text or action of its own.
        /// </summary>
        public static ContextMenuItem CreateSeparatorItem()
        {
            return new ContextMenuItem()
            {
                IsSeparator = true
            };
        }

        private ContextMenuItem()
        {
            ActionCommand = new RelayCommand(Execute);
        }

        public event Action<ContextMenuAction> ActionExecuted;
        public event Action IsEnabledChanged;

        public ICommand ActionCommand { get; }

        public string Text
        {
            get { return NotifyPropertyGet(() => Text); }
            private set { NotifyPropertySet(() => Text, value); }
        }

        public bool IsEnabled 
        {
            get { return NotifyPropertyGet(() => IsEnabled); }
            // IsEnabledChanged fires on every assignment, even if the value is unchanged, and
            // after storing, so handlers read the new state.
            set { NotifyPropertySet(() => IsEnabled, value); IsEnabledChanged?.Invoke(); }
        }

        public ContextMenuAction ContextMenuAction
        {
            get { return NotifyPropertyGet(() => ContextMenuAction); }
            private set { NotifyPropertySet(() => ContextMenuAction, value); }
        }

        public bool IsSeparator
        {
            get { return NotifyPropertyGet(() => IsSeparator); }
            private set { NotifyPropertySet(() => IsSeparator, value); }
        }

        /// <summary>
        /// The command parameter is ignored; the action passed on comes from the item itself.
        /// </summary>
        private void Execute(object o)
        {
            ActionExecuted?.Invoke(ContextMenuAction);
        }
    }
}
