/*
 * Base node of the channel tree: a TreeViewModel tied to the object-or-channel description it was
 * built from, which also gets a fresh content model when constructed.
 */
using Gardalor;

namespace GUISDK.Trees
{
    /// <summary>
    /// Узел дерева каналов
    /// </summary>
    public class ChannelsTreeNode : TreeViewModel
    {
        /// <summary>
        /// Описание текущего объекта
        /// </summary>
        public ISecObjectOrChanelDescription BaseDescription { get; private set; }

        public ChannelsTreeNode(ISecObjectOrChanelDescription nodeDescription, TreeNodeCollection nodeCollection) :
            base(nodeCollection)
        {
            ModelContent = new TreeViewModelContent();
            BaseDescription = nodeDescription;
        }
    }
}
