/*
 * Shows a modal message dialog and returns which button closed it. Each static entry point builds
 * a private instance from text, caption, button set and icon type, chooses an owner window, and
 * blocks in `Run` until the dialog closes. When the window loads, it sets the button labels, the
 * second button's visibility and the two commands from the button set. Those commands record
 * `_result` and close the window, and the caller then reads `_result`.
 */
namespace GUISDK.Controls
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;

	using GUISDK.Helpers;

	using Localization.Strings.GUI;

	public partial class McMessageBox
	{
		/// <summary>
		/// `Type` defaults to Info, but the constructor always overwrites it with the caller's
		/// type.
		/// </summary>
		public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(MessageBoxType), typeof(McMessageBox), new PropertyMetadata(MessageBoxType.Info));
		/// <summary>
		/// The two button labels are placeholders until `McMessageBox_Loaded` sets them from
		/// `_mcButtonsType`.
		/// </summary>
		public static readonly DependencyProperty ButtonOkYesProperty = DependencyProperty.Register("ButtonOkYes", typeof(MessageBoxButtonType), typeof(McMessageBox), new PropertyMetadata(MessageBoxButtonType.OK));
		public static readonly DependencyProperty ButtonNoCancelProperty = DependencyProperty.Register("ButtonNoCancel", typeof(MessageBoxButtonType), typeof(McMessageBox), new PropertyMetadata(MessageBoxButtonType.Cancel));
		public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register("MessageText", typeof(string), typeof(McMessageBox), new PropertyMetadata(""));
		/// <summary>
		/// Collapsed only for the OK-only button set, so that box has a single button.
		/// </summary>
		public static readonly DependencyProperty ButtonNoCancelVisibilityProperty = DependencyProperty.Register("ButtonNoCancelVisibility", typeof(Visibility), typeof(McMessageBox), new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Null until the window has loaded, when `McMessageBox_Loaded` assigns a command bound to
		/// `ReturnOk`.
		/// </summary>
		public static readonly DependencyProperty OkCommandProperty = DependencyProperty.Register(
			"OkCommand",
			typeof(ICommand),
			typeof(McMessageBox),
			new PropertyMetadata(default(ICommand)));

		public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register(
			"CancelCommand",
			typeof(ICommand),
			typeof(McMessageBox),
			new PropertyMetadata(default(ICommand)));

		/// <summary>
		/// Fixed at construction; it decides both the button labels and which result each command
		/// records.
		/// </summary>
		private readonly McMessageBoxButton _mcButtonsType;

		/// <summary>
		/// Stays None if the window closes without a command setting it, for example through the
		/// title bar close button.
		/// </summary>
		private MessageBoxResult _result;

		private McMessageBox()
		{
			this.InitializeComponent();
		}

		private McMessageBox(string messageBoxText, string caption, McMessageBoxButton button, MessageBoxType type) : this()
		{
			this._result = MessageBoxResult.None;
			this._mcButtonsType = button;
			this.Title = caption;
			this.MessageText = messageBoxText;
			this.Type = type;
			// Button setup waits for `Loaded`, so the properties set above are already in place
			// when labels and commands are chosen.
			this.Loaded += this.McMessageBox_Loaded;
		}

		public MessageBoxType Type
		{
			get { return (MessageBoxType)this.GetValue(TypeProperty); }
			set { this.SetValue(TypeProperty, value); }
		}

		public MessageBoxButtonType ButtonOkYes
		{
			get { return (MessageBoxButtonType)this.GetValue(ButtonOkYesProperty); }
			set { this.SetValue(ButtonOkYesProperty, value); }
		}

		public MessageBoxButtonType ButtonNoCancel
		{
			get { return (MessageBoxButtonType)this.GetValue(ButtonNoCancelProperty); }
			set { this.SetValue(ButtonNoCancelProperty, value); }
		}

		public string MessageText
		{
			get { return (string)this.GetValue(MessageTextProperty); }
			set { this.SetValue(MessageTextProperty, value); }
		}

		public Visibility ButtonNoCancelVisibility
		{
			get { return (Visibility)this.GetValue(ButtonNoCancelVisibilityProperty); }
			set { this.SetValue(ButtonNoCancelVisibilityProperty, value); }
		}

		public ICommand OkCommand
		{
			get { return (ICommand)this.GetValue(OkCommandProperty); }
			set { this.SetValue(OkCommandProperty, value); }
		}

		public ICommand CancelCommand
		{
			get { return (ICommand)this.GetValue(CancelCommandProperty); }
			set { this.SetValue(CancelCommandProperty, value); }
		}

		/// <summary>
		///   Don't use directly
		/// </summary>
		[Obsolete("Don't use directly")]
		public new void Show()
		{
			// Hidden with `new` and made to throw, so callers go through the static `Show`, which
			// sets the owner and result; a call through a `Window`-typed reference still reaches
			// the base method.
			throw new Exception("Use Show instead");
		}

		/// <summary>
		///   Don't use directly
		/// </summary>
		[Obsolete("Don't use directly")]
		public new bool? ShowDialog()
		{
			throw new Exception("Use Show instead");
		}

		public static MessageBoxResult Show(Visual owner, string messageBoxText, string caption, McMessageBoxButton button, MessageBoxType type)
		{
			// `ShowInternal` blocks until the dialog closes, so `_result` already holds the final
			// answer when it is read.
			McMessageBox box = new McMessageBox(messageBoxText, caption, button, type);
			ShowInternal(owner, box);
			return box._result;
		}

		public static MessageBoxResult ShowWithDontShowAgainCheckBox(Visual owner,
			string messageBoxText,
			string caption,
			McMessageBoxButton button,
			MessageBoxType type,
			out bool notShowAgain)
		{
			McMessageBox box = new McMessageBox(messageBoxText, caption, button, type);
			box.NotShowAgainCheckBox.Visibility = Visibility.Visible;
			ShowInternal(owner, box);
			// The box is visible only on this path; a null `IsChecked` counts as not checked.
			notShowAgain = box.NotShowAgainCheckBox.IsChecked.GetValueOrDefault();
			return box._result;
		}

		public static MessageBoxResult ShowFromWinForms(IntPtr ownerFormHandle, string messageBoxText, string caption, McMessageBoxButton button, MessageBoxType type)
		{
			McMessageBox box = new McMessageBox(messageBoxText, caption, button, type);
			// A WinForms owner is given by window handle through `WindowInteropHelper`, so the
			// owner search in `ShowInternal` and its taskbar setting are skipped here.
			var windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(box);
			windowInteropHelper.Owner = ownerFormHandle;
			box.Activated += box.OnActivated;
			box.Run();
			box.Activated -= box.OnActivated;
			return box._result;
		}

		/// <summary>
		/// Owner search order: the window holding `owner`, if it is visible, otherwise the first
		/// visible and active window of the application. Any failure in this search is wrapped in
		/// `GUISDKException`.
		/// </summary>
		private static void ShowInternal(Visual owner, McMessageBox box)
		{
			try
			{
				if (owner != null)
				{
					Window window = owner as Window ?? AncestorHelper.FindAncestor<Window>(owner);
					// WPF throws if `Owner` is set to a window that has never been shown, so only
					// a visible window is taken.
					if (window != null && window.IsVisible)
					{
						box.Owner = window;
					}
				}

				if (box.Owner == null && Application.Current != null)
				{
					foreach (Window w in Application.Current.Windows)
					{
						if (w.IsVisible && w.IsActive)
						{
							box.Owner = w;
							break;
						}
					}
				}
			}
			catch (Exception exception)
			{
				throw new GUISDKException("Error in showing message box", exception);
			}

			// The activation handler is attached only while the modal loop runs and is detached
			// once the box closes.
			box.Activated += box.OnActivated;
			box.ShowInTaskbar = true;
			box.Run();
			box.Activated -= box.OnActivated;
		}

		private void McMessageBox_Loaded(object sender, RoutedEventArgs routedEventArgs)
		{
			// Example: YesNo, or any other value that is neither OK nor OkCancel, gets Yes/No
			// labels, with both buttons visible. OK gets OK/Cancel labels, and the Cancel button
			// is collapsed.
			if (this._mcButtonsType == McMessageBoxButton.OK || this._mcButtonsType == McMessageBoxButton.OkCancel)
			{
				this.ButtonOkYes = MessageBoxButtonType.OK;
				this.ButtonNoCancel = MessageBoxButtonType.Cancel;
			}
			else
			{
				this.ButtonOkYes = MessageBoxButtonType.Yes;
				this.ButtonNoCancel = MessageBoxButtonType.No;
			}

			if (this._mcButtonsType == McMessageBoxButton.OK)
			{
				this.ButtonNoCancelVisibility = Visibility.Collapsed;
			}

			this.OkCommand = new Gardalor.GUI.RelayCommand(this.ReturnOk);
			this.CancelCommand = new Gardalor.GUI.RelayCommand(this.ReturnCancel);
		}

		private void Run()
		{
			// `ShowDialog` on the base class runs a modal loop that returns only once `Close` is
			// called or the window is closed.
			base.ShowDialog();
		}

		private void OnActivated(object sender, EventArgs arg)
		{
			// Runs on every activation, not only the first, while the dialog is open.
			AncestorHelper.BringWindowToForeground(this);
		}

		private void ReturnOk(object sender)
		{
			// OK or OkCancel records OK and YesNo records Yes. Any other value leaves `_result` as
			// None, but the window still closes.
			if (this._mcButtonsType == McMessageBoxButton.OK || this._mcButtonsType == McMessageBoxButton.OkCancel)
			{
				this._result = MessageBoxResult.OK;
			}
			else if (this._mcButtonsType == McMessageBoxButton.YesNo)
			{
				this._result = MessageBoxResult.Yes;
			}

			this.Close();
		}

		private void ReturnCancel(object sender)
		{
			// OkCancel records Cancel and YesNo records No. For the OK-only set the result stays
			// None.
			if (this._mcButtonsType == McMessageBoxButton.OkCancel)
			{
				this._result = MessageBoxResult.Cancel;
			}
			else if (this._mcButtonsType == McMessageBoxButton.YesNo)
			{
				this._result = MessageBoxResult.No;
			}

			this.Close();
		}

		public static bool ConfirmDlg(Visual owner, string msg)
		{
			return ConfirmDlg(owner, msg, GUIcommon.InformationTitle);
		}

		public static bool ConfirmDlg(Visual owner, string msg, string title)
		{
			// `answer` is captured by the lambda; unless it runs and Yes is chosen, `answer` stays
			// None and the method returns false.
			MessageBoxResult answer = MessageBoxResult.None;

			Invoking.InvokeIfRequired(() =>
			{
				answer = Show(owner, msg, title, McMessageBoxButton.YesNo, MessageBoxType.Question);
			});

			return answer == MessageBoxResult.Yes;
		}

		public static void ShowInfo(Visual owner, string info, params object[] args)
		{
			Invoking.InvokeIfRequired(() =>
			{
				// `info` always goes through `string.Format`, even with no `args`, so literal
				// braces in the message must be doubled or the call throws `FormatException`.
				Show(owner, string.Format(info, args), GUIcommon.InformationTitle, McMessageBoxButton.OK, MessageBoxType.Info);
			});
		}

		public static void ShowWarning(Visual owner, string info, params object[] args)
		{
			Invoking.InvokeIfRequired(() =>
			{
				// Warnings use the error caption rather than the information caption.
				Show(owner, string.Format(info, args), GUIcommon.ErrorTitle, McMessageBoxButton.OK, MessageBoxType.Warning);
			});
		}

		private void McMessageBox_OnClosing(object sender, CancelEventArgs e)
		{
			if (this.Owner != null)
			{
				// Removes any visual effect left on the owner window so that it looks normal again
				// once the box is gone.
				this.Owner.Effect = null;
			}
		}
	}
}
