using System;

using System.Drawing;
using System.ComponentModel;

namespace GraphicControls.Controls.Buttons
{
    /// <summary>
    /// Toggle button whose Active state drives the pressed and normal images. It raises Toggled,
    /// plus the echo events that a paired button uses to mirror it.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class ButtonToggle : Button
    {
        protected bool active;
        /// <summary>
        /// Starts false, so Click stays suppressed until EnableClick is set.
        /// </summary>
        protected bool enableClick;

        /// <summary> 
        /// Notifies subscribers that the GraphicButton has changed between active and passive state, 
        /// either in the UI or programmatically
        /// </summary>
        [Category("Action"),
		Description("Occurs when the control is toggled to/from 'Active'")]
		public event EventHandler Toggled;
        
        
            /// <summary> 
            /// Echo delegate notifying potential external observers when a new/changed activation state 
            /// has taken place
            /// </summary>
        [Description("Notifies subscribers that a ButtonToggle toggle state has been changed, typically another ButtonToggle")]
        [Category("Echo")]
        public event EventHandler GraphicButtonToggleEcho;

        
        protected bool allowInactive = true;
        protected bool notifyOnInactive = true;
        protected bool enableToggle = true;

        public ButtonToggle() : base()
        {            
        }


        /// <summary>
        /// Gets or sets whether the control responds to mouse click events, as opposed
        /// to "dead" behavior.
        /// </summary>
        public bool EnableClick
        {
            get 
            {
                return enableClick;
            }
            set
            {
                enableClick = value;
            }
        }


        /// <summary>
        /// Get or sets whether the button is toggled between active and inactive
        /// on user input. If false, the button behaves as a normal GraphicButton.
        /// </summary>
        public  bool EnableToggle
        {
            get
            {
                return enableToggle;
            }
            set
            {
                if (enableToggle == value)
                    return;
                enableToggle = value;
            }
        }


        /// <summary>
        /// Gets or sets whether this ToggletButton can be made inactive by user input.
        /// </summary>
        public bool AllowInactive
        {
            get
            {
                return allowInactive;
            }
            set
            {
                if (allowInactive == value)
                    return;
                allowInactive = value;
            }
        }


	    /// <summary>
	    /// Get or sets whether this ButtonToggle notifies its subscribers when 'inactivated' by user input.
	    /// This only has an impact when 'AllowInactive' is false, in which case 'Toggled' events are suppressed 
	    /// when the control is actively toggled to inactive. In all other cases (where AllowInactive is true) 
	    /// 'Toggled' events are sent when toggling the state in both ways.
	    /// </summary>
	    public bool NotifyOnInactive
	    {
		    get
		    {
			    return notifyOnInactive;
		    }
		    set
		    {
			    if (notifyOnInactive == value)
				    return;
			    notifyOnInactive = value;
		    }
	    }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public  bool Active
        {
            get
            {
                return active;
            }
            set
            {
                // The new value is stored even while disabled. In that case the image is only
                // brought in line later, by OnEnabledChanged.
                bool oldActive = active;
                active = value;

                // Looks like a hack, but it will tell external subscribers in the outside 
                // code that the "Active"-setter was accessed from the outside and the value
                // updated - even if the really value within the control was the same as the input.
                // This is relevant only for deviating StateButton specifications where all 
                // available ButtonToggle are "Active" at the same time.
                if (true == AllowToggleWhenEnableFalse || Enabled)
                {
                    // Events fire only when the value really changes. Toggled is skipped when
                    // going inactive with NotifyOnInactive false, but the toggle echo is raised on
                    // every change.
                    if (active != oldActive)
                    {
                        if (!active && notifyOnInactive ||
                            active)
                        {
                            NotifyButtonToggled();
                        }
                        
                        NotifyButtonToggleEcho();
                    }
                }

                // Image and buttonState follow active only while Enabled or
                // AllowToggleWhenEnableFalse holds. The buttonState checks stop a repeated value
                // from repainting and echoing again.
                if (Enabled || true == AllowToggleWhenEnableFalse)
                {
                    if (active)
                    {
                        if (buttonState != BUTTON_STATE.PRESSED)
                        {
                            buttonState = BUTTON_STATE.PRESSED;
                            
                            if (pressedImageSet)
                            {
                                Image = pressedImage;
                                Invalidate(false);
                            }

                            // Referring to the Echo-functionality see comment above
                            // Not sending repetitive notifying - since its pointless
                            // only state-changes will make sense for external subscribers.
                            // Echo is to be used for explicit external Polling.
                            NotifyButtonStateEcho(this, BUTTON_STATE.PRESSED);
                        }
                    }
                    else  // inactive
                    {
                        if (buttonState != BUTTON_STATE.NORMAL)
                        {
                            Image = normalImage;
                            buttonState = BUTTON_STATE.NORMAL;

                            // Referring to the Echo-functionality see comment above
                            // Not sending repetitive notifying - since its pointless
                            // only state-changes will make sense for external subscribers.
                            // Echo is to be used for explicit external Polling.
                            NotifyButtonStateEcho(this, BUTTON_STATE.NORMAL);
                            Invalidate();
                        }
                    }
                }
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Image ActiveImage
        {
            get
            {
                return pressedImage;
            }
            set
            {
                // ActiveImage and PressedImage share one field. Assigning null clears
                // pressedImageSet, which makes all the mouse handlers below return early.
                pressedImageSet = true;
                pressedImage = value;

                if (pressedImage == null)
                    pressedImageSet = false;
            }
        }
        
        
        
        /// <summary>
        /// Gets or sets the image of the button on the MouseDown event.
        /// </summary>
        [Category("Appearance"),
         Description("Image displayed when the user presses the button or it is toggled 'Active'")]
        public Image PressedImage
        {
            get
            {
                return pressedImage;
            }
            set
            {
                pressedImageSet = true;
                pressedImage = value;

                if (value == null)
                    pressedImageSet = false;

            }
        }
        

        protected void NotifyButtonToggleEcho()
        {
            if (GraphicButtonToggleEcho != null)
                GraphicButtonToggleEcho(this, EventArgs.Empty);
        }
        

        protected void NotifyButtonToggled()
        {
            if (Toggled != null)
                Toggled(this, EventArgs.Empty);
        }
        

        /// <summary>
        /// Cross-wires two buttons so each mirrors the other's state, enabled and toggle echoes.
        /// Calling this twice subscribes twice, and each Disable call removes one pair.
        /// </summary>
        public static void EnableEchoButtonPair(ButtonToggle buttonA, ButtonToggle buttonB)
        {
            // ButtonStateChanged
            buttonA.GraphicButtonStateEcho += new ButtonStateChangedHandler(buttonB.OnGraphicButtonStateEchoHandler);
            buttonB.GraphicButtonStateEcho += new ButtonStateChangedHandler(buttonA.OnGraphicButtonStateEchoHandler);
                        
            // EnabledChanged
            buttonA.EnabledChanged += new EventHandler(buttonB.OnGraphicButtonEnabledChangedEchoHandler);
            buttonB.EnabledChanged += new EventHandler(buttonA.OnGraphicButtonEnabledChangedEchoHandler);
            
            // Toggled
            buttonA.GraphicButtonToggleEcho += new EventHandler(buttonB.OnGraphicButtonToggleEchoHandler);
            buttonB.GraphicButtonToggleEcho += new EventHandler(buttonA.OnGraphicButtonToggleEchoHandler);
        }

        /// <summary>
        /// Removal works with fresh delegates because delegates compare equal by target and method.
        /// </summary>
        public static void DisableEchoButtonPair(ButtonToggle buttonA, ButtonToggle buttonB)
        {
            // ButtonStateChanged
            buttonA.GraphicButtonStateEcho -= new ButtonStateChangedHandler(buttonB.OnGraphicButtonStateEchoHandler);
            buttonB.GraphicButtonStateEcho -= new ButtonStateChangedHandler(buttonA.OnGraphicButtonStateEchoHandler);
            
            // EnabledChanged
            buttonA.EnabledChanged -= new EventHandler(buttonB.OnGraphicButtonEnabledChangedEchoHandler);
            buttonB.EnabledChanged -= new EventHandler(buttonA.OnGraphicButtonEnabledChangedEchoHandler);
            
            // Toggled
            buttonA.GraphicButtonToggleEcho -= new EventHandler(buttonB.OnGraphicButtonToggleEchoHandler);
            buttonB.GraphicButtonToggleEcho -= new EventHandler(buttonA.OnGraphicButtonToggleEchoHandler);
        }





        /// <summary>
        /// Raises the Click event only when EnableClick is set.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnClick(EventArgs e)
        {
            if (enableClick)
                base.OnClick(e);
        }
        
        
        protected override void OnMouseLeave(System.Object sender, System.EventArgs e)
        {
            // Do nothing if there is no pressed image.
            if (!pressedImageSet)
                return;

            // Re-derives the look from Enabled and active when the pointer leaves, so an active
            // button keeps its pressed image after a hover.
            if (Enabled)
            {
                if (active)
                {
                    if (buttonState != BUTTON_STATE.PRESSED)
                    {
                       buttonState = BUTTON_STATE.PRESSED;
                       
                       if (pressedImageSet)
                       {
                          Image = pressedImage;
                          Invalidate(false);
                       }

                       NotifyButtonStateEcho(sender, BUTTON_STATE.PRESSED);
                    }
                }
                else
                {
                    if (buttonState != BUTTON_STATE.NORMAL)
                    {
                        Image = normalImage;
                        buttonState = BUTTON_STATE.NORMAL;
                        Cursor = System.Windows.Forms.Cursors.Default;
                       
                        NotifyButtonStateEcho(sender, BUTTON_STATE.NORMAL);

                        Invalidate();
                    }
                }
            }
            else
            {
                if (buttonState != BUTTON_STATE.DISABLED)
                {
                    buttonState = BUTTON_STATE.DISABLED;
                    
                    if (disabledImageSet)
                    {
                        Image = disabledImage;
                        Invalidate();
                    } 
                }
            }

          
            Cursor = System.Windows.Forms.Cursors.Default;
        }
        
        
        protected override void OnMouseEnter(System.Object sender, System.EventArgs e)
        {
            // Do nothing if there is no pressed image.
            if (!pressedImageSet)
                return;
            
            // An active button skips the base hover handling and only shows the hand cursor.
            if (!Active)
                base.OnMouseEnter(sender, e);
            else
                Cursor = System.Windows.Forms.Cursors.Hand;
        }


        protected override void OnMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Do nothing if there is not pressed image.
            if (!pressedImageSet)
                return;

            // Don't want to do anything when right-clicking.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                return;

            // Don't press the button if it's already pressed.
            if (!Active)
                base.OnMouseDown(sender, e);
        }


        /// <summary>
        /// Overridden base class is extended to let the button be toggled between 
        /// the Normal and Pressed states on user input.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Do nothing if there is no pressed image.
            if (!pressedImageSet)
              return;

            // Don't want to do anything when right-clicking.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                return;

            // Call the base allows the control to release the mouse capture along with 
            // any event sink (OnClick) that may have been attached.
            // This will cause the OnClick event to be placed if the scenario is confirmed.
            if (true == allowInactive || !EnableToggle)
                base.OnMouseUp(sender, e);

            // Checks that the Up occurred within the client region to validate the Active toggle
            if (Enabled && IsPointInClickRegion(new Point(e.X, e.Y)))
            {
                // An active button that may not be made inactive stays pressed, with no state
                // change and no events.
                if (active && !allowInactive)
                    return;

                // With toggling off, the pressed look from mouse-down is reset to normal. Because
                // active stays false, no Toggled is raised.
                if (EnableToggle)
                    Active = !Active;
                else
                    Active = false;
            }
        }


        /// <summary>
        /// Reapplies the image for the new Enabled state. The disabled image is used only if one
        /// has been set.
        /// </summary>
        protected override void OnEnabledChanged(System.Object sender, System.EventArgs e)
        {
            if (!Enabled)
            {
                if (buttonState != BUTTON_STATE.DISABLED)
                {
                    buttonState = BUTTON_STATE.DISABLED;

                    // Only do processing if a disabled image has been set.
                    if (disabledImageSet)
                    {
                        Image = disabledImage;
                        Invalidate(false);
                    }
                }
            }
            else
            {
                if (active)
                {
                    if (buttonState != BUTTON_STATE.PRESSED)
                    {
                        buttonState = BUTTON_STATE.PRESSED;
                        
                        if (pressedImageSet)
                        {
                            Image = pressedImage;
                            Invalidate(false);
                        }
                    }
                }
                
                else
                {
                    if (buttonState != BUTTON_STATE.NORMAL)
                    {
                        buttonState = BUTTON_STATE.NORMAL;
                        Image = normalImage;
                        Invalidate(false);
                    }
                }
            }
        }
        
        
        protected void OnGraphicButtonToggleEchoHandler(object sender, System.EventArgs e)
        {
            ButtonToggle tsender = (ButtonToggle)sender;

            // Writes the field, not the Active setter, so the partner is updated without echoing
            // back, and a pair cannot bounce events forever. Nothing is repainted here. sender
            // must be a ButtonToggle, or the cast throws.
            this.active = tsender.active;
        }

    }
}
