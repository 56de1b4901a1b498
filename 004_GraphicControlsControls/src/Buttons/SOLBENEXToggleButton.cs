/*
 * A toggle button that flips its Active flag when the mouse is released inside its click region,
 * and shows the pressed image while it is active. Mouse enter and leave, enabled changes and the
 * Active setter each bring buttonState and Image back in line with active and Enabled, and report
 * state changes through NotifyButtonStateEcho. Changing Active raises Toggled and then the toggle
 * echo, but going inactive raises Toggled only if NotifyOnInactive is set. EnableEchoButtonPair
 * wires two buttons so that each mirrors the other's state, enabled value and active flag. A
 * pressed image must be set through PressedImage or ActiveImage, or mouse enter, leave and down
 * throw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Security.Permissions;

namespace GraphicControls.Controls.Buttons
{
  public class SOLBENEXToggleButton : ButtonBase
  {
    /// <summary>
    /// The toggle state, read by the mouse and enable handlers to choose between the pressed and
    /// normal images. The defaults are: clicks not forwarded, inactive allowed, notify on inactive,
    /// toggling on.
    /// </summary>
    protected bool     active            = false;
    /// <summary>
    /// While false, OnClick swallows every click, so Click never reaches subscribers.
    /// </summary>
    protected bool     enableClick       = false;
    /// <summary>
    /// When false, clicking an active button cannot switch it off; only setting Active can.
    /// </summary>
    protected bool     allowInactive     = true;
    protected bool     notifyOnInactive  = true;
    protected bool     enableToggle      = true;

    /// <summary>
    /// Backing delegates for the custom event accessors below, raised by NotifyButtonToggled and
    /// NotifyButtonToggleEcho.
    /// </summary>
    private EventHandler toggled;
    private EventHandler toggleEcho;
    [Category("Action")]
    [Description("Occurs when the control is toggled to/from 'Active'")]
    public event System.EventHandler Toggled
    {
      // Synchronized locks the instance during add and remove, so concurrent subscriptions to the
      // delegate field are serialized.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.toggled  += value; } 
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.toggled  -= value; }
    }

    [Category("Echo")]
    [Description("Notifies subscribers that a SOLBENEXToggleButton toggle state has been changed, typically another SOLBENEXToggleButton")]
    public event System.EventHandler GraphicButtonToggleEcho
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.toggleEcho  += value; } 
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.toggleEcho  -= value; }
    }

    public SOLBENEXToggleButton()
    {
    }

    protected override void OnClick (EventArgs e)
    {
      // Click is forwarded only when enabled and, if a click region is on, only when the cursor
      // lies inside it.
      if (enableClick)
      {
        if ((this.ClickRegionEnabled == true) && (this.IsPointInClickRegion(this.PointToClient(Cursor.Position)) == false))
        {
          return;
        }
        base.OnClick(e);
      }
    }

    /// <summary>
    /// On leave, the steady image comes back: pressed while active, normal while inactive, disabled
    /// when not Enabled. Each branch acts only when buttonState differs, so repeated leave events
    /// do not notify again.
    /// </summary>
    protected override void OnMouseLeave (object sender, EventArgs e)
    {
      if(this.Enabled == true)
      {
        if(this.active == true)
        {
          if(this.buttonState != BUTTON_STATE.PRESSED)
          {
            buttonState = BUTTON_STATE.PRESSED;
            // Without a pressed image the state still changes but the image stays as it was; the
            // check at the end then throws.
            if(this.pressedImageSet == true)
            {
              this.Image = this.pressedImage;
              this.Invalidate(false); 
            }
            NotifyButtonStateEcho(sender, BUTTON_STATE.PRESSED);
          }
        }
        else
        {
          if (this.buttonState != BUTTON_STATE.NORMAL)
          {
            this.Image = this.normalImage; 
            buttonState = BUTTON_STATE.NORMAL;
            this.Cursor = Cursors.Default;
            NotifyButtonStateEcho(sender, BUTTON_STATE.NORMAL);
            this.Invalidate();
          }
        }
      }
      else
      {
        if (buttonState != BUTTON_STATE.DISABLED)
        {
          buttonState = BUTTON_STATE.DISABLED;
          if (this.disabledImageSet == true)
          {
            this.Image = this.disabledImage; 
            this.Invalidate();
          }
        }
      }

      // The throw comes after the state update, so buttonState has already changed when the
      // exception escapes.
      if (pressedImageSet == false)
      {
        throw new System.ArgumentException("Mandatory image property for SOLBENEXToggleButton can not be null", "PressedImage");
      }

      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Hover imagery applies only to an inactive, enabled button. An active button keeps its
    /// pressed look and gets the hand cursor, even when disabled.
    /// </summary>
    protected override void OnMouseEnter (object sender, EventArgs e)
    {
      if ((this.Active == false) && (this.Enabled == true))
      {
        // Cursor.Position is in screen coordinates, so it is converted so that the click-region
        // test works in control coordinates.
        if (this.IsPointInClickRegion(this.PointToClient(Cursor.Position)) == true)
        {
          if (buttonState != BUTTON_STATE.OVER)
          {
            buttonState = BUTTON_STATE.OVER;
            if(this.overImageSet == true)
            {
              this.Image = this.overImage; 
              this.Invalidate(false); 
            }
          }
          this.Cursor = Cursors.Hand;
          // This notifies on every in-region enter, even when the state was already OVER.
          NotifyButtonStateEcho(sender, BUTTON_STATE.OVER);
        }
        else
        {
          this.Cursor = Cursors.Default;
        }
      }
      else if ( (this.Active == false) && (this.Enabled == false) )
      {
        this.Cursor = Cursors.Default;
      }
      else
      {
        this.Cursor = Cursors.Hand;
      }

      if (pressedImageSet == false)
      {
        throw new System.ArgumentException("Mandatory image property for SOLBENEXToggleButton can not be null", "PressedImage");
      }
    }

    protected override void OnMouseDown (object sender, MouseEventArgs e)
    {
			// The right button is ignored entirely, so it neither presses nor toggles.
			if ( e.Button == MouseButtons.Right)
			{
				return;
			}
      // Base press handling runs only for an inactive button, so an active button does not show a
      // passing press.
      if(this.Active == false)
      {                                                                       
        base.OnMouseDown(sender, e);
      }
      if (pressedImageSet == false)
      {
        throw new System.ArgumentException("Mandatory image property for SOLBENEXToggleButton can not be null", "PressedImage");
      }
    }

    protected override void OnMouseUp (object sender, MouseEventArgs e)
    {
			if ( e.Button == MouseButtons.Right)
			{
				return;
			}
      // A release outside the client area ends without toggling, for example after pressing and
      // then dragging off the button.
      Rectangle client = this.ClientRectangle;
      if (e.X < client.Left || e.X > client.Width || e.Y < client.Top || e.Y > client.Height)
      {
        return;
      }
      // Base release handling runs only when the button may return to inactive or when toggling is
      // off.
      if ((this.allowInactive == true) || (this.EnableToggle == false))
      {
        base.OnMouseUp(sender, e);
      }
      if ((this.Enabled == true) && this.IsPointInClickRegion(new System.Drawing.Point(e.X, e.Y)))
      {
        // With allowInactive false, a click on an active button changes nothing. For example,
        // active true and allowInactive false returns here and the button stays active.
        if(this.active == true)
        {
          if(this.allowInactive == false)
          {
            return;
          }
        }

        // Toggle mode flips the flag, while non-toggle mode always forces it to false. If it was
        // already false, the setter raises nothing.
        if(this.EnableToggle == true)
        {
          this.Active = !this.Active;
        }
        else
        {
          this.Active = false;
        }
      }
    }

    protected override void OnEnabledChanged (object sender, EventArgs e)
    {
      if(this.Enabled == false)
      {
        if (buttonState != BUTTON_STATE.DISABLED)
        {
          buttonState = BUTTON_STATE.DISABLED;
          // Without a disabled image only buttonState changes, and the current image stays.
          if (this.disabledImageSet == true)
          {
            this.Image = this.disabledImage; 
            this.Invalidate(false); 
            return;
          }
        }
      }
      else
      {
        if(this.active == true)
        {
          if(this.buttonState != BUTTON_STATE.PRESSED)
          {
            this.buttonState = BUTTON_STATE.PRESSED;
            if(this.pressedImageSet == true)
            {
              this.Image = this.pressedImage;
              this.Invalidate(false);
              return;
            }
          }
        }
        else
        {
          // The normal image is applied even if no pressed image was ever set, because this branch
          // does not check any flag.
          if (this.buttonState != BUTTON_STATE.NORMAL)
          {
            this.buttonState = BUTTON_STATE.NORMAL;
            this.Image = this.normalImage; 
            this.Invalidate(false); 
          }
        }
      }
    }

    public bool EnableClick
    {
      get 
      {
        return this.enableClick;   
      }
      set
      {
        this.enableClick = value;
      }
    }
    
    public bool EnableToggle
    {
      get{ return this.enableToggle;}
      set
      {
        if(this.enableToggle == value)
        {
          return;
        }
        this.enableToggle = value;
      }
    }

    public bool AllowInactive
    {
      get { return this.allowInactive; }
      set
      {
        if (this.allowInactive == value)
        {
          return;
        }
        this.allowInactive = value;
      }
    }

    public bool NotifyOnInactive
    {
      get { return this.notifyOnInactive; }
      set
      {
        if (this.notifyOnInactive == value)
        {
          return;
        }
        this.notifyOnInactive = value;
      }
    }

    /// <summary>
    /// Active is hidden from the designer and not serialized, so it is set only at run time.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Active
    {
      get { return this.active; }
      set
      {
        // prev is captured before the write so that a change can be detected. The field is always
        // written, but while disabled, without AllowToggleWhenEnableFalse, no event fires and the
        // image is not updated.
        bool prev = this.active;
        this.active = value;

        if ((this.AllowToggleWhenEnableFalse == true) || (this.Enabled == true))
        {
          if(this.active != prev)
          {
          // Toggled fires on every change to active, and on a change to inactive only if
          // notifyOnInactive is set. For example, going from true to false with notifyOnInactive
          // false raises only the echo.
          if (((this.active == false) && (this.notifyOnInactive == true)) || (this.active == true))
            {
	            NotifyButtonToggled();
            }
            // The echo fires on every real change. The partner's handler writes its field
            // directly, so it does not echo back.
            NotifyButtonToggleEcho();
          }
        }

        // The image sync also runs when the value is unchanged, so assigning the current value
        // repairs a stale image or state.
        if((this.Enabled == true) || (this.AllowToggleWhenEnableFalse == true))
        {
          if(this.active == true)
          {
            if(this.buttonState != BUTTON_STATE.PRESSED)
            {
              buttonState = BUTTON_STATE.PRESSED;
              if(this.pressedImageSet == true)
              {
                this.Image = this.pressedImage;
                this.Invalidate(false);
              }
              NotifyButtonStateEcho(this, BUTTON_STATE.PRESSED);
              return;
            }
          }
          else
          {
            if (this.buttonState != BUTTON_STATE.NORMAL)
            {
              this.Image = this.normalImage; 
              buttonState = BUTTON_STATE.NORMAL;
              NotifyButtonStateEcho(this, BUTTON_STATE.NORMAL);
              this.Invalidate();
            }
          }
        }
      }
    }

    /// <summary>
    /// Alias of PressedImage that is hidden from the designer; both reject null and set
    /// pressedImageSet.
    /// </summary>
    [Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public Image ActiveImage
    {
      get
      {
        return this.pressedImage;
      }
      set
      {
        if (value == null)
        {
          throw new System.ArgumentException("Mandatory image property for SOLBENEXToggleButton can not be null", "ActiveImage");
        }
        pressedImageSet = true;
        this.pressedImage = value;
      }
    }

    [Category("Appearance")]
    [Description("Image displayed when the user presses the button or it is toggled 'Active'")]
    public Image PressedImage
    {
      get
      {
        return this.pressedImage;
      }
      set
      {
        if(value == null)
        {
          throw new System.ArgumentException("Mandatory image property for SOLBENEXToggleButton can not be null", "PressedImage");
        }
        pressedImageSet = true;
        this.pressedImage = value;
      }
    }


    /// <summary>
    /// Does nothing when no one has subscribed to GraphicButtonToggleEcho.
    /// </summary>
    protected void NotifyButtonToggleEcho()
    {
      if(this.toggleEcho != null)
      {
        this.toggleEcho(this, EventArgs.Empty);
      }
    }

    protected void NotifyButtonToggled()
    {
      if (this.toggled != null)
      {
        this.toggled(this, EventArgs.Empty);
      }
    }

    //
    // Both buttons are to echo the button state and button enable values to the other button
    // when the user toggles the value of one button
    //
    public static void EnableEchoButtonPair(SOLBENEXToggleButton buttonA, SOLBENEXToggleButton buttonB)
    {
      // Every link is made in both directions. Calling this twice for the same pair subscribes
      // twice, so each event then reaches the partner twice.
      buttonA.GraphicButtonStateEcho    += new ButtonStateChangedHandler(buttonB.OnGraphicButtonStateEchoHandler);
      buttonB.GraphicButtonStateEcho    += new ButtonStateChangedHandler(buttonA.OnGraphicButtonStateEchoHandler);
      buttonA.EnabledChanged            += new System.EventHandler(buttonB.OnGraphicButtonEnabledChangedEchoHandler);
      buttonB.EnabledChanged            += new System.EventHandler(buttonA.OnGraphicButtonEnabledChangedEchoHandler);
      buttonA.GraphicButtonToggleEcho   += new System.EventHandler(buttonB.OnGraphicButtonToggleEchoHandler);
      buttonB.GraphicButtonToggleEcho   += new System.EventHandler(buttonA.OnGraphicButtonToggleEchoHandler);
    }

    /// <summary>
    /// Freshly created delegates still remove the earlier ones, because delegates compare equal by
    /// target and method. Each call removes one subscription per link.
    /// </summary>
    public static void DisableEchoButtonPair(SOLBENEXToggleButton buttonA, SOLBENEXToggleButton buttonB)
    {
      buttonA.GraphicButtonStateEcho    -= new ButtonStateChangedHandler(buttonB.OnGraphicButtonStateEchoHandler);
      buttonB.GraphicButtonStateEcho    -= new ButtonStateChangedHandler(buttonA.OnGraphicButtonStateEchoHandler);
      buttonA.EnabledChanged            -= new System.EventHandler(buttonB.OnGraphicButtonEnabledChangedEchoHandler);
      buttonB.EnabledChanged            -= new System.EventHandler(buttonA.OnGraphicButtonEnabledChangedEchoHandler);
      buttonA.GraphicButtonToggleEcho   -= new System.EventHandler(buttonB.OnGraphicButtonToggleEchoHandler);
      buttonB.GraphicButtonToggleEcho   -= new System.EventHandler(buttonA.OnGraphicButtonToggleEchoHandler);
    }

    /// <summary>
    /// Writes the field, not the property, so the partner raises neither Toggled nor its own echo,
    /// and the pair cannot bounce changes back and forth. The sender must be a SOLBENEXToggleButton
    /// or the cast throws.
    /// </summary>
    protected void OnGraphicButtonToggleEchoHandler(System.Object sender, System.EventArgs e)
    {
      SOLBENEXToggleButton button = (SOLBENEXToggleButton)sender;
      // Only the flag is copied; this handler does not touch buttonState or Image.
      this.active = button.active;
    }
  }
}
