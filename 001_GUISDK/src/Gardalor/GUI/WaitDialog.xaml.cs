using System;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;

namespace Gardalor.GUI
{
	/// <summary>
	/// Модальное окно ожидания, на котором отображается анимация загрузки.
	/// Запускает указанный метод в отдельном потоке, и закрывается по его завершению.
	/// </summary>
	public partial class WaitDialog : IDisposable, IWaitDialogProgress
	{
		/// <summary>
		/// How long Run blocks waiting for the action before showing the window; quick actions
		/// finish without the dialog ever appearing.
		/// </summary>
		private readonly int _waitTimeMs;
		/// <summary>
		/// Signalled when the action ends or on Dispose; the poll timer closes the window once it
		/// is set.
		/// </summary>
		private readonly ManualResetEvent _waitEvent = new ManualResetEvent(false);
		private object _result;
		private Thread _backgroundThread;
		private WaitDialogAction _actionToDo;
		private System.Windows.Threading.DispatcherTimer _checkTimer;
		private Exception _actionException;

		/// <summary>
		/// Метод, выполняющийся асинхронно на время показа окна.
		/// </summary>
		/// <param name="host">Интерфейс управления прогрессом окна.</param>
		/// <returns>Объект, доступный в поле Result.</returns>
		public delegate object WaitDialogAction(IWaitDialogProgress host);

		#region Constructors

		/// <summary>
		/// Default ctor.
		/// </summary>
		public WaitDialog()
			: this(null, "", null)
		{ }

		/// <summary>
		/// Full ctor.
		/// </summary>
		/// <param name="owner">Элемент родительского окна. Диалог отобразится поверх него.</param>
		/// <param name="statusText">Текст, который будет отображен.</param>
		/// <param name="action">Метод, выполняющийся асинхронно, на время которого показывается окно.
		/// Принимает IWaitDialogProgress и возвращает объект, доступный в поле Result.</param>
		public WaitDialog(Visual owner, string statusText, WaitDialogAction action)
            : this(owner, statusText, action, false, 100, true)
		{ }

        public WaitDialog(Visual owner, string statusText, WaitDialogAction action, bool showProgress, bool showLoadingIndicator = true)
            : this(owner, statusText, action, showProgress, 100, showLoadingIndicator)
		{ }

		/// <summary>
		/// The five-argument overload passes 100 ms here, so a job shorter than that never shows
		/// the window.
		/// </summary>
		public WaitDialog(Visual owner, string statusText, WaitDialogAction action, bool showProgress, int waitTimeMs, bool showLoadingIndicator = true)
		{
			InitializeComponent();

			_waitTimeMs = waitTimeMs;
            _actionToDo = action;

			if (!showProgress)
			{
				TbProgress.Visibility = Visibility.Collapsed;
			}
			else
			{
				TbProgress.Value = 0d;
			}

			if (!showLoadingIndicator)
			{
				LoadingSpinner.Visibility = Visibility.Collapsed;
			}

			LbStatus.Text = statusText;

			InitializeOwner(owner);
		}

		#endregion Constructors

		private void InitializeOwner(Visual owner)
		{
			try
			{
				if (owner != null)
				{
					var windowOwner = AncestorHelper.FindAncestor<Window>(owner);
					// An owner that is not visible is skipped, leaving the dialog unowned and
					// centred on screen by Run.
					if (windowOwner != null && windowOwner.IsVisible)
					{
						Owner = windowOwner;
					}
				}
				else
				{
					Owner = AncestorHelper.FindActiveWindow();
				}
			}
			catch (Exception ex)
			{
				throw new GUISDKException("WaitDialog:InitializeOwner", ex);
			}
		}

		#region IDisposable method

		/// <summary>
		/// Dispose resources.
		/// </summary>
		public void Dispose()
		{
			_checkTimer?.Stop();
			// Setting the event lets a running poll timer or waiter see the job as finished so the
			// modal loop can end.
			_waitEvent.Set();
			_actionToDo = null;
			Owner = null;
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				throw new GUISDKException("WaiDialog->Exception", ex);
			}
		}

		#endregion IDisposable method

		#region Public methods

		/// <summary>
		/// Установить текст статуса
		/// </summary>
		/// <param name="statusText">Текст</param>
		public void SetStatusText(string statusText)
		{
			Invoking.BeginInvokeIfRequired(() => { LbStatus.Text = statusText; });
		}

		/// <summary>
		/// Установить прогресс уведомления
		/// </summary>
		/// <param name="percentageValue">Значение в процентах</param>
		public void SetProgress(double percentageValue)
		{
			Invoking.BeginInvokeIfRequired(() => { TbProgress.Value = percentageValue; });
		}

		/// <summary>
		/// Получить текущий прогресс уведомления
		/// </summary>
		/// <returns>Значение активного прогресса</returns>
		public int CurrentProgress()
		{
			int progress = 0;
			Invoking.InvokeIfRequired(() => { progress = (int)TbProgress.Value; });

			return progress;
		}

		/// <summary>
		/// Функция фоновой задачи, выполняет переданную асинхронную задачу и отслеживает прерывание потока
		/// </summary>
		private void WorkFunc()
		{
			try
			{
				var action = _actionToDo;
				if (action != null)
				{
					_result = action.Invoke(this);
				}
			}
			catch (Exception exception)
			{
				// Abort and interrupt come from Run restarting the dialog, not from the action, so
				// they are not rethrown to the caller.
				if (!(exception is ThreadAbortException) && !(exception is ThreadInterruptedException))
				{
					_actionException = exception;
				}
			}
			finally
			{
				// Always set, even on failure, or the modal window would never close.
				_waitEvent.Set();
			}
		}

		/// <summary>
		/// Результат работы метода.
		/// </summary>
		public object Result { get { return _result; } }

		/// <summary>
		/// Calling the base ShowDialog would block with no job running and nothing to close the
		/// window.
		/// </summary>
		[Obsolete("Don't use directly")]
		public new bool? ShowDialog()
		{
			throw new Exception("Use Run instead");
		}

		private void OnActivated(object sender, EventArgs arg)
		{
			AncestorHelper.BringWindowToForeground(this);
		}

		/// <summary>
		/// Запуск диалога в отдельном потоке. Требуется метод действия, запускаемый асинхронно.
		/// </summary>
		public void Run()
		{
			// A second Run aborts the previous job thread; its result and error are discarded.
			if (_backgroundThread != null)
			{
				_backgroundThread.Abort();
				_backgroundThread = null;
			}

			_result = null;
			_actionException = null;

			if (Owner == null)
			{
				WindowStartupLocation = WindowStartupLocation.CenterScreen;
			}

			_waitEvent.Reset();

			_backgroundThread = (new Thread(WorkFunc) { IsBackground = true, Name = "WaitDialogThread" });
			_backgroundThread.Start();

			// Returns true if the action finishes within the wait time; then no window is shown at
			// all.
			if (!_waitEvent.WaitOne(_waitTimeMs))
			{
				// Without a WPF application there is no dispatcher to drive the modal loop, so Run
				// only waits for the thread.
				if (Application.Current != null)
				{
					// Polls every 4 ms on the UI dispatcher because the worker cannot close the
					// window from its own thread.
					_checkTimer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromMilliseconds(4), Gardalor.SDKCommon.DefaultPluginDispatcherPriority,
					(s, a) =>
					{
						try
						{
							// Waiting for Visible keeps Close from running before ShowDialog has
							// opened the window.
							if (Visibility == Visibility.Visible && _waitEvent.WaitOne(1))
							{
								(s as System.Windows.Threading.DispatcherTimer).Stop();
								Close();
							}
						}
						catch (Exception exception)
						{
							throw new GUISDKException("Error in wait dialog control.", exception);
						}
					},
					Application.Current.Dispatcher);

					base.ShowDialog();
				}
			}
			// After the window closes the event is set, so this join only waits for the thread to
			// exit.
			if (_backgroundThread.IsAlive)
			{
				_backgroundThread.Join();
			}

			_backgroundThread = null;

			if (_actionException != null)
			{
				// The action's exception is rethrown on the calling thread once the dialog is
				// gone.
				throw _actionException;
			}
		}

		/// <summary>
		/// Запуск диалога
		/// </summary>
		public void RunWithoutTask()
		{
			if (_backgroundThread != null)
			{
				_backgroundThread.Abort();
				_backgroundThread = null;
			}

			_result = null;
			_actionException = null;
			if (Owner == null)
			{
				WindowStartupLocation = WindowStartupLocation.CenterScreen;
			}
			if (Owner != null)
            {
				// Disabling the owner imitates modality, since Show does not block.
				Owner.IsEnabled = false;
			}
            Topmost = true;
            Show();
        }

		/// <summary>
		/// Закрытие окна
		/// </summary>
		public void CloseDialog()
		{
			if (Owner != null)
            {
				Owner.IsEnabled = true;
				Owner.Effect = null;
				// Owner is cleared so a later Run centres on screen rather than on a window
				// already re-enabled.
				Owner = null;
			}
            Topmost = false;
            Close();
        }

		/// <summary>
		/// Скрытие диалога
		/// </summary>
		public void HideDialog()
		{
			Hide();
			if (Owner != null)
            {
				Owner.IsEnabled = true;
				Owner.Effect = null;
			}
        }

		#endregion Public methods
	}
}
