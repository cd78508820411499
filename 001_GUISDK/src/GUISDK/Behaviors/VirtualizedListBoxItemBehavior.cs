/*
 * Runs one bound command when a list item loads and another when the virtualizing panel cleans up
 * that item. Attaching hooks the item's Loaded event and registers a cleanup handler on the
 * nearest ItemsControl ancestor, and detaching removes both. The attached properties' change
 * callbacks copy each new command into fields of the behavior found on the same element, where the
 * event handlers read them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GUISDK.Behaviors
{
    using Helpers;
    using System.Windows.Interactivity;

    public class VirtualizedListBoxItemBehavior : Behavior<Control>
    {
        #region LoadCommandProperty

        /// <summary>
        /// Its change callback stores the command in the behavior and may run it at once.
        /// </summary>
        public static readonly DependencyProperty LoadCommandProperty =
            DependencyProperty.RegisterAttached(
            "LoadCommand", typeof(ICommand),
            typeof(VirtualizedListBoxItemBehavior), new PropertyMetadata(null, OnLoadCommandPropertyChanged));

        public static void SetLoadCommand(ListBoxItem element, ICommand value)
        {
            element.SetValue(LoadCommandProperty, value);
        }

        public static ICommand GetLoadCommand(ListBoxItem element)
        {
            return (ICommand)element.GetValue(LoadCommandProperty);
        }

        #endregion

        #region UnloadCommandProperty

        public static readonly DependencyProperty UnloadCommandProperty =
            DependencyProperty.RegisterAttached(
            "UnloadCommand", typeof(ICommand),
            typeof(VirtualizedListBoxItemBehavior), new PropertyMetadata(null, OnUnloadCommandPropertyChanged));

        public static void SetUnloadCommand(ListBoxItem element, ICommand value)
        {
            element.SetValue(UnloadCommandProperty, value);
        }

        public static ICommand GetUnloadCommand(ListBoxItem element)
        {
            return (ICommand)element.GetValue(UnloadCommandProperty);
        }

        #endregion


        private ICommand _loadCommand;
        private ICommand _unloadCommand;
        /// <summary>
        /// Kept so that detaching removes the cleanup handler from the same ancestor it was added
        /// to.
        /// </summary>
        private DependencyObject _listBox;


        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += OnAssociatedObjectLoaded;
            _listBox = AncestorHelper.FindAncestor<ItemsControl>(AssociatedObject);
            VirtualizingStackPanel.AddCleanUpVirtualizedItemHandler(_listBox, OnCleanUpVirtualizedItemEvent);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
            VirtualizingStackPanel.RemoveCleanUpVirtualizedItemHandler(_listBox, OnCleanUpVirtualizedItemEvent);
        }

        private static void OnLoadCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d.GetBehavior<VirtualizedListBoxItemBehavior>();
            me._loadCommand = (ICommand)e.NewValue;
            // Loaded has already fired for an item that is on screen, so a load command bound
            // later is run here or it would never run.
            if (me.AssociatedObject.IsLoaded)
                me.ExecuteCommand(me._loadCommand);
        }

        private static void OnUnloadCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.GetBehavior<VirtualizedListBoxItemBehavior>()._unloadCommand = (ICommand)e.NewValue;
        }

        private void OnCleanUpVirtualizedItemEvent(object sender, CleanUpVirtualizedItemEventArgs e)
        {
            // The cleanup event is raised on the shared ItemsControl for every item it
            // virtualizes, so only the behavior whose DataContext is the item being cleaned up
            // runs its unload command.
            if (e.Value == AssociatedObject.DataContext)
                ExecuteCommand(_unloadCommand);
        }

        private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(_loadCommand);
        }

        private void ExecuteCommand(ICommand command)
        {
            // An unset command is skipped. Commands always get a null parameter and run only if
            // CanExecute(null) allows.
            if (command == null)
                return;
            if (command.CanExecute(null))
                command.Execute(null);
        }

    }
}
