/*
 * Tree contract exposing checked and total leaf counts, checked elements, the root node and an
 * initialization event.
 */
using System;
using System.Collections.Generic;

namespace GUISDK
{
    public interface IExtendedTabbedTree
    {
        event Action TreeInitialized;
        int GetCheckedLeafsCount();
        TreeViewModel RootNode { get; }
        int AllLeafsCount();
        List<CheckableTreeViewModel> GetCheckedElements();
    }
}
