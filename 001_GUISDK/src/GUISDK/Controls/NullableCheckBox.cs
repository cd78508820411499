/*
 * A check box that jumps from the indeterminate (null) state straight to checked when
 * left-clicked; clicks in the checked or unchecked state toggle normally.
 */
namespace GUISDK.Controls
{
	using System.Windows;
	using System.Windows.Controls;

	public class NullableCheckBox : CheckBox
	{
		public NullableCheckBox()
		{
			this.PreviewMouseLeftButtonDown += this.OnClick;
		}

		private void OnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			CheckBox cb = sender as CheckBox;
			if (cb == null)
				return;

			if (cb.IsChecked.HasValue)
				return;

			cb.IsChecked = true;
			// Marking the preview handled stops the base click from toggling it again, which would
			// otherwise move null to false.
			routedEventArgs.Handled = true;
		}
	}
}
