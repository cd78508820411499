/*
 * Declares a read/write selection flag for objects that can be selected.
 */
using ClientDataCore;
using GUISDK.Commands;

namespace GUISDK.Commands
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
