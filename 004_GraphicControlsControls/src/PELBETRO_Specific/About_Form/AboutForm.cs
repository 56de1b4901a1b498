/*
 * A license dialog that keeps its accept button disabled until the user has reached the end of the
 * agreement text. Reaching the end is detected in three ways: by a scroll or wheel event at the
 * measured maximum scroll position, by pressing Down or Page Down near the end of the text, or by
 * a left-button selection that contains the last two lines. All visible texts are loaded from
 * resources for the current UI culture. Server, edition and key details set by the owner are built
 * into the software info label and the title. The nested ScrollableText drives its vertical
 * scrollbar through User32 calls and raises events from its WndProc.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Win32;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Utils;

namespace GraphicControls.Controls.PELBETRO_Specific.About_Form
{
	/// <summary>
	/// Callers set IsServer, SetServerTypeInfo, the version and the key info, and then change
	/// CurrentUICulture so that ApplyCurrentUICulture rebuilds every text from these values.
	/// </summary>
	public class AboutForm : ParentForm, GlobalizationInterface
	{
		private ScrollableText textBoxAboutContent;
		/// <summary>
		/// Holds "V" plus the version once seltaRoVersion is set; until then it is empty, so the
		/// title and the software info show nothing in its place.
		/// </summary>
		private String strServerVersion = string.Empty; 
		/// <summary>
		/// The largest vertical scroll position the text box can reach, measured by
		/// getScrollbarHeight after the text is loaded; CheckScrollBarReachEnd compares against it.
		/// </summary>
		private int iScrollbarHeight;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button buttonOK;
        private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
        private readonly Assembly resourceAssembly = global::Resources.ResourcesInterface.Assembly;
        private readonly String graphicResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        /// <summary>
        /// Every localized string in this form is looked up under this base name in
        /// resourceAssembly, using CurrentUICulture.
        /// </summary>
        private readonly String stringResourceFileName = "Resources.Resources.Main_Panel.Main_Form.MainForm";

		private bool bIsServer;
		private String strServerOrClient;
		private String stri3DVR;
		
		private System.Windows.Forms.Label labelLogo;
		private System.Windows.Forms.Label labelSoftwareInfo;
		private System.Windows.Forms.Label labelCompanyInfo;
		private System.Windows.Forms.Label labelVisitUs;
		private System.Windows.Forms.Label labelCompanyInfo2;
		private System.Windows.Forms.LinkLabel linkLabelPELBETROWebsite;
		private String noBrowserErrorMessage = "";		
		private String canNotOpenLinkMessage = "";
		private System.Windows.Forms.Label lblRemind;

		/// <summary>
		/// Zero means no key info is known, and GetSoftwareInfoString then leaves out both key
		/// lines.
		/// </summary>
		private ulong m_haspID;
		/// <summary>
		/// A negative value means no day count is known, and the key line then shows only the ID.
		/// </summary>
		private int   m_daysLeft;

		public AboutForm()
		{
			InitializeComponent();
			m_haspID = 0;
			m_daysLeft = -1;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.labelSoftwareInfo = new System.Windows.Forms.Label();
			this.textBoxAboutContent = new GraphicControls.Controls.PELBETRO_Specific.About_Form.AboutForm.ScrollableText();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelLogo = new System.Windows.Forms.Label();
			this.labelCompanyInfo = new System.Windows.Forms.Label();
			this.labelVisitUs = new System.Windows.Forms.Label();
			this.labelCompanyInfo2 = new System.Windows.Forms.Label();
			this.linkLabelPELBETROWebsite = new System.Windows.Forms.LinkLabel();
			this.lblRemind = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelSoftwareInfo
			// 
			this.labelSoftwareInfo.Location = new System.Drawing.Point ( 8, 152 );
			this.labelSoftwareInfo.Name = "labelSoftwareInfo";
			this.labelSoftwareInfo.Size = new System.Drawing.Size ( 266, 64 );
			this.labelSoftwareInfo.TabIndex = 1;
			this.labelSoftwareInfo.Text = "Software Info";
			//
			//textBoxAboutContent
			//
			this.textBoxAboutContent.BackColor = System.Drawing.SystemColors.Menu;
			this.textBoxAboutContent.Location = new System.Drawing.Point ( 8, 224 );
			this.textBoxAboutContent.Multiline = true;
			this.textBoxAboutContent.Name = "textBoxAboutContent";
			this.textBoxAboutContent.ReadOnly = true;
			this.textBoxAboutContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxAboutContent.Size = new System.Drawing.Size ( 504, 216 );
			this.textBoxAboutContent.TabIndex = 0;
			this.textBoxAboutContent.TabStop = false;
			this.textBoxAboutContent.Text = "textBox1";
			this.textBoxAboutContent.AutoScrollVerticalMaximum = 100;
			this.textBoxAboutContent.AutoScrollVerticalMinimum = 0;
			this.textBoxAboutContent.AutoScrollVPos = 0;
			this.textBoxAboutContent.EnableAutoScrollVertical = true;
			this.textBoxAboutContent.VisibleAutoScrollVertical = true;
			//default cursor position at the start
			this.textBoxAboutContent.SelectionStart=0;
			this.textBoxAboutContent.SelectionLength=0;
			this.textBoxAboutContent.KeyDown +=new System.Windows.Forms.KeyEventHandler(textBoxAboutContent_KeyDown);
			this.textBoxAboutContent.MouseUp += new System.Windows.Forms.MouseEventHandler(textBoxAboutContent_MouseUp);
			this.textBoxAboutContent.ScrollMouseWheel+=new System.Windows.Forms.MouseEventHandler(this.textBoxAboutContent_ScrollMouseWheel);
			this.textBoxAboutContent.ScrollVertical +=new System.Windows.Forms.ScrollEventHandler(this.textBoxAboutContent_ScrollVertical);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(408, 450);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size ( 104, 24 );
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Enabled = false;
			this.buttonOK.Text = "I Accept";
			this.buttonOK.Click += new System.EventHandler ( this.buttonOK_Click );
			// 
			// labelLogo
			// 
			this.labelLogo.Image = ((System.Drawing.Image)(resources.GetObject("labelLogo.Image")));
			this.labelLogo.Location = new System.Drawing.Point ( 0, 0 );
			this.labelLogo.Name = "labelLogo";
			this.labelLogo.Size = new System.Drawing.Size ( 528, 144 );
			this.labelLogo.TabIndex = 1;
			this.labelLogo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelCompanyInfo
			// 
			this.labelCompanyInfo.Location = new System.Drawing.Point ( 280, 152 );
			this.labelCompanyInfo.Name = "labelCompanyInfo";
			this.labelCompanyInfo.Size = new System.Drawing.Size ( 224, 16 );
			this.labelCompanyInfo.TabIndex = 3;
			this.labelCompanyInfo.Text = "Company Info";
			// 
			// labelVisitUs
			// 
			this.labelVisitUs.Location = new System.Drawing.Point ( 280, 168 );
			this.labelVisitUs.Name = "labelVisitUs";
			this.labelVisitUs.Size = new System.Drawing.Size ( 112, 16 );
			this.labelVisitUs.TabIndex = 4;
			this.labelVisitUs.Text = "Visit us at:";
			// 
			// labelCompanyInfo2
			// 
			this.labelCompanyInfo2.Location = new System.Drawing.Point ( 280, 184 );
			this.labelCompanyInfo2.Name = "labelCompanyInfo2";
			this.labelCompanyInfo2.Size = new System.Drawing.Size ( 224, 32 );
			this.labelCompanyInfo2.TabIndex = 5;
			this.labelCompanyInfo2.Text = "Company more information";
			// 
			// linkLabelPELBETROWebsite
			// 
			this.linkLabelPELBETROWebsite.Location = new System.Drawing.Point ( 400, 168 );
			this.linkLabelPELBETROWebsite.Name = "linkLabelPELBETROWebsite";
			this.linkLabelPELBETROWebsite.Size = new System.Drawing.Size ( 112, 16 );
			this.linkLabelPELBETROWebsite.TabIndex = 6;
			this.linkLabelPELBETROWebsite.TabStop = true;
			this.linkLabelPELBETROWebsite.Text = "www.dvrvendor.example";
			this.linkLabelPELBETROWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler ( this.linkLabelPELBETROWebsite_LinkClicked );
			// 
			// lblRemind
			// 
			this.lblRemind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRemind.Location = new System.Drawing.Point(8, 456);
			this.lblRemind.Name = "lblRemind";
			this.lblRemind.Size = new System.Drawing.Size(408, 32);
			this.lblRemind.TabIndex = 7;
			this.lblRemind.Text = "You must scroll down and read the entire License Agreement before proceeding.";
			//
			// AboutForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size ( 5, 13 );
			this.ClientSize = new System.Drawing.Size ( 522, 511 );
			this.ControlBox = false;
			this.Controls.Add ( this.linkLabelPELBETROWebsite );
			this.Controls.Add ( this.labelCompanyInfo2 );
			this.Controls.Add ( this.labelVisitUs );
			this.Controls.Add ( this.labelCompanyInfo );
			this.Controls.Add ( this.buttonOK );
			this.Controls.Add ( this.textBoxAboutContent );
			this.Controls.Add ( this.labelSoftwareInfo );
			this.Controls.Add ( this.labelLogo );
			this.Controls.Add(this.lblRemind);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "AboutForm";
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// After closing, the button is disabled again and the caret is reset, so a later showing
		/// of the same instance makes the user reach the end again.
		/// </summary>
		private void buttonOK_Click ( object sender, System.EventArgs e )
		{
			this.Close();
			//init scrollbar state
			buttonOK.Enabled = false;
			textBoxAboutContent.SelectionStart = 0;
			textBoxAboutContent.SelectionLength = 0;
		}

		public CultureInfo	CurrentUICulture 
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// The culture starts as InvariantCulture, whose Name is "". Setting "en" therefore
				// applies the strings, while setting a culture with the same name does nothing. A
				// null value throws on value.Name.
				if(String.Compare(cultureInfo.Name,value.Name,false,CultureInfo.InvariantCulture) != 0) 
				{
					cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
		}

		/// <summary>
		/// strServerOrClient is chosen first because GetSoftwareInfoString and the title both embed
		/// it. The new text must be in place before iScrollbarHeight is measured.
		/// </summary>
		public void ApplyCurrentUICulture()
		{			
			buttonOK.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonAccept", CurrentUICulture);

			// The lite and UL edition flags pick fixed product names; only the full edition loads
			// its name from resources.
			if ( isLiteVersion )
			{
				if(isULVersion)
				{
					if(bIsServer)
						strServerOrClient = "SRX-Pro Ultra Lite Server";
					else
						strServerOrClient = "SRX-Pro Ultra Lite Remote";
				}
				else
				{
					if(bIsServer)
						strServerOrClient = "SRX-Pro Lite Server";
					else
						strServerOrClient = "SRX-Pro Lite Remote";
				}
			}
			else
			{
				if ( bIsServer )
					strServerOrClient = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "stri3ProServer", CurrentUICulture);
				      else
						strServerOrClient = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "stri3ProClient", CurrentUICulture);
			}
			
			stri3DVR = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strAboutHeader", CurrentUICulture);
			
			labelSoftwareInfo.Text = GetSoftwareInfoString();

			StringBuilder stringBuilder = new StringBuilder();
			string strAboutCompanyInfo = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strCompanyInfo1", CurrentUICulture);
			// The {0} placeholder in the resource text is filled with the current year; a text
			// without a placeholder is left unchanged.
			strAboutCompanyInfo = string.Format(strAboutCompanyInfo, DateTime.Now.Year.ToString());
			stringBuilder.Append(strAboutCompanyInfo);
			labelCompanyInfo.Text = stringBuilder.ToString();
			
			labelVisitUs.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strCompanyInfo2", CurrentUICulture);

			stringBuilder = new StringBuilder();
			stringBuilder.Append(ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strCompanyInfo3", CurrentUICulture)+"\n");
			stringBuilder.Append(ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strCompanyInfo4", CurrentUICulture));
			labelCompanyInfo2.Text = stringBuilder.ToString();

			noBrowserErrorMessage = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strNoBrowser", CurrentUICulture);
			canNotOpenLinkMessage = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strBrowserError", CurrentUICulture);

			textBoxAboutContent.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strAboutContent", CurrentUICulture);
			// The scroll range depends on the loaded text, so the maximum is measured again after
			// every reload. The measuring leaves the position at the top.
			iScrollbarHeight = getScrollbarHeight();
			this.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "frmAboutTitle", CurrentUICulture)+" "+strServerOrClient+" "+strServerVersion;
			lblRemind.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strAboutLicenseReminding", CurrentUICulture);
		}

		protected override bool ProcessCmdKey ( ref Message msg, Keys keys )
		{
			// The key is swallowed so the dialog cannot be closed with Alt+F4. With ControlBox
			// off, the accept button is the only way to close it in this form.
			Keys key_Alt_F4 = Keys.F4 | Keys.Alt;

			if ( ( key_Alt_F4 & keys ) == key_Alt_F4 )
			{
				return true;
			}

			return base.ProcessCmdKey ( ref msg, keys );
		}


		private void AboutForm_Load ( object sender, EventArgs e )
		{
			this.buttonOK.Focus();
			this.linkLabelPELBETROWebsite.Text = "www.dvrvendor.example";
			// The LinkLabel's existing link for its text is replaced by one whose LinkData is the
			// URL, which the click handler hands to Process.Start.
			this.linkLabelPELBETROWebsite.Links.Remove (this.linkLabelPELBETROWebsite.Links[0] );
			this.linkLabelPELBETROWebsite.Links.Add ( 0, this.linkLabelPELBETROWebsite.Text.Length,"http://" + this.linkLabelPELBETROWebsite.Text);
		}

		private void linkLabelPELBETROWebsite_LinkClicked ( object sender, LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				// The shell opens the URL in the handler registered for http.
				System.Diagnostics.ProcessStartInfo psi = new ProcessStartInfo( e.Link.LinkData.ToString() );
                Process.Start(psi);
			}
			catch(System.ComponentModel.Win32Exception ex)				
			{
				// The no-browser message shows only for this error code. A Win32Exception with any
				// other code is handled by this catch and shows no message, because the general
				// catch below does not see it.
				if( ex.ErrorCode == -2147467259)
				{
					MessageBox.Show( noBrowserErrorMessage );
				}
			}
			catch(System.Exception)
			{
				MessageBox.Show( canNotOpenLinkMessage );
			}

		}

		private void textBoxAboutContent_ScrollVertical(object sender,ScrollEventArgs e )
		{
			CheckScrollBarReachEnd();
		}

		private void textBoxAboutContent_ScrollMouseWheel(object sender,MouseEventArgs e )
		{			
			CheckScrollBarReachEnd();
		}

		private void textBoxAboutContent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Down || e.KeyCode == Keys.Next)
			{
				// This counts the characters after the caret. For example, with 2000 characters
				// and the caret at 1960 the count is 40, so the text counts as read: focus tabs
				// away and the button is enabled.
				int count = textBoxAboutContent.TextLength - textBoxAboutContent.SelectionStart;
				if(count < 50)
				{
					SendKeys.Send("{TAB}");
					this.buttonOK.Enabled = true;
				}
			}
			if( e.KeyCode == Keys.A && e.Control)
			{
				this.textBoxAboutContent.SelectAll();
			}
		}
		/// <summary>
		/// Both callers run after ScrollableText's base WndProc has handled the message, so
		/// AutoScrollVPos already holds the new position. Only an exact match with the measured
		/// maximum enables the button.
		/// </summary>
		private bool CheckScrollBarReachEnd()
		{
			if( textBoxAboutContent.AutoScrollVPos == iScrollbarHeight ) 
			{ 
				//init scrollbar state
				this.buttonOK.Enabled = true;

				buttonOK.Focus();

				return true; 
			} 
			else 
			{ 
				return false; 
			} 
		}
		
		/// <summary>
		/// This steps the thumb by 10 until the position the system reports stops changing, which
		/// happens once it is clamped at the end of the range. For example, if the end is 37, the
		/// reads are 10, 20, 30, 37 and then 37 again, so it returns 37. If the text never scrolls,
		/// it returns 0.
		/// </summary>
		private int getScrollbarHeight()
		{
			Boolean bLoopCount = true;
			int lastVPos = 0;
			while( bLoopCount )
			{
				textBoxAboutContent.AutoScrollVPos += 10;
				if(lastVPos == textBoxAboutContent.AutoScrollVPos)
					bLoopCount = false;
				lastVPos = textBoxAboutContent.AutoScrollVPos;
			}
			textBoxAboutContent.AutoScrollVPos = 0;
			return lastVPos;
		}

		private void textBoxAboutContent_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( e.Button == MouseButtons.Left )
			{
				string selectedText = textBoxAboutContent.SelectedText;
				string lastLine = "";
				string secondLastLine = "";
				// With fewer than two lines both strings stay empty. IndexOf("") returns 0, so in
				// that case any left-button release enables the button.
				if( textBoxAboutContent.Lines.Length >= 2 )
				{
					lastLine = textBoxAboutContent.Lines[textBoxAboutContent.Lines.Length - 1];
					secondLastLine = textBoxAboutContent.Lines[textBoxAboutContent.Lines.Length - 2];
				}
				if( selectedText.IndexOf(lastLine) != -1 && selectedText.IndexOf(secondLastLine) != -1 )
				{
					SendKeys.Send("{TAB}");
					this.buttonOK.Enabled = true;
				}
			}
		}

		#region MultiLine Scrollbar class
		/// <summary>
		/// A TextBox whose vertical scrollbar is read and set directly on its window handle. After
		/// the base has handled each message, it raises ScrollVertical for WM_VSCROLL and
		/// ScrollMouseWheel for WM_MOUSEWHEEL.
		/// </summary>
		public class ScrollableText : TextBox 
		{ 
			private const int SB_LINEUP = 0;
			private const int SB_LINEDOWN = 1;
			private const int SB_PAGEUP = 2;
			private const int SB_PAGEDOWN = 3;
			private const int SB_THUMBPOSITION = 4;
			private const int SB_THUMBTRACK = 5;
			private const int SB_TOP = 6;
			private const int SB_BOTTOM = 7;
			private const int SB_ENDSCROLL = 8;
			private const int WM_HSCROLL = 276;
			private const int WM_VSCROLL = 277;
			private const int WM_MOUSEWHEEL = 522;
			private const int WM_NCCALCSIZE = 131;
			private const int WM_PAINT = 15;
			private const int WM_SIZE = 5;
			private const uint SB_HORZ = 0;
			private const uint SB_VERT = 1;
			private const uint SB_CTL = 2;
			private const uint SB_BOTH = 3;
			private const uint ESB_DISABLE_BOTH = 3;
			private const uint ESB_ENABLE_BOTH = 0;
			private const int MK_LBUTTON = 1;
			private const int MK_RBUTTON = 2;
			private const int MK_SHIFT = 4;
			private const int MK_CONTROL = 8;
			private const int MK_MBUTTON = 16;
			private const int MK_XBUTTON1 = 32;
			private const int MK_XBUTTON2 = 64;

			//Public Events 
			public event ScrollEventHandler ScrollVertical; 

			public event MouseEventHandler ScrollMouseWheel; 

			//private members 
			private bool enableAutoVertical=true; 

			private bool visibleAutoVertical = true; 

			private int autoScrollVerticalMinimum = 0; 

			private int autoScrollVerticalMaximum = 10; 

			public ScrollableText()
			{
				this.Click += new System.EventHandler(ScrollableText_Click);
			}

			//Public Properties 

			public int AutoScrollVPos 
			{ 
				get 
				{ 
					// The position is read from the window each time rather than cached, so it
					// reflects any clamping done by the system.
					return User32.GetScrollPos(this.Handle,(int)SB_VERT); 
				} 
				set 
				{ 
					User32.SetScrollPos(this.Handle,(int)SB_VERT,value,true); 
				} 
			} 

			public int AutoScrollVerticalMinimum 
			{ 
				get 
				{ 
					return autoScrollVerticalMinimum; 
				} 
				set 
				{ 
					autoScrollVerticalMinimum = value; 

					// Both setters send the stored pair. InitializeComponent sets Maximum to 100
					// while Minimum still holds its default 0, so the range is 0..100 both times.
					User32.SetScrollRange(this.Handle,(int)SB_VERT,autoScrollVerticalMinimum,autoScrollVerticalMaximum,true); 
				} 
			} 

			public int AutoScrollVerticalMaximum 
			{ 
				get 
				{ 
					return autoScrollVerticalMaximum; 
				} 
				set 
				{ 
					autoScrollVerticalMaximum = value; 

					User32.SetScrollRange(this.Handle,(int)SB_VERT,autoScrollVerticalMinimum,autoScrollVerticalMaximum,true); 
				} 
			} 

			public bool EnableAutoScrollVertical 
			{ 
				get 
				{ 
					return enableAutoVertical; 
				} 
				set 
				{ 
					enableAutoVertical = value; 
					if( value == true ) 
					{ 
						User32.EnableScrollBar(this.Handle,SB_VERT,ESB_ENABLE_BOTH); 
					} 
					else 
					{ 
						User32.EnableScrollBar(this.Handle,SB_VERT,ESB_DISABLE_BOTH); 
					} 
				} 
			} 



			public bool VisibleAutoScrollVertical 
			{ 
				get 
				{ 
					return visibleAutoVertical; 
				} 
				set 
				{ 
					visibleAutoVertical = value; 
					User32.ShowScrollBar(this.Handle,(int)SB_VERT,value); 
				} 
			} 


			//Private Methods 
			private int getSBFromScrollEventType(ScrollEventType type) 
			{ 
				// A result of -1 marks a type with no scroll code, and performScrollVertical then
				// sends nothing.
				int result=-1; 
				switch( type ) 
				{ 
					case ScrollEventType.SmallDecrement:
						result=SB_LINEUP; 
						break; 
					case ScrollEventType.SmallIncrement:
						result=SB_LINEDOWN; 
						break; 
					case ScrollEventType.LargeDecrement:
						result=SB_PAGEUP; 
						break; 
					case ScrollEventType.LargeIncrement:
						result=SB_PAGEDOWN; 
						break; 
					case ScrollEventType.ThumbTrack:
						result=SB_THUMBTRACK; 
						break; 
					case ScrollEventType.First:
						result=SB_TOP; 
						break; 
					case ScrollEventType.Last:
						result=SB_BOTTOM; 
						break; 
					case ScrollEventType.ThumbPosition:
						result=SB_THUMBPOSITION; 
						break; 
					case ScrollEventType.EndScroll:
						result=SB_ENDSCROLL; 
						break; 
					default:
						break; 
				} 
				return result; 
			} 

			private ScrollEventType getScrollEventType(IntPtr wParam) 
			{ 
				ScrollEventType type=ScrollEventType.SmallDecrement; 
				// The low word of wParam carries the scroll request code; any unknown code is
				// reported as EndScroll.
				switch( LoWord((int)wParam) ) 
				{ 
					case SB_LINEUP:
						type=ScrollEventType.SmallDecrement; 
						break; 
					case SB_LINEDOWN:
						type=ScrollEventType.SmallIncrement; 
						break; 
					case SB_PAGEUP:
						type=ScrollEventType.LargeDecrement; 
						break; 
					case SB_PAGEDOWN:
						type=ScrollEventType.LargeIncrement; 
						break; 
					case SB_THUMBTRACK:
						type=ScrollEventType.ThumbTrack; 
						break; 
					case SB_TOP:
						type=ScrollEventType.First; 
						break; 
					case SB_BOTTOM:
						type=ScrollEventType.Last; 
						break; 
					case SB_THUMBPOSITION:
						type=ScrollEventType.ThumbPosition; 
						break; 
					case SB_ENDSCROLL:
						type=ScrollEventType.EndScroll; 
						break; 
					default:
						type=ScrollEventType.EndScroll; 
						break; 
				} 
				return type; 

			} 

			//HandleMessage 

			protected override void WndProc(ref Message msg) 
			{ 

				// The base runs first, so scrolling has already been applied when the events read
				// the position.
				base.WndProc (ref msg);
				if( msg.HWnd != this.Handle ) 
				{ 
					return; 
				} 

				switch( msg.Msg ) 
				{ 
					case	WM_MOUSEWHEEL:
						// No wheel event is raised while the scrollbar is hidden through
						// VisibleAutoScrollVertical.
						if( this.visibleAutoVertical == false ) 
						{ 
							return; 
						} 
						try 
						{ 
							// In WM_MOUSEWHEEL, the high word of wParam is the signed wheel delta
							// and the low word holds the key flags. In lParam, the low word is the
							// screen x and the high word is the screen y. So z is passed as the X
							// argument, y as the Y argument and x as the delta.
							int x=HiWord((int)msg.WParam); 
							int y=HiWord((int)msg.LParam); 
							int z=LoWord((int)msg.LParam); 
							int fwKeys=LoWord((int)msg.WParam); 
							MouseButtons buttons=MouseButtons.None; 
							// The flags must match exactly, so a combination such as left button
							// with Ctrl (1|8 = 9) maps to None.
							switch( fwKeys ) 
							{ 
								case MK_LBUTTON:
									buttons = MouseButtons.Left; 
									break; 
								case MK_RBUTTON:
									buttons = MouseButtons.Right; 
									break; 
								case MK_MBUTTON:
									buttons = MouseButtons.Middle; 
									break; 
								case MK_XBUTTON1:
									buttons = MouseButtons.XButton1; 
									break; 
								case MK_XBUTTON2:
									buttons = MouseButtons.XButton2; 
									break; 
								default:
									buttons = MouseButtons.None; 
									break; 
							} 

							MouseEventArgs e=new MouseEventArgs(buttons,1,z,y,x); 
							// With no subscriber, Invoke throws a NullReferenceException, which
							// the empty catch absorbs. Exceptions thrown by handlers are absorbed
							// the same way.
							ScrollMouseWheel.Invoke(this,e); 
						} 
						catch( Exception ) 
						{ 
						} 
						break; 

					case	WM_VSCROLL:
						try 
						{ 
							ScrollEventType type=getScrollEventType(msg.WParam); 

							// The event carries the position after the base has scrolled.
							ScrollEventArgs e=new ScrollEventArgs(type,User32.GetScrollPos(this.Handle,(int)SB_VERT)); 
							ScrollVertical.Invoke(this,e); 
						} 
						catch( Exception ) 
						{ 
						} 
						break; 
				} 
			} 


			//Public Method

			public void performScrollVertical(ScrollEventType type) 
			{
				int sbEvent=getSBFromScrollEventType(type); 
				if( sbEvent == -1 ) 
				{ 
					return; 
				} 
				// The message is sent to this control itself, so it passes through WndProc and
				// raises ScrollVertical like a user scroll does.
				User32.SendMessage(Handle,WM_VSCROLL,(UIntPtr)(uint)sbEvent,IntPtr.Zero); 
			} 

			private void ScrollableText_Click(object sender, EventArgs e)
			{
				this.Focus();
			}


			public int MakeLong(int LoWord, int HiWord) 
			{ 
				// The low word is masked to 16 bits and the high word is shifted above it; for
				// example, MakeLong(5, 2) gives 0x00020005.
				return (HiWord << 16) | (LoWord & 0xFFFF); 
			} 

			public IntPtr MakeLParam(int LoWord, int HiWord) 
			{ 
				return (IntPtr) ((HiWord << 16) | (LoWord & 0xFFFF)); 
			} 

			public int HiWord(int number) 
			{ 
				// A negative input is shifted arithmetically so that the sign is kept. For
				// example, a wParam holding a wheel delta of -120 gives -120, not 65416.
				if ((number & 0x80000000) == 0x80000000) 
					return (number >> 16); 
				else 
					return (number >> 16) & 0xffff; 
			} 

			public int LoWord(int number) 
			{ 
				return number & 0xffff; 
			} 
		} 
		#endregion 

		#region IOutSide3ProInfo Members
		
		public System.String seltaRoVersion
		{
			get
			{
				return strServerVersion;
			}
			set
			{	
				// The getter returns the prefixed value, so copying it back into the setter
				// prefixes it again: "5.0" reads back as "V5.0", and setting that gives "VV5.0".
				strServerVersion = value;
				strServerVersion = "V" + strServerVersion;
				labelSoftwareInfo.Text = GetSoftwareInfoString();
				// The title drops the last 11 characters of the "V"-prefixed version; a shorter
				// value (no recorder connected yet) leaves only the title.
				this.Text = ResourceHelper.LoadString ( resourceAssembly, stringResourceFileName, "frmAboutTitle", CurrentUICulture )+" "+strServerOrClient+" "+strServerVersion.Substring(0, Math.Max(0, strServerVersion.Length-11));
			}	
		}	

		/// <summary>The server version as the main window names it; same as seltaRoVersion.</summary>
		public System.String i3ProVersion
		{
			get { return seltaRoVersion; }
			set { seltaRoVersion = value; }
		}

		public bool IsServer
		{
			set
			{
				// Only the flag is stored here. The texts that depend on it change at the next
				// culture apply, version set or key info set.
				bIsServer = value;
			}	
			get
			{
				return bIsServer;
			}
		}
		
		public void SetServerTypeInfo (bool bRealDataCapture, bool bLiteVersion, bool bULVersion)
		{
			// Only the flags are stored here; the product name changes when ApplyCurrentUICulture
			// next runs.
			isLiteVersion = bLiteVersion;
			isULVersion   = bULVersion;
			isRealDataCaptureVersion = bRealDataCapture;
		}

		private String GetSoftwareInfoString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			string strSoftwareInfo2 = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSoftwareInfo2", CurrentUICulture);
			string strSoftwareInfo3 = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSoftwareInfo3", CurrentUICulture);
			// Key lines appear only for a server, when both strings loaded and the key ID is
			// nonzero; in every other case both are blanked.
			if(bIsServer && strSoftwareInfo2 != null && strSoftwareInfo3 != null)
			{
				if(m_haspID > 0)
				{
					if(m_daysLeft >= 0)
						strSoftwareInfo2 = string.Format(strSoftwareInfo2, m_haspID, m_daysLeft);
					else
					{
						// With no day count, the text is cut at its first comma before formatting,
						// and the second key string is dropped. For example, "Key {0}, {1} days"
						// becomes "Key {0}" and then "Key 12345".
						int nPos = strSoftwareInfo2.IndexOf(",");
						if( nPos > 0 )
							strSoftwareInfo2 =  strSoftwareInfo2.Substring(0, nPos);
						strSoftwareInfo2 =  string.Format(strSoftwareInfo2, m_haspID);
						strSoftwareInfo3 = "";
					}
				}
				else
					strSoftwareInfo2 = strSoftwareInfo3 = "";
			}
			else
				strSoftwareInfo2 = strSoftwareInfo3 = "";

			stringBuilder.Append(strServerOrClient+" "+strServerVersion+"\n");
			stringBuilder.Append(ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSoftwareInfo1", CurrentUICulture));
			// Only the part of the product version before the first space is shown.
			string [] strAss = Application.ProductVersion.Split ( ' ' );
			stringBuilder.Append(strAss[0]+"\n");

			// Only a culture named exactly "en" puts the two key strings on separate lines; any
			// other culture, including "en-US", joins them with a space.
			if( cultureInfo.Name == "en" )
				stringBuilder.Append(strSoftwareInfo2+"\n");
			else
				stringBuilder.Append(strSoftwareInfo2+" ");
			stringBuilder.Append(strSoftwareInfo3);
			return stringBuilder.ToString();
		}

		public void SetHaspKeyInfo(ulong haspId, int daysLeft)
		{
			// Only the software info label is refreshed; the title is not changed.
			m_haspID = haspId;
			m_daysLeft = daysLeft;
			labelSoftwareInfo.Text = GetSoftwareInfoString();
		}
		#endregion 
	}
}
