/*
 * Intercepts the list view's window messages so that mouse clicks and the arrow, Home and End keys
 * do not change the selection themselves; instead the item the user is moving to is handed to
 * subscribers of CheckBeforeChangesDelegate, which decide what to select. Left button down stores
 * the cursor in mouseDownPosition and left button up measures against it, so the two messages
 * share that field and rely on arriving in that order. Right-button messages, left double-clicks
 * and Page Up/Down are swallowed, while other keys and messages reach the base ListView.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using System.ComponentModel;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{    
    [ToolboxItem(true)]
    public class DumpFormListView : PELBETRO_Specific.Parent.ParentListView
	{
		/// <summary>
		/// Standard Win32 message identifiers; any message not listed here, and any case that
		/// leaves handledMessage false, is passed on to the base ListView.
		/// </summary>
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP = 0x0202;
		private const int WM_LBUTTONDBLCLK = 0x0203;
		private const int WM_RBUTTONDOWN = 0x0204;
		private const int WM_RBUTTONUP = 0x0205;
		private const int WM_RBUTTONDBLCLK = 0x0206;

		private Point mouseDownPosition = new Point(0,0);
		
		
		/// <summary>
		/// Carries the item the user is moving to; NewSelectedItem is null when built with the
		/// parameterless constructor or when the release point lies over no item.
		/// </summary>
		internal class CheckBeforeChangeEvenArgs : EventArgs
        {
            private ListViewItem lvi;
            public CheckBeforeChangeEvenArgs() : base()
            {}

            public CheckBeforeChangeEvenArgs(ListViewItem e) : base()
            {
                lvi = e;
            }

            public ListViewItem NewSelectedItem
            {
                get{return lvi;}
            }
        }
        
        internal delegate void CheckBeforeChange(object sender, CheckBeforeChangeEvenArgs e);
        
        /// <summary>
        /// Raised synchronously on the control's thread through Invoke; with no subscriber, the
        /// swallowed clicks and keys change no selection at all.
        /// </summary>
        internal event CheckBeforeChange CheckBeforeChangesDelegate;





        public DumpFormListView() : base()
		{
		}

		
		protected override void WndProc(ref Message message)
		{	
			bool handledMessage = false;
			
			switch (message.Msg)
			{
					// Mouse Button pressed
				#region case WM_LBUTTONDBLCLK, WM_RBUTTONDOWN, WM_RBUTTONUP, WM_RBUTTONDBLCLK
				case WM_LBUTTONDBLCLK:
				case WM_RBUTTONDOWN:
				case WM_RBUTTONUP:
				case WM_RBUTTONDBLCLK:
					{				
						handledMessage = true;
						break;
					}
				#endregion case WM_LBUTTONDBLCLK, WM_RBUTTONDOWN, WM_RBUTTONUP, WM_RBUTTONDBLCLK
					
					#region case WM_LBUTTONDOWN
				// Only a press on the single selected item while the list is focused reaches the
				// base class; any other press is swallowed, and an unfocused list just takes
				// focus.
				case WM_LBUTTONDOWN:
					{	
						handledMessage = true;
						mouseDownPosition = new Point(PointToClient(Control.MousePosition).X,
							PointToClient(Control.MousePosition).Y);
						
						if (Focused == true)
						{
							// essentially same as defa behaviour
							if (SelectedItems.Count == 1 &&
								GetItemAt(mouseDownPosition.X,mouseDownPosition.Y) == SelectedItems[0])
							{
								handledMessage = false;
							}
						}
						else
						{
							Focus();
						}
						
						break;
					}
				#endregion case WM_LBUTTONDOWN
					
					#region case WM_LBUTTONUP
				case WM_LBUTTONUP:
					{			          
						handledMessage = true;
						Point tmpPointsMouseUp = PointToClient(Control.MousePosition);
						Point mouseUpPosition = new Point(tmpPointsMouseUp.X,PointToClient(Control.MousePosition).Y);
						
						// A release within 9 pixels of the press on both axes counts as a click:
						// down at (20,40) and up at (28,45) passes, up at (31,40) does not. The
						// item under the release point, possibly null, goes to subscribers.
						if (Math.Abs(mouseUpPosition.X - mouseDownPosition.X) < 10
							&& Math.Abs(mouseUpPosition.Y - mouseDownPosition.Y) < 10
                            && null != CheckBeforeChangesDelegate)
						{
							ListViewItem newSelectedItem =GetItemAt(mouseUpPosition.X,mouseUpPosition.Y);
							this.Invoke(CheckBeforeChangesDelegate, new object[]{this, new CheckBeforeChangeEvenArgs(newSelectedItem)});                           
						}
						
						// Reset so that a later release with no recorded press is measured from
						// the origin.
						mouseDownPosition.X = 0;
						mouseDownPosition.Y = 0;
						
						break;
					}
				#endregion case WM_LBUTTONUP
					
				#region case WM_KEYDOWN
				
				case WM_KEYDOWN:		
					{				
                        // With an empty list every key falls through to the base class, so
                        // Items[0] and Items[Count - 1] below are only read when at least one item
                        // exists.
                        if (0 < Items.Count)
                        {
						    int wParam = (int) message.WParam;
						
						    switch (wParam)
						    {	
							    // Key Down
							    #region case 40: 
							    case 40:
							    {
								    handledMessage = true;
								   	ListViewItem item = null;
								   	int index = -2;
								
								    // Down moves one past the focused item and stops at the last:
								    // focused 3 of 5 gives 4, focused 4 stays 4. With no focused
								    // item the index becomes -1 and then 0, the first item.
								    if (FocusedItem != null)
							    		index = FocusedItem.Index;
								    else
								    	index = -1;
								    
								    if(-2 < index)
								    {
								   		if (index + 1 < Items.Count)
								   			index++;
									
									    item = Items[index];
									
									    if (item != null && null != CheckBeforeChangesDelegate)
									    {
							    			Invoke(CheckBeforeChangesDelegate, new object[]{this, 
							    				new CheckBeforeChangeEvenArgs(item)});
							    		}
								    }
							
								    break;
							    }
							    #endregion case 40
							    	
							    // Key up
							    #region case 38: 	
							    case 38:	
							    {	
								    handledMessage = true;
								    ListViewItem item = null;
								   	int index = -2;
								
								    // Up moves one before the focused item and stops at 0; with no
								    // focused item the index is set to 1 so the decrement lands on
								    // the first item.
								    if (FocusedItem != null)
							    		index = FocusedItem.Index;
								    else
								    	index = 1;
								    if(-2 < index)
								    {
								   		if (index - 1 >= 0)
								   			index--;
									
									    item = Items[index];
									
									    if (item != null && null != CheckBeforeChangesDelegate)
									    {
							    			Invoke(CheckBeforeChangesDelegate, new object[]{this, 
							    				new CheckBeforeChangeEvenArgs(item) });
									    }
								   	}							
								
								    break;
							    }
							    #endregion case 38
							  
							    // Page up
							    #region case 33:	
							    case 33:	
							    {								
								    // Page Up and Page Down are swallowed without notifying
								    // anyone.
								    handledMessage = true;
					
								    break;
							    }
							    #endregion case 33
								
							    // Pade down
							    #region case 34:	
							    case 34:	
							    {								
								    handledMessage = true;
							
								    break;
							    }
							    #endregion case 34
							
							    // Home
							    #region case 36:
							    case 36:
							    {							
								    // Home offers the first item and End the last, regardless of
								    // the focused item.
								    handledMessage = true;
								    ListViewItem item = null;
								
								    item = Items[0];
								
								    if (item != null && null != CheckBeforeChangesDelegate)
								    {
									    Invoke(CheckBeforeChangesDelegate, new object[]{this, 
							    				new CheckBeforeChangeEvenArgs(item)});
								    }
								
								    break;
							    }
							    #endregion case 36
							    
							    // End
							    #region  case 35:
							    case 35:
							    {							
								    handledMessage = true;
								    ListViewItem item = null;
								
								    item = Items[Items.Count - 1];
								
								    if (item != null && null != CheckBeforeChangesDelegate)
								    {
									    Invoke(CheckBeforeChangesDelegate, new object[]{this, 
							    				new CheckBeforeChangeEvenArgs(item) });
								    }
								
								    break;
							    }
							    #endregion case 35
							    
						    }

                            // Every key press on a non-empty list, handled or not, also puts focus
                            // back on the list.
                            Focus();
                        }

                        break;	
					}
				#endregion case WM_KEYDOWN
								
			}
			
			// Handled messages end here, so the base ListView never sees them.
			if (handledMessage)
				return;
			
			base.WndProc (ref message);
			
		}


		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

    }
}
