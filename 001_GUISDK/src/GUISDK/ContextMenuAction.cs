/*
 * Context menu commands that a handler can switch on. Custom is 0, so an uninitialised
 * ContextMenuAction reads as Custom, and the other values follow declaration order.
 */
namespace GUISDK
{
    public enum ContextMenuAction
    {
        Custom,
        Copy,
        Delete,
        Save,
        Load,
        Rename,
        MakeMain,
        Edit,
        Add,
        Paste,
        Cut,
        CopyForPaste,
        MoveDown,
        MoveUp,
        AddObject,
        AddChannel,
        Expand,
        Collapse,
        PowerOn,
        PowerOff,
        Logout,
        CopyRtspMainLink,
        CopyRtspAltLink,
        CopyRtspSecondAltLink,
        CopyRtspThirdAltLink,
        UseCameraAsTemplate
    }
}
