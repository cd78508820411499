/*
 * A checkable tree node with a text label and a vector icon. The icon is Geometry.Empty unless an
 * icon name is given.
 */
using System.Windows.Media;
using GUISDK.Themes;

namespace GUISDK.Controls.Trees.ViewModels.TreeViewModels
{
    public class CheckableTreeViewModelWithIcon : CheckableTreeViewModel
    {
        public CheckableTreeViewModelWithIcon(string textContent):base(TreeItemType.None)
        {
            Name = textContent;
            IconGeometry = Geometry.Empty;
        }
        /// <summary>
        /// Chaining to the text constructor first sets Geometry.Empty, then replaces it with the
        /// geometry that PathIconDictionary returns for iconName.
        /// </summary>
        public CheckableTreeViewModelWithIcon(string textContent, string iconName):this(textContent)
        {
           IconGeometry = PathIconDictionary.GetTemplateByName(iconName);
        }
        public Geometry IconGeometry { get; }
    }
}
