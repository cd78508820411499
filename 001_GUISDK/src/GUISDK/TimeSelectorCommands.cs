using System.Windows.Input;

namespace GUISDK
{
    /// <summary>
    /// Step the focused number of a date or time entry up or down; DateTextSelector handles them.
    /// </summary>
    public static class TimeSelectorCommands
    {
        public static readonly RoutedCommand IncreaseTimeCommand = new RoutedCommand("IncreaseTime", typeof(TimeSelectorCommands));

        public static readonly RoutedCommand DecreaseTimeCommand = new RoutedCommand("DecreaseTime", typeof(TimeSelectorCommands));
    }
}
