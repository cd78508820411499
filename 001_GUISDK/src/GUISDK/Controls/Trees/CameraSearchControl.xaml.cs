/*
 * Filters a channels tree by search text and by feature toggles for PTZ, sound, interactive
 * search, plate recognition and face. Find takes a snapshot of the nodes the builder returns from
 * GetAllChannelsAndObjects and computes sets of allowed channel and object ids. It then asks the
 * builder to show only those nodes and puts the tree in search mode. Clear resets the text and
 * every toggle and restores the full tree. Each toggle is given StartSearch as a callback, and a
 * cancel raised by the builder also clears this control, so the tree and this control stay in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor;
using GUISDK.Themes;
using GUISDK.Trees;
using Localization.Strings.GUI;

namespace GUISDK.Controls.Trees
{
    internal partial class CameraSearchControl
	{
        public GUISDK.Trees.ChannelsTreeBuilder ChannelsTreeBuilder
	    {
	        get { return (GUISDK.Trees.ChannelsTreeBuilder)GetValue(ChannelsTreeBuilderProperty); }
	        set { SetValue(ChannelsTreeBuilderProperty, value); }
	    }
        
        /// <summary>
        /// The change callback keeps the cancel-search subscription attached to the current builder
        /// only.
        /// </summary>
        public static readonly DependencyProperty ChannelsTreeBuilderProperty = 
	        DependencyProperty.Register(
	            "ChannelsTreeBuilder", typeof(GUISDK.Trees.ChannelsTreeBuilder), typeof(CameraSearchControl),
                new PropertyMetadata(default(GUISDK.Trees.ChannelsTreeBuilder), OnChannelTreeBuilderChanged));

        /// <summary>
        /// Moves the subscription to the cancel event from the old builder to the new one, so a
        /// cancel from the tree also clears the text and the filters here.
        /// </summary>
        private static void OnChannelTreeBuilderChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = (CameraSearchControl)obj;
            if (args.OldValue is GUISDK.Trees.ChannelsTreeBuilder oldValue)
            {
                oldValue.EventCancelSearch -= control.ChannelsTreeBuilderOnEventCancelSearch;
            }
            var newValue = (GUISDK.Trees.ChannelsTreeBuilder)args.NewValue;
            if (newValue == null || control == null)
            {
                return;
            }

            newValue.EventCancelSearch += control.ChannelsTreeBuilderOnEventCancelSearch;
        }

        /// <summary>
        /// The tree view model argument is ignored, and Clear is reused with a null sender and
        /// args.
        /// </summary>
        private void ChannelsTreeBuilderOnEventCancelSearch(TreeViewModel treeViewModel)
        {
            Clear_OnClick(null, null);
        }

        /// <summary>
        /// Refilled on each Find that has text or an active filter, and read only by
        /// FilterChannelsAndObjects.
        /// </summary>
        private readonly List<ChannelsTreeNode> _allChannelsBeforeFind = new List<ChannelsTreeNode>();
	    /// <summary>
	    /// Bound to FiltersListView. Every active item must accept a channel for it to stay
	    /// visible.
	    /// </summary>
	    private readonly ObservableCollection<ListViewToggleButtonItem> _filters = new ObservableCollection<ListViewToggleButtonItem>();

        public CameraSearchControl()
        {
            InitializeComponent();

            FiltersListView.ItemsSource = _filters;
            // Each item receives an icon template, a label, a predicate taking a channel id and a
            // root description, and StartSearch to rerun the search.
            ListViewToggleButtonItem ptzFilter = new ListViewToggleButtonItem(PathIconDictionary.GetTemplateByName("Ptz24Px"), ChannelCheckTree.PtzChannel, IsPtzChannel, StartSearch);
            ListViewToggleButtonItem soundFilter = new ListViewToggleButtonItem(PathIconDictionary.GetTemplateByName("SoundTwoThirds24Px"), ChannelCheckTree.SoundChannel, IsSoundChannel, StartSearch);
            ListViewToggleButtonItem searchInterectiveFaceFilter = new ListViewToggleButtonItem(PathIconDictionary.GetTemplateByName("Face32Px"), ChannelCheckTree.interactiveSearch, IsInteractiveSearchChannel, StartSearch);
            ListViewToggleButtonItem autoPlateFilter = new ListViewToggleButtonItem(PathIconDictionary.GetTemplateByName("Car32Px"),  ChannelCheckTree.Auto, IsAutoPlateChannel , StartSearch);
            ListViewToggleButtonItem faceFilter = new ListViewToggleButtonItem(PathIconDictionary.GetTemplateByName("User32Px"),  ChannelCheckTree.Face, IsFaceChannel , StartSearch);
            // The order of these adds sets the order in which the toggles appear in the list.
            _filters.Add(ptzFilter);
            _filters.Add(soundFilter);
            _filters.Add(searchInterectiveFaceFilter);
            _filters.Add(autoPlateFilter);
            _filters.Add(faceFilter);
        }
        private void StartSearch()
        {
            Find_OnClick(null, null);
        }

        private void Find_OnClick(object sender, RoutedEventArgs e)
        {
            // Clears any earlier filter first, so a Find with nothing to search for leaves the
            // whole tree shown.
            ClearTreeFilter();
            if (ChannelsTreeBuilder == null)
            {
                return;
            }
            // Only null or empty text counts as empty, so whitespace still starts a text search.
            bool isFilterEmpty = string.IsNullOrEmpty(SearchedText.InputText);
            bool isAnyCheckedFilter = false;

            foreach (ListViewToggleButtonItem filter in _filters)
            {
                if(filter.IsFilterActive)
                    isAnyCheckedFilter = true;
            }
            if (isFilterEmpty && !isAnyCheckedFilter)
            {
                return;
            }

            _allChannelsBeforeFind.Clear();
            _allChannelsBeforeFind.AddRange(ChannelsTreeBuilder.GetAllChannelsAndObjects());


            HashSet<Guid> allowedChannels = new HashSet<Guid>();
            HashSet<Guid> allowedObjects = new HashSet<Guid>();

            FilterChannelsAndObjects(allowedChannels,allowedObjects);
          

            ChannelsTreeBuilder.ShowPartialTree(allowedChannels, allowedObjects, SearchedText.InputText);
            // Search mode is switched on only after the partial tree has been applied.
            ChannelsTreeBuilder.SetInSearchMode(true);
        }

        private void Clear_OnClick(object sender, RoutedEventArgs e)
        {
            // Writes to the inner text box directly and then resets every toggle, so the next Find
            // starts from scratch.
            SearchedText.GetTextBox().Text = string.Empty;
            foreach (ListViewToggleButtonItem filter in _filters)
            {
                filter.IsFilterActive = false;
            }
            ClearTreeFilter();
        }

        /// <summary>
        /// Restores the tree in a fixed order: show all nodes, collapse them, scroll to the
        /// selected item, then leave search mode. Without a builder this does nothing.
        /// </summary>
        private void ClearTreeFilter()
        {
            if (ChannelsTreeBuilder == null)
            {
                return;
            }
            ChannelsTreeBuilder.ShowAllTree();
            ChannelsTreeBuilder.ExpandAllTree(false);
            ChannelsTreeBuilder.BringIntoSelectedItem();
            ChannelsTreeBuilder.SetInSearchMode(false);
        }

        /// <summary>
        /// Walks breadth-first from the given description through ChildObject, checking each
        /// visited object's Channels for the id. Returns the first match, or null if none is found.
        /// Each predicate call repeats the walk, so the cost grows with tree size times the number
        /// of nodes checked.
        /// </summary>
        private IChannelDescription TryFindChannel(Guid guid, ISecObjectDescription secObjectDescription)
        {
            Queue<ISecObjectDescription> objects = new Queue<ISecObjectDescription>();
            objects.Enqueue(secObjectDescription);

            while (objects.Count > 0)
            {
                var root = objects.Dequeue();
                foreach (ISecObjectDescription obj in root.ChildObject)
                {
                    objects.Enqueue(obj);
                }
                foreach (IChannelDescription channel in root.Channels)
                {
                    if (channel.Id == guid)
                    {
                        return channel;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// All predicates share the signature stored in the filter items, and each returns false
        /// when the channel is not found.
        /// </summary>
        private bool IsPtzChannel(Guid guid, ISecObjectDescription secObjectDescription)
        {
            var channel = TryFindChannel(guid, secObjectDescription);
            return channel != null && channel.IsPTZ;
        }
        private bool IsInteractiveSearchChannel(Guid guid, ISecObjectDescription secObjectDescription)
        {
            var channel = TryFindChannel(guid, secObjectDescription);
            return channel != null && channel.IsInteractiveSearchEnabled;
        }

        private bool IsAutoPlateChannel(Guid guid, ISecObjectDescription secObjectDescription)
        {
            // A channel passes if AttachedAnalysts contains either of these two fixed ids.
            Guid macroscopAutoPlate = Guid.Parse("b102c212-4e53-3ba0-83a3-e761274bcba9");
            Guid dahuaAutoPlate = Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31");
            var channel = TryFindChannel(guid, secObjectDescription);
            // A null AttachedAnalysts makes the channel fail this filter.
            return channel != null && ((channel.AttachedAnalysts != null && (channel.AttachedAnalysts.Contains(macroscopAutoPlate) || channel.AttachedAnalysts.Contains(dahuaAutoPlate))));
        }

        private bool IsFaceChannel(Guid guid, ISecObjectDescription secObjectDescription)
        {
            // A channel passes if its face detector is enabled or if AttachedAnalysts contains
            // either of these two ids.
            Guid macroscopFace = Guid.Parse("a202c213-5e53-4ba0-93a3-a761274bcba8");
            Guid dahuaFace = Guid.Parse("90CCBB3C-1394-4C55-AF89-C160679F05D0");

            var channel = TryFindChannel(guid, secObjectDescription);
            return channel != null && ((channel.IsFaceDetectorEnabled || (channel.AttachedAnalysts != null && (channel.AttachedAnalysts.Contains(macroscopFace) || channel.AttachedAnalysts.Contains(dahuaFace)))));
        }


        private bool IsSoundChannel(Guid guid, ISecObjectDescription secObjectDescription)
        {
            var channel = TryFindChannel(guid, secObjectDescription);
            return channel != null && channel.IsSoundOn;
        }

        /// <summary>
        /// Decides visibility for each node in the snapshot. Nodes with a null Name are never
        /// added. A non-empty text must match via IsMatchForSearch, which is asked to search by IP
        /// as well. Any active filter rejects non-channel nodes, so while a toggle is on no object
        /// ids are added. A channel must pass all active filters. For example, with PTZ and Sound
        /// active, a channel with IsPTZ true but IsSoundOn false is hidden. Visible nodes go into
        /// the channel or object set by type, and nodes of any other type are dropped.
        /// </summary>
        private void FilterChannelsAndObjects(ICollection<Guid> allowedChannels, ICollection<Guid> allowedObjects)
        {
            var searchParams = new Tree.TreeViewModelSearchParams()
            {
                SearchTextLowerCase = SearchedText.InputText?.ToLowerInvariant(),
                SearchByIp = true
            };
            
            foreach (var channelsTreeNode in _allChannelsBeforeFind)
            {
                if (channelsTreeNode.Name == null)
                {
                    continue;
                }

                bool isVisible = true;
                // With no text, only the active filters decide visibility.
                if (!string.IsNullOrEmpty(searchParams.SearchTextLowerCase))
                {
                    if (!channelsTreeNode.IsMatchForSearch(searchParams))
                    {
                        isVisible = false;
                    }
                }

                foreach (var filter in _filters)
                {
                    if(!filter.IsFilterActive) continue;

                    // The filter is handed the builder's RootDescr as the place to look up the
                    // channel.
                    if (!(channelsTreeNode is ChannelsTreeNodeChannel) ||
                        !filter.IsItemAvailable(channelsTreeNode.BaseDescription.Id, ChannelsTreeBuilder.RootDescr))
                    {
                        isVisible = false;
                        break;
                    }
                }
                
                if (isVisible)
                {
                    if (channelsTreeNode is ChannelsTreeNodeChannel)
                    {
                        allowedChannels.Add(channelsTreeNode.BaseDescription.Id);
                    }
                    else if (channelsTreeNode is ChannelsTreeNodeObject)
                    {
                        allowedObjects.Add(channelsTreeNode.BaseDescription.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Only an unchecked state (false, not null) resets all toggles and reruns the search;
        /// checking the button does nothing here.
        /// </summary>
        private void ToggleButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (ToggleButton.IsChecked == false)
            {
                foreach (ListViewToggleButtonItem filter in _filters)
                {
                    filter.IsFilterActive = false;
                }
                StartSearch();
            }
        }

        /// <summary>
        /// Enter runs Find and Escape runs Clear, both with a null sender and args.
        /// </summary>
        private void CameraSearchControl_OnKeyDown(object sender, KeyEventArgs e)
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
