/*
 * Message box kinds: Info (0, the default), Warning and Question.
 */
using System.Windows;

namespace GUISDK.Controls
{
    public enum MessageBoxType
    {
        Info,
        Warning,
        Question
    }
}
