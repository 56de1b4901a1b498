using System;
using System.ComponentModel;

namespace GraphicControls.Controls.Buttons
{
    /// <summary>
    /// Radio-style group: when another listened-to button becomes active, this one turns itself
    /// off.
    /// </summary>
    [ToolboxItem(true)]
	public class ButtonToggleMulti : ButtonToggle
	{
		#region Constructor
		public ButtonToggleMulti() : base()
		{
			notifyOnInactive = true;
		}
		#endregion
		#region Event handles
		protected void OnPanelButtonToggledHandler(object sender, System.EventArgs e)
		{	
			ButtonToggle sndButton = (ButtonToggle)sender;
			//Notify the button only if "this" is not the destination of the message.
			if(!object.ReferenceEquals(this, sndButton)		&& 
				sndButton.Active							&&
				Active)
			{	
				Active = false;
			}
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Listening is one-way: this button follows button, not the reverse, so each member must
		/// add all the others. Adding twice subscribes twice.
		/// </summary>
		public void AddPanelButton(ButtonToggleMulti button)
		{
			//Do not "subscribe" the button to OnPanelButtonToggledHandler of "this".
			if(!object.ReferenceEquals(this, button))
			{	
				button.Toggled += new EventHandler(OnPanelButtonToggledHandler);
			}
		}

		public void AddPanelButtons(ButtonToggleMulti[] buttons)
		{
			foreach (ButtonToggleMulti button in buttons)
			{
				AddPanelButton(button);
			}
		}

		public void RemovePanelButton(ButtonToggleMulti button)
		{
			//Do not "unsubscribe" the button from OnPanelButtonToggledHandler of "this".
			if(!object.ReferenceEquals(this, button))
			{	
				// A new delegate removes a matching one, since delegates compare by target and
				// method.
				button.Toggled -= new EventHandler(OnPanelButtonToggledHandler);
			}
		}

		public void RemovePanelButtons(ButtonToggleMulti[] buttons)
		{
			foreach (ButtonToggleMulti button in buttons)
			{
				RemovePanelButton(button);
			}
		}
		#endregion
	}
}
