/*
 * A drag-and-drop item that also carries the content object of the tree node it was built from.
 */
using System.Windows.Controls;
using Gardalor;
using GUISDK.DragAndDrop;

namespace GUISDK.Controls.Trees.ViewModels.Gis
{
    public class IoDragAndDropableItem : DragAndDropableItem
    {
        public object IoTreeViewModelContent { get; set; }
    }
}
