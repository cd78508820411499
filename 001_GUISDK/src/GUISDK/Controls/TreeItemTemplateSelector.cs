using Gardalor.Map;
using GUISDK;
using GUISDK.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace GUISDK.Controls
{
    /// <summary>
    /// Implements template selector for tree items.
    /// </summary>
    public class TreeItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// общий шаблон для элементов дерева
        /// </summary>
        public DataTemplate CommonItemTemplate { get; set; }

        /// <summary>
        /// специальный шаблон для элемента дерева каналов
        /// </summary>
        public DataTemplate TreeChannelDataTemplate { get; set; }

        /// <summary>
        /// Selects data template for object.
        /// </summary>
        /// <param name="item">Dependable object.</param>
        /// <param name="container">Target container.</param>
        /// <returns>Returns template for tree element.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (container != null)
            {
                // Template choice depends on the enclosing ExtendedTree; outside one the common
                // template is used.
                ExtendedTree tree = AncestorHelper.FindVisualParent<ExtendedTree>(container);

                if (tree == null)
                {
                    return this.CommonItemTemplate;
                }

                bool showCameraIp = tree.ShowIpInTree;

                TreeViewModel viewModel = item as TreeViewModel;

                // The channel template is used only for camera items, and only when the tree is
                // set to show IP addresses.
                if (showCameraIp && viewModel != null && viewModel.TreeItemType ==  TreeObjectType.Camera)
                {
                    return this.TreeChannelDataTemplate;
                }
            }

            // A null container also falls back to the common template.
            return this.CommonItemTemplate;
        }
    }
}
