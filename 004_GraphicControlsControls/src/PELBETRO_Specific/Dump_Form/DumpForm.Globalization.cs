/*
 * Reloads every culture-dependent piece of the dump form for CurrentUICulture. That covers the
 * four state images of each graphic button, captions and tooltips, list view column headers, combo
 * item texts, tab titles, and a large set of message strings kept in fields for later use. Every
 * value goes through ResourceHelper with resourceAssembly and CurrentUICulture, so those must be
 * set before the call, and most keys are read from graphicResourceFileName or
 * stringResourceFileName. The channel list is rebuilt from its old item count plus channelNames,
 * and the snapshot labels are built from frameChannel, frameIndex, frameTime and snapshotImage.
 * The method ends by refreshing the snapshot destination and handing the same culture to
 * dumpExportDestination, which then localizes itself.
 */
using System.Resources;
using System.Windows.Forms;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Utils;


namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
	/// <summary>
	///  DumpForm Class
	/// </summary>
	public partial class DumpForm : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{

       #region With Resource File Function
    	/// <summary>
    	/// Reloads every culture-dependent image, caption, tooltip and message text on this form
    	/// from the resources for CurrentUICulture, then passes the same culture on to the export
    	/// destination panel. It can be called again after the culture changes, because each value
    	/// is overwritten rather than added to. The only exception is the channel list, which is
    	/// cleared and rebuilt.
    	/// </summary>
    	public void ApplyCurrentUICulture()
		{
			// Each graphic button takes four images whose file names end in 1 to 4, assigned in
			// turn to NormalImage, OverImage, PressedImage and DisabledImage. The first argument
			// pair, resourceAssembly and graphicResourceFileName, is the same for every button
			// except the on-screen keyboard one further down.
			this.buttonStreamEmbeddedTextColor.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "color1.png", this.CurrentUICulture);
			this.buttonStreamEmbeddedTextColor.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "color2.png", this.CurrentUICulture);
			this.buttonStreamEmbeddedTextColor.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "color3.png", this.CurrentUICulture);
			this.buttonStreamEmbeddedTextColor.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "color4.png", this.CurrentUICulture);
			// The stream font button follows the same numbering, font1.png to font4.png for the
			// four states.
			this.buttonStreamEmbeddedTextFont.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "font1.png", this.CurrentUICulture);
			this.buttonStreamEmbeddedTextFont.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "font2.png", this.CurrentUICulture);
			this.buttonStreamEmbeddedTextFont.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "font3.png", this.CurrentUICulture);
			this.buttonStreamEmbeddedTextFont.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "font4.png", this.CurrentUICulture);
			// The stream close button uses the close_sub images, while the snapshot close button
			// below uses the hide images, so the two close buttons look different.
			this.buttonCloseStreamBackup.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "close_sub1.png", this.CurrentUICulture);
			this.buttonCloseStreamBackup.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "close_sub2.png", this.CurrentUICulture);
			this.buttonCloseStreamBackup.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "close_sub3.png", this.CurrentUICulture);
			this.buttonCloseStreamBackup.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "close_sub4.png", this.CurrentUICulture);
			// Only the images of buttonChannels are set here. Its caption is set after the channel
			// list is rebuilt, from the same "buttonChannel" key that supplies strChannel.
			this.buttonChannels.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "select_all1.png", this.CurrentUICulture);
			this.buttonChannels.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "select_all2.png", this.CurrentUICulture);
			this.buttonChannels.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "select_all3.png", this.CurrentUICulture);
			this.buttonChannels.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "select_all4.png", this.CurrentUICulture);
			// The codec settings button gets its caption later from the key
			// "groupBoxCodecSettings", not from a key named after the button.
			this.buttonCodecSettings.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "settings1.png", this.CurrentUICulture);
			this.buttonCodecSettings.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "settings2.png", this.CurrentUICulture);
			this.buttonCodecSettings.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "settings3.png", this.CurrentUICulture);
			this.buttonCodecSettings.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "settings4.png", this.CurrentUICulture);
			// The snapshot colour and font buttons reuse the stream buttons' image names, so both
			// panels look the same.
			this.buttonSnapshotEmbeddedTextColor.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "color1.png", this.CurrentUICulture);
			// The remaining snapshot colour states repeat the color2 to color4 pattern used for
			// the stream colour button.
			this.buttonSnapshotEmbeddedTextColor.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "color2.png", this.CurrentUICulture);
			this.buttonSnapshotEmbeddedTextColor.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "color3.png", this.CurrentUICulture);
			this.buttonSnapshotEmbeddedTextColor.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "color4.png", this.CurrentUICulture);
			// The snapshot font button takes font1.png to font4.png, the same files as
			// buttonStreamEmbeddedTextFont.
			this.buttonSnapshotEmbeddedTextFont.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "font1.png", this.CurrentUICulture);
			this.buttonSnapshotEmbeddedTextFont.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "font2.png", this.CurrentUICulture);
			this.buttonSnapshotEmbeddedTextFont.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "font3.png", this.CurrentUICulture);
			this.buttonSnapshotEmbeddedTextFont.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "font4.png", this.CurrentUICulture);
			// This button's caption later comes from the "buttonSnapshotHide" key, which matches
			// the hide images it uses here.
			this.buttonCloseSnapshotBackup.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "hide1.png", this.CurrentUICulture);
			this.buttonCloseSnapshotBackup.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "hide2.png", this.CurrentUICulture);
			this.buttonCloseSnapshotBackup.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "hide3.png", this.CurrentUICulture);
			this.buttonCloseSnapshotBackup.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "hide4.png", this.CurrentUICulture);
			// The print button receives images only; no caption or tooltip is assigned to it
			// anywhere in this method.
			this.buttonPrintSnapshotBackup.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "print1.png", this.CurrentUICulture);
			this.buttonPrintSnapshotBackup.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "print2.png", this.CurrentUICulture);
			this.buttonPrintSnapshotBackup.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "print3.png", this.CurrentUICulture);
			this.buttonPrintSnapshotBackup.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "print4.png", this.CurrentUICulture);
			// The save button uses the small save images, and its caption comes later from
			// "buttonSnapshotSave".
			this.buttonSaveSnapshotBackup.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "save_small1.png", this.CurrentUICulture);
			this.buttonSaveSnapshotBackup.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "save_small2.png", this.CurrentUICulture);
			this.buttonSaveSnapshotBackup.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "save_small3.png", this.CurrentUICulture);
			this.buttonSaveSnapshotBackup.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "save_small4.png", this.CurrentUICulture);
			// The help button receives only its four images here, with no text or tooltip.
			this.buttonBackupHelp.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "help1.png", this.CurrentUICulture);
			this.buttonBackupHelp.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "help2.png", this.CurrentUICulture);
			this.buttonBackupHelp.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "help3.png", this.CurrentUICulture);
			this.buttonBackupHelp.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "help4.png", this.CurrentUICulture);
			// The update-session button is also image-only in this method, so any tooltip or
			// caption it shows is not affected by a culture change here.
			this.buttonUpdateSessionInfo.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "update1.png", this.CurrentUICulture);
			this.buttonUpdateSessionInfo.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "update2.png", this.CurrentUICulture);
			this.buttonUpdateSessionInfo.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "update3.png", this.CurrentUICulture);
			this.buttonUpdateSessionInfo.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "update4.png", this.CurrentUICulture);			
			// The on-screen keyboard button takes its images from the login window's resource file
			// instead of graphicResourceFileName.
			this.buttonBackupOSK.NormalImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, "Resources.Resources.Login_Window.LoginWindow", "OSKLogin1.png", this.CurrentUICulture);
			// The remaining keyboard states follow the same OSKLogin1 to OSKLogin4 numbering, all
			// read from the login window resource file.
			this.buttonBackupOSK.OverImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, "Resources.Resources.Login_Window.LoginWindow", "OSKLogin2.png", this.CurrentUICulture);
			this.buttonBackupOSK.PressedImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, "Resources.Resources.Login_Window.LoginWindow", "OSKLogin3.png", this.CurrentUICulture);
			this.buttonBackupOSK.DisabledImage = global::GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, "Resources.Resources.Login_Window.LoginWindow", "OSKLogin4.png", this.CurrentUICulture);

            // The same resource key feeds both this button's Tooltip property and the shared
            // toolTip component below, so the two stay in step.
            this.btnAddSession.Tooltip = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonAdd", this.CurrentUICulture);
            // The captions come from separate "str..." keys, while the tooltips use the
            // "button..." keys. A translation can therefore give a short caption and a longer
            // tooltip for the same button.
            this.btnAddSession.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAddSession", this.CurrentUICulture);
            // Delete follows the same pairing: "buttonDelete" for the tooltip and
            // "strDeleteSession" for the caption.
            this.btnDeleteSession.Tooltip = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonDelete", this.CurrentUICulture);
            this.btnDeleteSession.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDeleteSession", this.CurrentUICulture);
            // Start uses "buttonStart" and "strStartSession" in the same way.
            this.btnStartSession.Tooltip = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStart", this.CurrentUICulture);
            this.btnStartSession.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strStartSession", this.CurrentUICulture);
            // This button shares "buttonStop" with buttonStop's tooltip below, and its caption
            // comes from "strStopSession".
            this.btnStopCancelSession.Tooltip = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStop", this.CurrentUICulture);
            this.btnStopCancelSession.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strStopSession", this.CurrentUICulture);

            // These are the buttonAdd to buttonCancel controls, not the btn... session buttons
            // above, and they are labelled through the toolTip component instead of a Tooltip
            // property. SetToolTip on a control that already has a tip replaces the text, so
            // repeat calls do not stack.
            this.toolTip.SetToolTip(this.buttonAdd, GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonAdd", this.CurrentUICulture));
            this.toolTip.SetToolTip(this.buttonDelete, GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonDelete", this.CurrentUICulture));
            this.toolTip.SetToolTip(this.buttonStart, GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStart", this.CurrentUICulture));
            this.toolTip.SetToolTip(this.buttonStop, GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStop", this.CurrentUICulture));
            // "buttonCancel" has no btn... counterpart above, so this is the only place that key
            // is used in this method.
            this.toolTip.SetToolTip(this.buttonCancel, GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonCancel", this.CurrentUICulture));

			// strChannel must be loaded before the loop below, because the fallback names are
			// built from it.
			this.strChannel = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonChannel", this.CurrentUICulture);
			// Both counters are assigned just before Clear and stay fixed while the loop runs,
			// even though the loop adds items back to the same list.
			int channelNumber;
			int channelNamesCount;
			
		    // The item count has to be read before Clear, because Clear drops Count to zero and
		    // the loop would then rebuild nothing. The number of channels therefore comes from the
		    // current list, not from channelNames.
		    channelNumber    = this.checkedListBoxChannels.Items.Count;
            // channelNames may hold fewer entries than there are channels. Any index at or past
            // this count falls back to the generated name.
            channelNamesCount = this.channelNames.Count;
            // After Clear the list is filled with new CheckedListBoxChannel objects, so nothing
            // held by the old item objects carries over to the new ones.
            this.checkedListBoxChannels.Items.Clear();
			// For example, with 4 channels and channelNames holding "Gate" and "" the list becomes
			// "Gate", "<strChannel> 2", "<strChannel> 3", "<strChannel> 4". The name at index 1 is
			// empty, so it is replaced just like a missing one.
			for(int channel = 0; channel < channelNumber; channel ++)
			{
				// The index test comes first, and && short-circuits, so channelNames is never
				// indexed past its count. The ToString call on an entry runs only for indices
				// inside the list.
				if ((channel < channelNamesCount)
					&& (this.channelNames[channel].ToString().Length > 0))
				{
					// The item gets the 0-based channel index, the stored name as text, and an
					// empty string as its third argument.
					this.checkedListBoxChannels.Items.Add(new CheckedListBoxChannel(channel, this.channelNames[channel].ToString(), ""));
				}
				else
				{
					// The number shown is 1-based while the index stored in the item stays
					// 0-based.
					this.checkedListBoxChannels.Items.Add(new CheckedListBoxChannel(channel, this.strChannel + " " + (channel + 1).ToString(), ""));
				}
			}

			// This uses the same resource key as strChannel above, so the button caption and the
			// fallback channel names always match.
			this.buttonChannels.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonChannel", this.CurrentUICulture);
			// The stream embedding checkbox key is reused for the snapshot checkbox further down,
			// so both panels show the same caption.
			this.checkBoxStreamEmbeddedText.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "checkBoxStreamEmbeddedText", this.CurrentUICulture);
			// The font and colour captions use keys with a "buttonStreamEmbed" prefix. The
			// snapshot buttons below load the same keys.
			this.buttonStreamEmbeddedTextFont.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedTextFont", this.CurrentUICulture);
			this.buttonStreamEmbeddedTextColor.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedTextColor", this.CurrentUICulture);
			// These labels load keys that begin with "button", such as
			// "buttonStreamEmbedTextAlignment". The key names do not follow the control type.
			this.labelStreamEmbeddedTextAligmnet.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedTextAlignment", this.CurrentUICulture);
			this.labelStreamEmbeddedTextCustom.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedCustom", this.CurrentUICulture);
			this.labelStreamEmbeddedTextFormat.Text =  GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedTextFormat", this.CurrentUICulture); ;
			// Start and end labels get separate keys, while their enclosing group box gets
			// "groupBoxDateTimeStartEndText" a few lines below.
			this.labelStartDateTime.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelStartDateTime", this.CurrentUICulture);
			this.labelEndDateTime.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelEndDateTime", this.CurrentUICulture);
			// groupBoxFormat loads the "groupBoxVideoFormat" key, so the key name and the control
			// name differ here.
			this.groupBoxFormat.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxVideoFormat", this.CurrentUICulture);
			// labelIncidentType is captioned here, and the items of comboBoxIncidentType are
			// renamed by Tag near the end of the method.
			this.labelIncidentType.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelIncidentTypeText", this.CurrentUICulture);
			this.groupBoxDateTimeStartEnd.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxDateTimeStartEndText", this.CurrentUICulture);
			// The codec settings button takes its caption from a key named for a group box.
			this.buttonCodecSettings.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxCodecSettings", this.CurrentUICulture);
			// The stream close button's caption key, "buttonCloseStreamBackupSession", is distinct
			// from the snapshot hide key used for buttonCloseSnapshotBackup.
			this.buttonCloseStreamBackup.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonCloseStreamBackupSession", this.CurrentUICulture);
			// The group box holding the session list is captioned before its list view columns are
			// renamed.
			this.groupBoxDumpSessions.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxDumpSession", this.CurrentUICulture);
			// Columns are set by position 0 to 5, so the list view must already have at least six
			// columns in this order.
			this.listViewDumpSessions.Columns[0].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "listViewColumnName", this.CurrentUICulture);
			// Columns 1 to 5 continue the fixed order: start, end, status, format, destination.
			this.listViewDumpSessions.Columns[1].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "listViewColumnStart", this.CurrentUICulture);
			this.listViewDumpSessions.Columns[2].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "listViewColumnEnd", this.CurrentUICulture);
			this.listViewDumpSessions.Columns[3].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "listViewColumnStatus", this.CurrentUICulture);
			this.listViewDumpSessions.Columns[4].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "listViewColumnFormat", this.CurrentUICulture);
			this.listViewDumpSessions.Columns[5].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "listViewColumnDestination", this.CurrentUICulture);
			// From here on the loaded strings are only stored in fields; none of them is shown or
			// read again in this method. Most message keys come in pairs, with the title loaded
			// from the same key plus "Title".
			this.strClipCouldNotDeleteMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCouldNotDeleteClip", this.CurrentUICulture);
			this.strClipCouldNotDeleteTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCouldNotDeleteClipTitle", this.CurrentUICulture);
			// The active or pending clip message and its title follow the same key-plus-"Title"
			// pairing.
			this.strClipIsActivePendingMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgActiveClip", this.CurrentUICulture);
			this.strClipIsActivePendingMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgActiveClipTitle", this.CurrentUICulture);
			// The CD messages load keys that differ from the field names: strFailCDRecording reads
			// "msgFailInitializeCD", and strInsertBlankCDMsg reads "msgInsertCD".
			this.strFailCDRecording = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgFailInitializeCD", this.CurrentUICulture);
			this.strFailCDRecordingTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgFailInitializeCDTitle", this.CurrentUICulture);
			this.strInsertBlankCDMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgInsertCD", this.CurrentUICulture);
			this.strInsertBlankCDMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgInsertCDTitle", this.CurrentUICulture);
			// The directory creation failure pair uses keys that match the field names.
			this.strCouldNotCreateDir = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCouldNotCreateDir", this.CurrentUICulture);
			this.strCouldNotCreateDirTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCouldNotCreateDirTitle", this.CurrentUICulture);
			// The file name pair stores text and title under strFileNameMsg and
			// strFileNameMsgTitle.
			this.strFileNameMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgFileName", this.CurrentUICulture);
			this.strFileNameMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgFileNameTitle", this.CurrentUICulture);
			// The remote address and e-mail address pairs are loaded back to back, each with its
			// own title key.
			this.strRemoteAddressMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgRemoteAddress", this.CurrentUICulture);
			this.strRemoteAddressMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgRemoteAddressTitle", this.CurrentUICulture);
			this.strEmailAddressMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgEmailAddress", this.CurrentUICulture);
			this.strEmailAddressMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgEmailAddressTitle", this.CurrentUICulture);
			// The channel selection pair reads "msgSelectChannel" and "msgSelectChannelTitle".
			this.strSelectChannel = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgSelectChannel", this.CurrentUICulture);
			this.strSelectChannelTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgSelectChannelTitle", this.CurrentUICulture);
			// strWrongTimeInterval is loaded from the key "msgStartDate", and its title from
			// "msgStartDateTitle", so the field name does not match the key.
			this.strWrongTimeInterval = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgStartDate", this.CurrentUICulture);
			this.strWrongTimeIntervalTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgStartDateTitle", this.CurrentUICulture);


			// The snapshot write failure pair uses the keys "msgCouldNotWriteSnapshot" and
			// "msgCouldNotWriteSnapshotTitle".
			this.strFailedToSaveSnapshotMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCouldNotWriteSnapshot", this.CurrentUICulture);
			this.strFailedToSaveSnapshotTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCouldNotWriteSnapshotTitle", this.CurrentUICulture);
			// strDirectory stands alone, with no title key loaded next to it, unlike the
			// create-directory pair that follows.
			this.strDirectory = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDirectory", this.CurrentUICulture);
			this.strCreateDirectoryMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCreateDirectory", this.CurrentUICulture);
			this.strCreateDirectoryMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCreateDirectoryTitle", this.CurrentUICulture);
			// The overwrite confirmation has no title field of its own here. strSaveMsgTitle on
			// the next line is the only save-related title loaded in this part.
			this.strConfirmOverwriteMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgOverWriteSnapshot", this.CurrentUICulture);
			this.strSaveMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgSaveTitle", this.CurrentUICulture);
			// A single message string is stored for the snapshot-to-CD case, with no title field
			// loaded alongside it.
			this.strNotSupportSnapshotToCD = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgNotSupportSnapshotToCD", this.CurrentUICulture);
			// The save-complete message also has no title field, while the not-saved message just
			// below does.
			this.strSaveCompleteMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgSaveComplete", this.CurrentUICulture);
			this.strNotSavedMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgNotSaved", this.CurrentUICulture);
			this.strNotSavedMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgNotSavedTitle", this.CurrentUICulture);
			// The dump item pair is loaded from "msgDumpItem" and "msgDumpItemTitle".
			this.strDumpItemMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDumpItem", this.CurrentUICulture);
			this.strDumpItemMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDumpItemTitle", this.CurrentUICulture);
			// strLoadingSnapshotImage is a single string with no title.
			this.strLoadingSnapshotImage = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgLoadingSnapshotImage", this.CurrentUICulture);
			// The title for this cancel message, strCancelBackupTitle, is loaded several lines
			// later. Because all of these fields are set before the method returns, the gap has no
			// effect.
			this.strCancelBackupMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCancelBackup", this.CurrentUICulture);
			// The CD backup success pair is the only success message in this block that has its
			// own title key.
			this.strBackupCDSuccessful = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgBackupCDSuccessful", this.CurrentUICulture);
			this.strBackupCDSuccessfulTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgBackupCDSuccessfulTitle", this.CurrentUICulture);
			// This line and the next six each load a single message with no paired title: the
			// install notice, two space warnings, two drive D space warnings, an invalid drive
			// notice and a CD backup error.
			this.strNotInstallNeroSoftwareMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgNotInstallNeroSoftware", this.CurrentUICulture);
			this.strNotFreeSpaceBackupMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgNotFreeSpaceBackup", this.CurrentUICulture);
			this.strFullSpaceBackupMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgFullSpaceBackup", this.CurrentUICulture);
			this.strDriveDNotFreeSpace = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDriveDNotFreeSpace", this.CurrentUICulture);
			this.strBackupCDDriveDNotFreeSpace = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgBackupCDDriveDNotFreeSpace", this.CurrentUICulture);
			this.strDriveInvalid = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDriveInvalid", this.CurrentUICulture);
			this.strBackupCDError = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgBackupCDError", this.CurrentUICulture);
			this.strCancelBackupTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgCancelBackupTitle", this.CurrentUICulture);
			// Two stop messages are loaded, a general one and an e-mail one, but only one stop
			// title, strStopBackupTitle, is loaded with them.
			this.strStopBackupMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgStopBackup", this.CurrentUICulture);
            this.strStopEmailBackupMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgStopEmailBackup", this.CurrentUICulture);
			this.strStopBackupTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgStopBackupTitle", this.CurrentUICulture);
			// The no-data pair reads "msgNoDataBackup" and "msgNoDataBackupTitle".
			this.strNoDataBackupMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgNoDataBackup", this.CurrentUICulture);
			this.strNoDataBackupTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgNoDataBackupTitle", this.CurrentUICulture);
			// The delete session keys are spelled "msgDeletebackupSession" with a lower-case b,
			// and the lookup has to use exactly that spelling.
			this.strDeleteBackupSessionMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDeletebackupSession", this.CurrentUICulture);
			this.strDeleteBackupSessionMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDeletebackupSessionTitle", this.CurrentUICulture);
			// The duplicate session pair is stored under strSessionAlreadyExistMsg and
			// strSessionAlreadyExistTitle.
			this.strSessionAlreadyExistMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgSessionAlreadyExist", this.CurrentUICulture);
			this.strSessionAlreadyExistTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgSessionAlreadyExistTitle", this.CurrentUICulture);
			// The stop-or-cancel pair reads the keys "msgStopOrCancelBackup" and
			// "msgStopOrCancelBackupTitle".
			this.strStopCancelSessionMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgStopOrCancelBackup", this.CurrentUICulture);
			this.strStopCancelSessionTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgStopOrCancelBackupTitle", this.CurrentUICulture);
			// The update confirmation pair is stored for later prompts about changing a session.
			this.strConfirmUpdateSessionMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgConfirmUpdateSession", this.CurrentUICulture);
			this.strConfirmUpdateSessionTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgConfirmUpdateSessionTitle", this.CurrentUICulture);
			// This is the last message pair loaded. The keys are "msgExceedCDSizeLimit" and
			// "msgExceedCDSizeLimitTitle".
			this.strExceedCDSizeLimitMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgExceedCDSizeLimit", this.CurrentUICulture);
			this.strExceedCDSizeLimitMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgExceedCDSizeLimitTitle", this.CurrentUICulture);
            		
            //
			// comboBoxStreamEmbeddedTextAligment
			// 
			this.comboBoxStreamEmbeddedTextAligment.Items[0].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignTopLeft", this.CurrentUICulture);
			// Items are addressed by index 0 to 5, so the alignment combo must hold at least six
			// items. The index order alone ties each localized text to its item: top-left,
			// top-centre, top-right, bottom-left, bottom-centre, bottom-right.
			this.comboBoxStreamEmbeddedTextAligment.Items[1].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignTopCenter", this.CurrentUICulture);
			this.comboBoxStreamEmbeddedTextAligment.Items[2].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignTopRight", this.CurrentUICulture);
			this.comboBoxStreamEmbeddedTextAligment.Items[3].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignBottomLeft", this.CurrentUICulture);
			this.comboBoxStreamEmbeddedTextAligment.Items[4].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignBottomCenter", this.CurrentUICulture);
			this.comboBoxStreamEmbeddedTextAligment.Items[5].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignBottomRight", this.CurrentUICulture);
			// Only the text is reset here. Unlike the snapshot alignment combo below,
			// SelectedIndex is not set.
			this.comboBoxStreamEmbeddedTextAligment.Text = this.comboBoxStreamEmbeddedTextAligment.Items[0].Text;
			
			// 
			// comboBoxStreamEmbeddedTextFormat
			//
			string [] strTextFormatTypes = new string []{
															"strTextCustom",
															"strTextFormat1",
															"strTextFormat2",
															"strTextFormat3",
															"strTextFormat4",
															"strTextFormat5",
															"strTextFormat6",
															"strTextFormat7",
															"strTextFormat8"};

			// A fresh array is built on every call, so each culture change replaces the old texts
			// completely.
			this.strTextFormat = new string[strTextFormatTypes.Length];

			// A single pass fills both the strTextFormat array and the combo item at the same
			// index. Index 0 is always the custom entry.
			for(int index=0;index<strTextFormatTypes.Length;index++)
			{
				// Each key is looked up in stringResourceFileName for the current culture. For
				// example, index 3 loads "strTextFormat3" into strTextFormat[3].
				this.strTextFormat[index] = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, strTextFormatTypes[index], this.CurrentUICulture);
				// The combo must already hold at least nine items; if it holds fewer, Items[index]
				// fails partway through the loop.
				this.comboBoxStreamEmbeddedTextFormat.Items[index].Text = this.strTextFormat[index];
			}

			// Only Text is set here; SelectedIndex is left alone. The preview assignment that
			// follows depends on SelectedItem already being set when the method is called.
			this.comboBoxStreamEmbeddedTextFormat.Text = this.comboBoxStreamEmbeddedTextFormat.Items[0].Text;

			// This reads SelectedItem.Tag and casts it to EmbeddedTextFormat, so the combo must
			// have a selected item whose Tag is that type. Otherwise it throws.
			this.displayStreamPreview.EmbeddedTextFormat = ((EmbeddedTextFormat) this.comboBoxStreamEmbeddedTextFormat.SelectedItem.Tag).TextFormat;

			//
			// strTextFormatParam
			//
			string [] strTextFormatParamType = new string []{
																"strTextCustom",
																"strTextFormatParam1",
																"strTextFormatParam2",
																"strTextFormatParam3",
																"strTextFormatParam4",
																"strTextFormatParam5",
																"strTextFormatParam6",
																"strTextFormatParam7",
																"strTextFormatParam8"
															};

			// Unlike strTextFormat, these strings are only stored and are never shown in a combo
			// here.
			this.strTextFormatParam = new string[strTextFormatParamType.Length];

			// Both arrays have nine entries and the same "strTextCustom" key at index 0, and the
			// numbered keys run side by side. So strTextFormatParam[i] and strTextFormat[i] come
			// from keys with the same number.
			for(int index=0; index<strTextFormatParamType.Length; index++)
			{
				// For example, index 5 loads "strTextFormatParam5" into strTextFormatParam[5].
				this.strTextFormatParam[index] = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, strTextFormatParamType[index],this.CurrentUICulture);
			}
				
			// SnapShot
			
			// 
			// comboBoxSnapshotEmbeddedTextAligment
			// 
			this.comboBoxSnapshotEmbeddedTextAligment.Items[0].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignTopLeft", this.CurrentUICulture);
			// The snapshot alignment combo gets the same six alignment keys in the same order as
			// the stream combo, so it also needs at least six items.
			this.comboBoxSnapshotEmbeddedTextAligment.Items[1].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignTopCenter", this.CurrentUICulture);
			this.comboBoxSnapshotEmbeddedTextAligment.Items[2].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignTopRight", this.CurrentUICulture);
			this.comboBoxSnapshotEmbeddedTextAligment.Items[3].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignBottomLeft", this.CurrentUICulture);
			this.comboBoxSnapshotEmbeddedTextAligment.Items[4].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignBottomCenter", this.CurrentUICulture);
			this.comboBoxSnapshotEmbeddedTextAligment.Items[5].Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAlignBottomRight", this.CurrentUICulture);
			// The selected index is set explicitly before the text, so the snapshot alignment
			// always starts at the first entry after a culture change.
			this.comboBoxSnapshotEmbeddedTextAligment.SelectedIndex = 0;
			// Setting Text after SelectedIndex 0 keeps the displayed text equal to the localized
			// first item.
			this.comboBoxSnapshotEmbeddedTextAligment.Text = this.comboBoxSnapshotEmbeddedTextAligment.Items[0].Text;

			// The snapshot list has four entries, against nine for the stream list. Index 0 is the
			// custom entry shared with the stream keys.
			string [] strTextSnapshotFormatTypes = new string []{
																	"strTextCustom",
																	"strTextSnapshotFormat1",
																	"strTextSnapshotFormat2",
																	"strTextSnapshotFormat3"
																};

			// A new four-element array replaces any previous strTextSnapshotFormat on each call.
			this.strTextSnapshotFormat = new string[strTextSnapshotFormatTypes.Length];

			for(int index=0; index<strTextSnapshotFormatTypes.Length; index++)
			{
				// For example, index 2 loads "strTextSnapshotFormat2" into
				// strTextSnapshotFormat[2] and into item 2 of the snapshot format combo.
				this.strTextSnapshotFormat[index] = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, strTextSnapshotFormatTypes[index], this.CurrentUICulture);
				// comboBoxSnapshotEmbeddedTextFormat must hold at least four items for this loop.
				this.comboBoxSnapshotEmbeddedTextFormat.Items[index].Text = this.strTextSnapshotFormat[index];
			}

			// This resets the snapshot format to the custom entry at index 0 on every culture
			// change.
			this.comboBoxSnapshotEmbeddedTextFormat.SelectedIndex = 0;
			// Text is set from item 0 after its localized text has been written in the loop above,
			// so the shown text is already in the new culture.
			this.comboBoxSnapshotEmbeddedTextFormat.Text = this.comboBoxSnapshotEmbeddedTextFormat.Items[0].Text;

			//
			// strTextSnapshotFormatParam
			//
			string [] strTextSnapshotFormatParamTypes = new string []
								{
									"strTextCustom",
									"strTextSnapshotFormatParam1",
									"strTextSnapshotFormatParam2",
									"strTextSnapshotFormatParam3"
								};

			// The parameter array for snapshots is also rebuilt at four entries, with index 0
			// sharing the "strTextCustom" key.
			this.strTextSnapshotFormatParam = new string[strTextSnapshotFormatParamTypes.Length];

			// As with the stream parameters, these strings are only stored in
			// strTextSnapshotFormatParam and are not shown in a control here.
			for(int index=0; index<strTextSnapshotFormatParamTypes.Length; index++)
			{
				// For example, index 1 loads "strTextSnapshotFormatParam1" into
				// strTextSnapshotFormatParam[1].
				this.strTextSnapshotFormatParam[index] = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, strTextSnapshotFormatParamTypes[index], this.CurrentUICulture);
			}

			// Each status name is looked up by its position in this array, so reordering the keys
			// changes which localized name appears at each index. The last entry's key is empty.
			string [] strSessionStatusTypes = new string[]
							{
								"strInitializing",    
								"strReady",        
								"strPending",       
								"strActive",        
								"strStopped",       
								"strCanceled",      
								"strFinished",      
								""
							};
			
			// Eight entries in all, one per key above, including the final empty key.
			this.strSessionStatuses = new string [strSessionStatusTypes.Length]; 
			
			// Index order is kept exactly. For example, strSessionStatuses[3] is loaded from
			// "strActive" and strSessionStatuses[6] from "strFinished".
			for (int index=0; index<strSessionStatusTypes.Length; index++)
			{
				// The whole array is replaced on every call, so status texts shown from it after a
				// culture change use the new language.
				this.strSessionStatuses[index] = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, strSessionStatusTypes[index],this.CurrentUICulture);
			}	

			// Tab1	title
			((GraphicControls.Controls.TabControls.TabPage)this.tabControlStreamBackup.TabPages[0]).Title = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "tabControlChannel", this.CurrentUICulture);;

			//Tab-Page1
			this.tabPageChannels.Title = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "tabControlChannel", this.CurrentUICulture);
			// tabPageVideoSettings is titled from the "tabPageChannelsSettings" key, while
			// tabPageChannels above uses "tabControlChannel", the same key as the first stream
			// tab.
			this.tabPageVideoSettings.Title = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "tabPageChannelsSettings", this.CurrentUICulture);

			//Tab-page2
			((GraphicControls.Controls.TabControls.TabPage)this.tabControlStreamBackup.TabPages[1]).Title = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "titleTabPageStreamBackupTextEmbedding", this.CurrentUICulture);

			//SnapShot
      		this.labelSnapShotImageFormat.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxImageFormat", this.CurrentUICulture);
			// The quality label loads "labelJPEGQuality", the same key used for labelJPEGQuality
			// below, just as the image format label shares "groupBoxImageFormat" with
			// groupBoxImageFormat.
			this.labelSnapshotImageQuality.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelJPEGQuality", this.CurrentUICulture);

			// Tab titles are set by position, so the snapshot settings control needs at least two
			// pages.
			((GraphicControls.Controls.TabControls.TabPage)this.tabControlBackupSnapShotSettings.TabPages[0]).Title  = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "tabPageSnapshotTitle", this.CurrentUICulture);
			((GraphicControls.Controls.TabControls.TabPage)this.tabControlBackupSnapShotSettings.TabPages[1]).Title  = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "tabControlTextEmbedding", this.CurrentUICulture);
			
			// The incident properties group box is captioned from the key "incidentProperties".
			this.groupBoxIncidentProperties.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "incidentProperties", this.CurrentUICulture);
            // This note is loaded from the schedule backup resource file, not from this form's own
            // string file.
            this.lblEmailSettingNote.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, "Resources.Resources.Main_Panel.Search_Mode.Schedule_Backup.ScheduleBackup", "labelEmailSettingNote", this.CurrentUICulture); ;
			// The snapshot properties group box has its own key, but the controls inside it reuse
			// the stream keys.
			this.groupBoxSnapshotProperties.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxSnapshotProperties", this.CurrentUICulture);
			// From here the snapshot embedding controls load the same "checkBoxStreamEmbeddedText"
			// and "buttonStreamEmbed..." keys as their stream counterparts, so a translation
			// change affects both panels.
			this.checkBoxSnapShotEmbeddedText.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "checkBoxStreamEmbeddedText", this.CurrentUICulture);
			this.buttonSnapshotEmbeddedTextFont.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedTextFont", this.CurrentUICulture);
			this.buttonSnapshotEmbeddedTextColor.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedTextColor", this.CurrentUICulture);
			// The alignment, format and custom labels for snapshots use the same three keys as the
			// stream labels, in a different order of assignment.
			this.labelSnapshotEmbeddedTextAligmnet.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedTextAlignment", this.CurrentUICulture);
			this.labelSnapshotEmbeddedTextFormat.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedTextFormat", this.CurrentUICulture);
			this.labelSnapshotEmbeddedTextCustom.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonStreamEmbedCustom", this.CurrentUICulture);
			// This group box shares its key with labelSnapShotImageFormat above.
			this.groupBoxImageFormat.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxImageFormat", this.CurrentUICulture);
			
			// labelJPEGQuality and labelSnapshotImageQuality display the same localized text.
			this.labelJPEGQuality.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelJPEGQuality", this.CurrentUICulture);
			// The watermark checkbox caption comes from "checkBoxIncludeWatermark".
			this.checkBoxWatermark.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "checkBoxIncludeWatermark", this.CurrentUICulture);
			// The snapshot e-mail label reads "labelDestinationEmail" from this form's own string
			// file.
			this.labelSnapshotEmailAddress.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDestinationEmail", this.CurrentUICulture);
			// The save and hide captions match the save_small and hide images assigned at the top
			// of the method.
			this.buttonSaveSnapshotBackup.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonSnapshotSave", this.CurrentUICulture);
			// buttonCloseSnapshotBackup's caption uses "buttonSnapshotHide", so the button is
			// labelled as a hide action.
			this.buttonCloseSnapshotBackup.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonSnapshotHide", this.CurrentUICulture);
			
			// The snapshot labels first show "N/A". They are replaced below only when a snapshot
			// frame is known.
			this.strSnapshotChannel = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strChannel", this.CurrentUICulture);
			// The " N/A" suffix is a literal with a leading space and is not read from resources.
			// For example, with strSnapshotChannel "<label>", the text is "<label> N/A" in every
			// culture.
			this.labelSnapshotChannel.Text = this.strSnapshotChannel + " N/A";
			
			// The frame prefix is stored in a field so that it can be combined with a frame number
			// below.
			this.strSnapshotFrame = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strFrame", this.CurrentUICulture);
			this.labelSnapshotFrame.Text = this.strSnapshotFrame + " N/A";
			// The resolution prefix is kept in strSnapshotResolution and is later joined with the
			// image width and height.
			this.strSnapshotResolution = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strResolution", this.CurrentUICulture);
			this.labelSnapshotResolution.Text = this.strSnapshotResolution + " N/A";
			
			// The time prefix is stored before the placeholder is shown, and the same field is
			// reused when a real frame time is known.
			this.strSnapshotTime = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strTime", this.CurrentUICulture);
			// All four snapshot labels are set to their "N/A" form first, so they hold a
			// consistent placeholder whenever frameChannel is negative.
			this.labelSnapshotTime.Text = this.strSnapshotTime + " N/A";

			// A negative frameChannel means no frame is loaded, and the "N/A" texts stay. When
			// frameChannel is zero or more, snapshotImage is read below and must not be null.
			if((this.frameChannel>=0))
			{
				// Channel and frame are shown 1-based. For example, frameChannel 0 and frameIndex
				// 9 display as "<strSnapshotChannel>1" and "<strSnapshotFrame>10", with no space
				// added after the label.
				this.labelSnapshotChannel.Text = this.strSnapshotChannel + (this.frameChannel+1).ToString();
				
				// frameTime goes through ConvertToDateTimeInLocal before it is formatted with
				// strDateTimeFormat.
				this.labelSnapshotTime.Text = this.strSnapshotTime + (ConvertToDateTimeInLocal(this.frameTime).ToString(strDateTimeFormat));
				// Like the channel, the frame number is shown 1-based with no separator after the
				// prefix string.
				this.labelSnapshotFrame.Text = this.strSnapshotFrame + (this.frameIndex+1).ToString();

				if (this.captureCardSeries != CSEnvironment.CAPTURE_CARD_SERIES.EX)
				{
					// For example, a 704x480 image shows as "<strSnapshotResolution>704x480".
					this.labelSnapshotResolution.Text = this.strSnapshotResolution + this.snapshotImage.Width + "x" + this.snapshotImage.Height;
				}
				else
				{
					this.labelSnapshotResolution.Text = this.strSnapshotResolution + this.snapshotImage.Width + "x" + this.snapshotImage.Height;
				}
			}	

            // The two incident type captions are loaded before the loop because the loop assigns
            // them by Tag.
            this.strSnapshot = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strSnapshot", this.CurrentUICulture);
            this.strVideo = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strVideo", this.CurrentUICulture);
            // Items are matched by Tag, not by position. Only the tags "Snapshot" and "Video" are
            // renamed; items with any other tag keep their text. The Tag is cast to string, so a
            // non-string Tag throws here.
            for (int index = 0; index < this.comboBoxIncidentType.Items.Count; index++)
            {
                // string.Compare with two arguments is case-sensitive, so a tag of "snapshot" in
                // lower case is not matched.
                if (string.Compare((string)this.comboBoxIncidentType.Items[index].Tag, "Snapshot") == 0)
                {
                    // Only the Text of an item is replaced; its Tag stays "Snapshot", so the same
                    // match still works after the next culture change.
                    this.comboBoxIncidentType.Items[index].Text = this.strSnapshot;
                }
                else if (string.Compare((string)this.comboBoxIncidentType.Items[index].Tag, "Video") == 0)
                {
                    // The "Video" tagged item likewise keeps its Tag and gets only the localized
                    // caption.
                    this.comboBoxIncidentType.Items[index].Text = this.strVideo;
                }

            }
            // This needs a valid SelectedIndex. With no selection the index is -1 and the indexer
            // throws.
            this.comboBoxIncidentType.Text = this.comboBoxIncidentType.Items[this.comboBoxIncidentType.SelectedIndex].Text;

            //Set snapshot destination
            InitSnapshotExportDestination();

            //DumpExportDestination
            this.dumpExportDestination.CurrentUICulture = this.CurrentUICulture;
            // CurrentUICulture is assigned to the panel before its ApplyCurrentUICulture runs, so
            // the panel reloads its own texts in the same culture as this form.
            this.dumpExportDestination.ApplyCurrentUICulture();
        }

		#endregion
	}

}
