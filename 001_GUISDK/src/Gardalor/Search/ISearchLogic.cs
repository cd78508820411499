/*
 * Search contract for starting a search over channels or by page number, stopping it, and reading
 * filter types and filters. Results arrive through the settable SearchResultFound delegate, and
 * completion arrives through StopSearchHandler with a next-page flag and the page number.
 */
using System;
using System.Collections.Generic;
using CommonTools.Indexing;

namespace Gardalor.Search
{
    public interface ISearchLogic
    {
        StopSearchHandler StopSearchHandler { get; set; }
        SearchParams SearchParams { get; }
        void StartSearch(List<Guid> channels, SearchParams searchParamsDefault);
        void StartSearch(int pageNumber);
        void StopSearch();
        Action<ISearchResult> SearchResultFound { get; set; }
        IEnumerable<SearchFilterType> GetFilterTypes();
        SearchFilterSdkBase GetSearchFilter(SearchFilterType filterType);

        void ClearLogic();
    }

    public delegate void StopSearchHandler(bool nextSearchAvailable, int pageNumber);
}
