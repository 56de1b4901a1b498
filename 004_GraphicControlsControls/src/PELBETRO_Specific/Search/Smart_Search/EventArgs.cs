/*
 * Defines the event-argument types used by smart search, in two families.
 * SmartSearchChangedEventArgs and its public subclasses carry a SMART_SEARCH_CHANGE_ACTION, while
 * the internal SetSmartSearchEventArgs and its subclasses carry a SET_SMART_SEARCH_ACTION. Each
 * subclass of SetSmartSearchEventArgs, and SelectedImageEventArgs, fixes its action in the base
 * constructor call, so a handler can switch on Action and then cast to the matching type. The
 * classes expose values only through getters and set them only in constructors.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search
{
    public class SmartSearchChangedEventArgs : EventArgs
    {
        private SMART_SEARCH_CHANGE_ACTION action;

        /// <summary>
        /// Leaves action at the enum's default, the member whose underlying value is 0.
        /// </summary>
        public SmartSearchChangedEventArgs()
        {
        }

        public SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION _action)
        {
            action = _action;
        }

        public SMART_SEARCH_CHANGE_ACTION Action
        {
            get { return action; }
        }
    }

    class SetSmartSearchEventArgs : EventArgs
    {
        private SET_SMART_SEARCH_ACTION action;
        /// <summary>
        /// Only the two-argument constructor sets this; all four subclasses call the one-argument
        /// base constructor, so Success always reads false for them.
        /// </summary>
        private bool success;

        public SetSmartSearchEventArgs()
        {
        }

        public SetSmartSearchEventArgs(SET_SMART_SEARCH_ACTION _action)
        {
            action = _action;
        }

        public SetSmartSearchEventArgs(SET_SMART_SEARCH_ACTION _action, bool _success)
        {
            action = _action;
            success = _success;
        }

        public bool Success
        {
            get { return success; }
        }

        public SET_SMART_SEARCH_ACTION Action
        {
            get { return action; }
        }
    }

    /// <summary>
    /// Being a struct, it is copied on each read of Param, so changing fields on the returned value
    /// does not alter the event args.
    /// </summary>
    public struct SearchedImageDataParam
    {
        public Int32 chID;
        public Int32 index;
        public Int32 time;
        public Int32 mImage;

        public SearchedImageDataParam(Int32 _chID, Int32 _index, Int32 _time, Int32 _mImage)
        {
            chID = _chID;
            index = _index;
            time = _time;
            mImage = _mImage;
        }
    }

    class SearchedImageDataEventArgs : SetSmartSearchEventArgs
    {
        private SearchedImageDataParam param;

        /// <summary>
        /// Always tagged ADD_RESULT; the four getters and Param all read the one struct built here.
        /// </summary>
        public SearchedImageDataEventArgs(Int32 _chID, Int32 _index, Int32 _time, Int32 _mImage)
            : base(SET_SMART_SEARCH_ACTION.ADD_RESULT)
        {
            param = new SearchedImageDataParam(_chID, _index, _time, _mImage);
        }

        public Int32 CHID
        {
            get { return param.chID; }
        }

        public Int32 INDEX
        {
            get { return param.index; }
        }

        public Int32 TIME
        {
            get { return param.time; }
        }

        public Int32 IMAGE
        {
            get { return param.mImage; }
        }

        public SearchedImageDataParam Param 
        {
            get{ return param;}           
        }
    }

    class SearchStateEventArgs : SetSmartSearchEventArgs
    {
        private SMART_SEARCH_STATE searchState;

        /// <summary>
        /// Always tagged SET_SEARCH_STATE, so the state travels only in SearchState and not in
        /// Success.
        /// </summary>
        public SearchStateEventArgs(SMART_SEARCH_STATE _searchState)
            : base(SET_SMART_SEARCH_ACTION.SET_SEARCH_STATE)
        {
            searchState = _searchState;
        }

        public SMART_SEARCH_STATE SearchState
        {
            get { return searchState; }
        }
    }

    class CanSelectResultEventArgs : SetSmartSearchEventArgs
    {
        private bool canSelectResult;

        /// <summary>
        /// Always tagged SET_CAN_SELECT_RESULT.
        /// </summary>
        public CanSelectResultEventArgs(bool _canSelectResult)
            : base(SET_SMART_SEARCH_ACTION.SET_CAN_SELECT_RESULT)
        {
            canSelectResult = _canSelectResult;
        }

        public bool CanSelectResult
        {
            get { return canSelectResult; }
        }
    }

    class SearchProcessEventArgs : SetSmartSearchEventArgs
    {
        private Int32 time;

        /// <summary>
        /// Always tagged SET_SEARCH_PROCESS.
        /// </summary>
        public SearchProcessEventArgs(Int32 _time)
            : base(SET_SMART_SEARCH_ACTION.SET_SEARCH_PROCESS)
        {
            time = _time;
        }

        public Int32 Time
        {
            get { return time; }
        }
    }

    public class SelectedImageEventArgs : SmartSearchChangedEventArgs
    {
        private Int32 chid;
        private Int32 index;
        private Int32 time;

        /// <summary>
        /// Always tagged VIEW_RESULT, so a handler of SmartSearchChangedEventArgs can cast to this
        /// type when Action has that value.
        /// </summary>
        public SelectedImageEventArgs(Int32 _chid, Int32 _index, Int32 _time)
            : base(SMART_SEARCH_CHANGE_ACTION.VIEW_RESULT)
        {
            chid = _chid;
            index = _index;
            time = _time;
        }

        public Int32 ChannelId
        {
            get { return chid; }
        }

        public Int32 Index
        {
            get { return index; }
        }

        public Int32 Time
        {
            get { return time; }
        }
    }

    /// <summary>
    /// Unlike SelectedImageEventArgs, this type takes its action from the caller, so the same class
    /// can serve several SMART_SEARCH_CHANGE_ACTION values.
    /// </summary>
    public class SetSmartSearchTimeEventArgs : SmartSearchChangedEventArgs
    {
        private Int32 startTime;
        private Int32 endTime;
        private Int32 interval;
        private bool forceToStartSmartSearch;

        /// <summary>
        /// With this constructor StartTime, EndTime and IntervalInSecond all read 0 and
        /// ForceToStartSmartSearch reads false.
        /// </summary>
        public SetSmartSearchTimeEventArgs(SMART_SEARCH_CHANGE_ACTION _action)
            : base( _action)
        {
            startTime = 0;
            endTime = 0;
            interval = 0;
            forceToStartSmartSearch = false;
        }

        /// <summary>
        /// Values are stored as given; nothing checks that endTime is after startTime or that
        /// interval is positive.
        /// </summary>
        public SetSmartSearchTimeEventArgs(SMART_SEARCH_CHANGE_ACTION _action, Int32 _startTime, Int32 _endTime, Int32 _interval, bool _forceToStartSmartSearch)
            : base(_action)
        {
            startTime = _startTime;
            endTime = _endTime;
            interval = _interval;
            forceToStartSmartSearch = _forceToStartSmartSearch;
        }

        public bool ForceToStartSmartSearch
        {
            get { return forceToStartSmartSearch; }
        }

        public Int32 StartTime
        {
            get { return startTime; }
        }

        public Int32 EndTime
        {
            get { return endTime; }
        }

        public Int32 IntervalInSecond
        {
            get { return interval; }
        }
    }
}
