using System;
using System.Windows;
using System.Windows.Media;

namespace GUISDK.Plugins
{
    /// <summary>
    /// Сведения о результате работы диалогового окна
    /// </summary>
    public class DialogEventArgs : EventArgs
    {
        /// <summary>
        /// Результат окна взаимодействия с пользователем.
        /// </summary>
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// Выбранный цвет.
        /// </summary>
        public SolidColorBrush SelectedColor { get; set; }

    }
}
