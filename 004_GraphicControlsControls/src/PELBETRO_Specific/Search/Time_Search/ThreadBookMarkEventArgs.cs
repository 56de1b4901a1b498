/*
 * Carries a bookmark action together with the payload that action needs: a bookmark list item, a
 * flag saying whether data exists, native bookmark info, or an item plus info. Each constructor
 * fills only its own fields, and the rest keep their defaults of null or false. All values are
 * read-only after construction.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search
{
	/// <summary>
	/// ThreadBookMarkEventArgs.
	/// </summary>
	public class ThreadBookMarkEventArgs : System.EventArgs
	{
		private BOOKMARK_ACTION			action;
		private BookMarkListViewItem	bookMarkListViewItem;
		/// <summary>
		/// Set only by the bool constructor; every other constructor leaves it false.
		/// </summary>
		private bool					isDataExist;
		private CPPWrapper.CSAllBookmarksInfo csAllBookmarksInfo;

		public ThreadBookMarkEventArgs( BOOKMARK_ACTION _action )
		{
			action = _action;
			bookMarkListViewItem = null;
			csAllBookmarksInfo = null;
		}
		
		public ThreadBookMarkEventArgs( BOOKMARK_ACTION _action, BookMarkListViewItem _bookMarkListViewItem )
		{
			action = _action;
			bookMarkListViewItem = _bookMarkListViewItem;
		}
		
		/// <summary>
		/// The item and bookmark info stay null here, so handlers that read them for this action
		/// get null.
		/// </summary>
		public ThreadBookMarkEventArgs( BOOKMARK_ACTION _action, bool _isDataExist )
		{
			action = _action;
			isDataExist = _isDataExist;
		}

		public ThreadBookMarkEventArgs( BOOKMARK_ACTION _action, CPPWrapper.CSAllBookmarksInfo _csAllBookmarksInfo )
		{
			action = _action;
			csAllBookmarksInfo = _csAllBookmarksInfo;
			bookMarkListViewItem = null;
		}

		public ThreadBookMarkEventArgs( BOOKMARK_ACTION _action, BookMarkListViewItem _bookMarkListViewItem, CPPWrapper.CSAllBookmarksInfo _csAllBookmarksInfo)
		{
			action = _action;
			bookMarkListViewItem = _bookMarkListViewItem;
			csAllBookmarksInfo = _csAllBookmarksInfo;
		}

		public BOOKMARK_ACTION Action
		{
			get { return action; }
		}
		
		public BookMarkListViewItem BookMarkListViewItem
		{
			get { return bookMarkListViewItem; }
		}
		
		public bool IsDataExist
		{
			get { return isDataExist; }
		}

		public CPPWrapper.CSAllBookmarksInfo CSAllBookmarks
		{
			get {return csAllBookmarksInfo; }
		}
	}
}
