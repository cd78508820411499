/*
 * Kinds of node in a group tree: group, all employees, or other.
 */
namespace GUISDK.Controls.Trees.ViewModels.RusGuard
{
    public enum RusGuardGroupsTreeItemType
    {
        Group,
        AllEmployees, 
        Other
    }
}
