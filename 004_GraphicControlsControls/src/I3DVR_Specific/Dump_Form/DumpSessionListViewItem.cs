/*
 * Represents one dump session as a six-column row in a list view owned by a DumpForm. The item
 * text holds the description, and sub-items 1 to 5 hold start time, end time, status, export
 * format and destination. Each property setter stores its value and, when a DumpForm is attached,
 * rewrites only the cell that shows it, so the cells depend on the form for time zone, date format
 * and status strings. The embedded-text font is kept as name, size and style, and a new Font is
 * built on each read. Equals matches the session's identity fields, while the == operator compares
 * export settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form 
{
	public class DumpSessionListViewItem : ListViewItem
	{
		/// <summary>
		/// Needed by every cell writer; when null, the cells keep the base constructor's
		/// placeholder texts.
		/// </summary>
		private DumpForm dumpForm = null;
		private bool startUponCreation;
		private bool deleteUponFinish;
		private int sessionType = 0;
		private string description = string.Empty;
		/// <summary>
		/// Changing this has no effect on the displayed cells.
		/// </summary>
		private int displayID = -1;
		private int sessionID = -1;
		private string server = string.Empty;
		/// <summary>
		/// Kept non-zero once set: the ChannelMask setter ignores zero.
		/// </summary>
		private ulong channelMask = 0;
		private string destinationName = string.Empty;
		private int numberOfCopies = 1;
		private double startTimeInUTCSeconds = -1;
		private double endTimeInUTCSeconds = -1;
		private uint fccHandler = 0;
		private EXPORT_FORMAT exportFormat = EXPORT_FORMAT.NONE;
		private EXPORT_DESTINATION exportDestination = EXPORT_DESTINATION.NONE;
		private DUMP_SESSION_STATUS sessionStatus = DUMP_SESSION_STATUS.NONE;
		private bool useEmbeddedText;
		private ContentAlignment embeddedTextAlignment = ContentAlignment.TopLeft;
		/// <summary>
		/// The defaults below are kept when the constructor gets useEmbeddedText false, because it
		/// copies the font and color arguments only when embedded text is on.
		/// </summary>
		private string embeddedTextFontName = Control.DefaultFont.Name;
		private float embeddedTextFontSize = 12.0f;
		private FontStyle embeddedTextFontStyle;
		private Color embeddedTextColor = Color.Empty;
		private EMBEDDED_TEXT_FORMAT embeddedTextFormat;
		private string embeddedTextCustom = string.Empty;
		private string folderNameCDBackup = string.Empty;

		private int groupID = -1;
		private int numSessionsInGroup = 1;

		/// <summary>
		/// The Progress setter rejects values outside this range, and a status change resets it to
		/// 0.
		/// </summary>
		private float progress = 0; // 0 to 1

		/// <summary>
		/// Background for every cell of a selected row. Status cells also use it for NONE or
		/// unknown statuses.
		/// </summary>
		private Color Selected_Color = Color.FromArgb(255, 49, 106, 197);
		
		public DumpSessionListViewItem(DumpForm _dumpForm,
			int _sessionID,
			string _description,
			bool _startUponCreation,
			bool _deleteUponFinish,
			string _server,
			ulong _channelMask,
			string _destinationName,
			int _numberOfCopies,
			EXPORT_FORMAT _exportFormat,
			EXPORT_DESTINATION _exportDestination,
			uint _fccHandler,
			double _startTimeInUTCSeconds,
			double _endTimeInUTCSeconds,
			DUMP_SESSION_STATUS _sessionStatus) :
			this(_dumpForm,
				0,
				_sessionID,
				_description,
				_startUponCreation,
				_deleteUponFinish,
				_server,
				_channelMask,
				_destinationName,
				_numberOfCopies,
				_exportFormat,
				_exportDestination,
				_fccHandler,
				_startTimeInUTCSeconds,
				_endTimeInUTCSeconds,
				_sessionStatus,
				false,
				ContentAlignment.TopLeft,
				null,
				Color.Empty,
				EMBEDDED_TEXT_FORMAT.CUSTOM,
				string.Empty,
				string.Empty)
		{
		}

		/// <summary>
		/// Same as the main constructor with session type fixed to 0, so IsPanicBackup reads false.
		/// </summary>
		public DumpSessionListViewItem(DumpForm _dumpForm,
			int _sessionID,
			string _description,
			bool _startUponCreation,
			bool _deleteUponFinish,
			string _server,
			ulong _channelMask,
			string _destinationName,
			int _numberOfCopies,
			EXPORT_FORMAT _exportFormat,
			EXPORT_DESTINATION _exportDestination,
			uint _fccHandler,
			double _startTimeInUTCSeconds,
			double _endTimeInUTCSeconds,
			DUMP_SESSION_STATUS _sessionStatus,
			bool _useEmbeddedText,
			ContentAlignment _embeddedTextAlignment,
			Font _embeddedTextFont,
			Color _embeddedTextColor,
			EMBEDDED_TEXT_FORMAT _embeddedTextFormat,
			string _embeddedTextCustom,
			string _folderName):
			this(_dumpForm,
				0,
				_sessionID,
				_description,
				_startUponCreation,
				_deleteUponFinish,
				_server,
				_channelMask,
				_destinationName,
				_numberOfCopies,
				_exportFormat,
				_exportDestination,
				_fccHandler,
				_startTimeInUTCSeconds,
				_endTimeInUTCSeconds,
				_sessionStatus,
				_useEmbeddedText,
				_embeddedTextAlignment,
				_embeddedTextFont,
				_embeddedTextColor,
				_embeddedTextFormat,
				_embeddedTextCustom,
				_folderName)
		{
		}

		/// <summary>
		/// Fills the item and, when a DumpForm is given, writes all five display cells. Grouping
		/// always starts at group -1 with one member. Progress and DisplayID keep their field
		/// defaults.
		/// </summary>
		public DumpSessionListViewItem(DumpForm _dumpForm,
			int _sessionType,
			int _sessionID,
			string _description,
			bool _startUponCreation,
			bool _deleteUponFinish,
			string _server,
			ulong _channelMask,
			string _destinationName,
			int _numberOfCopies,
			EXPORT_FORMAT _exportFormat,
			EXPORT_DESTINATION _exportDestination,
			uint _fccHandler,
			double _startTimeInUTCSeconds,
			double _endTimeInUTCSeconds,
			DUMP_SESSION_STATUS _sessionStatus,
			bool _useEmbeddedText,
			ContentAlignment _embeddedTextAlignment,
			Font _embeddedTextFont,
			Color _embeddedTextColor,
			EMBEDDED_TEXT_FORMAT _embeddedTextFormat,
			string _embeddedTextCustom,
			string _folderName)
			: base(new string[] { "0", "1", "2", "3", "4", "5" })
        {
			// The fields are assigned directly rather than through the setters, so no guard or
			// cell refresh runs until the explicit Set calls below.
			dumpForm = _dumpForm;
			sessionType = _sessionType;
			sessionID = _sessionID;
			startUponCreation = _startUponCreation;
			deleteUponFinish = _deleteUponFinish;
			server = _server;
			channelMask = _channelMask;
			destinationName = _destinationName;
			numberOfCopies = _numberOfCopies;
			startTimeInUTCSeconds = _startTimeInUTCSeconds;
			endTimeInUTCSeconds = _endTimeInUTCSeconds;
			fccHandler = _fccHandler;
			exportFormat = _exportFormat;
			exportDestination = _exportDestination;
			sessionStatus = _sessionStatus;
			useEmbeddedText = _useEmbeddedText;
			if (useEmbeddedText)
			{
				embeddedTextAlignment = _embeddedTextAlignment;
				if (_embeddedTextFont != null)
				{
					// The font is broken into name, size and style so later reads can rebuild a
					// Font from those three values.
					embeddedTextFontName = _embeddedTextFont.FontFamily.Name;
					embeddedTextFontSize = _embeddedTextFont.Size;
					embeddedTextFontStyle = _embeddedTextFont.Style;
				}
				else
				{
					// With embedded text on but no font given, 8-point regular in the default
					// control family replaces the field's 12-point default.
					embeddedTextFontName = Control.DefaultFont.FontFamily.Name;
					embeddedTextFontSize = 8.0f;
					embeddedTextFontStyle = FontStyle.Regular;
				}
				embeddedTextColor = _embeddedTextColor;
				embeddedTextFormat = _embeddedTextFormat;
				embeddedTextCustom = _embeddedTextCustom;
			}

			// Without this the per-cell colors set by SetStatus and Refresh would be replaced by
			// the item's own style.
			this.UseItemStyleForSubItems = false;

			// Goes through the property so the item's Text, which is the first cell, replaces the
			// "0" placeholder.
			this.Description = _description;
			if (this.DumpForm != null)
			{
				SetStartTime();
				SetEndTime();
				SetStatus();
				SetExportFormat();
				SetExportDestination();
			}

			folderNameCDBackup = _folderName;

			groupID = -1;
			numSessionsInGroup = 1;
        }

		/// <summary>
		/// Copies a session through its public values. Embedded-text settings carry over only when
		/// ds.UseEmbeddedText is true. The DumpForm reference is shared, not duplicated. GroupID,
		/// NumSessionsInGroup, Progress and DisplayID are not copied and start from their defaults.
		/// </summary>
		public DumpSessionListViewItem(DumpSessionListViewItem ds)
			: this(
			ds.DumpForm,
			ds.SessionType,
			ds.SessionID,
			ds.Description,
			ds.StartUponCreation,
			ds.DeleteUponFinish,
			ds.Server,
			ds.ChannelMask,
			ds.DestinationName,
			ds.NumberOfCopies,
			ds.ExportFormat,
			ds.ExportDestination,
			ds.FccHandler,
			ds.StartTimeInUTCSeconds,
			ds.EndTimeInUTCSeconds,
			ds.SessionStatus,
			ds.UseEmbeddedText,
			ds.EmbeddedTextAlignment,
			ds.EmbeddedTextFont,
			ds.EmbeddedTextColor,
			ds.EmbeddedTextFormat,
			ds.EmbeddedTextCustom,
			ds.folderNameCDBackup)
		{
		}

		/// <summary>
		/// Identity match on server, session ID, channel mask, format and time range. Unlike ==, it
		/// ignores destination and embedded-text settings, and == ignores SessionID.
		/// </summary>
		public bool Equals(DumpSessionListViewItem ds1)
		{
			if (
				Server == ds1.Server &&
				SessionID == ds1.SessionID &&
				ChannelMask == ds1.ChannelMask &&
				ExportFormat == ds1.ExportFormat &&
				StartTimeInUTCSeconds == ds1.StartTimeInUTCSeconds &&
				EndTimeInUTCSeconds == ds1.EndTimeInUTCSeconds)
				return (true);

			return (false);
		}

		/// <summary>
		/// Copies editable settings through the setters, so changed cells refresh. SessionID,
		/// Description, status, type and grouping are kept. A zero ChannelMask in ds leaves this
		/// mask unchanged.
		/// </summary>
		internal void UpdateSession(DumpSessionListViewItem ds)
		{
			this.Server = ds.Server;
			this.ChannelMask = ds.ChannelMask;
			this.DestinationName = ds.DestinationName;
			this.NumberOfCopies = ds.NumberOfCopies;
			this.StartTimeInUTCSeconds = ds.StartTimeInUTCSeconds;
			this.EndTimeInUTCSeconds = ds.EndTimeInUTCSeconds;
			this.ExportFormat = ds.ExportFormat;
			this.ExportDestination = ds.ExportDestination;
			this.UseEmbeddedText = ds.UseEmbeddedText;
			this.EmbeddedTextAlignment = ds.EmbeddedTextAlignment;
			this.EmbeddedTextFont = ds.EmbeddedTextFont;
			this.EmbeddedTextCustom = ds.EmbeddedTextCustom;
			this.EmbeddedTextFormat = ds.EmbeddedTextFormat;
			this.FccHandler = ds.FccHandler;
			this.EmbeddedTextColor = ds.EmbeddedTextColor;
			this.EmbeddedTextFont = ds.EmbeddedTextFont;
			this.folderNameCDBackup = ds.FolderNameCDBackup;
		}

		/// <summary>
		/// Casting to Object compares references and avoids recursing into this operator. Two nulls
		/// are equal and one null is unequal.
		/// </summary>
		public static bool operator == (DumpSessionListViewItem ds1, DumpSessionListViewItem ds2)
		{
			if ((Object)ds1 == null || (Object)ds2 == null) return ((Object)ds1 == (Object)ds2);
			
			if (((Object)ds1) == ((Object)ds2))
				return (true);

			// Color is compared through the packed RGB value, which takes only R, G and B. Two
			// colors with the same channels therefore count as equal.
			if (
				ds1.Server == ds2.Server &&
				ds1.ChannelMask == ds2.ChannelMask &&
				ds1.DestinationName == ds2.DestinationName &&
				ds1.NumberOfCopies == ds2.NumberOfCopies &&
				ds1.StartTimeInUTCSeconds == ds2.StartTimeInUTCSeconds &&
				ds1.EndTimeInUTCSeconds == ds2.EndTimeInUTCSeconds &&
				ds1.ExportFormat == ds2.ExportFormat &&
				ds1.ExportDestination == ds2.ExportDestination &&
				ds1.UseEmbeddedText == ds2.UseEmbeddedText &&
				ds1.EmbeddedTextAlignment == ds2.EmbeddedTextAlignment &&
				ds1.EmbeddedTextCustom == ds2.EmbeddedTextCustom &&
				ds1.EmbeddedTextFormat == ds2.EmbeddedTextFormat &&
				ds1.EmbeddedTextColorREF == ds2.EmbeddedTextColorREF)
			{
				// EmbeddedTextFont always returns a new Font, so in practice this compares the two
				// font names.
				if (ds1.EmbeddedTextFont != null && (ds1.EmbeddedTextFont != null && ds1.EmbeddedTextFont.Name != ds2.EmbeddedTextFont.Name))
					return (false);

				// The FCC handler matters only for AVI exports; for other formats differing
				// handlers still compare equal.
				if (ds1.ExportFormat == EXPORT_FORMAT.AVI && ds1.FccHandler != ds2.FccHandler)
					return (false);

				return (true);
			}

			return (false);
		}

		public static bool operator !=(DumpSessionListViewItem ds1, DumpSessionListViewItem ds2)
		{
			return (!(ds1 == ds2));
		}

		/// <summary>
		/// A selected row gets the highlight on every cell and returns early, skipping status
		/// colors. An unselected row is reset to black on white, then SetStatus repaints the status
		/// cell's own color.
		/// </summary>
		public void Refresh()
		{
			if (this.Selected)
			{
				for (int i = 0; i < this.SubItems.Count; i++)
				{
					this.SubItems[i].BackColor = Selected_Color;
					this.SubItems[i].ForeColor = Color.White;
				}
				return;
			}

			for (int i = 0; i < this.SubItems.Count; i++)
			{
				this.SubItems[i].BackColor = Color.White;
				this.SubItems[i].ForeColor = Color.Black;
			}

			if (this.DumpForm != null)
				SetStatus();
		}

		public int DisplayID
		{
			get { return (this.displayID); }
			set
			{
				if (displayID == value) return;

				this.displayID = value;
			}
		}

		public int SessionID
		{
			get { return (sessionID); }
			set { sessionID = value; }
		}

		public int SessionType
		{
			get { return (sessionType); }
			set { sessionType = value; }
		}

		/// <summary>
		/// Type 1 means panic backup. Setting false writes 0, so any other type value such as 2
		/// becomes 0.
		/// </summary>
		public bool IsPanicBackup
		{
			get { return (sessionType == 1); }
			set { sessionType = value ? 1 : 0; }
		}

		public string Description
		{
			get { return (description); }
			set
			{
				// Also sets Text, which a ListViewItem shows in its first cell.
				description = value;
				this.Text = value;
			}
		}

		public string Server
		{
			get { return (server); }
			set { server = value; }
		}

		public ulong ChannelMask
		{
			get { return (channelMask); }
			set
			{
				// Zero is ignored, so setting 5 then 0 leaves the mask at 5.
				if (value == 0) return;
				
				channelMask = value;
			}
		}

		public string DestinationName
		{
			get { return (destinationName); }
			set
			{
				if (destinationName == value) return;

				destinationName = value;

				if (this.DumpForm != null)
					SetExportDestination();
			}
		}

		public int NumberOfCopies
		{
			get { return (numberOfCopies); }
			set
			{
				if (numberOfCopies == value) return;

				numberOfCopies = value;

				if (this.DumpForm != null)
					SetExportDestination();
			}
		}

		public double StartTimeInUTCSeconds
		{
			get { return (startTimeInUTCSeconds); }
			set
			{
				if (startTimeInUTCSeconds == value) return;

				startTimeInUTCSeconds = value;

				if (this.DumpForm != null)
					SetStartTime();
			}
		}

		public double EndTimeInUTCSeconds
		{
			get { return (endTimeInUTCSeconds); }
			set
			{
				if (endTimeInUTCSeconds == value) return;

				endTimeInUTCSeconds = value;
				
				if (this.DumpForm != null)
					SetEndTime();
			}
		}

		public EXPORT_FORMAT ExportFormat
		{
			get { return (exportFormat); }
			set
			{
				if (exportFormat == value) return;
				
				exportFormat = value;

				if (this.DumpForm != null)
					SetExportFormat();
			}
		}

		public EXPORT_DESTINATION ExportDestination
		{
			get { return (exportDestination); }
			set
			{
				if (exportDestination == value) return;
				
				exportDestination = value;

				if (this.DumpForm != null)
					SetExportDestination();
			}
		}

		public uint FccHandler
		{
			get { return (fccHandler); }
			set { fccHandler = value; }
		}

		public DUMP_SESSION_STATUS SessionStatus
		{
			get { return (sessionStatus); }
			set
			{
				if (sessionStatus == value) return;
				
				sessionStatus = value;
				// Reset before SetStatus so an ACTIVE row starts showing 0 percent rather than the
				// previous session's progress.
				this.progress = 0;

				if (this.DumpForm != null)
					SetStatus();
			}
		}

		public bool UseEmbeddedText
		{
			get { return (useEmbeddedText); }
			set { useEmbeddedText = value; }
		}

		public ContentAlignment EmbeddedTextAlignment
		{
			get { return (embeddedTextAlignment); }
			set { embeddedTextAlignment = value; }
		}

		/// <summary>
		/// Values follow row times three plus column in a 3x3 grid: TopRight is 0*3+2=2 and
		/// BottomLeft is 2*3+0=6. Middle-row alignments would be 3 to 5, but they fall through and
		/// return -1.
		/// </summary>
		public int EmbeddedTextAlignmentIndex
		{
			get
			{
				switch (embeddedTextAlignment)
				{
					case ContentAlignment.TopLeft:
						return (0);
					case ContentAlignment.TopCenter:
						return (1);
					case ContentAlignment.TopRight:
						return (2);
					case ContentAlignment.BottomLeft:
						return (6);
					case ContentAlignment.BottomCenter:
						return (7);
					case ContentAlignment.BottomRight:
						return (8);
				}

				return (-1);
			}
		}

		public Font EmbeddedTextFont
		{
			// Each read creates a separate Font from the stored parts.
			get
			{
				Font font = new Font(embeddedTextFontName, embeddedTextFontSize, embeddedTextFontStyle);

				return (font);
			}
			// The value must not be null; only its family name, size and style are kept.
			set
			{
				Font font = value;

				embeddedTextFontName = font.FontFamily.Name;
				embeddedTextFontSize = font.Size;
				embeddedTextFontStyle = font.Style;
			}
		}

		/// <summary>
		/// Returns 0 when embedded text is off. Otherwise it returns the GDI font handle from
		/// ToHfont as a uint.
		/// </summary>
		public uint EmbeddedTextFontHandle
		{
			get
			{
				Font font = new Font(embeddedTextFontName, embeddedTextFontSize, embeddedTextFontStyle);
				if (!useEmbeddedText)
					return (0);

				return ((uint)font.ToHfont().ToInt32());
			}
		}

		public Color EmbeddedTextColor
		{
			get { return (embeddedTextColor); }
			set { embeddedTextColor = value; }
		}

		public uint EmbeddedTextColorREF
		{
			get { return ((uint)GraphicControls.Controls.PELBETRO_Specific.Video_Display.ColorHelper.RGB(embeddedTextColor.R, embeddedTextColor.G, embeddedTextColor.B)); }
		}

		public EMBEDDED_TEXT_FORMAT EmbeddedTextFormat
		{
			get { return (embeddedTextFormat); }
			set { embeddedTextFormat = value; }
		}

		public string EmbeddedTextCustom
		{
			get { return (embeddedTextCustom); }
			set { embeddedTextCustom = value; }
		}

		public string FolderNameCDBackup
		{
			get { return (folderNameCDBackup); }
			set { folderNameCDBackup = value; }
		}

		public int GroupID
		{
			get { return (groupID); }
			set { groupID = value; }
		}

		public int NumSessionsInGroup
		{
			get { return (numSessionsInGroup); }
			set { numSessionsInGroup = value; }
		}

		public float Progress
		{
			get { return (this.progress); }
			set
			{
				// Equal values and values below 0 or above 1 are dropped silently, so 1.5 leaves
				// progress unchanged.
				if (progress == value || value < 0 || value > 1) return;

				progress = value;
				
				if (this.DumpForm != null)
					SetStatus();
			}
		}

		public bool StartUponCreation
		{
			get { return (this.startUponCreation); }
		}

		public bool DeleteUponFinish
		{
			get { return (this.deleteUponFinish); }
		}

		public DumpForm DumpForm
		{
			get { return (this.dumpForm); }
		}

		/// <summary>
		/// Rewrites both time cells, which requires a non-null DumpForm because it has no null
		/// check.
		/// </summary>
		public void ResetDateTime()
		{
			SetStartTime();
			SetEndTime();
		}

		private void SetStartTime()
		{
			// The value counts seconds from ENV_CONSTS.UTC_START_DATE; it is converted to local
			// time through the form's time zone and formatted with the form's pattern. The default
			// -1 gives one second before that start date.
			this.SubItems[1].Text = DumpForm.timeZone.ToLocalTimeWithDLTime(ENV_CONSTS.UTC_START_DATE.AddSeconds(startTimeInUTCSeconds)).ToString(this.dumpForm.DateTimeFormat);
		}
		
		private void SetEndTime()
		{
			this.SubItems[2].Text = DumpForm.timeZone.ToLocalTimeWithDLTime(ENV_CONSTS.UTC_START_DATE.AddSeconds(endTimeInUTCSeconds)).ToString(this.dumpForm.DateTimeFormat);
		}
		
		/// <summary>
		/// The status text comes from the form's string list by fixed index. Index 6 is used for
		/// FINISHED, so that list needs at least seven entries.
		/// </summary>
		private void SetStatus()
		{
			Color bkColor = this.Selected_Color;
			// The foreground is set even when selected; the background below is applied only to
			// unselected rows, because Refresh owns the colors of selected rows.
			this.SubItems[3].ForeColor = Color.White;

			switch (this.sessionStatus)
			{
				case DUMP_SESSION_STATUS.NONE:
				default:
					this.SubItems[3].Text = "";
					break;
				case DUMP_SESSION_STATUS.REQUESTED:
					this.SubItems[3].Text = this.dumpForm.GetStringSessionStatuses()[0];
					bkColor = Color.DarkGreen;
					break;
				case DUMP_SESSION_STATUS.READY:
					this.SubItems[3].Text = this.dumpForm.GetStringSessionStatuses()[1];
					bkColor = Color.DarkGreen;
					break;
				case DUMP_SESSION_STATUS.ACTIVE:
					// Percent format of the current culture, so progress 0.25 shows as about 25
					// percent after the status word.
					this.SubItems[3].Text = this.dumpForm.GetStringSessionStatuses()[3] + ": " + this.progress.ToString("P");
					bkColor = Color.Orange;
					break;
				case DUMP_SESSION_STATUS.PENDING:
					this.SubItems[3].Text = this.dumpForm.GetStringSessionStatuses()[2];
					bkColor = Color.DarkBlue;
					break;
				case DUMP_SESSION_STATUS.FINISHED:
					this.SubItems[3].Text = this.dumpForm.GetStringSessionStatuses()[6];
					bkColor = Color.DarkGray;
					break;
				case DUMP_SESSION_STATUS.STOPPED:
					this.SubItems[3].Text = this.dumpForm.GetStringSessionStatuses()[4];
					bkColor = Color.DarkRed;
					break;
				case DUMP_SESSION_STATUS.CANCELED:
					this.SubItems[3].Text = this.dumpForm.GetStringSessionStatuses()[5];
					bkColor = Color.DarkRed;
					break;
			}
			if (!this.Selected)
				this.SubItems[3].BackColor = bkColor;
		}
		
		private void SetExportFormat()
		{
			switch (this.exportFormat)
			{
				case EXPORT_FORMAT.NONE:
				default:
					this.SubItems[4].Text = "";
					break;
				case EXPORT_FORMAT.AVI:
					this.SubItems[4].Text = "AVI";
					break;
				case EXPORT_FORMAT.I3DVR:
					this.SubItems[4].Text = "I3DVR";
					break;
				case EXPORT_FORMAT.RAW_RGB:
					this.SubItems[4].Text = "Raw RGB";
					break;
				case EXPORT_FORMAT.RAW_YUV:
					this.SubItems[4].Text = "Raw YUV";
					break;
				case EXPORT_FORMAT.THIRDPARTY:
					this.SubItems[4].Text = "Third Party";
					break;
			}
		}
		
		/// <summary>
		/// Local, remote and e-mail destinations show the destination name. CD/DVD shows the copy
		/// count instead, so 2 copies gives "CD/DVD (2 copies)".
		/// </summary>
		private void SetExportDestination()
		{
			switch (this.exportDestination)
			{
				case EXPORT_DESTINATION.NONE:
				default:
					this.SubItems[5].Text = "";
					break;
				case EXPORT_DESTINATION.LOCAL:
					this.SubItems[5].Text = this.destinationName;
					break;
				case EXPORT_DESTINATION.REMOTE:
					this.SubItems[5].Text = this.destinationName;
					break;
				case EXPORT_DESTINATION.CD_DVD:
					this.SubItems[5].Text = "CD/DVD" + " (" + this.numberOfCopies.ToString() + " copies" + ")";
					break;
				case EXPORT_DESTINATION.E_MAIL:
					this.SubItems[5].Text = this.destinationName;
					break;
			}
		}
	}
}
