/*
 * Contracts that feed a scrollable list: dated, comparable items, a realtime provider that pushes
 * new item batches, and an archive provider that fetches older or newer pages. Archive requests
 * return void. Their results come back through NewItemsFromArchive and EndOfItems, so subscribe
 * before making a request so that no reply is missed.
 */
using System;
using System.Collections.Generic;

namespace GUISDK
{
    public interface IScrollableListViewItem : IComparable
    {
        DateTime DateTime { get; }
        bool Equals(IScrollableListViewItem newScrollableListViewItem);
    }

    public interface IScrollableListViewRealTimeProvider
    {
        event Action<List<IScrollableListViewItem>> NewItemCame;
    }

    public enum StatusOfArchiveRequest
    {
        EndOfArchive,
        ExistNextItems
    }

    public interface IScrollableListViewArchiveProvider : IDisposable
    {
        int MaxItemsCountInLogic { get; }
        int ArchiveRequestCount { get; }
        void GetArchiveItemsSortByDesc(DateTime? maxTime, int count);
        void GetArchiveItemsSortByAsc(DateTime? minTime, int count);

        event Action<List<IScrollableListViewItem>> NewItemsFromArchive;
        event Action<StatusOfArchiveRequest> EndOfItems;
    }
}
