/*
 * Node for a security object. It stores the object's description, starts collapsed and lazily
 * creates an empty ChannelsNodeContent as side content. Elements added through AddAditionalContent
 * go into that content and a list exposed read-only. The setter accepts only ChannelsNodeContent
 * or null. Dispose clears both while _disposeStarted stops the getter from recreating the content.
 */
using Gardalor;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace GUISDK.Trees
{
    /// <summary>
    /// Узел дерева представляющий в себе объект
    /// </summary>
    public class ChannelsTreeNodeObject : ChannelsTreeNode
    {
        private readonly List<UIElement> _aditionalContentList;

        public ReadOnlyCollection<UIElement> CurrentAditionalContent
        {
            get
            {
                return new ReadOnlyCollection<UIElement>(_aditionalContentList);
            }
        }

        public ISecObjectDescription Description { get; private set; }

        public ChannelsTreeNodeObject(ISecObjectDescription nodeDescription, TreeNodeCollection nodeCollection) : base(nodeDescription, nodeCollection)
        {
            Description = nodeDescription;
            Name = nodeDescription.Name;
            IconPath = ChannelsTreeResources.GetObjectIcon();
            _aditionalContentList = new List<UIElement>();

            // Starts collapsed; BuildChannelsTree expands the top node itself.
            IsExpanded = false;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Held during the reset so a read caused by the change notification does not create
            // new content.
            _disposeStarted = true;
            _aditionalContentList.Clear();
            AditionalContent = null;
            _disposeStarted = false;
        }
        public override UIElement AditionalContent
        {
            get
            {
                if (_aditionalContent == null && !_disposeStarted)
                {
                    _aditionalContent = new ChannelsNodeContent();
                }
                return _aditionalContent;
            }
            set
            {
                if (_aditionalContent == value)
                {
                    return;
                }

                // Values that are not ChannelsNodeContent fail this cast, while null passes and
                // lets the getter rebuild later.
                _aditionalContent = (ChannelsNodeContent)value;
                OnPropertyChanged(nameof(AditionalContent));
            }
        }


        public void AddAditionalContent(UIElement content)
        {
            (AditionalContent as ChannelsNodeContent)?.AddContent(content);
            _aditionalContentList.Add(content);
        }
    }
}
