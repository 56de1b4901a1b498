/*
 * Edits a list of time sync server names in a text box and keeps it in a text file. On load the
 * form fills the box from that file, or with built-in defaults when the file is absent. The save
 * button writes the box back under a header line that the loader searches for. Loading and saving
 * share only the file path and header text, so a change to either must be made everywhere it
 * appears.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.System_Setup
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.ComponentModel;
	using System.Windows.Forms;
	using GraphicControls.Controls;
	using GraphicControls.Controls.PELBETRO_Specific.Parent;

	/// <summary>
	/// Time Sync Server List
	/// </summary>
	public class TimeSyncServerList : ParentForm
	{
        /// <summary>
        /// ResetDefault button object
        /// </summary>
        private GraphicControls.Controls.Buttons.Button btnResetDefault;

        /// <summary>
        /// Save server list button object
        /// </summary>
        private GraphicControls.Controls.Buttons.Button btnSaveServerList;

        /// <summary>
        /// Edit box control object
        /// </summary>
        private RichTextBox editServerList;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructer.
        /// </summary>
		public TimeSyncServerList() { InitializeComponent(); }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing) 
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        private void InitializeComponent() 
		{
			System.Resources.ResourceManager	resources = new System.Resources.ResourceManager( typeof( TimeSyncServerList ) );
			this.btnResetDefault				= new GraphicControls.Controls.Buttons.Button();
			this.btnSaveServerList				= new GraphicControls.Controls.Buttons.Button();
			this.editServerList					= new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// btnResetDefault
			// 
			this.btnResetDefault.AllowToggleWhenEnableFalse = false;
			this.btnResetDefault.BackColor		= System.Drawing.Color.Transparent;
			this.btnResetDefault.DisplayButtonText = "";
			this.btnResetDefault.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.btnResetDefault.DragAndDrop	= false;
			this.btnResetDefault.EnableText		= false;
			this.btnResetDefault.ForeColor		= System.Drawing.Color.Transparent;
			this.btnResetDefault.Location		= new System.Drawing.Point( 336, 32 );
			this.btnResetDefault.Name			= "btnResetDefault";
            this.btnResetDefault.NormalImage	= ((System.Drawing.Image)(resources.GetObject("btnResetDefault.NormalImage")));
			this.btnResetDefault.Size			= new System.Drawing.Size( 78, 24 );
			this.btnResetDefault.SizeOfFont		= 15;
			this.btnResetDefault.TabIndex		= 6;
            this.btnResetDefault.TextAlignment  = System.Drawing.StringAlignment.Center;
			this.btnResetDefault.TransparencyEnabled = false;
			this.btnResetDefault.TransparentPoint = new System.Drawing.Point( 1, 1 );
			this.btnResetDefault.UseAlphaChannel = false;
			this.btnResetDefault.Click			+= new System.EventHandler( this.btnResetDefault_Click );
			// 
			// btnSaveServerList
			// 
			this.btnSaveServerList.AllowToggleWhenEnableFalse = false;
			this.btnSaveServerList.BackColor	= System.Drawing.Color.Transparent;
			this.btnSaveServerList.DisplayButtonText = "";
			this.btnSaveServerList.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.btnSaveServerList.DragAndDrop	= false;
			this.btnSaveServerList.EnableText	= false;
			this.btnSaveServerList.ForeColor	= System.Drawing.Color.Transparent;
			this.btnSaveServerList.Location		= new System.Drawing.Point( 336, 80 );
			this.btnSaveServerList.Name			= "btnSaveServerList";
            this.btnSaveServerList.NormalImage	= ((System.Drawing.Image)(resources.GetObject("btnSaveServerList.NormalImage")));
			this.btnSaveServerList.Size			= new System.Drawing.Size( 78, 24 );
			this.btnSaveServerList.SizeOfFont	= 15;
			this.btnSaveServerList.TabIndex		= 6;
            this.btnSaveServerList.TextAlignment = System.Drawing.StringAlignment.Center;
			this.btnSaveServerList.TransparencyEnabled = false;
			this.btnSaveServerList.TransparentPoint = new System.Drawing.Point( 1, 1 );
			this.btnSaveServerList.UseAlphaChannel = false;
			this.btnSaveServerList.Click		+= new System.EventHandler( this.btnSaveServerList_Click );
			// 
			// editServerList
			// 
			this.editServerList.Location		= new System.Drawing.Point( 8, 8 );
			this.editServerList.Name			= "editServerList";
			this.editServerList.Size			= new System.Drawing.Size( 296, 248 );
			this.editServerList.TabIndex		= 7;
			this.editServerList.Text			= "";
			// 
			// TimeSyncServerList
			// 
			this.AutoScaleBaseSize				= new System.Drawing.Size( 5, 13 );
			this.ClientSize						= new System.Drawing.Size( 424, 266 );
			this.Controls.Add( this.editServerList );
			this.Controls.Add( this.btnResetDefault );
			this.Controls.Add( this.btnSaveServerList );
			this.Name							= "TimeSyncServerList";
			this.Text							= "TimeSyncServerList";
			this.Load							+= new System.EventHandler( this.TimeSyncServerList_Load );
			this.ResumeLayout( false );
		}
		#endregion

        /// <summary>
        /// Save server list button click event
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void btnSaveServerList_Click(object sender, System.EventArgs e)
        {
            // Any failure opening or writing the file is caught and shown in an error box, and the
            // form stays open with its text unchanged.
            try 
            {
                // The writer creates or overwrites the file, so each save replaces the whole
                // earlier list.
                using( StreamWriter sw = new StreamWriter( @"D:\server_list.txt" ) ) 
                {
                    // This header must match the loader's check exactly; without it a reload would
                    // skip every server line.
                    sw.WriteLine( "[NTP Server List]" );
                    foreach( string s in editServerList.Lines ) 
                    {
                        // Lines are written as they are, blank ones included; the loader later
                        // drops blank lines and leading spaces.
                        sw.WriteLine( s );
                    }
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( this, "The server list could not be saved: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// reset default button click event
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void btnResetDefault_Click(object sender, System.EventArgs e)
        {
            // Replaces any edited text with five default host names, one per line; the load
            // handler also calls this when no saved file exists.
            editServerList.Text = "ca.pool.ntp.org\r\nus.pool.ntp.org\r\neurope.pool.ntp.org\r\nsouth-america.pool.ntp.org\r\nasia.pool.ntp.org";
        }

        /// <summary>
        /// Time sync server list form load event
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void TimeSyncServerList_Load(object sender, System.EventArgs e)
        {
            // With no saved file, the defaults are shown and nothing is read.
            if( File.Exists( @"D:\server_list.txt" ) == false ) 
            {
                btnResetDefault_Click( this, System.EventArgs.Empty );
                return;
            }
            // Cleared first because lines are appended one at a time below.
            editServerList.Text = String.Empty;

            using (StreamReader sr = new StreamReader(@"D:\server_list.txt"))
            {
                String line;
                // 1 means the header has not been seen yet, and 0 means lines are now server
                // names. For a file "junk", "[NTP Server List]", "  a", "", the box ends as "a"
                // plus a line break: junk comes before the header, the header is tested before the
                // flag flips, and the blank line is skipped.
                int isReadServerInfo = 1;
                // Read and display lines from the file until the end of 
                // the file is reached.
                while ((line = sr.ReadLine()) != null)
                {
                    // Echoes each raw line to the console before trimming; it does not change the
                    // box.
                    Console.WriteLine (line);
                    line = line.TrimStart();

                    if( line.Length > 0 && isReadServerInfo == 0 ) 
                    {
                        editServerList.Text += line + "\r\n";
                    }

                    // Only leading spaces were trimmed, so trailing spaces stop the header
                    // matching. A second header later in the file is non-empty while the flag is
                    // 0, so it is added as a server line.
                    if( line == "[NTP Server List]" ) 
                    {
                        isReadServerInfo = 0;
                    }
                }
            }
        }
    }
}
