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
      // Recreation runs only when a parent is attached. Parent.Handle is read only once the parent
      // has a window (Mono does not move a window created early back under its parent).
      if (this.Parent != null)
      {
			  if (this.Parent.IsHandleCreated)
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
