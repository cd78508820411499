/*
 * Searches TreeViewModel nodes by name, using a root getter and a tree supplied by Initialize.
 * Find hides all nodes, then shows each node whose name contains the text ignoring case, along
 * with its ancestors. It highlights the matched text and expands the tree. Clear shows all nodes
 * again and removes the highlights. Enter maps to Find and Escape to Clear.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GUISDK.Controls.Trees
{
    internal partial class SearchControl
    {
        private Func<TreeViewModel> _getRootTreeViewModel;
        private ExtendedTree _tree;

        public SearchControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Must be called before searching. Until it is, Find does nothing and Clear only empties
        /// the text.
        /// </summary>
        public void Initialize(Func<TreeViewModel> getRootTreeViewModel, ExtendedTree tree)
        {
            _getRootTreeViewModel = getRootTreeViewModel;
            _tree = tree;
        }

        private void Find_OnClick(object sender, RoutedEventArgs e)
        {
            if (_getRootTreeViewModel == null)
            {
                return;
            }
            // Hiding everything first means only matches and their ancestors end up visible.
            _getRootTreeViewModel().ApplyPropertyOnNodes(item => { item.IsVisible = false; }, false);
            FilterByName();            
        }

        private void FilterByName()
        {
            var allNodes = _getRootTreeViewModel();
            foreach (var treeNode in allNodes.GetAllNodes(true, false))
            {
                // The comparison is case-insensitive because both the name and the text are
                // lowercased.
                if (treeNode.Name == null || !treeNode.Name.ToLowerInvariant().Contains(SearchedText.InputText.ToLowerInvariant()))
                {
                    continue;
                }
                // Walks the nodes again and acts only on the node that matched.
                allNodes.ApplyPropertyOnNodes(item =>
                {
                    if (item == treeNode)
                    {
                        treeNode.IsVisible = true;
                        treeNode.FillSearchedTextInName(SearchedText.InputText.ToLowerInvariant());
                        // Makes each ancestor visible so a match stays reachable. A match three
                        // levels deep makes its parent, grandparent and root visible.
                        for (TreeViewModel parent = treeNode; parent.Parent != null; parent = parent.Parent)
                        {
                            parent.Parent.IsVisible = true;
                        }
                    }
                }, false);
            }
            // _tree is set together with the root getter in Initialize, which the guard in Find
            // relies on.
            _tree.ExpandAllTree(true);
        }

        private void Clear_OnClick(object sender, RoutedEventArgs e)
        {
            SearchedText.GetTextBox().Text = string.Empty;
            if (_getRootTreeViewModel == null)
            {
                return;
            }
            // Showing every node and passing an empty string undoes both the hiding and the
            // highlighting done by Find.
            _getRootTreeViewModel().ApplyPropertyOnNodes(item =>
            {
                item.IsVisible = true;
                item.FillSearchedTextInName(string.Empty);
            }, false);            
        }

        private void SearchControl_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Find_OnClick(null, null);
            }
            else if (e.Key == Key.Escape)
            {
                Clear_OnClick(null, null);
            }
        }
    }
}
