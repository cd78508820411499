/*
 * Query and bulk-update helpers over a TreeViewModel hierarchy, each walking Children by index up
 * to ChildCount. Most are recursive depth-first walks. Some collect the nodes that match a
 * predicate; others gather leaves or branches, count checked leaves or push expansion state.
 * GetNodeAtFlatIndex maps a row in the visible, flattened tree back to a node, using visible
 * descendant counts and the list of expanded children. Collectors built on UpdateAllNodes skip any
 * node whose IsRoot is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GUISDK.Controls.Trees;
using GUISDK.Trees;

namespace GUISDK
{
  public static class TreeViewModelExtensions
  {
    public static void FillSearchedTextInName(this TreeViewModel currenTreeViewModel, string searchedText)
    {
      currenTreeViewModel.SearchedText = searchedText;
    }

    /// <summary>
    /// Post-order: every child subtree is processed before the node itself. With onlyLeafs set, the
    /// action runs only on nodes without children.
    /// </summary>
    public static void ApplyPropertyOnNodes(this TreeViewModel currenTreeViewModel, Action<TreeViewModel> action, bool onlyLeafs = false)
    {
      if (currenTreeViewModel.Children != null)
      {
        for (int i = 0; i < currenTreeViewModel.ChildCount; i++)
        {
          currenTreeViewModel.Children[i].ApplyPropertyOnNodes(action, onlyLeafs);
        }
      }
      if (!onlyLeafs || currenTreeViewModel.Children == null || currenTreeViewModel.ChildCount == 0) action(currenTreeViewModel);
    }

    public static void SetNodesIsCheckedByPredicate(this TreeViewModel currenTreeViewModel, Func<TreeViewModel, bool> predicate)
    {
      currenTreeViewModel.ApplyPropertyOnNodes(item =>
      {
        // Only ever sets true; nodes failing the predicate keep their current state.
        if(predicate(item)) item.IsChecked = true;
      });
    }

    public static List<TreeViewModel> GetNodesWithSelectedName(this TreeViewModel currenTreeViewModel)
    {
      return currenTreeViewModel.GetNodesByPredicate(node => node.IsSelectedInEditor);
    }

    /// <summary>
    /// Pre-order, visiting the node before its children. With returnOnlyFirst, the walk stops at
    /// the first match and the list holds at most one node.
    /// </summary>
    public static List<TreeViewModel> GetNodesByPredicate(this TreeViewModel currenTreeViewModel, Func<TreeViewModel, bool> predicate, bool returnOnlyFirst = false)
    {
      var listResult = new List<TreeViewModel>();
      if(predicate(currenTreeViewModel))
      {
        listResult.Add(currenTreeViewModel);
        if (returnOnlyFirst) return listResult;
      }
      if (currenTreeViewModel.Children != null)
      {
        for (int i = 0; i < currenTreeViewModel.ChildCount; i++)
        {
          listResult.AddRange(currenTreeViewModel.Children[i].GetNodesByPredicate(predicate, returnOnlyFirst));
          if (returnOnlyFirst && listResult.Count > 0) return listResult;
        }
      }

      return listResult;
    }

    public static TreeViewModel GetNodeAtFlatIndex(this TreeViewModel currenTreeViewModel,int findIdx, int searchIdx)
    {
      if(findIdx < searchIdx)
        return null; // findIdx before this node

      int vc = searchIdx;

      // A root takes no row itself, so its children start at searchIdx; a non-root occupies
      // searchIdx, and its children start one row later.
      if(currenTreeViewModel.IsRoot)
      {
        if(findIdx >= currenTreeViewModel.VisibleDescendantCount)
          return null; // findIdx past this node
      }
      else
      {
        if (vc == findIdx)
          return currenTreeViewModel;
        int vdc = 1 + (currenTreeViewModel.IsExpanded ? currenTreeViewModel.VisibleDescendantCount : 0);
        if (findIdx > vc + vdc)
          return null; // findIdx past this node

        vc += 1;
      }

      if(currenTreeViewModel.Children == null)
        return null;

      if(currenTreeViewModel.Children.ExpandedChildren != null)
      {
        foreach (var child in currenTreeViewModel.Children.ExpandedChildren)
        {
          // The child's row is vc plus its sibling index, because each earlier sibling takes one
          // row and the rows of earlier expanded children have already been added to vc.
          int cl = vc + child.SiblingIndex;
          if(cl >= findIdx)
          {
            // node is in previous children nodes
            int idx = findIdx - vc;
            if (idx < 0)
              idx = 0;

            return currenTreeViewModel.Children[idx];
          }

          // Searches inside the expanded child; if the target lies beyond that child, the child's
          // visible descendants are added to vc.
          TreeViewModel result = GetNodeAtFlatIndex(child,findIdx, cl);
          if (result != null)
            return result;
          vc += child.VisibleDescendantCount;
        }
      }

      // Rows left after the last expanded child map directly to children by index; an out-of-range
      // index gives null.
      int i = findIdx - vc; // node is in next children nodes

      if (i < 0 || i >= currenTreeViewModel.ChildCount)
        return null;

      return currenTreeViewModel.Children[i];
    }

    public static TreeViewModel GetNodeById(this TreeViewModel currenTreeViewModel, Guid searchedId)
    {
      var tmp = currenTreeViewModel.GetNodesByPredicate(node =>
      {
        var castResult = node as ChannelsTreeNode;
        return (castResult != null && castResult.BaseDescription.Id == searchedId);
      });
      // Zero matches and more than one match both give null.
      if (tmp != null && tmp.Count == 1)
        return tmp.First();

      return null;
    }

    public static int GetCountOfCheckedLeafs(this TreeViewModel currenTreeViewModel)
    {
      int res = 0;
      if (currenTreeViewModel.ChildCount == 0)
      {
        // A leaf counts as 1 only when IsChecked is true; a branch sums its leaves and ignores its
        // own state.
        return (currenTreeViewModel.IsChecked == null || currenTreeViewModel.IsChecked == false)
          ? 0
          : 1;
      }
      for (int i = 0; i < currenTreeViewModel.ChildCount; i++)
      {
        res += currenTreeViewModel.Children[i].GetCountOfCheckedLeafs();
      }
      return res;
    }

    public static List<TreeViewModel> SearchItems(this TreeViewModel currenTreeViewModel,
      Tree.TreeViewModelSearchParams searchParams)
    {
      return currenTreeViewModel.GetNodesByPredicate(node => node.IsMatchForSearch(searchParams));
    }

    public static List<TreeViewModel> GetAllNodes(this TreeViewModel currenTreeViewModel, bool exceptSelf = true, bool onlyLeafs = false)
    {
      List<TreeViewModel> returnedValue = new List<TreeViewModel>();
      currenTreeViewModel.UpdateAllNodes(returnedValue, onlyLeafs);
      // Removes the starting node if it was added, which happens only when it is not a root.
      if (exceptSelf) returnedValue.Remove(currenTreeViewModel);
      return returnedValue;
    }

    public static int GetCountOfLeafs(this TreeViewModel currenTreeViewModel)
    {
      var arrayTmp = new List<TreeViewModel>();
      // Uses the default onlyLeafs of true, so this counts leaves only, never the root.
      currenTreeViewModel.UpdateAllNodes(arrayTmp);
      return arrayTmp.Count;
    }

    public static List<TreeViewModel> GetAllLeafs(this TreeViewModel currenTreeViewModel)
    {
      var arrayTmp = new List<TreeViewModel>();
      currenTreeViewModel.UpdateAllNodes(arrayTmp);
      return arrayTmp;
    }

    public static List<TreeViewModel> GetCheckedLeafs(this TreeViewModel currenTreeViewModel)
    {
      var returnedValue = new List<TreeViewModel>();
      currenTreeViewModel.UpdateCheckedLeafs(returnedValue);
      return returnedValue;
    }

    public static void GetBranchesQueueStartingFromBottomLevel(this TreeViewModel currenTreeViewModel, Queue<TreeViewModel> returnedValue)
    {
      if (currenTreeViewModel.Children == null) return;
      for (int i = 0; i < currenTreeViewModel.ChildCount; i++)
      {
        currenTreeViewModel.Children[i].GetBranchesQueueStartingFromBottomLevel(returnedValue);
      }
      // Enqueued after all its descendants, so every branch leaves the queue after its child
      // branches; leaves are never queued.
      if(currenTreeViewModel.ChildCount > 0) returnedValue.Enqueue(currenTreeViewModel);
    }

    private static void UpdateCheckedLeafs(this TreeViewModel currenTreeViewModel, List<TreeViewModel> returnedValue)
    {
      if (currenTreeViewModel.ChildCount == 0)
      {
        if (currenTreeViewModel.IsChecked != null && currenTreeViewModel.IsChecked == true)
          returnedValue.Add(currenTreeViewModel);
      }
      for (int i = 0; i < currenTreeViewModel.ChildCount; i++)
      {
        currenTreeViewModel.Children[i].UpdateCheckedLeafs(returnedValue);
      }
    }

    private static void UpdateAllNodes(this TreeViewModel currenTreeViewModel, List<TreeViewModel> returnedValue, bool onlyLeafs = true)
    {
      // With onlyLeafs set, a node is added only when it has no children; a root is never added.
      var addToList = !(onlyLeafs) || (currenTreeViewModel.Children == null || currenTreeViewModel.ChildCount == 0);
      if (!currenTreeViewModel.IsRoot && addToList) returnedValue.Add(currenTreeViewModel);
      for (int i = 0; i < currenTreeViewModel.ChildCount; i++)
        currenTreeViewModel.Children[i].UpdateAllNodes(returnedValue, onlyLeafs);
    }

    public static void SetExpandRecursiveFromParent(this TreeViewModel node, bool expanded)
    {
      // A node that cannot expand ends the walk, so its descendants are left as they are.
      if (!node.IsExpandable) return;

      if (!expanded)
      {
        // collapse the node only if it's not root-level or if it's
        // root-level and is not the one and only root node
        if (!node.IsRoot && (!node.Parent.IsRoot || node.Parent.ChildCount > 1))
          node.IsExpanded = false;
      }
      else
      {
        // always expand if we're expanding
        if(node.IsVisible) node.IsExpanded = true;
      }

      // Only realized children are visited, so unrealized subtrees keep their state.
      if(node.Children == null || node.Children.RealizedChildren == null) return;
      if(node.Children.RealizedChildren != null)
      {
        foreach(TreeViewModel child in node.Children.RealizedChildren)
          child.SetExpandRecursiveFromParent(expanded);
      }
    }

    public static void SetExpandRecursive(this TreeViewModel node, bool expanded)
    {
      Stack walk = new Stack();
      // Collects every ancestor, nearest first, so the pops below run from the topmost ancestor
      // downward; the node itself is not changed.
      for(TreeViewModel tmp = node.Parent;tmp != null;tmp = tmp.Parent)
        walk.Push(tmp);

      while(walk.Count > 0)
      {
        TreeViewModel tvm = walk.Pop() as TreeViewModel;
        if(tvm.IsExpandable)
          tvm.IsExpanded = expanded;
      }
    }
  }
}
