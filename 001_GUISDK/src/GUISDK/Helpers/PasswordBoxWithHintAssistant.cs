/*
 * Lets a PasswordBoxWithHint's password take part in data binding through the BoundPassword
 * attached property. Setting NeedBindPassword to true subscribes the box's PasswordChanged event.
 * After that, typed text is copied into BoundPassword, and a new BoundPassword value from the
 * bound source is written into the box. A per-box UpdatingPassword flag is raised while the box
 * pushes its own value out, so the change callback does not write that value back into the box.
 */
using System.Windows;
using GUISDK.Controls;

namespace GUISDK.Helpers
{
    public static class PasswordBoxWithHintAssistant
    {
        /// <summary>
        /// The metadata does not make bindings two-way by default, so the source side receives
        /// typed passwords only through a binding declared TwoWay.
        /// </summary>
        public static readonly DependencyProperty BoundPassword = DependencyProperty.RegisterAttached("BoundPassword", typeof(string),
                                                                                                      typeof(PasswordBoxWithHintAssistant),
                                                                                                      new FrameworkPropertyMetadata(
                                                                                                          string.Empty,
                                                                                                          OnBoundPasswordChanged));

        /// <summary>
        /// Switching this on or off adds or removes the PasswordChanged subscription on the box.
        /// </summary>
        public static readonly DependencyProperty NeedBindPassword = DependencyProperty.RegisterAttached("NeedBindPassword", typeof(bool),
                                                                                                         typeof(PasswordBoxWithHintAssistant),
                                                                                                         new PropertyMetadata(false,
                                                                                                                              OnBindPasswordChanged));

        /// <summary>
        /// Private per-box flag, false by default, that is true only while HandlePasswordChanged is
        /// copying the box's password into BoundPassword.
        /// </summary>
        private static readonly DependencyProperty UpdatingPassword = DependencyProperty.RegisterAttached("UpdatingPassword", typeof(bool),
                                                                                                          typeof(PasswordBoxWithHintAssistant));

        private static void OnBoundPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = d as PasswordBoxWithHint;

            // only handle this event when the property is attached to a PasswordBox
            // and when the BindPassword attached property has been set to true
            if (d == null || !GetNeedBindPassword(d) || box == null)
            {
                return;
            }

            // avoid recursive updating by ignoring the box's changed event
            box.PasswordChanged -= HandlePasswordChanged;

            var newPassword = (string)e.NewValue;

            // The flag is true only when the change came from the box itself; skipping the write
            // then avoids assigning a password the box already holds.
            if (!GetUpdatingPassword(box))
            {
                box.Password = newPassword;
            }

            // Resubscribing after the optional write restores the single subscription added by
            // OnBindPasswordChanged.
            box.PasswordChanged += HandlePasswordChanged;
        }

        private static void OnBindPasswordChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            // when the BindPassword attached property is set on a PasswordBox,
            // start listening to its PasswordChanged event

            var box = dp as PasswordBoxWithHint;

            if (box == null)
            {
                return;
            }

            var wasBound = (bool)e.OldValue;
            var needBind = (bool)e.NewValue;

            // Old and new values are handled separately, so a change from true to false drops the
            // subscription and a change from false to true adds one.
            if (wasBound)
            {
                box.PasswordChanged -= HandlePasswordChanged;
            }

            if (needBind)
            {
                box.PasswordChanged += HandlePasswordChanged;
            }
        }

        private static void HandlePasswordChanged(object sender, string newPassword)
        {
            var box = sender as PasswordBoxWithHint;

            if (box == null)
            {
                return;
            }

            // set a flag to indicate that we're updating the password
            SetUpdatingPassword(box, true);
            // push the new password into the BoundPassword property
            SetBoundPassword(box, box.Password);
            // Clearing the flag afterwards lets later changes to BoundPassword from the bound
            // source reach the box again.
            SetUpdatingPassword(box, false);
        }

        public static void SetNeedBindPassword(DependencyObject dp, bool value)
        {
            dp.SetValue(NeedBindPassword, value);
        }

        public static bool GetNeedBindPassword(DependencyObject dp)
        {
            return (bool)dp.GetValue(NeedBindPassword);
        }

        public static string GetBoundPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(BoundPassword);
        }

        public static void SetBoundPassword(DependencyObject dp, string value)
        {
            dp.SetValue(BoundPassword, value);
        }

        private static bool GetUpdatingPassword(DependencyObject dp)
        {
            return (bool)dp.GetValue(UpdatingPassword);
        }

        private static void SetUpdatingPassword(DependencyObject dp, bool value)
        {
            dp.SetValue(UpdatingPassword, value);
        }
    }
}
