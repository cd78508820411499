/*
 * Moves keyboard focus to a bound control when Left or Right is pressed inside the element the
 * behaviour is attached to. Two instance dependency properties name the targets. OnAttached and
 * OnDetaching add and remove a PreviewKeyDown handler that picks the target by key. Separate
 * attached properties, with static Get/Set accessors, store left and right controls on any
 * DependencyObject.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace GUISDK.Behaviors
{
    public class ElementToFocusBehaviour : Behavior<UIElement>
    {
        public Control RightElementToFocus
        {
            get
            {
                return (Control) GetValue(RightElementToFocusProperty);
            }
            set {SetValue(RightElementToFocusProperty, value); }
        }

        public Control LeftElementToFocus
        {
            get { return (Control)GetValue(LeftElementToFocusProperty);}
            set { SetValue(LeftElementToFocusProperty, value); }
        }

        /// <summary>
        /// Both are registered with a null default, so the handler ignores an arrow key until its
        /// control is bound.
        /// </summary>
        public static readonly DependencyProperty RightElementToFocusProperty = DependencyProperty.Register("RightElementToFocus", 
                                                propertyType: typeof(Control), ownerType: typeof(ElementToFocusBehaviour), typeMetadata: new PropertyMetadata(null));
        public static readonly DependencyProperty LeftElementToFocusProperty = DependencyProperty.Register("LeftElementToFocus",
                                                                propertyType: typeof(Control), ownerType: typeof(ElementToFocusBehaviour), typeMetadata: new PropertyMetadata(null));

        public static Control GetLeftElement(DependencyObject control)
        {
            return (Control)control.GetValue(LeftElementProperty);
        }

        public static void SetLeftElement(DependencyObject control, Control value)
        {
            control.SetValue(LeftElementProperty, value);
        }

        /// <summary>
        /// This attached property is set and read on any element through SetLeftElement and
        /// GetLeftElement. It is registered without metadata, so an unset read returns null.
        /// </summary>
        public static readonly DependencyProperty LeftElementProperty = DependencyProperty.RegisterAttached("LeftElement",
                                                typeof(Control), typeof(ElementToFocusBehaviour));

        public static Control GetRightElement(DependencyObject control)
        {
            return (Control)control.GetValue(RightElementProperty);
        }

        public static void SetRightElement(DependencyObject control, Control value)
        {
            control.SetValue(RightElementProperty, value);
        }

        public static readonly DependencyProperty RightElementProperty = DependencyProperty.RegisterAttached("RightElement",
                                                typeof(Control), typeof(ElementToFocusBehaviour));


        protected override void OnAttached()
        {
            base.OnAttached();
            // PreviewKeyDown tunnels down from the root, so the arrow press is seen here before
            // the focused child inside the associated element handles it.
            AssociatedObject.PreviewKeyDown += control_PreviewKeyDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Unsubscribing stops a detached element from redirecting focus. It also stops the
            // element's event from keeping a reference to this behaviour.
            AssociatedObject.PreviewKeyDown -= control_PreviewKeyDown;
        }

        void control_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Control element = null;
          
            switch (e.Key)
            {
                case Key.Left:
                    element = LeftElementToFocus;
                    break;
                case Key.Right:
                    element = RightElementToFocus;
                    break;
                default:
                    break;
            }

            // Focus stays where it is for keys other than Left and Right, and when the chosen
            // target is unbound.
            if (element == null) return;
            element.Focus();

            // Only a TextBox target ends the key's route. For other controls the arrow press goes
            // on to later handlers.
            if (element is TextBox)
                e.Handled = true;
        }
    }
}
