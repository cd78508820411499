/*
 * Option flags for a channels tree; only IsCheckable is on by default.
 */
namespace GUISDK.Trees
{
    public class ChannelsTreeParams
    {
        public bool IsCheckable = true;
        public bool IsEditable = false;
        public bool IsClickableChannels = false;
        public bool IsClickableObjects = false;
        public bool IsUserRigthsEditable = false;
    }
}
