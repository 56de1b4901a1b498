/*
 * A preview display that can draw a text overlay on top of what its DisplayPreview base paints.
 * Each overlay property setter returns early when the value is unchanged; otherwise it stores the
 * value and calls Invalidate(false), so only a real change leads to a repaint of this control.
 * OnPaint lets the base draw first. It then builds the text either from the custom string or from
 * a format string chosen by EmbeddedTextFormat, and draws it inside the client area with the
 * chosen color, font and alignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	/// <summary>
	/// Summary description for DisplayPreviewDump.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class DisplayPreviewDump : DisplayPreview
	{
		private DumpForm dumpForm = null;
		private bool embeddedTextEnabled = false;
			private string embeddedTextCustom = string.Empty;
			private EMBEDDED_TEXT_FORMAT embeddedTextFormat = EMBEDDED_TEXT_FORMAT.CUSTOM;
			private ContentAlignment embeddedTextAlignment = ContentAlignment.TopLeft;
			private Color embeddedTextColor = Color.Black;
			/// <summary>
			/// Starts as null; a font must be assigned before the overlay is enabled, because
			/// DrawString does not accept a null font.
			/// </summary>
			private Font embeddedTextFont = null;
			private DateTime embeddedTextDateTime = ENV_CONSTS.UTC_START_DATE;
		
		private string serverName = string.Empty;
		private int frameIndex = 0;
		
		public DisplayPreviewDump()
		{
		}
		
		//-------------------------------------------------------------

		public bool EmbeddedTextEnabled
		{
			get{return this.embeddedTextEnabled;}
			set
			{
				if (this.embeddedTextEnabled == value) return;
				
				this.embeddedTextEnabled = value;
				// Passing false invalidates this control without its child controls.
				this.Invalidate(false);
			}
		}
		
		public string ServerName
		{
			get{return this.serverName;}
			set
			{
				if (this.serverName == value) return;
				
				this.serverName = value;
				this.Invalidate(false);
			}
		}

		///<summary>Used when EmbeddedTextFormat==CUSTOM</summary>
		public string EmbeddedTextCustom
		{
			get{return this.embeddedTextCustom;}
			set
			{
				if (this.embeddedTextCustom == value) return;

				this.embeddedTextCustom = value;
				this.Invalidate(false);
			}
		}

		public EMBEDDED_TEXT_FORMAT EmbeddedTextFormat
		{
			get{return this.embeddedTextFormat;}
			set
			{
				if (this.embeddedTextFormat == value) return;

				this.embeddedTextFormat = value;
				this.Invalidate(false);
			}
		}

		public ContentAlignment EmbeddedTextAlignment
		{
			get{return this.embeddedTextAlignment;}
			set
			{
				if (this.embeddedTextAlignment == value) return;

				this.embeddedTextAlignment = value;
				this.Invalidate(false);
			}
		}
		
		public Color EmbeddedTextColor
		{
			get{return this.embeddedTextColor;}
			set
			{
				if (this.embeddedTextColor == value) return;

				this.embeddedTextColor = value;
				this.Invalidate(false);
			}
		}
		
		public Font EmbeddedTextFont
		{
			get{return this.embeddedTextFont;}
			set
			{
				if (this.embeddedTextFont == value) return;

				this.embeddedTextFont = value;
				this.Invalidate(false);
			}
		}
		
		public DateTime EmbeddedTextDateTime
		{
			get{return this.embeddedTextDateTime;}
			set
			{
				if (this.embeddedTextDateTime == value) return;
				
				this.embeddedTextDateTime = value;
				this.Invalidate(false);
			}
		}
		
		public int FrameIndex
		{
			get{return this.frameIndex;}
			set
			{
				if (this.frameIndex == value) return;
				
				this.frameIndex = value;
				this.Invalidate(false);
			}
		}

		/// <summary>Form that owns this control</summary>
		public DumpForm DumpForm
		{
			get{return this.dumpForm;}
			set{this.dumpForm = value;}
		}
		
		//-------------------------------------------------------------

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			
			// With the overlay off, only the base painting is shown.
			if (!this.embeddedTextEnabled) return;

			string text = string.Empty;
			if (this.embeddedTextFormat == EMBEDDED_TEXT_FORMAT.CUSTOM)
			{
				text = this.embeddedTextCustom;
			}
			else
			{
				// The EMBEDDED_TEXT_FORMAT value is used as an index into the array of format
				// strings. The channel is shown one-based, so ActiveChannel 0 is written as 1.
				// This branch reads DumpForm.DateTimeFormat, so the DumpForm property must be set
				// before a non-custom format is painted.
				text = string.Format(
					DumpForm.GetStringTextFormatParam()[(int)this.EmbeddedTextFormat],
					this.ServerName, (this.ActiveChannel+1),
					this.DumpForm.DateTimeFormat);
			}
		
			// A new StringFormat starts at Near on both axes, so the middle alignments, which have
			// no case below, draw at the top left.
			StringFormat  sf = new StringFormat();
			switch(this.embeddedTextAlignment)
			{
				case ContentAlignment.TopLeft:
					sf.Alignment = StringAlignment.Near;
					sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					sf.Alignment = StringAlignment.Far;
					sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.BottomLeft:
					sf.Alignment = StringAlignment.Near;
					sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomCenter:
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					sf.Alignment = StringAlignment.Far;
					sf.LineAlignment = StringAlignment.Far;
					break;
			}
			using (SolidBrush brush = new SolidBrush(this.embeddedTextColor))
			{
				// Drawing into ClientRectangle lets the text wrap within the control's bounds,
				// placed by the alignment set above.
				e.Graphics.DrawString(
					text,
					this.embeddedTextFont,brush, 
					this.ClientRectangle, sf);
			}
		}
	}

}
