using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
  /// <summary>
  /// The version flags are protected fields with getters only, so only derived classes can set
  /// them.
  /// </summary>
  public class ParentControl : System.Windows.Forms.Control
  {   
    protected bool isLiteVersion       = false;
    protected bool isULVersion         = false;
    protected bool isRealDataCaptureVersion = false;
    
    protected override void  OnParentChanged(EventArgs e)
    {
      // Recreation runs only when a parent is attached. Reading Parent.Handle creates the parent's
      // handle if it does not exist yet.
      if (this.Parent != null)
      {
			  this.CreateParams.Parent = this.Parent.Handle; 
			  this.RecreateHandle(); 
      }
      base.OnParentChanged( e );
    }


    public bool IsRealDataCaptureVersion
    {
      get{ return this.isRealDataCaptureVersion; }  
    }
    
    public bool IsLiteVersion
    {
      get{ return this.isLiteVersion; }  
    }
    
    public bool IsULVersion
    {
      get{ return this.isULVersion; }  
    }
  }
}
