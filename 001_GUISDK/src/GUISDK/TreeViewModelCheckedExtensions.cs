/*
 * Keeps tri-state check marks consistent across a tree. Setting a node pushes a definite value
 * down to all its descendants, then recomputes each ancestor from its children, up to the root.
 * Every IsChecked assignment here sits between calls to EnableSetIsCheckedProperty with false and
 * with true.
 */
namespace GUISDK
{
  public static class TreeViewModelCheckedExtensions
  {
    public static void SetAllIsChecked(this TreeViewModel currenTreeViewModel, bool isChecked)
    {
      currenTreeViewModel.SetIsChecked(isChecked, true, true, true);
    }

    public static void SetIsChecked(this TreeViewModel currenTreeViewModel, bool? value, bool updateChildren, bool updateParent,
      bool needCurUpdate)
    {
      if (needCurUpdate)
      {
        currenTreeViewModel.EnableSetIsCheckedProperty(false);
        currenTreeViewModel.IsChecked = value;
        currenTreeViewModel.EnableSetIsCheckedProperty(true);
      }

      // A null value is not pushed down. Children are called with updateParent false, so the
      // ancestors are recomputed only once, starting from this level.
      if (updateChildren && value.HasValue && currenTreeViewModel.Children != null)
      {
        for (var i = 0; i < currenTreeViewModel.ChildCount; i++)
          currenTreeViewModel.Children[i].SetIsChecked(value, true, false, true);
      }

      if (updateParent)
      {
        var parent = currenTreeViewModel.Parent;
        if (parent != null)
          parent.VerifyCheckedState();
      }

      currenTreeViewModel.RaiseCheckedStateChanged();
      // Only a call that updates both directions, as SetAllIsChecked does, raises the tree-wide
      // event.
      if (updateChildren && updateParent) currenTreeViewModel.RaiseTreeCheckedStateChanged();
    }

    public static void VerifyCheckedState(this TreeViewModel currenTreeViewModel, bool verifyParentCheckState = true)
    {
      bool? value = null;
      // The result is the value shared by all children, or null once two differ: true, true, false
      // gives null. A node with no children also gets null.
      for (var i = 0; i < currenTreeViewModel.ChildCount; i++)
      {
        bool? childValue = currenTreeViewModel.Children[i].IsChecked;
        if (i == 0)
          value = childValue;
        else if (value != childValue)
        {
          value = null;
          break;
        }
      }

      currenTreeViewModel.EnableSetIsCheckedProperty(false);

      currenTreeViewModel.IsChecked = value;

      currenTreeViewModel.EnableSetIsCheckedProperty(true);

      if (verifyParentCheckState)
        currenTreeViewModel.SetIsChecked(value, false, true, false);
    }
  }
}
