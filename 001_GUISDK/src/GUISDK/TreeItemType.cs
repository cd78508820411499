/*
 * Kinds of tree item, from Channel (0) to None (19), so default(TreeItemType) is Channel.
 */
namespace GUISDK
{
    public enum TreeItemType
    {
        Channel,
        Io,
        Object,
        EventSubClass,
        Initiator,
        Categories,
        Monitor,
        Zone,
        Info,
        Alarm,
        Error,
        Plan,
        Rights,
        User,
        AdUser,
        UnionUser,
        UserGroup,
        View,
        Analytic,
        None
    }
}
