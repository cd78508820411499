/*
 * Converts a source hierarchy of ISecObjectDescription objects and their channels into a
 * view-model tree of ChannelsTreeNodeObject and ChannelsTreeNodeChannel nodes inside an
 * ExtendedTree, then answers queries and commands on that tree. BuildChannelsTree has to run
 * first. It fills a top node through the recursive BuildSubtree, finishes the tree through
 * Reinitialize and subscribes to structure changes. Most other public methods throw while
 * RootNode, which is read through that top node, is still null. Each nested node's click,
 * checkbox, edit-rights and search-in-full-tree signals are wired when the node is created and
 * re-raised as this builder's own events, with clicks gated by ChannelsTreeParams. Search results
 * are shown by ShowPartialTree in three passes over the tree, and ShowAllTree reuses it with every
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.GUI;
using GUISDK.Controls.Trees.Tree;

namespace GUISDK.Trees
{
    /// <summary>
    /// Строитель списка каналов. По сути - преобразователь исходного дерева каналов в дерево узлов типа ChannelsTreeNode.
    /// </summary>
    public class ChannelsTreeBuilder : IDisposable
    {
        /// <summary>
        /// Raised from each channel node's EditUserRightsClick through OnEditUserRightsClick;
        /// Dispose clears it.
        /// </summary>
        public event Action<ChannelsTreeNodeChannel> ChannelEditUserRightsClick;

        #region Поля и свойства

        /// <summary>
        /// Optional predicate read by SetDefaultNodeFormat. It is consulted only when the params
        /// have already made a node editable, and a true result turns IsEditable off for that node.
        /// </summary>
        public Func<ChannelsTreeNode, bool> DlgIsModifyForbidden;

        /// <summary>
        /// Ids of the allowed channels. The first build sets it from its argument, which may be
        /// null, and the OriginAllowedChannels getter later rebuilds it from the channel nodes in
        /// the tree.
        /// </summary>
        private HashSet<Guid> _originAllowedChannels;
        private ISecObjectDescription _rootDescription;
        /// <summary>
        /// False means the set no longer matches the tree. RootNodeOnTreeStructureChanged clears
        /// it, and the getter and the private setter set it again.
        /// </summary>
        private bool _isOriginalAllowedChannelsActual;
        /// <summary>
        /// Set once by the first BuildChannelsTree and never reset, so later builds do not
        /// overwrite the recorded set.
        /// </summary>
        private bool _isOriginalAllowedChannelsInitialized;
        /// <summary>
        /// Assigned by BuildChannelsTree. InitializeChannelItem, SetSelectedNode and ExpandAllTree
        /// read it through the ExtendedTree property, so they depend on a build having run.
        /// </summary>
        private ExtendedTree _extendedTree;
        /// <summary>
        /// Never null after either constructor, so the gating checks that use it can dereference it
        /// directly.
        /// </summary>
        private readonly ChannelsTreeParams _channelsTreeParams;

        /// <summary>
        /// Корневой узел в дереве
        /// </summary>
        public TreeViewModel RootNode
        {
            get
            {
                // The node that TopVisibleNode hangs under in the ExtendedTree collection. It is
                // null before the first build because TopVisibleNode is unset.
                return TopVisibleNode?.Parent;
            }
        }

        /// <summary>
        /// Корневой объект в дереве
        /// </summary>
        public ChannelsTreeNodeObject TopVisibleNode { get; private set; }

        public ExtendedTree ExtendedTree
        {
            get
            {
                return _extendedTree;
            }
        }

        /// <summary>
        /// Корневой элемент исходного дерева каналов
        /// </summary>
        public ISecObjectDescription RootDescr
        {
            get
            {
                return _rootDescription;
            }
        }

        public HashSet<Guid> OriginAllowedChannels
        {
            get
            {
                // Becomes false on every TreeStructureChanged of the root; rebuilding here needs
                // RootNode to exist, and a null set from the first build is created here.
                if (!_isOriginalAllowedChannelsActual)
                {
                    // Collects every channel node under RootNode, including any added or removed
                    // since the build. Channels that share an id give a single entry in the set.
                    List<ChannelsTreeNodeChannel> channelNodes = RootNode.GetNodesByPredicate(node => node is ChannelsTreeNodeChannel).
                        Cast<ChannelsTreeNodeChannel>().ToList();
                    if (_originAllowedChannels == null)
                    {
                        _originAllowedChannels = new HashSet<Guid>();
                    }
                    // The same set instance is reused across rebuilds, so it is emptied before the
                    // current ids are added.
                    _originAllowedChannels.Clear();
                    foreach (ChannelsTreeNodeChannel channelNode in channelNodes)
                    {
                        _originAllowedChannels.Add(channelNode.Description.Id);
                    }

                    _isOriginalAllowedChannelsActual = true;
                }

                return _originAllowedChannels;
            }

            private set
            {
                // Marking the set as up to date makes the getter return exactly the assigned
                // value, null included, instead of recomputing it from the tree.
                _isOriginalAllowedChannelsActual = true;
                _originAllowedChannels = value;
            }
        }

        #endregion

        #region События

        /// <summary>
        /// Событие изменения состояния чекбокса
        /// </summary>
        public event Action<TreeViewModel> CheckedStateChanged;

        /// <summary>
        /// Событие выполнения команды по отмене поиска
        /// </summary>
        public event Action<TreeViewModel> EventCancelSearch;

        /// <summary>
        /// Событие, вызываемое при нажатии на канал
        /// </summary>
        public event Action<ChannelsTreeNodeChannel> EventChannelClick;

        /// <summary>
        /// Событие, вызываемое при нажатии на объект
        /// </summary>
        public event Action<ChannelsTreeNodeObject> EventObjectClick;
        #endregion

        #region Конструкторы/Деструкторы/Инициализаторы

        /// <summary>
        /// Uses default ChannelsTreeParams.
        /// </summary>
        public ChannelsTreeBuilder()
        {
            _channelsTreeParams = new ChannelsTreeParams();
        }

        /// <summary>
        /// A null argument falls back to default params, so _channelsTreeParams is always set.
        /// </summary>
        public ChannelsTreeBuilder(ChannelsTreeParams channelsTreeParams)
        {
            _channelsTreeParams = channelsTreeParams;
            if (_channelsTreeParams == null)
            {
                _channelsTreeParams = new ChannelsTreeParams();
            }
        }

        /// <summary>
        /// Построить список каналов
        /// </summary>
        /// <param name="tree">дерево каналов</param>
        /// <param name="rootDescription">Список корневых объектов</param>
        /// <param name="allowedChannels">Список разрешенных каналов</param>
        public void BuildChannelsTree(ExtendedTree tree, ISecObjectDescription rootDescription,
            ICollection<Guid> allowedChannels = null, bool showEmptyObjects = false)
        {
            // Rejects missing input before any builder state or tree content is touched.
            if (rootDescription == null || tree == null)
            {
                throw new Exception("Channel tree construction: input data is null");
            }

            // Called before the tree's Collection is read below, so the new top node is added to
            // the collection as it stands after this call.
            tree.ReCreateRootCollection();

            // Only the first build records the original allowed channels; later rebuilds keep that
            // set even if they pass another list. Passing null on the first build stores null until
            // the tree structure changes and the set is rebuilt from the tree.
            if (!_isOriginalAllowedChannelsInitialized)
            {
                OriginAllowedChannels = allowedChannels != null ? new HashSet<Guid>(allowedChannels) : null;
                _isOriginalAllowedChannelsInitialized = true;
            }

            _rootDescription = rootDescription;
            _extendedTree = tree;
            TreeNodeCollection nodeCollection = _extendedTree.Collection;
            // The top node gets a new TreeNodeCollection of its own. Every node built beneath it
            // is created with its parent's NodeCollection, so the whole subtree shares the top
            // node's collection.
            TopVisibleNode = new ChannelsTreeNodeObject(rootDescription, new TreeNodeCollection());
            // The top node is placed under the collection's root node, and RootNode is read back
            // through TopVisibleNode.Parent.
            nodeCollection.RootNode.Children.Add(TopVisibleNode);
            TopVisibleNode.Name = Localization.Strings.GUI.ChannelCheckTree.AllChannelsAndObjects;
            TopVisibleNode.IconPath = ChannelsTreeResources.GetObjectIcon();
            TopVisibleNode.IsExpanded = true;
            // Only the click handler is attached here. Unlike nested nodes, the top node gets no
            // search command and no checked-state forwarding.
            TopVisibleNode.EventTextBlockCommand += OnClickObject;

            // A separate copy of allowedChannels is made for filtering during the build. Null
            // means every channel is shown.
            HashSet<Guid> hashedAllowedChannels = null;
            if (allowedChannels != null)
            {
                hashedAllowedChannels = new HashSet<Guid>(allowedChannels);
            }

            // The whole hierarchy is built first. Reinitialize then verifies the model and
            // finishes ExtendedTree setup, and only after that is the structure-change handler
            // attached, so changes made while building never reach it.
            BuildSubtree(rootDescription, TopVisibleNode, hashedAllowedChannels, showEmptyObjects);
            Reinitialize();
            RootNode.TreeStructureChanged += RootNodeOnTreeStructureChanged;

            // The top node never went through InitializeObjectItem, so it receives the default
            // format here. IsEditable is then forced off, whatever the params or
            // DlgIsModifyForbidden say.
            TopVisibleNode.ApplyPropertyOnNodes(SetDefaultNodeFormat, false);
            TopVisibleNode.IsEditable = false;

            // When either kind of click is enabled, the top node is selected without scrolling.
            // SetSelectedNode routes it to OnClickObject, so EventObjectClick fires for it if
            // objects are clickable.
            if (_channelsTreeParams.IsClickableChannels || _channelsTreeParams.IsClickableObjects)
            {
                SetSelectedNode(TopVisibleNode, false);
            }
        }

        /// <summary>
        /// Построить контент для узлов на основании их описаний. Предполагается, что контент будет не для объектов, а только для каналов
        /// </summary>
        /// <param name="channelContentNodeCreate">Функция построения контента для узлов тоже является функцией, т.к. каждый конкретный экземпляр узла
        /// может потребоваться всего один раз</param>
        public void BuildContentForChannelNode(Func<ChannelsTreeNodeChannel, IEnumerable<ChannelsTreeNode>> channelContentNodeCreate)
        {
            // Guards against use before the first build.
            if (RootNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            // Calls the factory once for each channel node and appends whatever it returns as that
            // channel's children. Calling this method again appends a second set, so the factory
            // should return new instances.
            RootNode.ApplyPropertyOnNodes(item =>
                {
                    ChannelsTreeNodeChannel channelNode = item as ChannelsTreeNodeChannel;
                    if (channelNode != null)
                    {
                        foreach (ChannelsTreeNode content in channelContentNodeCreate(channelNode))
                        {
                            channelNode.Children.Add(content);
                        }
                    }
                }, false);

            // Re-verifies the model and ExtendedTree setup after the structure has grown.
            Reinitialize();
        }

        /// <summary>
        /// Рекурсивно рассматриваем вложенности объектов и добавляем узлы дерева
        /// </summary>
        /// <param name="sourceNodeDescr">Текущий исходный объект для рассмотрения вложенностей</param>
        /// <param name="targetNodeObject">Целевой контейнер древовидного участка, т.е. там, куда будут помещаться дочерние</param>
        /// <param name="hashedAllowedChannels">Хэшированные разрешенные каналы</param>
        /// <param name="showEmptyObjects">Показывать пустые объекты?</param>
        public void BuildSubtree(ISecObjectDescription sourceNodeDescr, TreeViewModel targetNodeObject,
            HashSet<Guid> hashedAllowedChannels = null, bool showEmptyObjects = false)
        {
            // Child objects are handled first and depth-first. Each object node is built
            // completely before deciding whether to keep it.
            foreach (var item in sourceNodeDescr.ChildObject)
            {
                ISecObjectDescription sourceObjectItem = item;
                ChannelsTreeNodeObject newTargetNodeObject = InitializeObjectItem(sourceObjectItem, targetNodeObject);

                BuildSubtree(sourceObjectItem, newTargetNodeObject,
                    hashedAllowedChannels, showEmptyObjects);

                // An object is kept only if its subtree produced children or empty objects are
                // requested. For example, an object whose channels are all outside the allowed
                // set, and which has no kept sub-objects, is dropped.
                if ((newTargetNodeObject.ChildCount > 0) || (showEmptyObjects))
                {
                    // Inserting at the count of existing object children keeps objects in source
                    // order and ahead of any channels already under the target.
                    int insertPosition = GetInsertPositionSecObject(targetNodeObject);
                    targetNodeObject?.Children?.Insert(insertPosition, newTargetNodeObject);
                }
            }

            // Channels are appended after the objects. InitializeChannelItem returns null for
            // channels outside the allowed set, and those are skipped.
            foreach (var item in sourceNodeDescr.Channels)
            {
                IChannelDescription channelDescr = item;
                ChannelsTreeNodeChannel channelOvm = InitializeChannelItem(channelDescr, targetNodeObject, hashedAllowedChannels);
                if (channelOvm != null)
                {
                    targetNodeObject?.Children?.Add(channelOvm);
                }
            }
        }

        /// <summary>
        /// Checks every channel node whose id is in guids and unchecks all the others. Duplicate
        /// guids are harmless because they are hashed first, and a null collection makes the
        /// HashSet constructor throw ArgumentNullException.
        /// </summary>
        public void SetCheckedChannelsByGuid(ICollection<Guid> guids)
        {
            if (RootNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            HashSet<Guid> hashedGuids = new HashSet<Guid>(guids);

            RootNode.ApplyPropertyOnNodes(node =>
            {
                if (node is ChannelsTreeNodeChannel)
                {
                    ChannelsTreeNodeChannel channelModel = (ChannelsTreeNodeChannel)node;
                    bool isChecked = hashedGuids.Contains(channelModel.BaseDescription.Id);
                    // Object nodes are not set directly. VerifyTreeModel then runs once over the
                    // tree, after every channel state has been assigned.
                    channelModel.SetIsChecked(isChecked, false, false);
                }
            }, true);

            RootNode.VerifyTreeModel();
        }

        public List<Guid> GetCheckedChannelsGuids()
        {
            if (RootNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            // Ids of the fully checked channel nodes, in traversal order. A channel id that
            // appears on two nodes is listed twice.
            return GetCheckedChannels().Select(node => node.Description.Id).ToList();
        }

        /// <summary>
        /// Unlike GetCheckedChannels, this returns every ChannelsTreeNode with IsChecked true,
        /// object nodes included. Nodes whose state is null (indeterminate) are skipped.
        /// </summary>
        public List<ChannelsTreeNode> GetAllCheckedChannels()
        {
            if (RootNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            List<ChannelsTreeNode> checkedChannels = new List<ChannelsTreeNode>();

            RootNode.ApplyPropertyOnNodes(node =>
            {
                if (node.IsChecked.HasValue)
                {
                    if (node.IsChecked.Value && node is ChannelsTreeNode item)
                    {
                        checkedChannels.Add(item);
                    }
                }
            }, false);

            return checkedChannels;
        }

        /// <summary>
        /// Collects every ChannelsTreeNode the traversal reaches, objects and channels alike.
        /// ShowAllTree uses the result.
        /// </summary>
        public List<ChannelsTreeNode> GetAllChannelsAndObjects()
        {
            if (RootNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            List<ChannelsTreeNode> allChannelsAndObjects = new List<ChannelsTreeNode>();

            RootNode.ApplyPropertyOnNodes(node =>
            {
                if (node is ChannelsTreeNode item)
                {
                    allChannelsAndObjects.Add(item);
                }
            }, false);

            return allChannelsAndObjects;
        }

        /// <summary>
        /// Очищает все объекты, в которых хранятся ссылки
        /// </summary>
        public void Dispose()
        {
            // Detaches these three events; CheckedStateChanged and EventCancelSearch keep their
            // subscribers.
            EventChannelClick = null;
            EventObjectClick = null;
            ChannelEditUserRightsClick = null;

            TreeViewModel rootNode = RootNode;
            // Disposes each node reached from RootNode. Before any build RootNode is null, and
            // nothing happens.
            rootNode?.ApplyPropertyOnNodes(node =>
            {
                node.Dispose();
            }, false);
        }

        /// <summary>
        /// Looks only at leaves and raises the click of the first ChannelsTreeNode leaf whose id
        /// matches, then stops.
        /// </summary>
        public void ClickOnChannel(Guid channelId)
        {
            if (RootNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            var leafs = RootNode.GetAllLeafs();
            foreach (TreeViewModel leaf in leafs)
            {
                ChannelsTreeNode node = leaf as ChannelsTreeNode;
                if (node != null && node.BaseDescription.Id == channelId)
                {
                    node.RaiseClickEvent();
                    return;
                }
            }

            // When no leaf matches, listeners receive a null channel.
            EventChannelClick?.Invoke(null);
        }

        public void ExpandAllTree(bool isExpand)
        {
            // Passes straight to the ExtendedTree, so a build must have set it.
            ExtendedTree.ExpandAllTree(isExpand);
        }


        /// <summary>
        /// Counts the object children of parentSecObject. For example, with children [objA, objB,
        /// ch1] it returns 2, so a new object goes after objB and before ch1. A null Children list
        /// gives 0.
        /// </summary>
        public int GetInsertPositionSecObject(TreeViewModel parentSecObject)
        {
            int countObject = 0;
            if (parentSecObject.Children != null)
            {
                for (int i = 0; i < parentSecObject.Children.Count; i++)
                {
                    if (parentSecObject.Children[i] is ChannelsTreeNodeObject)
                    {
                        countObject++;
                    }
                }
            }

            return countObject;
        }

        /// <summary>
        /// Инициализировать дочерние объекты
        /// </summary>
        /// <param name="childSecObj">Элемент списка объектов</param>
        /// <param name="parentSecObject">Родительский объект для вложенных объектов</param>
        /// <returns>Дочерний объект </returns>
        public ChannelsTreeNodeObject InitializeObjectItem(ISecObjectDescription childSecObj, TreeViewModel parentSecObject)
        {
            // The new node shares its parent's NodeCollection and gets Parent set here. It is not
            // added to the parent's Children; BuildSubtree decides that after building the node's
            // subtree.
            ChannelsTreeNodeObject secRowModel = new ChannelsTreeNodeObject(childSecObj, parentSecObject.NodeCollection);
            secRowModel.Parent = parentSecObject;
            SetDefaultNodeFormat(secRowModel);
            secRowModel.SearchElementInFullTreeCommand = new RelayCommand(SearchElementInFullTree);
            secRowModel.EventTextBlockCommand += OnClickObject;

            // Object nodes report checkbox changes through the same handler as channels, so
            // CheckedStateChanged fires for both.
            secRowModel.CheckedStateChanged += ChildSecChannelItemOnCheckedStateChanged;
            secRowModel.Name = childSecObj.Name;
            secRowModel.IconPath = ChannelsTreeResources.GetObjectIcon();

            return secRowModel;
        }

        /// <summary>
        /// Инициализировать дочерние каналы
        /// </summary>
        /// <param name="childChannel">Элемент списка каналов</param>
        /// <param name="parentSecObject">Родительский объект для дочернего канала</param>
        /// <param name="allowedChannels">Хэшированные разрешенные каналы</param>
        /// <returns>Дочерний объект</returns>
        public ChannelsTreeNodeChannel InitializeChannelItem(IChannelDescription childChannel, TreeViewModel parentSecObject,
            HashSet<Guid> allowedChannels = null)
        {
            //Если разрешенные каналы, которые нужны пользователю не равны null,
            //то отображать в дереве будут только те каналы, которые есть в списке разрешенных каналов

            if (allowedChannels != null && !allowedChannels.Contains(childChannel.Id))
            {
                // Filtered-out channels yield null, which BuildSubtree skips.
                return null;
            }

            // Node creation goes through the virtual CreateChannelNode, so a derived builder can
            // supply its own node subclass. ShowIp is copied before the node's content is first
            // read, and the content captures it at that point.
            ChannelsTreeNodeChannel secChannelModel = CreateChannelNode(childChannel, parentSecObject);
            secChannelModel.ShowIp = ExtendedTree.ShowIpInTree;
            SetDefaultNodeFormat(secChannelModel);
            secChannelModel.Parent = parentSecObject;
            secChannelModel.EventTextBlockCommand += OnClickChannel;
            secChannelModel.CheckedStateChanged += ChildSecChannelItemOnCheckedStateChanged;
            secChannelModel.EditUserRightsClick += OnEditUserRightsClick;
            secChannelModel.IsUserRightsEditable = _channelsTreeParams.IsUserRigthsEditable;
            secChannelModel.SearchElementInFullTreeCommand = new RelayCommand(SearchElementInFullTree);
            secChannelModel.Name = childChannel.Name;
            // Name and icon are assigned again after CreateChannelNode, so they reflect the
            // description whatever a derived node's constructor set.
            secChannelModel.IconPath = childChannel.IsDisabled ? ChannelsTreeResources.GetDisabledChannelIcon() : ChannelsTreeResources.GetChannelIcon();

            return secChannelModel;
        }

        public void BringIntoSelectedItem()
        {
            // Selects only the first node that GetNodesWithSelectedName returns. Through
            // SetSelectedNode this also scrolls to it and runs the click routing; an empty or null
            // result does nothing.
            List<TreeViewModel> foundNode = RootNode.GetNodesWithSelectedName();

            if (foundNode == null || foundNode.Count == 0)
            {
                return;
            }

            TreeViewModel firstNode = foundNode.First();
            SetSelectedNode(firstNode);
        }

        /// <summary>
        /// Метод, вызывающийся при подсветке текста
        /// </summary>
        public void SetInSearchMode(bool isInSearchMode)
        {
            if (RootNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            // Sets the search-mode flag on every node the traversal reaches.
            RootNode.ApplyPropertyOnNodes(item =>
            {
                item.IsInSearchMode = isInSearchMode;
            }, false);
        }

        /// <summary>
        /// Метод отображения окончательного временного дерева с отмеченными найденными сущностями
        /// </summary>
        public void ShowPartialTree(ICollection<Guid> foundChannels, ICollection<Guid> foundObjects, string searchedText)
        {
            if (RootNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            //Сначала показываем найденные каналы и заполняем им их названиями
            RootNode.NodeCollection.FreezeUpdate();
            // Pass one, inside the frozen update, handles channels. Each channel is first made
            // visible and its colored strings cleared. If any ancestor object is in foundObjects,
            // the lambda returns and the channel stays visible without matching or renaming.
            // Otherwise it is visible only if its own id was found, and its name is highlighted
            // for non-empty text or restored from the description. For example, a channel under a
            // found object is shown even when it did not match.
            RootNode.ApplyPropertyOnNodes(item =>
            {
                if (item is ChannelsTreeNodeChannel)
                {
                    ChannelsTreeNode node = (ChannelsTreeNode)item;
                    item.IsVisible = true;

                    node.ColoredStrings = null;
                    var superior = item.Parent as ChannelsTreeNodeObject;

                    while (superior != null)
                    {
                        if (foundObjects.Contains(superior.BaseDescription.Id))
                        {
                            return;
                        }

                        superior = superior.Parent as ChannelsTreeNodeObject;
                    }

                    node.IsVisible = foundChannels.Contains(node.BaseDescription.Id);

                    if (!string.IsNullOrEmpty(searchedText))
                    {
                        node.FillSearchedTextInName(searchedText);
                    }
                    else
                    {
                        node.Name = node.BaseDescription.Name;
                        node.ColoredStrings = null;
                    }
                }
            }, false);

            //Теперь все объекты, которые не найдены, но не имеют вложенностей - скрываем
            RootNode.ApplyPropertyOnNodes(item =>
            {
                if (item is ChannelsTreeNodeObject)
                {
                    item.IsVisible = true;

                    var superior = item.Parent as ChannelsTreeNodeObject;

                    while (superior != null)
                    {
                        if (foundObjects.Contains(superior.BaseDescription.Id))
                        {
                            return;
                        }

                        superior = superior.Parent as ChannelsTreeNodeObject;
                    }

                    ChannelsTreeNode node = (ChannelsTreeNode)item;
                    bool itemHasFoundedSubObjects = node.GetAllNodes(false).Any(a =>
                    {
                        var secChannelItem = a as ChannelsTreeNode;
                        return secChannelItem != null && ((foundChannels.Contains(secChannelItem.BaseDescription.Id)) ||
                                                          (foundObjects.Contains(secChannelItem.BaseDescription.Id)));
                    });

                    node.IsVisible = itemHasFoundedSubObjects;
                }
            }, false);

            //Теперь все узлы, которые есть, разворачиваем
            RootNode.ApplyPropertyOnNodes(item =>
            {
                if (!(item is ChannelsTreeNode channelNode))
                {
                    return;
                }

                if (!foundObjects.Contains(channelNode.BaseDescription.Id) &&
                    !foundChannels.Contains(channelNode.BaseDescription.Id))
                {
                    return;
                }

                var superior = channelNode.Parent;

                while (superior != null)
                {
                    superior.IsExpanded = true;
                    var parentLocal = superior.Parent as ChannelsTreeNode;

                    if (parentLocal != null)
                    {
                        superior = parentLocal;
                    }
                    else
                    {
                        return;
                    }
                }
            }, false);
            // Releases the update freeze taken before the first pass, after all three passes have
            // run.
            RootNode.NodeCollection.UnfreezeUpdate();
        }

        public void ShowAllTree()
        {
            // Feeds every object and channel id into ShowPartialTree with empty text. Every node
            // ends up visible and every found node's ancestors are expanded, so the whole tree
            // opens. It throws before a build through GetAllChannelsAndObjects.
            HashSet<Guid> allIdOfChannelForTree = new HashSet<Guid>();
            HashSet<Guid> allIdOfObjectForTree = new HashSet<Guid>();

            foreach (var item in GetAllChannelsAndObjects())
            {
                if (item is ChannelsTreeNodeChannel)
                {
                    allIdOfChannelForTree.Add(item.BaseDescription.Id);
                }
                else if (item is ChannelsTreeNodeObject)
                {
                    allIdOfObjectForTree.Add(item.BaseDescription.Id);
                }
            }

            ShowPartialTree(allIdOfChannelForTree, allIdOfObjectForTree, string.Empty);
        }

        public void SetSelectedNode(TreeViewModel node, bool scrollToSelection = true)
        {
            // Selection is applied in the ExtendedTree first, then the node is routed to the click
            // handler for its type. Nodes of other types only get selected. The handlers still
            // check the params before raising events.
            ExtendedTree.SetSelectedNode(node, scrollToSelection);

            if (node is ChannelsTreeNodeChannel)
            {
                OnClickChannel(node);
                return;
            }

            if (node is ChannelsTreeNodeObject)
            {
                OnClickObject(node);
            }
        }
        #endregion

        #region Внутренние методы
        private void SearchElementInFullTree(object o)
        {
            // Bound as the search-in-full-tree command of nested nodes. It passes the node to
            // EventCancelSearch and ignores parameters that are not TreeViewModel.
            if (o is TreeViewModel node)
            {
                EventCancelSearch?.Invoke(node);
            }
        }

        /// <summary>
        /// Needs TopVisibleNode. It verifies the model from the top node down and then lets the
        /// ExtendedTree complete its initialization; both builds and content additions call it.
        /// </summary>
        private void Reinitialize()
        {
            if (TopVisibleNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            TopVisibleNode.VerifyTreeModel();
            _extendedTree.AfterInitializeTree();
        }

        private void OnClickObject(TreeViewModel node)
        {
            if (_channelsTreeParams.IsClickableObjects)
            {
                // The cast relies on this handler being attached only to object nodes, which holds
                // in BuildChannelsTree and InitializeObjectItem.
                RaiseObjectsClick((ChannelsTreeNodeObject)node);
            }
        }

        private void SetDefaultNodeFormat(TreeViewModel newNodeChannel)
        {
            if (_channelsTreeParams == null)
            {
                return;
            }

            newNodeChannel.IsCheckable = _channelsTreeParams.IsCheckable;
            newNodeChannel.MouseOverAvailable = true;
            newNodeChannel.IsUserRightsEditable = _channelsTreeParams.IsUserRigthsEditable;
            newNodeChannel.IsEditable = _channelsTreeParams.IsEditable;
            // Only an editable ChannelsTreeNode is offered to DlgIsModifyForbidden. If the
            // predicate returns true, the params' IsEditable is overridden for that node alone.
            if (newNodeChannel.IsEditable && DlgIsModifyForbidden != null && newNodeChannel is ChannelsTreeNode node && DlgIsModifyForbidden(node))
            {
                newNodeChannel.IsEditable = false;
            }
        }

        private void RootNodeOnTreeStructureChanged(TreeViewModel treeViewModel)
        {
            // Any structure change marks the allowed set stale. The next OriginAllowedChannels
            // read recomputes it from the channel nodes then present, so a removed channel's id
            // drops out.
            _isOriginalAllowedChannelsActual = false;
        }

        private List<ChannelsTreeNodeChannel> GetCheckedChannels()
        {
            if (RootNode == null)
            {
                throw new Exception("Accessing the channel tree before initialization or after zeroing");
            }

            // Keeps only nodes whose IsChecked is true and that are channel nodes, so the Cast
            // below cannot fail. Indeterminate and unchecked nodes are excluded.
            return RootNode.GetNodesByPredicate(node =>
            {
                if (node.IsChecked.HasValue)
                {
                    if (node.IsChecked.Value)
                    {
                        return node is ChannelsTreeNodeChannel;
                    }
                }

                return false;
            }).Cast<ChannelsTreeNodeChannel>().ToList();
        }

        private void OnClickChannel(TreeViewModel node)
        {
            if (_channelsTreeParams.IsClickableChannels)
            {
                // The cast relies on this handler being bound only to channel nodes or called by
                // SetSelectedNode after a type check.
                RaiseChannelsClick((ChannelsTreeNodeChannel)node);
            }
        }

        private void RaiseChannelsClick(ChannelsTreeNodeChannel channel)
        {
            EventChannelClick?.Invoke(channel);
        }

        private void RaiseObjectsClick(ChannelsTreeNodeObject @object)
        {
            EventObjectClick?.Invoke(@object);
        }


        /// <summary>
        /// Shared by object and channel nodes, and forwards the changed node unchanged.
        /// </summary>
        private void ChildSecChannelItemOnCheckedStateChanged(TreeViewModel treeViewModel)
        {
            CheckedStateChanged?.Invoke(treeViewModel);
        }

        /// <summary>
        /// Relays a channel node's edit-rights request to ChannelEditUserRightsClick.
        /// </summary>
        private void OnEditUserRightsClick(ChannelsTreeNodeChannel node)
        {
            ChannelEditUserRightsClick?.Invoke(node);
        }

        /// <summary>
        /// Override point used by InitializeChannelItem. The default node shares the parent's
        /// NodeCollection.
        /// </summary>
        protected virtual ChannelsTreeNodeChannel CreateChannelNode(IChannelDescription channelDescr , TreeViewModel parentSecObject)
        {
            return new ChannelsTreeNodeChannel(channelDescr, parentSecObject.NodeCollection);
        }
        #endregion
    }
}
