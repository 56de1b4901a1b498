/*
 * Shows a recording status as one of three status-bar bitmaps filling the control. A status
 * arrives either through the RecordStatus setter or through SetRecordIndicates. When
 * SetRecordIndicates is called off the UI thread, it queues itself with BeginInvoke through a
 * stored delegate and returns; on the UI thread it assigns RecordStatus. The setter keeps a
 * recycle flag: RECORD_NEW clears it, RECYCLE sets it, and RECORDING then shows the recording or
 * the recycle image according to that flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Summary description for RecordIndicate.
	/// </summary>
	public class RecordIndicate : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl
	{
        /// <summary>
        /// Has five slots, but only indexes 1, 3 and 4 are loaded; the others stay null, and
        /// Dispose skips them.
        /// </summary>
        private Image[] images;
        private PictureBox pictureBox;
	    
        private RECORD_INDICATE  recordStatus;
        private bool    isRecycle;

	    /// <summary>
	    /// Points to the private two-argument overload, so a cross-thread call is marshalled to the
	    /// UI thread and re-enters the public overload there.
	    /// </summary>
	    private ThreadRecordIndicateDelegate	SetRecordIndicateDelegate;   // for thread safe

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RecordIndicate()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		    SetRecordIndicateDelegate = new ThreadRecordIndicateDelegate(SetRecordIndicates);
            images = new Image[5];
            images[1] = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.StatusBar.recording.gif");
            images[3] = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.StatusBar.recycle.gif");
            images[4] = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.StatusBar.no_record.gif");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

                // Each slot is set to null after it is disposed, so a second Dispose call does not
                // dispose the same image again.
                for (int i = 0; i < images.Length; i++)
                {
                    if (images[i] != null)
                    {
                        images[i].Dispose();
                        images[i] = null;
                    }
                }
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(28, 19);
			this.pictureBox.TabIndex = 1;
			this.pictureBox.TabStop = false;
			// 
			// RecordIndicate
			// 
			this.BackColor = System.Drawing.SystemColors.ControlText;
			this.Controls.Add(this.pictureBox);
			this.Name = "RecordIndicate";
			this.Size = new System.Drawing.Size(28, 19);
			this.ResumeLayout(false);

		}
		#endregion

        [DefaultValue(RECORD_INDICATE.RECORDING)]
        public RECORD_INDICATE RecordStatus
        {
            set 
            {
                // A status is applied when it differs from the current one, and also whenever the
                // current one is RECORD_NEW or RECYCLE. For example, RECORDING set twice does
                // nothing the second time, but RECYCLE followed by RECYCLE is processed again.
                if (recordStatus != value || recordStatus == RECORD_INDICATE.RECORD_NEW || recordStatus == RECORD_INDICATE.RECYCLE)
                {
                    recordStatus = value;
                    switch (value)
                    {
                        case RECORD_INDICATE.RECORDING:
                            if (!isRecycle)
                            {
                                pictureBox.Image = images[1];
                            }
                            else
                                pictureBox.Image = images[3];
                            break;
                        // RECORD_NEW only clears the flag and changes no image, so the picture
                        // shown before stays until the next status.
                        case RECORD_INDICATE.RECORD_NEW:
                            isRecycle = false;
                            break;
                        case RECORD_INDICATE.RECYCLE:
                            isRecycle = true;
                            pictureBox.Image = images[3];
                            break;
                        case RECORD_INDICATE.NO_RECORD:
                            pictureBox.Image = images[4];
                            break;
                    }
                }
            }
        }

		#region ThreadRename 
		internal delegate void ThreadRecordIndicateDelegate(object sender, ThreadRecordIndicateEventArgs e);

		internal class ThreadRecordIndicateEventArgs : System.EventArgs
		{
			private RECORD_INDICATE recordIndicate;
			public ThreadRecordIndicateEventArgs(RECORD_INDICATE rI)
			{
				recordIndicate = rI;
			}
      
			public RECORD_INDICATE RecordIndicate
			{
				get { return recordIndicate; }
			}
		}
	
		public void SetRecordIndicates(RECORD_INDICATE e)
		{
			if (this.InvokeRequired)			// You are trying to access this window GUI from another thread
			{
				if (SetRecordIndicateDelegate != null)
				{
					// BeginInvoke passes the array items as the delegate's sender and event
					// arguments, and returns without waiting for the status to be shown.
					this.BeginInvoke(SetRecordIndicateDelegate, new object[] {this, new ThreadRecordIndicateEventArgs(e)});
				}
				return;
			}

			this.RecordStatus = e;
		}

		/// <summary>
		/// Target of the stored delegate; it runs on the UI thread, so the public overload goes
		/// straight to RecordStatus.
		/// </summary>
		private void SetRecordIndicates(object sender, ThreadRecordIndicateEventArgs e)
		{
			SetRecordIndicates(e.RecordIndicate);
		}
		#endregion
	}
}
