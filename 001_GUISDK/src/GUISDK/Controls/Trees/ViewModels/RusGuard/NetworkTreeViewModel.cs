/*
 * A checkable network tree node that is either a regular entry, which has an Id and a driver flag,
 * or a header, which has only a name. All three properties have private setters, so each value is
 * fixed by the constructor that built the node.
 */
using System;
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;

namespace GUISDK.Controls.Trees.ViewModels.RusGuard
{
    public class NetworkTreeViewModel : CheckableTreeViewModel
    {
        /// <summary>
        /// Regular entry: the Id is optional and falls back to Guid.Empty when it is left out.
        /// </summary>
        public NetworkTreeViewModel(string name, bool isDriver, Guid id = default(Guid))
            :base(TreeItemType.None)
        {
            Id          = id;
            Name        = name;
            IsDriver    = isDriver;
        }
        /// <summary>
        /// Header entry: only the name and IsHeader are assigned, and Id and IsDriver are not set.
        /// </summary>
        public NetworkTreeViewModel(string name)
            :base(TreeItemType.None)
        {
            Name        = name;
            IsHeader    = true;
        }
        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public Guid Id
        {
            get { return NotifyPropertyGet(() => Id); }
            private set { NotifyPropertySet(() => Id, value); }
        }
        /// <summary>
        /// Признак, что объект является заголовком
        /// </summary>
        public bool IsHeader
        {
            get { return NotifyPropertyGet(() => IsHeader); }
            private set { NotifyPropertySet(() => IsHeader, value); }
        }
        /// <summary>
        /// Признак, что объект является драйвером
        /// </summary>
        public bool IsDriver
        {
            get { return NotifyPropertyGet(() => IsDriver); }
            private set { NotifyPropertySet(() => IsDriver, value); }
        }
    }
}
