/*
 * Draws the text shown over one video screen: channel labels, playback timestamps, recording-mode
 * and feature badges, a video-loss notice, watermark and audio marks, and the instant-search
 * speed. DrawText first runs a chain of early-return checks and then picks a branch by workMode,
 * and in command-center mode also by the view's own WorkMode. Every label is painted in one of two
 * ways, chosen by bltMethod. With OVERLAY the text is added to the shared pathText path, which is
 * then filled, outlined and reset; otherwise Graphics.DrawString is used with a rescaled font. The
 * drawBrush, strFormat and pathText objects are reused from label to label, so each label sets its
 * color and alignment first. The rendering hints set at the start are put back to defaults at the
 * end.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using System.Windows.Forms;


namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public partial class Display : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		/// <summary>
		/// Paints the overlay text for screens[_screenNumber] onto g. _drawifdisabled lets a screen
		/// whose view has NO_VIDEO resolution still get its text. _destIntersectRect is the area
		/// being repainted and is compared against ClientRectangle to spot partial repaints. Any
		/// failed check returns before a font or format is created, so nothing needs to be cleaned
		/// up.
		/// </summary>
		private void DrawText( Graphics g, int _screenNumber, bool _drawifdisabled, Rectangle _destIntersectRect )
		{
			// Both the screen index and that screen's view index must fall inside their arrays,
			// because every later step indexes views through screens.
			if( _screenNumber >= screens.Length || screens[_screenNumber].ViewNumber >= views.Length )
				return;

			// When videoDataRGBChannelIndex is set to anything other than -1, only the screen
			// showing that one view gets text.
			if( videoDataRGBChannelIndex != -1 && videoDataRGBChannelIndex != screens[_screenNumber].ViewNumber )
				return;

			if( views[ screens[_screenNumber].ViewNumber ].ViewResolution == CSEnvironment.VIDEO_DATA_RESOLUTION.NO_VIDEO && ! _drawifdisabled )
				return;

			// Skips a screen during a partial repaint when its background does not touch the
			// repainted area. A full-client repaint always passes this check.
			if( videoDataRGBChannelIndex == -1 && _destIntersectRect != ClientRectangle && ! screens[_screenNumber].BackgroundRect.IntersectsWith( _destIntersectRect ) )
				return;

			// A zero-sized background has no room for text and would also feed zero widths into
			// the font scaling below.
			if( screens[_screenNumber].BackgroundRect.Width == 0 || screens[_screenNumber].BackgroundRect.Height == 0 )
				return;

			// In full-screen mode only the screen that holds fullScreenView is labelled.
			if( fullScreen && screens[_screenNumber].ViewNumber != fullScreenView )
				return;

			if( workMode == CSEnvironment.WORK_MODE.PLAYBACK && ! views[ screens[_screenNumber].ViewNumber ].IsViewable )
				return;

			// A clone rather than the screen's own TextFont. Every later assignment to tempFont is
			// also a new font or a clone, so the Dispose at the end never releases the screen's
			// font.
			Font tempFont	=	(Font)screens[_screenNumber].TextFont.Clone();
			// One StringFormat serves every label in this call, so each label sets Alignment (and
			// LineAlignment where it matters) just before drawing.
			StringFormat strFormat	=	new	StringFormat();

			// These hints stay on g until the end of the method, where they are reset.
			if( bltMethod == BLT_METHOD.OVERLAY )
			{
				g.TextRenderingHint		=	System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				g.SmoothingMode	=	System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			}
			else
			{
				g.TextRenderingHint		=	System.Drawing.Text.TextRenderingHint.AntiAliasGridFit; 
			}

			if( workMode == CSEnvironment.WORK_MODE.PLAYBACK )
			{
				// LastFrameTime still equal to UTC_START_DATE means no frame time is known yet. In
				// that case the else branch below paints a band instead of the timestamp.
				if( views[ screens[_screenNumber].ViewNumber ].ChannelAttr.LastFrameTime != CSEnvironment.ENV_CONSTS.UTC_START_DATE )
				{
					System.DateTime tempTime			=	views[ screens[_screenNumber].ViewNumber ].ChannelAttr.LastFrameTime;
					tempTime							=	TimeZone.ToLocalTimeWithDLTime( tempTime );
					Int32	temporaryChannelIndex		=	views[ screens[_screenNumber].ViewNumber ].ChannelAttr.Index + 1;						
					// With a panorama in use, the channel number comes from the view list saved
					// before the panorama, indexed by PanoramaChannel.
					if( UsedPanorama && PanoramaChannel >= 0 )
					{
						temporaryChannelIndex			=	viewsBeforePanarama[ PanoramaChannel ].ChannelAttr.Index + 1;
					}
				
					// Builds "C" plus the 1-based channel number, a space, the formatted time, and
					// then the 1-based frame index appended with no separator of its own.
					String	str									=	"C" + temporaryChannelIndex + " " + tempTime.ToString( strDateTimeFormat ) + (views[ screens[_screenNumber].ViewNumber ].ChannelAttr.LastFrameIndex + 1 );
					Int32	tempTextVectorX						=	0;
					Int32	tempTextVectorY						=	0;

					float	newFontSize							=	0.0f;
						
					// Scales the font by how wide this screen is compared with the whole control.
					// Example with TextFont.Size 10, screen width 400 and client width 800:
					// full-screen gives 10*400/400 = 10; the default case gives 10*(1+0.5) = 15;
					// CHANNELS_25 gives 14; CHANNELS_36 gives 13.5.
					if( zoomTextProportionally )
					{
						switch( displayLayout )
						{
							case DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN:
								newFontSize						=	screens[_screenNumber].TextFont.Size * screens[_screenNumber].BackgroundRect.Width / ( ClientRectangle.Width / 2.0f );
								break;
							case DISPLAY_LAYOUT.CHANNELS_25:
								newFontSize						=	screens[_screenNumber].TextFont.Size * ( 1.0f + ( screens[_screenNumber].BackgroundRect.Width / (float)( ClientRectangle.Width ) ) ) - 1;
								break;
							case DISPLAY_LAYOUT.CHANNELS_36:
								newFontSize						=	screens[_screenNumber].TextFont.Size * ( 1.0f + ( screens[_screenNumber].BackgroundRect.Width / (float)( ClientRectangle.Width ) ) ) - 1.5f;
								break;
							default:
								newFontSize						=	screens[_screenNumber].TextFont.Size * ( 1.0f + ( screens[_screenNumber].BackgroundRect.Width / (float)( ClientRectangle.Width ) ) );
								break;
						}						
						tempFont								=	new Font( screens[_screenNumber].TextFont.FontFamily, newFontSize, FontStyle.Regular );
					}
					else
					{
						tempFont								=	(Font)screens[_screenNumber].TextFont.Clone();
						newFontSize								=	screens[_screenNumber].TextFont.Size;
					}
					
					// The measured height is used only for vertical placement. The drawn size
					// differs, because both branches below scale the font again.
					SizeF tempStringSize						=	g.MeasureString( str, tempFont );

					// The text starts 5 pixels left of the configured X margin.
					tempTextVectorX								=	screens[_screenNumber].BackgroundRect.Left + screens[_screenNumber].TextMarginX - 5;
					// Only half of the measured height is lifted off the bottom. Example: height
					// 20, margin 4, bottom 300 gives y = 300 - 10 - 4 = 286.
					tempTextVectorY								=	screens[_screenNumber].BackgroundRect.Bottom - (Int32)Math.Ceiling( tempStringSize.Height * 0.5 ) - screens[_screenNumber].TextMarginY;
					
					strFormat.Alignment								=	System.Drawing.StringAlignment.Near;

					drawBrush.Color									=	Color.LightYellow;
					
					// GraphicsPath.AddString takes an em height in world units, while a Font is
					// sized in points by default. This is why the path branch (1.4x) and the
					// DrawString branch (1.12x) use different multipliers.
					if( bltMethod == BLT_METHOD.OVERLAY )
					{
						pathText.AddString(  str, 
							tempFont.FontFamily, (int)tempFont.Style, tempFont.Size * 1.4f, 
							new Point( tempTextVectorX, tempTextVectorY ), strFormat );
						
						g.FillPath( drawBrush, pathText );
						using( Pen line = new Pen( Color.FromArgb( 50, 255, 255, 200 ), 0.5f ) )
						{
							g.DrawPath( line, pathText );							
						}

						// The path is a shared field. It must be emptied here, or the next label's
						// fill would repaint this text in that label's color.
						pathText.Reset();
					}
					else
					{
						using( Font myfont = new Font( tempFont.FontFamily, (tempFont.Size)*(1.12f) ) )
						{
							g.DrawString( str, myfont, drawBrush, tempTextVectorX, tempTextVectorY, strFormat );		
						}
					}

					// This rectangle is the top area of the screen, inset 2 pixels from the left
					// and 4 from the top. The watermark and audio marks are placed inside it.
					RectangleF				tempRect		=	new RectangleF( screens[_screenNumber].BackgroundRect.Left + 2, screens[_screenNumber].BackgroundRect.Top + 4, screens[_screenNumber].BackgroundRect.Width, screens[_screenNumber].BackgroundRect.Height );

					// The marks use newFontSize in regular style, without the 1.4x or 1.12x used
					// for the timestamp.
					tempFont										=	new Font( screens[_screenNumber].TextFont.FontFamily, newFontSize, FontStyle.Regular );
					
					// The watermark mark is drawn only when canDisplayWaterMarked is set and the
					// view's RecordType has the bit with value 16. The audio mark depends only on
					// the AUDIO bit. If neither applies, the overlay band in the else branch is
					// painted instead.
					if( canDisplayWaterMarked || (views[ screens[_screenNumber].ViewNumber ].ChannelAttr.RecordType & (int)RECORD_TYPE.AUDIO ) > 0 )
					{
						if( canDisplayWaterMarked && (views[ screens[_screenNumber].ViewNumber ].ChannelAttr.RecordType & 16 ) > 0 )
						{
							if( views[ screens[_screenNumber].ViewNumber ].ChannelAttr.WatermarkCorrupted )
							{
								drawBrush.Color					=	Color.LightSalmon;
								str								=	"CORRUPTED";
							}
							else
							{
								drawBrush.Color					=	Color.LightGreen;
								str								=	strWaterMarked;
							}
							
							tempRect							=	new RectangleF( screens[_screenNumber].BackgroundRect.Left + 2, screens[_screenNumber].BackgroundRect.Top + 4, screens[_screenNumber].BackgroundRect.Width, screens[_screenNumber].BackgroundRect.Height );
							// Far alignment in a rectangle pins the watermark text to the right
							// edge of tempRect.
							strFormat.Alignment					=	System.Drawing.StringAlignment.Far;
						
							if( bltMethod == BLT_METHOD.OVERLAY )
							{
								pathText.AddString(  str, tempFont.FontFamily, (int)tempFont.Style, tempFont.Size, tempRect, strFormat );
								g.FillPath( drawBrush, pathText );
								using( Pen line = new Pen( Color.FromArgb( 50, 255, 255, 200 ), 0.5f ) )
								{
									g.DrawPath( line, pathText );							
								}
								pathText.Reset();
							}
							else
							{
								g.DrawString( str, tempFont, drawBrush,tempRect, strFormat );		
							}

							// Narrows tempRect by the watermark width. The audio mark is
							// left-aligned in a copy of tempRect, so it starts at the left edge
							// either way.
							tempStringSize		=	g.MeasureString( str, tempFont );
							tempRect.Width		-=	tempStringSize.Width;
						}

						// "A" in red marks a view whose RecordType includes AUDIO.
						if( (views[ screens[_screenNumber].ViewNumber ].ChannelAttr.RecordType & (int)RECORD_TYPE.AUDIO ) > 0 )
						{
							str										=	"A";
							tempFont								=	new Font( screens[_screenNumber].TextFont.FontFamily, newFontSize, FontStyle.Regular );
							// The copy is what gets drawn into. tempRect is then moved right by
							// the letter's width.
							RectangleF	tempRect2					=	tempRect;
							strFormat.Alignment						=	System.Drawing.StringAlignment.Near;
							drawBrush.Color							=	Color.Red;
						
							if( bltMethod == BLT_METHOD.OVERLAY )
							{
								pathText.AddString(  str, tempFont.FontFamily, (int)tempFont.Style, tempFont.Size, tempRect2, strFormat );
								g.FillPath( drawBrush, pathText );
								using( Pen line = new Pen( Color.FromArgb( 50, 255, 255, 200 ), 0.5f ) )
								{
									g.DrawPath( line, pathText );							
								}
								pathText.Reset();
							}
							else
							{
								g.DrawString( str, tempFont, drawBrush,tempRect2, strFormat );		
							}
							tempStringSize							=	g.MeasureString( str, tempFont );
							tempRect.X								+=	tempStringSize.Width;
							tempRect.Width							-=	tempStringSize.Width;
						}
					}
					else if( bltMethod == BLT_METHOD.OVERLAY )
					{
						// Insets the band by FrameMarginX plus 1 on the left and by twice
						// FrameMarginX plus 2 in total width. It starts FrameMarginY below the
						// top.
						int		btmr_vecx	=	screens[_screenNumber].BackgroundRect.Left + screens[_screenNumber].FrameMarginX + 1;
						int		btmr_szx	=	screens[_screenNumber].BackgroundRect.Width - (screens[_screenNumber].FrameMarginX<<1) - 2;		// 2 is not a shit. It is space for proper border processing
						int		btmr_szy	=	screens[_screenNumber].BackgroundRect.Height - (screens[_screenNumber].FrameMarginY<<1);
						int		btmr_vecy	=	screens[_screenNumber].BackgroundRect.Top + screens[_screenNumber].FrameMarginY;
						
						// The band covers the top third of the inner height. Example: height 300
						// and FrameMarginY 5 give an inner height of 290 and a band height of 96.
						btmr_szy			/=	3;

						g.FillRectangle( new SolidBrush(overlayColor), btmr_vecx, btmr_vecy, btmr_szx, btmr_szy );
					}
				}
				else if( bltMethod == BLT_METHOD.OVERLAY )
				{
					// When no frame time is known, the band goes in the bottom third of the frame
					// instead of the top.
					int		btmr_vecx	=	screens[_screenNumber].BackgroundRect.Left + screens[_screenNumber].FrameMarginX + 1;
					int		btmr_szx	=	screens[_screenNumber].BackgroundRect.Width - (screens[_screenNumber].FrameMarginX<<1) - 2;		// 2 is not a shit. It is space for proper border processing
					int		btmr_szy	=	screens[_screenNumber].BackgroundRect.Height - (screens[_screenNumber].FrameMarginY<<1);
					// The offset is taken from the full inner height before the division below.
					// With an inner height of 290, the band starts 5 + 580/3 = 198 pixels below
					// Top and is 96 pixels high.
					int		btmr_vecy	=	screens[_screenNumber].BackgroundRect.Top + screens[_screenNumber].FrameMarginY + (btmr_szy<<1)/3;
						
					btmr_szy			/=	3;

					g.FillRectangle( new SolidBrush( overlayColor ), btmr_vecx, btmr_vecy, btmr_szx, btmr_szy );
				}
			}
			else if( workMode == CSEnvironment.WORK_MODE.COMMAND_CENTEER )
			{
				// A live view in command-center mode gets the full label set. A view in playback
				// only gets the instant-search speed, in the else branch.
				if( views[ screens[_screenNumber].ViewNumber ].WorkMode != CSEnvironment.WORK_MODE.PLAYBACK )
				{
					Int32	tempTextVectorX					=	0;
					Int32	tempTextVectorY					=	0;
					String	tempstr							=	"";
					// Panorama views with an index below MaxPanomara share the PanoramaChannel
					// number. If PanoramaChannel is negative, the label stays empty.
					if( UsedPanorama &&
						 views[ screens[_screenNumber].ViewNumber ].ChannelAttr.Index < MaxPanomara )
					{
						if( PanoramaChannel >= 0 )
						{
							tempstr			=	strChannel + ( PanoramaChannel + 1 ).ToString();
						}
					}
					else
					{
						tempstr			=	strChannel + ( views[ screens[_screenNumber].ViewNumber ].ChannelAttr.Index + 1 ).ToString();
					}

					// screens[].Text is rebuilt on every call: label, then [name], then the
					// description line, then the server line.
					screens[_screenNumber].Text				=	tempstr;

					float	newFontSize						=	0.0f;
						
					// Same scaling as the playback branch, but style is kept. CHANNELS_64 compares
					// against a seventh of the client width. Example: size 10, screen width 100,
					// client width 800 gives 10*100/(800/7.0) = 8.75.
					if( zoomTextProportionally )
					{
						switch( displayLayout )
						{
							case DISPLAY_LAYOUT.CHANNELS_64:
								newFontSize					=	screens[_screenNumber].TextFont.Size * screens[_screenNumber].BackgroundRect.Width / ( ClientRectangle.Width / 7.0f );
								break;
							case DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN:
								newFontSize					=	screens[_screenNumber].TextFont.Size * screens[_screenNumber].BackgroundRect.Width / ( ClientRectangle.Width / 2.0f );
								break;
							default:
								newFontSize					=	screens[_screenNumber].TextFont.Size * ( 1.0f + ( screens[_screenNumber].BackgroundRect.Width / (float)( ClientRectangle.Width ) ) );
								break;
						}
						tempFont							=	new Font( screens[_screenNumber].TextFont.FontFamily, newFontSize, screens[_screenNumber].TextFont.Style );
					}
					else
					{
						tempFont							=	(Font)screens[_screenNumber].TextFont.Clone();
					}
					
					String	channelName	=	views[ screens[_screenNumber].ViewNumber ].ChannelAttr.Name;

					// Each layout sets a cap on how many name characters may be kept when the name
					// has to be shortened. Any layout not listed keeps the default of 64.
					if( views[ screens[_screenNumber].ViewNumber ].ChannelAttr.Name !=  String.Empty )
					{
						Int32	channelNameLength	=	64;
						switch( displayLayout )
						{
							case DISPLAY_LAYOUT.CHANNELS_25:
							case DISPLAY_LAYOUT.CHANNELS_36:
							case DISPLAY_LAYOUT.CHANNELS_64:
								channelNameLength	=	10;
								break;
							case DISPLAY_LAYOUT.CHANNELS_10:
							case DISPLAY_LAYOUT.CHANNELS_13:
							case DISPLAY_LAYOUT.CHANNELS_16:
								channelNameLength	=	20;
								break;
							case DISPLAY_LAYOUT.CHANNELS_6:
							case DISPLAY_LAYOUT.CHANNELS_9:
								channelNameLength	=	28;
								break;
							case DISPLAY_LAYOUT.CHANNELS_4:
								channelNameLength	=	42;
								break;
							case DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN:
								channelNameLength	=	64;
								break;
						}
						
						// Only the label and the bracketed name are measured to decide on
						// truncation. The description and server lines are added afterwards.
						String curText			=	tempstr + "[" + channelName + "]";

						Int32	nameMargin			=	fullScreen ?	10 : 2;
						
						// "<<" binds more loosely than "+", so the width loses (FrameMarginX +
						// nameMargin) * 2. Example: margin 3 and nameMargin 2 remove 10 pixels.
						RectangleF	rectToDraw	=	new RectangleF(
							screens[_screenNumber].BackgroundRect.Left + screens[_screenNumber].FrameMarginX + nameMargin, 
							screens[_screenNumber].BackgroundRect.Top + 4, 
							screens[_screenNumber].BackgroundRect.Width - (screens[_screenNumber].FrameMarginX + nameMargin<<1), 
							screens[_screenNumber].BackgroundRect.Height );

						Font curFont	=	new Font( tempFont.FontFamily, tempFont.Size * 1.1f, tempFont.Style );
						
						SizeF curSize	=	g.MeasureString(  curText, curFont );

						// Truncation happens only if the whole name does not fit. A fitting name
						// is kept in full.
						if(( curSize.Width > rectToDraw.Width ))
						{
							// Starting length is the smaller of the layout cap and the name
							// length.
							Int32 minSize = channelNameLength > channelName.Length ? channelName.Length : channelNameLength;

							// Removes one character per pass and re-measures with "..." added. It
							// stops when the text fits or no characters are left. Example: with a
							// cap of 10 and a 17-character name, the passes try 9, 8, ...
							// characters.
							while( curSize.Width > rectToDraw.Width && minSize > 0 )
							{
								minSize--;

								curText	=	tempstr + "[" + channelName.Remove( minSize ) + "...]";
								curSize	=	g.MeasureString(  curText, curFont );
							}

							// If minSize reaches 0, the name becomes just "...".
							channelName	=	channelName.Remove( minSize ) + "...";

						}

						screens[_screenNumber].Text = screens[_screenNumber].Text + "[" + channelName + "]";
					}
					
					if( views[ screens[_screenNumber].ViewNumber ].ChannelAttr.Description != String.Empty )
					{
						String description	=	views[ screens[_screenNumber].ViewNumber ].ChannelAttr.Description;

						// Every occurrence of strIPInput in the description is shown as ":".
						description			=	description.Replace( strIPInput, ":" );
							
						screens[_screenNumber].Text = screens[_screenNumber].Text + "\n" + description;
					}

					if( ! onServerSide && workMode == CSEnvironment.WORK_MODE.COMMAND_CENTEER )
						screens[_screenNumber].Text				=	screens[_screenNumber].Text + "\n" + "Server: " + views[ screens[_screenNumber].ViewNumber ].ChannelAttr.NameOfServer;

					// Measures the full multi-line text. Its height places bottom-aligned text so
					// that its last line ends above the bottom margin.
					SizeF tempStringSize	=	g.MeasureString( screens[_screenNumber].Text, tempFont );

					// For the right-hand corners, Far alignment at a point makes the text end at
					// that X rather than start there.
					switch( screens[_screenNumber].TextConner )
					{
						case DRAW_CONNER.TOP_LEFT:
							tempTextVectorX		=	screens[_screenNumber].BackgroundRect.Left + screens[_screenNumber].TextMarginX;
							tempTextVectorY		=	screens[_screenNumber].BackgroundRect.Top + screens[_screenNumber].TextMarginY;
							strFormat.Alignment	=	System.Drawing.StringAlignment.Near;
							break;
						case DRAW_CONNER.TOP_RIGHT:
							tempTextVectorX		=	screens[_screenNumber].BackgroundRect.Right - screens[_screenNumber].TextMarginX;
							tempTextVectorY		=	screens[_screenNumber].BackgroundRect.Top + screens[_screenNumber].TextMarginY;
							strFormat.Alignment	=	System.Drawing.StringAlignment.Far;
							break;
						case DRAW_CONNER.BOTTOM_LEFT:
							tempTextVectorX		=	screens[_screenNumber].BackgroundRect.Left + screens[_screenNumber].TextMarginX;
							tempTextVectorY		=	screens[_screenNumber].BackgroundRect.Bottom - (Int32)Math.Ceiling( tempStringSize.Height ) - screens[_screenNumber].TextMarginY;
							strFormat.Alignment	=	System.Drawing.StringAlignment.Near;
							break;
						case DRAW_CONNER.BOTTOM_RIGHT:
							tempTextVectorX		=	screens[_screenNumber].BackgroundRect.Right - screens[_screenNumber].TextMarginX;
							tempTextVectorY		=	screens[_screenNumber].BackgroundRect.Bottom - (Int32)Math.Ceiling( tempStringSize.Height ) - screens[_screenNumber].TextMarginY;
							strFormat.Alignment	=	System.Drawing.StringAlignment.Far;
							break;
					}

					drawBrush.Color	=	screens[_screenNumber].TextColor;

					// Screen text is drawn at 1.5x its font size as a path, or at 1.1x with
					// DrawString, and outlined in a nearly black pen.
					if( bltMethod == BLT_METHOD.OVERLAY )
					{
						pathText.AddString(  screens[_screenNumber].Text, 
							tempFont.FontFamily, (int)tempFont.Style, tempFont.Size * 1.5f, 
							new Point( tempTextVectorX, tempTextVectorY ), strFormat );
						
						g.FillPath( drawBrush, pathText );
						using( Pen line = new Pen( Color.FromArgb( 50, 2, 2, 2 ), 0.5f ) )
						{
							g.DrawPath( line, pathText );							
						}

						pathText.Reset();
					}
					else
					{
						using( Font myfont = new Font( tempFont.FontFamily, (tempFont.Size) * (1.1f) ) )
							g.DrawString( screens[_screenNumber].Text, myfont, drawBrush, (float)tempTextVectorX, (float)tempTextVectorY, strFormat );												
					}
					

					// rect tracks the free space left of the mode string. The PTZ, Intelli-Zone,
					// preset and zoom badges are laid out in it from left to right.
					RectangleF	rect	=	new RectangleF( screens[_screenNumber].BackgroundRect.Left + 2, screens[_screenNumber].BackgroundRect.Top + 4, screens[_screenNumber].BackgroundRect.Width, screens[_screenNumber].BackgroundRect.Height );

					Boolean		isAudio	=	false;
					if( ((int)views[ screens[_screenNumber].ViewNumber ].RecordType & (int)RECORD_TYPE.AUDIO ) > 0 )
						isAudio		=	true;

					// Masks off AUDIO so the record type can be looked up alone. A continuous
					// recording flagged as emergency is shown as EMERGENCY.
					RECORD_TYPE	recordType	=	views[ screens[_screenNumber].ViewNumber ].RecordType & ~RECORD_TYPE.AUDIO;
					if( recordType == RECORD_TYPE.CONTINUOUS && views[ screens[_screenNumber].ViewNumber ].IsEmerency )
						recordType	=	RECORD_TYPE.EMERGENCY;

					// The record type is used as a key into RecTypeColor and RecTypeString, and
					// the results are cast to Color and String.
					drawBrush.Color	=	(Color)RecTypeColor[ recordType ];
					strFormat.Alignment		=	System.Drawing.StringAlignment.Far;
					strFormat.LineAlignment	=	System.Drawing.StringAlignment.Near;

					// Full-screen insets the mode string 10 pixels beyond the frame margin on each
					// side, otherwise 2. It is right-aligned at the top.
					Int32	margin		=	fullScreen ? 10 : 2;
					Int32	frX			=	screens[_screenNumber].FrameMarginX + margin;
					RectangleF	nrect	=	new RectangleF( screens[_screenNumber].BackgroundRect.Left + frX, 
																 screens[_screenNumber].BackgroundRect.Top + 4, 
																 screens[_screenNumber].BackgroundRect.Width - (frX<<1), 
																 screens[_screenNumber].BackgroundRect.Height );

					String modeString	=	(String)RecTypeString[ recordType ];

					if( isAudio )
						modeString			+=	" Audio";
		
					if( bltMethod == BLT_METHOD.OVERLAY )
					{
						pathText.AddString(  modeString, 
							tempFont.FontFamily, 0, tempFont.Size * 1.5f, 
							nrect, strFormat );

						g.FillPath( drawBrush, pathText );

						Pen	tmpPen	=	fullScreen ? new Pen( Color.FromArgb(5, 5, 5), 0.5f ) : new Pen( drawBrush.Color, 0.5f );
						using( tmpPen )
						{
							g.DrawPath( tmpPen, pathText );							
						}

						pathText.Reset();
					}
					else
					{
						using( Font myfont = new Font( tempFont.FontFamily, (tempFont.Size)*(1.2f) ) )
						{
							g.DrawString( modeString, myfont, drawBrush, nrect, strFormat );		
						}
					}				

					// Reserves the mode string's width, measured at the unscaled font, at the
					// right of rect.
					tempStringSize			=	g.MeasureString( modeString, tempFont );
					rect.Width				=	rect.Width - tempStringSize.Width;

					// Video loss is centered over the whole background at 3x (path) or 2.4x
					// (DrawString) the font size.
					if( views[ screens[_screenNumber].ViewNumber ].VideoLoss )
					{
						drawBrush.Color					=	Color.Red;
						strFormat.Alignment				=	System.Drawing.StringAlignment.Center;
						strFormat.LineAlignment			=	System.Drawing.StringAlignment.Center;

						if( bltMethod == BLT_METHOD.OVERLAY )
						{
							pathText.AddString(  strVideoLoss, 
								tempFont.FontFamily, (int)tempFont.Style, tempFont.Size * 3f, 
								screens[_screenNumber].BackgroundRect, strFormat );
						
							g.FillPath( drawBrush, pathText );
							using( Pen line = new Pen( Color.FromArgb( 5, 5, 5 ), 0.5f ) )
							{
								g.DrawPath( line, pathText );							
							}

							pathText.Reset();
						}
						else
						{
							using( Font myfont = new Font( tempFont.FontFamily, (tempFont.Size) * (2.4f) ) )
								g.DrawString( strVideoLoss, myfont, drawBrush, screens[_screenNumber].BackgroundRect, strFormat );												
						}
					}

					if( views[ screens[_screenNumber].ViewNumber ].PTZSupport )
					{
						drawBrush.Color						=	Color.White;
						strFormat.Alignment					=	System.Drawing.StringAlignment.Near;
						strFormat.LineAlignment				=	System.Drawing.StringAlignment.Near;
						// Each badge draws into a copy of rect, then moves rect right by its own
						// measured width.
						RectangleF	tempRect				=	rect;

						if( bltMethod == BLT_METHOD.OVERLAY )
						{
							pathText.AddString( strPanTilt, 
								tempFont.FontFamily, (int)tempFont.Style, fullScreen ? tempFont.Size * 1.2f : tempFont.Size, 
								tempRect, strFormat );
						
							g.FillPath( drawBrush, pathText );
							using( Pen line = fullScreen ? new Pen( Color.FromArgb(50, 5, 5, 5), 0.5f ) : new Pen( drawBrush.Color, 0.5f ) )
							{
								g.DrawPath( line, pathText );							
							}

							pathText.Reset();
						}
						else
						{
							using( Font myfont = new Font( tempFont.FontFamily, (tempFont.Size) * (0.9f) ) )
								g.DrawString( strPanTilt, myfont, drawBrush, tempRect, strFormat );												
						}

						tempStringSize					=	g.MeasureString( strPanTilt, tempFont );
						rect.X							+=	tempStringSize.Width;
						rect.Width						-=	tempStringSize.Width;
					}

					if( views[ screens[_screenNumber].ViewNumber ].IntelliZoneSupport )
					{
						drawBrush.Color						=	Color.Red;
						strFormat.Alignment					=	System.Drawing.StringAlignment.Near;
						strFormat.LineAlignment				=	System.Drawing.StringAlignment.Near;
						RectangleF	tempRect				=	rect;

						String	tempPTZString				=	"Intelli-Zone";

						if( bltMethod == BLT_METHOD.OVERLAY )
						{							
							pathText.AddString( tempPTZString, 
								tempFont.FontFamily, (int)tempFont.Style, fullScreen ? tempFont.Size * 1.2f : tempFont.Size, 
								tempRect, strFormat );
						
							g.FillPath( drawBrush, pathText );
							using( Pen line = fullScreen ? new Pen( Color.FromArgb(50, 5, 5, 5), 0.5f ) : new Pen( drawBrush.Color, 0.5f ) )
							{
								g.DrawPath( line, pathText );							
							}

							pathText.Reset();
						}
						else
						{
							using( Font myfont = new Font( tempFont.FontFamily, (tempFont.Size) * (0.9f) ) )
								g.DrawString( tempPTZString, myfont, drawBrush, tempRect, strFormat );												
						}

						tempStringSize					=	g.MeasureString( tempPTZString, tempFont );
						// The next badge is moved only width - 10 along, so it overlaps this one
						// by 10 pixels. Example: an 80-pixel-wide badge moves rect.X by 70.
						rect.X							+=	tempStringSize.Width - 10;
						rect.Width						-=	tempStringSize.Width - 10;
					}
					
					if( views[ screens[_screenNumber].ViewNumber ].PresetTouringSupport )
					{
						drawBrush.Color						=	Color.White;
						strFormat.Alignment					=	System.Drawing.StringAlignment.Near;
						strFormat.LineAlignment				=	System.Drawing.StringAlignment.Near;

						// Measured before drawing so the badge can wrap when it would not fit in
						// the remaining width.
						tempStringSize						=	g.MeasureString( strPresetTouring, tempFont );
						// Wrapping moves rect to the left edge, one text height lower, with the
						// full background width.
						if( tempStringSize.Width > rect.Width )
						{
							rect.X					=	screens[_screenNumber].BackgroundRect.Left + 2;
							rect.Y					+=	tempStringSize.Height;
							rect.Width				=	screens[_screenNumber].BackgroundRect.Width;
							rect.Height				-=	tempStringSize.Height;
						}

						RectangleF	tempRect				=	rect;

						if( bltMethod == BLT_METHOD.OVERLAY )
						{
							pathText.AddString( strPresetTouring, 
								tempFont.FontFamily, (int)tempFont.Style, fullScreen ? tempFont.Size * 1.2f : tempFont.Size, 
								tempRect, strFormat );
						
							g.FillPath( drawBrush, pathText );
							using( Pen line = fullScreen ? new Pen( Color.FromArgb(50, 5, 5, 5), 0.5f ) : new Pen( drawBrush.Color, 0.5f ) )
							{
								g.DrawPath( line, pathText );							
							}

							pathText.Reset();
						}
						else
						{
							using( Font myfont = new Font( tempFont.FontFamily, (tempFont.Size) * (0.9f) ) )
								g.DrawString( strPresetTouring, myfont, drawBrush, tempRect, strFormat );												
						}

						rect.X							+=	tempStringSize.Width - 10;
						rect.Width						-=	tempStringSize.Width - 10;
					}
					
					// The zoom badge appears only when the zoom overlay is on, there is no video
					// loss and the view has a resolution other than NO_VIDEO.
					if( views[ screens[_screenNumber].ViewNumber ].ZoomInfo.ZoomOverlayEnabled &&
						!views[ screens[_screenNumber].ViewNumber ].VideoLoss &&
						! (views[ screens[_screenNumber].ViewNumber ].ViewResolution == CSEnvironment.VIDEO_DATA_RESOLUTION.NO_VIDEO) )
					{
						drawBrush.Color						=	Color.Yellow;
						strFormat.Alignment					=	System.Drawing.StringAlignment.Near;
						strFormat.LineAlignment				=	System.Drawing.StringAlignment.Near;
						tempStringSize						=	g.MeasureString( strDZ, tempFont );
						if( tempStringSize.Width > rect.Width )
						{
							rect.X					=	screens[_screenNumber].BackgroundRect.Left + 2;
							rect.Y					+=	tempStringSize.Height;
							rect.Width				=	screens[_screenNumber].BackgroundRect.Width;
							rect.Height				-=	tempStringSize.Height;
						}
						RectangleF	tempRect			=	rect;

						if( bltMethod == BLT_METHOD.OVERLAY )
						{
							pathText.AddString( strDZ, 
								tempFont.FontFamily, (int)tempFont.Style, fullScreen ? tempFont.Size * 1.2f : tempFont.Size, 
								tempRect, strFormat );
						
							g.FillPath( drawBrush, pathText );
							using( Pen line = fullScreen ? new Pen( Color.FromArgb(50, 5, 5, 5), 0.5f ) : new Pen( drawBrush.Color, 0.5f ) )
							{
								g.DrawPath( line, pathText );							
							}

							pathText.Reset();
						}
						else
						{
							using( Font myfont = new Font( tempFont.FontFamily, (tempFont.Size) * (0.9f) ) )
								g.DrawString( strDZ, myfont, drawBrush, tempRect, strFormat );												
						}

						// Keeps rect advanced with the same 10-pixel overlap as the other badges.
						rect.X							+=	tempStringSize.Width - 10;
						rect.Width						-=	tempStringSize.Width - 10;
					}
				}
				else
				if( views[ screens[_screenNumber].ViewNumber ].WorkMode == CSEnvironment.WORK_MODE.PLAYBACK )
				{	
					RectangleF	tempRect				=	new RectangleF( screens[_screenNumber].BackgroundRect.Left + 2, screens[_screenNumber].BackgroundRect.Top + 4, screens[_screenNumber].BackgroundRect.Width, screens[_screenNumber].BackgroundRect.Height );
					// A playback view in command-center mode shows only the instant-search speed,
					// and only while the search is not STOPPED.
					if( screens[_screenNumber].timeSearchInstant.State != DISPLAY_INSTANT_SEARCH_STATE.STOPPED )
					{
						float newFontSize						=	0.0f;
						
						if( zoomTextProportionally )
						{
							switch( displayLayout )
							{
								case DISPLAY_LAYOUT.CHANNELS_64:
									newFontSize					=	screens[_screenNumber].TextFont.Size * screens[_screenNumber].BackgroundRect.Width / ( ClientRectangle.Width / 7.0f );
									break;
								case DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN:
									newFontSize					=	screens[_screenNumber].TextFont.Size * screens[_screenNumber].BackgroundRect.Width / ( ClientRectangle.Width / 2.0f );
									break;
								default:
									newFontSize					=	screens[_screenNumber].TextFont.Size * ( 1.0f + ( screens[_screenNumber].BackgroundRect.Width / (float)( ClientRectangle.Width ) ) );
									break;
							}
							// Adds 4 to the scaled size. The else branch uses the screen's font
							// unchanged.
							tempFont							=	new Font( screens[_screenNumber].TextFont.FontFamily, newFontSize + 4, screens[_screenNumber].TextFont.Style );
						}
						else
						{
							tempFont							=	(Font)screens[_screenNumber].TextFont.Clone();
						}
						drawBrush.Color						=	Color.White;
						strFormat.Alignment					=	System.Drawing.StringAlignment.Near;
						strFormat.LineAlignment				=	System.Drawing.StringAlignment.Near;
						RectangleF tempRect2				=	tempRect;

						// The server name is passed only when not on the server side. Otherwise
						// GetInstantSearchSpeed receives String.Empty.
						string	server						=	String.Empty;

						if( ! OnServerSide )
						{
							server							=	views[ screens[_screenNumber].ViewNumber ].ChannelAttr.Server;
						}

						String	textToDraw					=	GetInstantSearchSpeed( server );
						
						if( bltMethod == BLT_METHOD.OVERLAY )
						{
							pathText.AddString( textToDraw, 
								tempFont.FontFamily, (int)tempFont.Style, fullScreen ? tempFont.Size * 1.2f : tempFont.Size, 
								tempRect2, strFormat );
						
							g.FillPath( drawBrush, pathText );
							using( Pen line = fullScreen ? new Pen( Color.FromArgb(50, 5, 5, 5), 0.5f ) : new Pen( drawBrush.Color, 0.5f ) )
							{
								g.DrawPath( line, pathText );							
							}

							pathText.Reset();
						}
						else
						{
							using( Font myfont = new Font( tempFont.FontFamily, fullScreen ? tempFont.Size * 0.96f : tempFont.Size ) )
								g.DrawString( textToDraw, myfont, drawBrush, tempRect2, strFormat );												
						}

						SizeF tempStringSize				=	g.MeasureString( textToDraw, tempFont );
						tempRect.X							+=	tempStringSize.Width;
						tempRect.Width						-=	tempStringSize.Width;

					}
				}
			}
			// Puts g back to default smoothing and text hints so that later drawing with the same
			// Graphics is not affected by the settings made above.
			g.SmoothingMode	=	System.Drawing.Drawing2D.SmoothingMode.None;
			g.TextRenderingHint =	System.Drawing.Text.TextRenderingHint.SystemDefault;
			// Releases whichever font tempFont refers to last. Earlier reassignments are not
			// disposed here.
			tempFont.Dispose();
			return;
		}
	}
}
