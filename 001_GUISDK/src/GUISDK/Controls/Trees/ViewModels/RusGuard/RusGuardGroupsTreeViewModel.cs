/*
 * A checkable node for the groups tree, tagged with an item type and an optional Id, or built as a
 * header. Its properties have private setters, so a node's kind and identity are fixed at
 * construction.
 */
using System;
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;

namespace GUISDK.Controls.Trees.ViewModels.RusGuard
{
    public class RusGuardGroupsTreeViewModel : CheckableTreeViewModel 
    {
        /// <summary>
        /// Regular entry: the caller chooses the item type, and the Id falls back to Guid.Empty
        /// when it is left out.
        /// </summary>
        public RusGuardGroupsTreeViewModel(
            string name,
            RusGuardGroupsTreeItemType type,
            Guid id = default(Guid)):base(TreeItemType.None)
        {
            Name = name;
            ItemType    = type;
            Id          = id;
        }
        /// <summary>
        /// Header entry: it is always given ItemType Other and IsHeader true, and no Id is
        /// assigned.
        /// </summary>
        public RusGuardGroupsTreeViewModel(string name):base(TreeItemType.None)
        {
            Name        = name;
            ItemType    = RusGuardGroupsTreeItemType.Other;
            IsHeader    = true;
        }
        /// <summary>
        /// Признак заголовка группы
        /// </summary>
        public bool IsHeader
        {
            get { return NotifyPropertyGet(() => IsHeader); }
            private set { NotifyPropertySet(() => IsHeader, value); }
        }
        /// <summary>
        /// Идентификатор сущности
        /// </summary>
        public Guid Id
        {
            get { return NotifyPropertyGet(() => Id); }
            private set { NotifyPropertySet(() => Id, value); }
        }
        /// <summary>
        /// Тип элемента дерева
        /// </summary>
        public RusGuardGroupsTreeItemType ItemType
        {
            get { return NotifyPropertyGet(() => ItemType); }
            private set { NotifyPropertySet(() => ItemType, value); }
        }

    }
}
