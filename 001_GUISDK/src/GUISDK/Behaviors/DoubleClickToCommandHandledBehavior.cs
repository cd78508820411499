/*
 * Runs a bound command when the user double-clicks the attached element, and marks that mouse
 * press as handled. OnAttached and OnDetaching add and remove the one MouseLeftButtonDown handler,
 * and that handler checks the click count, the command and CanExecute in turn.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace GUISDK.Behaviors
{
    public class DoubleClickToCommandHandledBehavior: Behavior<FrameworkElement>
    {
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(DoubleClickToCommandHandledBehavior), new UIPropertyMetadata(null));


        public static DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(DoubleClickToCommandHandledBehavior), new UIPropertyMetadata(null));


        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
        }

        private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ClickCount is 1 for a single press, 2 for the second press of a double-click and 3
            // for a triple-click, so every press from the second onward can run the command.
            if (e.ClickCount < 2)
                return;

            // With no command bound, the event stays unhandled and goes on to other listeners.
            if (Command == null)
                return;

            // CanExecute is asked with the same CommandParameter that Execute gets.
            if (Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }

            // The press is marked handled even when CanExecute returned false, so a disabled
            // command still stops the double-click from reaching parent elements.
            e.Handled = true;
        }
    }
}
