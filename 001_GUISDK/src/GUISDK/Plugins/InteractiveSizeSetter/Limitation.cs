/*
 * Marks whether a size limit is the minimum or the maximum.
 */
using GUISDK.Commands;
using System.Windows;

namespace GUISDK.Plugins.InteractiveSizeSetter
{
    public enum Limitation
    {
        Minimum,
        Maximum
    }
}
