/*
 * Declares how a library list is browsed and chosen from. This covers a view list of names,
 * load-state queries, reordering, selection, filtering and search, sorting, and registering for
 * property and list change notifications. It also declares TTranslationDelegate, which turns an
 * integer index into a string.
 */
using System;
using System.Collections;
using GalreTia.Gateway.Client;
using Borland.Delphi;
using Borland.Vcl;
using ViewModelCommon;

namespace FenbeBex.ViewModel
{
    [TUnitName("FenbeBex.ViewModel.LibrarySelection")]
    public interface ILibrarySelectionViewModel : IBasicItemList
    {

        string GetViewName();
        TStrings GetViewList();

        /// <summary>
        /// GetViewListItemIndex and GetViewListItemID convert in opposite directions between an
        /// item's Guid and its view-list position.
        /// </summary>
        int GetViewListItemIndex(Guid ID);

        Guid GetViewListItemID(int index);

        bool ItemsLoaded();

        bool ItemsUpdated();

        bool ItemsLoading();

        void MoveItem(int currIndex, int newIndex);

        void SetPositions(ArrayList value);

        void Select(object value);

        Guid GetSelected();

        object GetCompleteItem(object value);

        string GetHint(object value);

        bool GetReadOnly(object value);

        ArrayList GetSelectionFilterSet();

        TRootFilterNode GetRootFilter();
        TFilterNode GetNameFilter();
        void SetSearch(string value);
        void StopFilteredView();
        void StopFilteredView(int level);
        bool FilteredView();
        bool Searching();
        void RefreshItemList();

        void Sort(TStringListSortCompare method);

        void AddPropertyChangedEventHandler(System.ComponentModel.PropertyChangedEventHandler value);

        void AddViewListChangedEventHandler(NotifyCollectionChangedEventHandler value);

        /// <summary>
        /// Each Remove method takes the same handler type as its Add counterpart, so a handler
        /// registered earlier can be passed back to detach it.
        /// </summary>
        void RemovePropertyChangedEventHandler(System.ComponentModel.PropertyChangedEventHandler value);
        
        void RemoveViewListChangedEventHandler(NotifyCollectionChangedEventHandler value);

        int GetHelpContext();
    }

    [TUnitName("FenbeBex.ViewModel.LibrarySelection")]
    public delegate string TTranslationDelegate(int index);

}
