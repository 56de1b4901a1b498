/*
 * Drives the dump (backup and snapshot export) form: Init rebuilds the session list, time range,
 * snapshot labels and channel list each time the form is opened for a server, and
 * InitSnapshotExportDestination and DumpDestinationChange keep the destination choice and the
 * stream-backup controls in step. AddSnapshotImage runs on the UI thread, calling itself there
 * through Invoke when needed, and turns a YUV frame into snapshotImage. GenerateEmbeddedTextImage
 * draws the time and optional user text on a copy of it for the preview. The SaveBitmap methods
 * re-encode a bitmap in memory, watermark it and write it to SnapshotPath. Panic backup sets fixed
 * times, format, destination and channels, then adds a session, with m_bPanicBackupOnProcess
 * raised meanwhile.
 */
#region Using directives

using System;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Media;
using System.Text;
using System.Management;
using System.Windows.Forms;

using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.EMail_Setup;

using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific.Parent;


using Resources;


using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Utils;

using System.Runtime.Serialization.Formatters.Binary;

#endregion

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
    public partial class DumpForm : ParentForm, GlobalizationInterface
    {

		//--------- Basic controls operator
		private void InitSnapshotExportDestination()
		{
			// The form's culture is handed over before GlobalizeExportDestiantion builds the entry
			// labels below.
			dumpExportDestination.CurrentUICulture = CurrentUICulture;

			int selIndex;
			// The previous selection is kept across a rebuild, and a missing selection (-1)
			// becomes 0. An index past the rebuilt list (e-mail, once e-mail backup is disabled)
			// becomes the last entry, and that entry's destination handler runs, so the e-mail
			// address and label give way to the local file name.
			selIndex = (comboBoxSnapshotExportDestination.SelectedIndex > 0)? comboBoxSnapshotExportDestination.SelectedIndex: 0;

			comboBoxSnapshotExportDestination.SelectedIndexChanged -= new EventHandler(this.comboBoxSnapshotExportDestination_SelectedIndexChanged);
			comboBoxSnapshotExportDestination.Clear();

			// Local is always entry 0; e-mail becomes entry 1 only when bEnableEmailBackup is set.
			// For example, a previous index 1 with e-mail now disabled gives Count 1, so selIndex
			// is clamped to 0.
			ExportDestination eFilePath = new ExportDestination(EXPORT_DESTINATION.LOCAL);
			comboBoxSnapshotExportDestination.Items.Add(dumpExportDestination.GlobalizeExportDestiantion(eFilePath.Destination), eFilePath);
			if( bEnableEmailBackup == true )
			{
				eFilePath = new ExportDestination(EXPORT_DESTINATION.E_MAIL);
				comboBoxSnapshotExportDestination.Items.Add(dumpExportDestination.GlobalizeExportDestiantion(eFilePath.Destination), eFilePath);
			}

			if (selIndex >= comboBoxSnapshotExportDestination.Items.Count)
			{
				selIndex = comboBoxSnapshotExportDestination.Items.Count - 1;
				comboBoxSnapshotExportDestination.SelectedIndex = selIndex;
				comboBoxSnapshotExportDestination_SelectedIndexChanged(this, EventArgs.Empty);
			}
			comboBoxSnapshotExportDestination.SelectedIndex = selIndex;
			comboBoxSnapshotExportDestination.SelectedIndexChanged += new EventHandler(this.comboBoxSnapshotExportDestination_SelectedIndexChanged);
		}

		/// <summary>
		/// E-mail switches the form to single-snapshot mode: end time and channel button disabled,
		/// end pinned one minute after start, all channel checks cleared, the note shown and
		/// bEmailBackup set. Any other destination restores these and rechecks the time pair;
		/// CD/DVD outside a panic backup also forces the PELBETRO format.
		/// </summary>
		private void DumpDestinationChange( System.Object sender, DumpDestinationEventArgs e )
		{
			Boolean bEnableStreamBackupControlSet = false;
			if( e.DumpDestination == EXPORT_DESTINATION.E_MAIL )
			{
				bEnableStreamBackupControlSet = true;
			}
			else
			{
				if( m_bPanicBackupOnProcess == false & e.DumpDestination == EXPORT_DESTINATION.CD_DVD )
				{
					// The CheckedChanged handler is detached around the assignment so
					// radioButtonBackupFormat_CheckedChanged does not run for this forced change.
					radioButtonPELBETRO.CheckedChanged -= new EventHandler(radioButtonBackupFormat_CheckedChanged);
					radioButtonPELBETRO.Checked = true;
					radioButtonPELBETRO.CheckedChanged += new EventHandler(radioButtonBackupFormat_CheckedChanged);
				}
			}

			dateTimeEnd.Enabled = !bEnableStreamBackupControlSet;
			buttonChannels.Enabled = !bEnableStreamBackupControlSet;

			if( e.DumpDestination == EXPORT_DESTINATION.E_MAIL )
			{
				// Both cross-limits are lifted before the end is moved, so the earlier range does
				// not bound it; a start of 10:00 gives an end of 10:01.
				dateTimeStart.MaxValue = null;
				dateTimeEnd.MinValue = null;

				dateTimeEnd.UTCInDateTime = dateTimeStart.UTCInDateTime.AddMinutes(1);
			}
			else
			{
				// Other destinations run the normal start/end value-changed path with a null
				// sender to reapply the range rules.
				DateTime_valueChanged(null, EventArgs.Empty);
			}
			lblEmailSettingNote.Visible = bEnableStreamBackupControlSet;

			if( bEnableStreamBackupControlSet == true )
			{			
				int i;
				// Every channel is unchecked in e-mail mode, since the channel button is disabled
				// there.
				for( i= 0; i < checkedListBoxChannels.Items.Count; i++ )
				{
					checkedListBoxChannels.SetItemChecked(i, false);
				}
			}

			// bEmailBackup mirrors the mode for code that runs later.
			bEmailBackup = bEnableStreamBackupControlSet;
		}

        #region Public implementation

		/// <summary>
		/// On a worker thread the call is forwarded through SetEmailSettingHandler with Invoke,
		/// which blocks until the UI thread has run it, passing a new SendValueParams built from e;
		/// if no handler is set, nothing happens. On the UI thread SetEmailSetting runs directly.
		/// </summary>
		public void SetEmailParam( EMailSetup.SendValueParams e )
		{
			if (this.InvokeRequired)
			{
				if (SetEmailSettingHandler != null)
				{
					SetEmailSettingDelegate d = SetEmailSettingHandler;
					object[] o = {this,  new EMailSetup.SendValueParams(e)};
					this.Invoke(d, o);
					return;
				}
			}
			else
			{
				SetEmailSetting(this, e);
			}
		}

        public void SetMainForm(Form _mainForm)
        {
            mainForm = _mainForm;
        }
		/// <summary>
		/// Session rows are rebuilt only when the server name changes, compared case-sensitively in
		/// the invariant culture. Rows of the new server whose Description is
		/// "UPDATE_SESSION_INFORMATION" are left out.
		/// </summary>
		public void Init(Form _mainForm, string _serverName, double _currentSearchDateTimeInUTC, String _dateFormat, String _timeFormat, UInt64 searchEnableChannelMask  )
		{
            mainForm = _mainForm;

            // when the server changes, list only the sessions of the new server
            if (String.Compare(ServerName, _serverName, false, System.Globalization.CultureInfo.InvariantCulture) != 0)
            {
                listViewDumpSessions.Items.Clear();

                for (int i = 0; i < dumpSessions.SessionCount(); ++i)
                {
                    DumpSessionListViewItem dumpSessionListViewItem = dumpSessions.Items[i];
                    if (String.Compare(_serverName, dumpSessionListViewItem.Server, false, System.Globalization.CultureInfo.InvariantCulture) == 0
                        && String.Compare(dumpSessionListViewItem.Description, "UPDATE_SESSION_INFORMATION") != 0)
                    {
                        listViewDumpSessions.Items.Add(dumpSessionListViewItem);
                    }
                }
            }

            ServerName = _serverName;

			// The start/end check is suppressed while both limits are cleared and the start is
			// moved to the search time, then enabled again before the end is set.
			preventCheckStartTimeEndTimeCondition = true;
            dateTimeStart.MaxValue = null;
            dateTimeEnd.MinValue = null;
            dateTimeStart.UTCInDouble = _currentSearchDateTimeInUTC;
			preventCheckStartTimeEndTimeCondition = false;

			// The end always starts one minute after the start, e.g. a start of 12:00:00 gives
			// 12:01:00.
			dateTimeEnd.UTCInDateTime = dateTimeStart.UTCInDateTime.AddMinutes(1);

			listViewDumpSessions.SelectedItems.Clear();

			int i1;
			// Each row is deselected and redrawn individually, on top of clearing the list's
			// SelectedItems.
			for( i1 = 0; i1 < listViewDumpSessions.Items.Count; i1++ )
			{
				((DumpSessionListViewItem)listViewDumpSessions.Items[ i1 ]).Selected = false;
				((DumpSessionListViewItem)listViewDumpSessions.Items[ i1 ]).Refresh();
			}

            ResetDefaultValues();

			selectedSession = null;
			edittingSession = null;

			// With a snapshot present, its labels revert to N/A and frameChannel -1 marks no
			// channel; the bitmap itself is kept.
			if( snapshotImage != null )
			{
				frameChannel	= -1;
				frameTime		= _currentSearchDateTimeInUTC;
				frameIndex		= 0;

				labelSnapshotChannel.Text		= strSnapshotChannel + " N/A";
				labelSnapshotResolution.Text	= strSnapshotResolution + " N/A";
				labelSnapshotTime.Text			= strSnapshotTime + " N/A";
				labelSnapshotFrame.Text			= strSnapshotFrame + " N/A";
			}

			// An empty date format keeps the previous strDateTimeFormat, but both pickers still
			// receive the formats as given.
			if( _dateFormat != string.Empty )
			{
				strDateTimeFormat = _dateFormat + " " + _timeFormat;
			}

			dateTimeStart.StrDateFormat = _dateFormat;
			dateTimeStart.StrTimeFormat = _timeFormat;
			dateTimeEnd.StrDateFormat	= _dateFormat;
			dateTimeEnd.StrTimeFormat	= _timeFormat;



            foreach (DumpSessionListViewItem dumpSessionListViewItem in listViewDumpSessions.Items)
            {
                dumpSessionListViewItem.ResetDateTime();
            }
			// The Following Code Is Essential
			IntPtr wnd = displayStreamPreview.Handle;

			// Send Form_Is_Initialized Event To Main Form
			if( DumpChanged != null )
			{
				DumpChanged(this, new ThreadDumpEventArgs(DUMP_ACTION.FORM_IS_INITIALIZED));
			}

			// The handler is detached while the channel list is cleared and refilled.
			checkedListBoxChannels.SelectedIndexChanged -= new EventHandler(checkedListBoxChannels_SelectedIndexChanged);
			checkedListBoxChannels.SelectedItem = null;
            checkedListBoxChannels.Items.Clear();

			enableChannelMask = searchEnableChannelMask;

            // Bit i of the mask enables channel i for all 64 bits; the cast of the UInt64 mask
            // keeps bit 63. An unnamed or out-of-range channel is labelled strChannel plus its
            // 1-based number, so mask 0x5 lists channels 0 and 2, shown as 1 and 3 when unnamed.
            int count = channelNames.Count;
            for (int iChannel = 0; iChannel < 64; iChannel++)
            {
                if ((0x1L << iChannel & (long)enableChannelMask) != 0)
                {
                    if (iChannel < count && channelNames[iChannel].ToString().Length > 0)
                    {
                        checkedListBoxChannels.Items.Add(new CheckedListBoxChannel(iChannel, channelNames[iChannel].ToString(), ""));
                    }
                    else
                    {
                        checkedListBoxChannels.Items.Add(new CheckedListBoxChannel(iChannel, strChannel + " " + (iChannel + 1).ToString(), ""));
                    }
                }
            }

			checkedListBoxChannels.SelectedIndexChanged += new EventHandler(checkedListBoxChannels_SelectedIndexChanged);

            dumpTimeSearch.ResetTrackerToDefaultValue();

			bWaitForStopCancelSessionConfirmMessage = false;
			bMainFormRequestAutoLogout = false;

			// The e-mail flag is passed on so the destination control knows whether e-mail export
			// is allowed.
			dumpExportDestination.EnableEmailBackup = bEnableEmailBackup;
        }

        /// <summary>
        /// Lists every channel below nMaxChannelSupport, ignoring the enable mask, with the same
        /// naming rule as Init.
        /// </summary>
        public void UpdateDumpForm(int nMaxChannelSupport)
        {
            checkedListBoxChannels.Items.Clear();
            int count = channelNames.Count;
            for (int iChannel = 0; iChannel < nMaxChannelSupport; iChannel++)
            {
                if (iChannel < count && channelNames[iChannel].ToString().Length > 0)
                {
                    checkedListBoxChannels.Items.Add(new CheckedListBoxChannel(iChannel, channelNames[iChannel].ToString(), ""));
                }
                else
                {
                    checkedListBoxChannels.Items.Add(new CheckedListBoxChannel(iChannel, strChannel + " " + (iChannel + 1).ToString(), ""));
                }
            }
        }

		/// <summary>
		/// The codec list is requested only once; loadFirstTime is cleared only when a DumpChanged
		/// listener existed, so a call with no listener leaves the request for a later call.
		/// </summary>
		public void LoadCodecList()
		{
			// Send Request_Codec_List Event To Main Form
			if( DumpChanged != null && loadFirstTime == true )
			{
				DumpChanged(this, new ThreadDumpEventArgs(DUMP_ACTION.REQUEST_CODEC_LIST));

				loadFirstTime = false;
			}
		}

		/// <summary>
		/// Nothing happens while snapshot backup is disabled. Off the UI thread, every argument is
		/// packed into a ThreadDumpEventArgs and run through setDumpDelegate with Invoke; with no
		/// delegate set, the frame is dropped.
		/// </summary>
		public unsafe void AddSnapshotImage( byte * _pYUVData, Size _videoDataSize, Size _videoDataSizeOrg, Size _videoDataSizeScaled, int _channel, VIDEO_DATA_RESOLUTION _resolution, double _frameTime, byte _frameIndex)
		{
			if(snapshotBackupEnabled == false)
			{
				return;
			}

			if (this.InvokeRequired)
			{
				if (setDumpDelegate != null)
				{
					ThreadDumpEventDelegate d = setDumpDelegate;
					object[] o = {this, new ThreadDumpEventArgs(DUMP_ACTION.ADD_SNAPHOT_IMAGE, _pYUVData, _videoDataSize, _videoDataSizeOrg, _videoDataSizeScaled, _channel, _resolution, _frameTime, _frameIndex)};
					this.Invoke(d, o);
				}
				return;
			}

			// for update snapshot size if there is snapshot on the way
			snapshotImageCome = true;

			// snapshotImageCome is set before this check, so a frame with no resolution still
			// counts as arrived but leaves the current snapshot untouched.
			if( _resolution == VIDEO_DATA_RESOLUTION.NONE )
			{
				return;
			}

			// Three sizes are used: the decoded buffer, the original source, and the scaled space
			// in which the zoom rectangle is computed.
			Rectangle rectSrcVideoSize		= Rectangle.FromLTRB(0, 0, _videoDataSize.Width, _videoDataSize.Height);
			Rectangle rectSrcOrgVideoSize	= Rectangle.FromLTRB(0, 0, _videoDataSizeOrg.Width, _videoDataSizeOrg.Height);
			Rectangle rectSrcScaledVideoSize	= Rectangle.FromLTRB(0, 0, _videoDataSizeScaled.Width, _videoDataSizeScaled.Height);
			Bitmap bitmap = null;

			// The frame is YUV 4:2:2 decoded into 24-bit RGB, 3 bytes per pixel, straight into the
			// bitmap's own rows (GDI+ under Mono draws a 24-bit bitmap that wraps a buffer of the
			// caller's as all black).
			bitmap = new Bitmap(rectSrcVideoSize.Width, rectSrcVideoSize.Height, PixelFormat.Format24bppRgb);
			// The decoder gets Stride because GDI+ pads each row to 4 bytes; width 350 gives 1050
			// bytes of pixels but a stride of 1052.
			BitmapData bitmapData = bitmap.LockBits(rectSrcVideoSize, ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			DisplayImageFilter.YUV422_to_RGB24(_pYUVData, (byte*)bitmapData.Scan0, rectSrcVideoSize.Width, rectSrcVideoSize.Height, bitmapData.Stride);
			bitmap.UnlockBits(bitmapData);

			Rectangle rectVideoNewSize = rectSrcOrgVideoSize;
			// rectVideoNewSize starts as the original size and HalfHeightAdjust may change it; the
			// new snapshot bitmap takes its size.
			DisplayAux.HalfHeightAdjust(rectSrcOrgVideoSize, ref rectVideoNewSize);

			// The previous snapshot is disposed before it is replaced, releasing its GDI+ memory.
			if (snapshotImage != null)
			{
				snapshotImage.Dispose();
			}
			snapshotImage = new Bitmap(rectVideoNewSize.Width, rectVideoNewSize.Height, PixelFormat.Format24bppRgb);

			Graphics graphics = Graphics.FromImage(snapshotImage);
			using (graphics)
			{
				// Calculate The Size As Same As Displaying
				Rectangle rectSrc = new Rectangle(0, 0, snapshotImage.Width, snapshotImage.Height);

				// BltCalcRect with STRETCH computes, from ZoomRect, the region of the frame to
				// copy, in scaled coordinates.
				Rectangle rectDest = ZoomRect;
				DisplayAux.BltCalcRect(GraphicControls.Controls.PELBETRO_Specific.Video_Display.CALLENOR.STRETCH, rectSrcScaledVideoSize,
									   ref rectDest, rectVideoNewSize, ref rectVideoNewSize, _channel < 64, videoStandard, false, false);

				// Transform Dest Size According To Src Size
				if( rectSrcVideoSize.Width != rectSrcScaledVideoSize.Width || rectSrcVideoSize.Height != rectSrcScaledVideoSize.Height )
				{
					// The scaled rectangle is mapped into original coordinates, with the
					// positive-size guard preventing division by zero. With original 704x480 and
					// scaled 352x240, (0,0,176,120) becomes (0,0,352,240).
					if( rectSrcScaledVideoSize.Width > 0 && rectSrcScaledVideoSize.Height > 0 )
					{
						rectDest = Rectangle.FromLTRB(rectSrcOrgVideoSize.Width * rectDest.Left / rectSrcScaledVideoSize.Width,
													  rectSrcOrgVideoSize.Height * rectDest.Top / rectSrcScaledVideoSize.Height,
													  rectSrcOrgVideoSize.Width * rectDest.Right / rectSrcScaledVideoSize.Width,
													  rectSrcOrgVideoSize.Height * rectDest.Bottom / rectSrcScaledVideoSize.Height);
					}
				}

				// In this overload the first rectangle is the destination, so the zoom region
				// rectDest of the decoded frame is stretched over the whole snapshot.
				graphics.DrawImage(bitmap, rectSrc, rectDest, GraphicsUnit.Pixel);
			}

			bitmap.Dispose();

			frameChannel	= _channel;
			frameTime		= _frameTime;
			frameIndex		= _frameIndex;

			// Channel and frame numbers are shown 1-based, so channel 0 and frame index 0 both
			// appear as 1.
			labelSnapshotChannel.Text	= strSnapshotChannel + (frameChannel + 1).ToString();
			labelSnapshotTime.Text		= strSnapshotTime + ConvertToDateTimeInLocal(_frameTime).ToString(strDateTimeFormat);
			labelSnapshotFrame.Text		= strSnapshotFrame + (_frameIndex + 1).ToString();


			// The width always comes from the original size; the lite version and D1 cards show
			// the adjusted height, other cards the original height.
			if(isLiteVersion)
			{
				labelSnapshotResolution.Text = strSnapshotResolution + rectSrcOrgVideoSize.Width + "x" + rectVideoNewSize.Height;	
			}
			else if( captureCardSeries != CAPTURE_CARD_SERIES.D1_SERIES )
			{
				labelSnapshotResolution.Text = strSnapshotResolution + rectSrcOrgVideoSize.Width + "x" + rectSrcOrgVideoSize.Height;
			}
			else
			{
				labelSnapshotResolution.Text = strSnapshotResolution + rectSrcOrgVideoSize.Width + "x" + rectVideoNewSize.Height;	
			}

			// The preview shows a copy with text drawn on it, leaving snapshotImage itself without
			// text.
			pictureBoxSnapshotImage.Image	= GenerateEmbeddedTextImage();

			if(printRequestFromSearch == true)
			{
				StartPrintSnapshotBackup();
			}
		}

		/// <summary>
		/// An unsupported MIME type throws ArgumentException from ImageFormatFromMimeType before
		/// any file is written.
		/// </summary>
		private Boolean SaveBitmap( Bitmap _inputBmp, string _destMimeType, Boolean _addWaterMark )
		{
			ImageFormat destformat = ImageFormatFromMimeType(_destMimeType);

			return SaveBitmap(_inputBmp, destformat, _addWaterMark);
		}

		/// <summary>
		/// The bitmap is encoded in the target format into memory and reloaded, so the watermark is
		/// drawn on the encoded image and Save(path) writes it in that decoded format. The memory
		/// stream stays open until the reloaded bitmap is disposed, as GDI+ requires for
		/// stream-backed bitmaps. Failures in the file save or AddBmpWM show a warning and return
		/// false; exceptions before the try propagate.
		/// </summary>
		private Boolean SaveBitmap( Bitmap _inputBmp, ImageFormat _destFormat, Boolean _addWaterMark )
		{
			if ( _inputBmp.RawFormat.Equals(_destFormat) )
			{
				_inputBmp.Save(SnapshotPath);
			}

			Stream m = new MemoryStream();
			_inputBmp.Save(m, _destFormat);
			Bitmap dummyBitmap = new Bitmap(m);

			if(_addWaterMark == true)
			{
				AddWaterMarkImage(dummyBitmap, ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Watermark.watermark.bmp"), GRAPHIC_RESOURCES.WATERMARK_TRANSPARENT_COLOR);
			}

			try
			{
				dummyBitmap.Save(SnapshotPath);

				if(_addWaterMark == true)
				{
					AddBmpWM(SnapshotPath, SnapshotPath);
				}
			}
			catch (Exception)
			{
				MessageBox.Show( this, strFailedToSaveSnapshotMsg, strFailedToSaveSnapshotTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				// Clean Up
				dummyBitmap.Dispose();
				m.Close();
			}
			return true;
		}

		/// <summary>
		/// The quality (0 to 100) goes in a single EncoderParameter, used for both the in-memory
		/// and the file encoding. A missing JPEG encoder throws ArgumentException. AddJpgWM runs on
		/// the written file outside the try, so its exceptions propagate.
		/// </summary>
		private Boolean SaveBitmapToJpeg( Bitmap _inputBmp,
										int _quality, Boolean _addWaterMark  )
		{
			// First Save File As Jpeg
			if ( _inputBmp.RawFormat.Equals(ImageFormat.Jpeg) && _quality == -1 )
			{
				// This Action Just Saves The File
				_inputBmp.Save(SnapshotPath);
			}

			// Second Use This To Save Image As Jpeg In Memory
			Stream m = new MemoryStream();
			ImageCodecInfo codecInfo = FindCodecForType(MimeTypeFromImageFormat(ImageFormat.Jpeg));
			if ( codecInfo == null )
				throw new ArgumentException("The requested format " + MimeTypeFromImageFormat(ImageFormat.Jpeg) + " does not have an available codec installed", "destFormat");
			EncoderParameters eps = new EncoderParameters(1);
			EncoderParameter epQuality = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, _quality);
			eps.Param[0] = epQuality;
			_inputBmp.Save(m, codecInfo, eps);
			Bitmap dummyBitmap = new Bitmap(m);


			// Third Add Watermark On It
			if(_addWaterMark == true)
			{
				AddWaterMarkImage(dummyBitmap, ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Watermark.watermark.bmp"), GRAPHIC_RESOURCES.WATERMARK_TRANSPARENT_COLOR);
			}

			// Forth Save The File And Add Text On File
			try
			{
				dummyBitmap.Save(SnapshotPath, codecInfo, eps);
			}
			catch (Exception)
			{
				MessageBox.Show( this, strFailedToSaveSnapshotMsg, strFailedToSaveSnapshotTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				// Clean Up
				eps.Dispose();
				epQuality.Dispose();
				dummyBitmap.Dispose();
				m.Close();
			}

			// Fifth Add Watermark On File
			if(_addWaterMark == true)
			{
				AddJpgWM(SnapshotPath, SnapshotPath);
			}

			return true;
		}

		/// <summary>
		/// Pixels in the transparent key colour become fully transparent, and the matrix scales
		/// alpha by 0.3, so an opaque pixel (255) is drawn at about 76. The mark sits 10 pixels
		/// from the top and right: a 704-wide image and a 100-wide mark give x = 594. A mark wider
		/// than the image gets a negative x and is clipped.
		/// </summary>
		private void AddWaterMarkImage(Bitmap _destBitmap, Bitmap _watermarkBitmap, Color _watermarkTransColor)
		{
			// Obtain A Graphics Object
			Graphics grDest = Graphics.FromImage(_destBitmap);

			// Map The Watermark's Transparent Color To Transparent
			ImageAttributes imageAttributes = new ImageAttributes();
			ColorMap colorMap = new ColorMap();
			colorMap.OldColor = _watermarkTransColor;
			colorMap.NewColor = Color.Transparent;

			ColorMap[] remapTable = { colorMap };

			imageAttributes.SetRemapTable(remapTable, ColorAdjustType.Bitmap);

   
			// Hack To Reset Alpha Level Value and Achieve Semitransparency
			float[][] ptsArray ={
									new float[] {1, 0, 0, 0, 0}, // Scale Red
									new float[] {0, 1, 0, 0, 0}, // Scale Green
									new float[] {0, 0, 1, 0, 0}, // Scale Blue
									new float[] {0, 0, 0, 0.3f, 0}, // Scale Alpha
									new float[] {0, 0, 0, 0, 1}
								};
			// Change Attribute For Watermark
			ColorMatrix colorMatrix = new ColorMatrix(ptsArray);
			imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

			// Get Top-Right Position
			int xPos = _destBitmap.Width - _watermarkBitmap.Width - 10;
			int yPos = 10;

			grDest.DrawImage(	_watermarkBitmap,
								new Rectangle(xPos, yPos, _watermarkBitmap.Width, _watermarkBitmap.Height),
								0, 0, _watermarkBitmap.Width, _watermarkBitmap.Height, GraphicsUnit.Pixel, imageAttributes );

			imageAttributes.Dispose();
			grDest.Dispose();
		}

		private static ImageFormat ImageFormatFromMimeType(string _mimeType)
		{
			// Returns The Image Format That Corresponds To A Given MimeType
			switch(_mimeType)
			{
				// Both JPEG MIME types map to Jpeg; the reverse mapping returns only MIME_JPEG, so
				// PJPEG does not round-trip.
				case MIME_JPEG:
				case MIME_PJPEG:
					return ImageFormat.Jpeg;
				case MIME_GIF:
					return ImageFormat.Gif;
				case MIME_BMP:
					return ImageFormat.Bmp;
				case MIME_TIFF:
					return ImageFormat.Tiff;
				case MIME_PNG:
					return ImageFormat.Png;
				default:
					throw new ArgumentException("Unsupported MIME type '" + _mimeType + "'", "mimeType");
			}
		}

		private static string MimeTypeFromImageFormat(ImageFormat _format)
		{
			// Returns The MIME Type That Corresponds To A Given Image Format
			if ( _format.Equals(ImageFormat.Jpeg) )
				return MIME_JPEG;
			if ( _format.Equals(ImageFormat.Gif) )
				return MIME_GIF;
			if ( _format.Equals(ImageFormat.Bmp) )
				return MIME_BMP;
			if ( _format.Equals(ImageFormat.Tiff) )
				return MIME_TIFF;
			if ( _format.Equals(ImageFormat.Png) )
				return MIME_PNG;
			throw new ArgumentException("Unsupported image format '" + _format + "'", "format");
		}

		/// <summary>
		/// The installed encoders are searched linearly for an exact, case-sensitive MimeType
		/// match; the result is null when none matches.
		/// </summary>
		private static ImageCodecInfo FindCodecForType(string _mimeType)
		{
			// Finds A Codec From A MIME Type
			ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();
			for ( int i = 0; i < info.Length; i++ )	
			{		
				if ( info[i].MimeType == _mimeType )
					return info[i];
			}
			return null;
		}

		private Image GenerateEmbeddedTextImage()
		{
			if( snapshotImage == null )
			{
				return null;
			}

			// A clone is drawn on, so snapshotImage stays unchanged for later use.
			Image tempImage = (Image)snapshotImage.Clone();

			// Create Rectangle Object For StringFormat
			Rectangle rect = new Rectangle(0, 0, tempImage.Width, tempImage.Height);

			// Create String Format Object
			StringFormat format = new StringFormat();
			format.Alignment		= StringAlignment.Near;
			format.LineAlignment	= StringAlignment.Far;

			string str = string.Empty;

			using (Graphics graphics = Graphics.FromImage(tempImage))
			{
				GraphicsPath path = new GraphicsPath();
				SolidBrush brush = new SolidBrush(Color.LightYellow);
				{
					// This Action Is Used To Draw Bigfont Text On Left-Bottom
					str = ConvertToDateTimeInLocal(frameTime).ToString(strDateTimeFormat) + " " + (frameIndex + 1).ToString();

					format.Alignment		= StringAlignment.Near;
					format.LineAlignment	= StringAlignment.Far;
					
					graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
					graphics.SmoothingMode = SmoothingMode.AntiAlias;

					// Time plus 1-based frame number (index 0 shows 1) is added as a path in the
					// form's font family, then filled light yellow and outlined with a pen of
					// alpha 50 out of 255 for a soft edge.
					path.AddString(str, Font.FontFamily, (int)FontStyle.Regular, SNAPSHOT_TIME_FONTSIZE, rect, format);
					graphics.FillPath(brush, path);
					
					using (Pen pen = new Pen(Color.FromArgb(50, 255, 255, 200), 0.5f))
					{
						graphics.DrawPath(pen, path);
					}
				}
				brush.Dispose();
				path.Dispose();

				// This Action Is Used To Draw Smallfont Text On Anywhere
				if( checkBoxSnapShotEmbeddedText.Checked == true )
				{
					// Embedded Text
					str = string.Empty;

					// Custom text comes from the text box; other formats index
					// strTextSnapshotFormatParam by the enum value, with {0} as "LocalHost" on an
					// on-side server or serverName otherwise, and {1} as the 1-based channel.
					if ( ((EmbeddedSnapshotTextFormat)comboBoxSnapshotEmbeddedTextFormat.SelectedItem.Tag).TextFormat == SNAPSHOT_EMBEDDED_TEXT_FORMAT.CUSTOM )
					{
						str = textBoxSnapshotEmbeddedTextCustom.Text;
					}
					else
					{
						str = String.Format(	this.strTextSnapshotFormatParam[(int)((EmbeddedSnapshotTextFormat)comboBoxSnapshotEmbeddedTextFormat.SelectedItem.Tag).TextFormat],
											(isOnSideServer == true)? "LocalHost": serverName,
											frameChannel + 1
											); 
					}

					// An unlisted alignment keeps the bottom-left format set earlier but does not
					// lift the bottom edge.
					Boolean bLineAlignmentFar = false;
					switch( (ContentAlignment)comboBoxSnapshotEmbeddedTextAligment.SelectedItem.Tag )
					{
						case ContentAlignment.TopLeft:
							format.Alignment		= StringAlignment.Near;
							format.LineAlignment	= StringAlignment.Near;
							break;
						case ContentAlignment.TopCenter:
							format.Alignment		= StringAlignment.Center;
							format.LineAlignment	= StringAlignment.Near;
							break;
						case ContentAlignment.TopRight:
							format.Alignment		= StringAlignment.Far;
							format.LineAlignment	= StringAlignment.Near;
							break;
						case ContentAlignment.MiddleLeft:
							format.Alignment		= StringAlignment.Near;
							format.LineAlignment	= StringAlignment.Center;
							break;
						case ContentAlignment.MiddleCenter:
							format.Alignment		= StringAlignment.Center;
							format.LineAlignment	= StringAlignment.Center;
							break;
						case ContentAlignment.MiddleRight:
							format.Alignment		= StringAlignment.Far;
							format.LineAlignment	= StringAlignment.Center;
							break;
						case ContentAlignment.BottomLeft:
							format.Alignment		= StringAlignment.Near;
							format.LineAlignment	= StringAlignment.Far;
							bLineAlignmentFar		= true;
							break;
						case ContentAlignment.BottomCenter:
							format.Alignment		= StringAlignment.Center;
							format.LineAlignment	= StringAlignment.Far;
							bLineAlignmentFar		= true;
							break;
						case ContentAlignment.BottomRight:
							format.Alignment		= StringAlignment.Far;
							format.LineAlignment	= StringAlignment.Far;
							bLineAlignmentFar		= true;
							break;
						default:
							break;
					}

                    graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
					if(bLineAlignmentFar == true)
					{
						// Bottom alignments draw in a rectangle 12 pixels shorter; a 480-high
						// image gives a layout height of 468.
						rect = new Rectangle(0, 0, tempImage.Width, tempImage.Height - 12);
					}

					using (SolidBrush brush2 = new SolidBrush(snapshotEmbeddedTextColor))
					{
						graphics.DrawString(str, snapshotEmbeddedTextFont, brush2, rect, format);
					}
				}	// If( checkBoxSnapShotEmbeddedText.Checked == true )
			}

			return tempImage;
		}

		/// <summary>
		/// The UTC times are stored as given, and the panic backup starts at once on the calling
		/// thread.
		/// </summary>
		public void InitPanicBackup(int dateTimeBeginInUTC, int dateTimeEndInUTC)
		{
			m_datetimePanicBeginInUTC = dateTimeBeginInUTC;
			m_datetimePanicEndInUTC = dateTimeEndInUTC;
			DumpFormStartPanicBackup();
		}

		/// <summary>
		/// Messages are pumped first, then the start delegate runs on the UI thread, through Invoke
		/// when called from elsewhere.
		/// </summary>
		void DumpFormPanicThreadProc()
		{
			Application.DoEvents();
			if(m_DumpFormStartPanicBackupDelegate != null)
			{
				if(this.InvokeRequired)
					this.Invoke(m_DumpFormStartPanicBackupDelegate);
				else
					m_DumpFormStartPanicBackupDelegate();
			}
		}

		public void DumpFormStartPanicBackup()
		{
			// While the flag is set, DumpDestinationChange does not force the format radio for
			// CD/DVD.
			m_bPanicBackupOnProcess = true;
			
			preventCheckStartTimeEndTimeCondition = true;
            dateTimeStart.MaxValue = null;
            dateTimeEnd.MinValue = null;

            preventCheckStartTimeEndTimeCondition = true;
            dateTimeStart.MaxValue = null;
            dateTimeEnd.MinValue = null;

			// The start is set with the check suppressed; the end is set after the check is
			// enabled again.
			dateTimeStart.UTCInDouble = m_datetimePanicBeginInUTC;
			preventCheckStartTimeEndTimeCondition = false;

			dateTimeEnd.UTCInDouble = m_datetimePanicEndInUTC;

            // Unlike in DumpDestinationChange, the radio is set with its CheckedChanged handler
            // attached.
            radioButtonPELBETRO.Checked = true;

			dumpExportDestination.ExportFormat = EXPORT_FORMAT.I3DVR;
			dumpExportDestination.ExportDestination = EXPORT_DESTINATION.CD_DVD;
			dumpExportDestination.NumberOfCopies = 1;

			// Both tab controls go to their first page with the channel list shown.
			tabControlStreamBackup.SelectedIndex = 0;
			tabControlStreamBackup.SelectedTab = tabPageBackupChannels;

			tabControlChannelSettings.SelectedIndex = 0;
			tabControlChannelSettings.SelectedTab = tabPageChannels;
			// Every channel currently listed, i.e. those Init built from the enable mask, is
			// checked before the session is added.
			for(int iCh = 0; iCh < checkedListBoxChannels.Items.Count; iCh++)
			{
				// force to check on:
				checkedListBoxChannels.SetItemCheckState(iCh, CheckState.Checked);
			}

			AddPanicStreamBackupSession();

			m_bPanicBackupOnProcess = false;
		}

        #endregion

    }
}
