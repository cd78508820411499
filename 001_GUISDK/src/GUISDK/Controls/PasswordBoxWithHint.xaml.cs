/*
 * Pairs a `PasswordBox` with a text element that mirrors the password as plain text and reports
 * each change through `PasswordChanged`. While the text element is visible, edits made in it are
 * copied back into the password box, so either element can be edited. `UseBorderThickness`
 * defaults to true.
 */
namespace GUISDK.Controls
{
	using System;
	using System.Windows;
	using System.Windows.Controls;

	public partial class PasswordBoxWithHint : UserControl
	{
		public static readonly DependencyProperty UseBorderThicknessProperty =
			DependencyProperty.Register("UseBorderThickness", typeof(bool), typeof(PasswordBoxWithHint), new FrameworkPropertyMetadata(true));

		public PasswordBoxWithHint()
		{
			this.InitializeComponent();
		}

		public event EventHandler<string> PasswordChanged;

		public bool UseBorderThickness
		{
			get { return (bool)this.GetValue(UseBorderThicknessProperty); }
			set { this.SetValue(UseBorderThicknessProperty, value); }
		}

		public string Password
		{
			get
			{
				return this.PasswordBox.Password;
			}

			set
			{
				this.PasswordBox.Password = value;
			}
		}

		private void OnPasswordChanged(object sender, RoutedEventArgs e)
		{
			var password = this.PasswordBox.Password;
			// The text element always gets the current password, even when it is collapsed, so it
			// is up to date whenever it is shown.
			this.PasswordTextBlock.Text = password;
			// Subscribers receive the password as a plain string; with no subscribers nothing is
			// raised.
			this.PasswordChanged?.Invoke(this, password);
		}

		private void OnPasswordHintTextChanged(object sender, TextChangedEventArgs e)
		{
			// While the text element is collapsed, the password box alone is the source and text
			// changes are not copied back.
			if (this.PasswordTextBlock.Visibility == Visibility.Collapsed)
			{
				return;
			}

			this.PasswordBox.Password = this.PasswordTextBlock.Text;
		}
	}
}
