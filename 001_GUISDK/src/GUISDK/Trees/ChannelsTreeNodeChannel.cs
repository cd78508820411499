/*
 * Tree node for a single channel. It keeps the channel description and builds its side content
 * lazily on first read of AditionalContent: a ChannelsNodeContent with optional IP text and
 * feature icons. The edit-rights button is shown only while the node is selected and rights are
 * editable. Elements added through AddAditionalContent go into the live content and a remembered
 * list. Searches can also match the IP. Dispose detaches handlers and drops the content, with
 * _disposeStarted keeping the getter from recreating it meanwhile.
 */
using Gardalor;
using GUISDK.Controls.Trees.Tree;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace GUISDK.Trees
{
    /// <summary>
    /// Узел дерева представляющий в себе канал
    /// </summary>
    public class ChannelsTreeNodeChannel : ChannelsTreeNode
    {
        /// <summary>
        /// Every element passed to AddAditionalContent. CurrentAditionalContent wraps this live
        /// list, so later additions show through it.
        /// </summary>
        private readonly List<UIElement> _aditionalContentList = new List<UIElement>();
        /// <summary>
        /// Runs each time the content is created anew, including after RefreshVisualState clears
        /// it. A caller can use it to restore its elements.
        /// </summary>
        private Action _actionOnAditionalContentInitialize;

        public event Action<ChannelsTreeNodeChannel> EditUserRightsClick;

        public IChannelDescription Description { get; }

        public ReadOnlyCollection<UIElement> CurrentAditionalContent
        {
            get
            {
                return new ReadOnlyCollection<UIElement>(_aditionalContentList);
            }
        }

        /// <summary>
        /// Показывать ли IP адрес в дереве
        /// </summary>
        public bool ShowIp { get; set; }

        public override UIElement AditionalContent
        {
            get
            {
                // The content is created only when none exists and no Dispose is in progress.
                // ShowIp is read at this point, so later changes to it take effect only after the
                // content is recreated.
                if (_aditionalContent == null && !_disposeStarted)
                {
                    string ipAndPort = string.Empty;
                    if (ShowIp)
                    {
                        ipAndPort = Description.Ip;
                    }

                    _aditionalContent = new ChannelsNodeContent
                    {
                        IpAndPort = ipAndPort,
                        IsSoundIcon = Description.IsSoundOn,
                        IsPTZIcon = Description.IsPTZ,
                        IsInteractiveSearchIcon = Description.IsInteractiveSearchEnabled,
                        IsTransmitSoundIcon = Description.IsTransmitSoundOn,
                        IsFaceDetector = Description.IsFaceDetectorEnabled,
                        EditUserRightsButtonVisible = false
                    };

                    ((ChannelsNodeContent)_aditionalContent).EditUserRightsClick += OnEditUserRightsClick;
                    // The node's selection now drives the button, and the immediate call syncs the
                    // button with the current selection state.
                    SelectionChanged += OnSelectionChanged;
                    OnSelectionChanged(this, IsSelectedInEditor);

                    // Runs last, after the content and its handlers exist.
                    _actionOnAditionalContentInitialize?.Invoke();
                }

                return _aditionalContent;
            }
            set
            {
                if (_aditionalContent == value)
                {
                    return;
                }

                // Only ChannelsNodeContent or null is accepted; any other UIElement fails the
                // cast. Assigning the same reference skips the change notification.
                _aditionalContent = (ChannelsNodeContent)value;
                OnPropertyChanged(nameof(AditionalContent));
            }
        }

        public ChannelsTreeNodeChannel(IChannelDescription nodeDescription, TreeNodeCollection nodeCollection) : base(nodeDescription, nodeCollection)
        {
            Description = nodeDescription;
            Name = nodeDescription.Name;
            IconPath = nodeDescription.IsDisabled ? ChannelsTreeResources.GetDisabledChannelIcon() : ChannelsTreeResources.GetChannelIcon();
            ShowIp = false;
        }

        /// <summary>
        /// Обновить состояние контрола
        /// </summary>
        public void RefreshVisualState()
        {
            // Recomputes the icon from the description. Clearing the content makes the next read
            // rebuild it from current description values, and only the initialize action can
            // restore earlier added elements.
            IconPath = Description.IsDisabled ? ChannelsTreeResources.GetDisabledChannelIcon() : ChannelsTreeResources.GetChannelIcon();
            AditionalContent = null;
        }

        public override void Dispose()
        {
            base.Dispose();
            // The flag is set before the content is cleared, so a read triggered by the change
            // notification does not rebuild it. It is reset afterwards so later reads can build
            // content again.
            _disposeStarted = true;
            _aditionalContentList.Clear();
            ChannelsNodeContent tmpContent = _aditionalContent as ChannelsNodeContent;
            if (tmpContent != null)
            {
                tmpContent.EditUserRightsClick -= OnEditUserRightsClick;
            }
            SelectionChanged -= OnSelectionChanged;
            AditionalContent = null;
            _disposeStarted = false;
        }

        public override bool IsMatchForSearch(TreeViewModelSearchParams searchParams)
        {
            // A base match wins. Otherwise, with SearchByIp set, the lowercased IP is searched for
            // SearchTextLowerCase as a substring.
            var isMath = base.IsMatchForSearch(searchParams);
            if (isMath)
            {
                return true;
            }

            if (searchParams.SearchByIp)
            {
                return Description.Ip.ToLowerInvariant().Contains(searchParams.SearchTextLowerCase);
            }

            return false;
        }

        public void AddAditionalContent(UIElement content)
        {
            (AditionalContent as ChannelsNodeContent)?.AddContent(content);
            _aditionalContentList.Add(content);
        }

        public void SetActionOnAditionalContentInitialize(Action act)
        {
            _actionOnAditionalContentInitialize = act;
        }

        public DragAndDrop.DragAndDropableItem GetItem(Helpers.BaseViewModel treeViewModel)
        {
            // Returns null unless the argument is a TreeViewModel. Otherwise the item carries the
            // channel id and a text block showing that id.
            if (!(treeViewModel is TreeViewModel))
            {
                return null;
            }

            return new DragAndDrop.DragAndDropableItem
            {
                Id = Description.Id,
                Content = new System.Windows.Controls.TextBlock { Text = Description.Id.ToString() }
            };
        }

        private void OnSelectionChanged(TreeViewModel treeViewModel, bool newIsSelected)
        {
            // The button is touched only when this node's rights are editable and its content has
            // already been created.
            if (!treeViewModel.IsUserRightsEditable)
            {
                return;
            }

            ChannelsNodeContent node = _aditionalContent as ChannelsNodeContent;
            if (node == null)
            {
                return;
            }

            node.EditUserRightsButtonVisible = newIsSelected;
        }

        /// <summary>
        /// Re-raises the content's button click with this node as sender.
        /// </summary>
        private void OnEditUserRightsClick()
        {
            EditUserRightsClick?.Invoke(this);
        }
    }
}
