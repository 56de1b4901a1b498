/*
 * Keeps the OutlookBarBand objects of one OutlookBar in CollectionBase's InnerList. Add skips
 * bands already present, registers the band with the parent bar, numbers it by its list position,
 * raises Changed and repaints the bar. Remove raises Changed without repainting. The indexer
 * returns null for an out-of-range index instead of throwing.
 */
#region Using

using System;
using System.Collections;
using System.Runtime.CompilerServices;

#endregion

namespace GraphicControls.Controls.Misc
{
    public class OutlookBarBandCollection : CollectionBase, IEnumerable
    {
        private EventHandler changedHandler;
        private OutlookBar parentBar;

        public event EventHandler Changed
        {
            // The Synchronized attribute makes each accessor lock on the collection instance while
            // it runs.
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                changedHandler += value;
            }
            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                changedHandler -= value;
            }
        }

        public OutlookBarBandCollection( OutlookBar _bar ) : base()
        {
            parentBar = _bar;
        }

        public int Add( OutlookBarBand _band )
        {
            if ( Contains( _band ) )
            {
                return ( -1 ); //already there
            }
            int index = InnerList.Add( _band );
            _band.BandIndex = index;
            parentBar.AddBand( _band );
            // The default caption uses the list position, so the third band added gets index 2 and
            // the caption "Band 2".
            _band.ButtonText = "Band " + index.ToString();
            _band.button.index = index;
            _band.button.outlookBar = parentBar;
            RaiseChanged();
            parentBar.Invalidate( true );
            return index;
        }

        public bool Contains( OutlookBarBand band )
        {
            return ( InnerList.Contains( band ) );
        }

        public int IndexOf( OutlookBarBand band )
        {
            return ( InnerList.IndexOf( band ) );
        }

        public void Remove( OutlookBarBand band )
        {
            int selected = parentBar.SelectedBand;
            // This is true only when the selection is the last position. With Count 3 and
            // SelectedBand 2, the selection moves to 1 after the removal.
            bool deletingSelected = ( selected != -1 ) &&
                ( selected == Count - 1 );
            InnerList.Remove( band );
            if ( deletingSelected && ( Count > 0 ) )
            {
                parentBar.SelectedBand = Count - 1;
            }
            RaiseChanged();
        }

        public OutlookBarBand this[ int index ]
        {
            get
            {
                if ( ( index < 0 ) || ( index >= Count ) )
                {
                    return ( null );
                }
                return ( (OutlookBarBand)InnerList[ index ] );
            }
        }

        private void RaiseChanged()
        {
            // The handler is null while nobody has subscribed.
            if ( changedHandler != null )
            {
                changedHandler( this, EventArgs.Empty );
            }
        }

    }
}
