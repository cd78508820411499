/*
 * A tree node of type Io that wraps an arbitrary content object. It can turn that content into a
 * drag-and-drop item when the content describes an object or channel.
 */
using System.Linq.Expressions;
using System.Windows.Controls;
using Gardalor;
using GUISDK.Helpers;

namespace GUISDK.Controls.Trees.ViewModels.Gis
{
    public class IoTreeNodeViewModel : TreeViewModel
    {
        // ReSharper disable once InconsistentNaming
        public readonly object IoTreeViewModelContent;

        public IoTreeNodeViewModel(object ioTreeViewModelContent) : base(TreeItemType.Io)
        {
            IoTreeViewModelContent = ioTreeViewModelContent;
        }
       
        /// <summary>
        /// The argument is only checked for null; the item is built from this node's own content.
        /// Null is returned if the argument is null or the content is not an
        /// ISecObjectOrChanelDescription. The Id is used both as the item's Id and, as text, for
        /// its visible content.
        /// </summary>
        public IoDragAndDropableItem GetItem(IoTreeNodeViewModel treeViewModel)
        {
            if (treeViewModel == null)
                return null;
            var ioObjectChanelDecription = IoTreeViewModelContent as ISecObjectOrChanelDescription;
            if (ioObjectChanelDecription == null)
                return null;
            var ioObjectOrChanelDescription = ioObjectChanelDecription;

            return new IoDragAndDropableItem
            {
                Id = ioObjectOrChanelDescription.Id,
                Content = new TextBlock {Text = ioObjectOrChanelDescription.Id.ToString()},
                IoTreeViewModelContent = IoTreeViewModelContent
            };
        }
    }
}
