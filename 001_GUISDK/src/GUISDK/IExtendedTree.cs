/*
 * Tree contract for rebuilding the root collection and for selecting and expanding nodes;
 * selecting scrolls by default.
 */
namespace GUISDK
{
    public interface IExtendedTree
    {
        TreeNodeCollection Collection { get; }
        void ReCreateRootCollection();
        void SetSelectedNode(TreeViewModel node, bool scrollToSelection = true);
        void ExpandAllTree(bool isExpanded);
        void AfterInitializeTree();
    }
}
