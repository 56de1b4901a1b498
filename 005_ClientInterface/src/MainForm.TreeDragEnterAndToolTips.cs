/*
 * Routes drag-enter events from a tree control to the live or search display, whichever matches
 * the current work mode, and gives the form's buttons their localized tooltip text. The drag
 * handler forwards only when the drag source offers exactly DragDropEffects.All; otherwise it
 * leaves the event alone. SetToolTip reads every string through ResourceHelper.LoadString with the
 * same assembly, resource file name and CurrentUICulture, so those must be set first.
 * ToolTip.SetToolTip overwrites the text it keeps for a control, so calling SetToolTip again after
 * CurrentUICulture changes relabels each listed button. Many buttons share one resource key.
 */
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Utils;
namespace ClientInterface
{
  public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
  {
/// <summary>
/// Drag-enter handler for the tree. It passes the original sender and event arguments through
/// unchanged, so whatever the chosen display's DoDragEnterTreeNode sets on e is what the drag
/// operation sees. This method itself never writes to e.
/// </summary>
private void DragEnterTreeControl(object sender, DragEventArgs e)
{
	// This is an equality test, not a flag test. DragDropEffects.All is Copy, Move and Scroll
	// together. A source offering just those three passes. A source offering only Copy and Move
	// fails, and so does one offering those three plus Link, because the extra bit makes the
	// values unequal. In both failing cases neither display is called.
	if (e.AllowedEffect == DragDropEffects.All) {
		// workMode is read at the moment of each drag-enter, so a mode switch applies to the next
		// drag without re-registering anything. Any workMode value other than the two cases below
		// matches no case, and the event is ignored.
		switch (workMode) {
		case CSEnvironment.WORK_MODE.LIVE_MODE:
			// In live mode only displayLive handles the tree drag. displaySearch is not consulted,
			// even if it exists.
			displayLive.DoDragEnterTreeNode(sender, e);
			break;
		case CSEnvironment.WORK_MODE.SEARCH_MODE:
			// Search mode hands the same event to displaySearch instead. Only one display ever
			// sees a given drag-enter.
			displaySearch.DoDragEnterTreeNode(sender, e);
			break;
		}

	}
}
/// <summary>
/// Assigns a tooltip to each listed button, one LoadString lookup per button, even when several
/// buttons share a key. Every button field must already be constructed, because ToolTip.SetToolTip
/// throws on a null control. A button left out of this list keeps whatever tooltip it had before,
/// or none.
/// </summary>
private void SetToolTip()
{
	// The four mode-switch buttons each have their own key. These keys and the ones below must
	// exist in the resource file named by stringResourceFileName for CurrentUICulture or its
	// fallback.
	toolTip.SetToolTip(buttonLiveMode, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLiveMode", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchMode, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchMode", CurrentUICulture));
	toolTip.SetToolTip(buttonPACDM, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipPacDM", CurrentUICulture));
	toolTip.SetToolTip(buttonSetupMode, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSetupMode", CurrentUICulture));

	// Layout buttons follow one naming pattern: buttonNLive uses key strTooltipNLive. For example,
	// button16Live reads strTooltip16Live. A new layout size needs both a button field and a
	// matching key, added here.
	toolTip.SetToolTip(button4Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip4Live", CurrentUICulture));
	toolTip.SetToolTip(button6Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip6Live", CurrentUICulture));
	toolTip.SetToolTip(button9Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip9Live", CurrentUICulture));
	toolTip.SetToolTip(button10Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip10Live", CurrentUICulture));
	toolTip.SetToolTip(button13Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip13Live", CurrentUICulture));
	toolTip.SetToolTip(button16Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip16Live", CurrentUICulture));
	toolTip.SetToolTip(button25Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip25Live", CurrentUICulture));
	toolTip.SetToolTip(button36Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip36Live", CurrentUICulture));
	toolTip.SetToolTip(button64Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip64Live", CurrentUICulture));

	// These live-view buttons each take a key built from the part of the button name after
	// "button".
	toolTip.SetToolTip(buttonFSLive, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipFSLive", CurrentUICulture));
	toolTip.SetToolTip(buttonDumpForm, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipDumpForm", CurrentUICulture));
	toolTip.SetToolTip(buttonPanorama, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipPanorama", CurrentUICulture));

	// Search playback controls. Each has its own key, whose suffix matches the button name.
	toolTip.SetToolTip(buttonSearchStop, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchStop", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchPlayFW, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchPlayFW", CurrentUICulture));
	// These two toggle buttons drop the word "Toggle" in their keys. buttonToggleKeyFramesOnly
	// reads strTooltipKeyFramesOnly, so a search for the button name will not find its resource
	// entry.
	toolTip.SetToolTip(buttonToggleKeyFramesOnly, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipKeyFramesOnly", CurrentUICulture));
	toolTip.SetToolTip(buttonToggleRealTimePlayback, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipRealTimePlayback", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchPlayBW, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchPlayBW", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchStepFW, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchStepFW", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchJumpEnd, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchJumpEnd", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchStepBW, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchStepBW", CurrentUICulture));

	// The second group of search-view buttons uses the same pattern of one key per button.
	toolTip.SetToolTip(buttonSearchJumpStart, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchJumpStart", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchResize, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchResize", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchZoom, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchZoom", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchRefresh, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchRefresh", CurrentUICulture));
	// The words in this key are in a different order from the button name. buttonLayoutSearch
	// reads strTooltipSearchLayout, not strTooltipLayoutSearch.
	toolTip.SetToolTip(buttonLayoutSearch, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchLayout", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchPrint, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchPrint", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchAudio, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchAudio", CurrentUICulture));
	toolTip.SetToolTip(buttonSearchBookMark, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchBookMark", CurrentUICulture));
	// The two full-screen switch buttons carry "Search" and "Display" in their keys, in an order
	// that differs from the button names.
	toolTip.SetToolTip(buttonDisplayLayoutSearchSwitchFromFS, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchDisplaySwitchFromFS", CurrentUICulture));
	toolTip.SetToolTip(buttonDisplayLayoutSearchSwitchToFS, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchDisplaySwitchToFS", CurrentUICulture));

	// Image-adjustment buttons. Each one maps one-to-one to a key whose suffix matches the button
	// name.
	toolTip.SetToolTip(buttonBrightnessUp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipBrightnessUp", CurrentUICulture));
	toolTip.SetToolTip(buttonContrastUp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipContrastUp", CurrentUICulture));
	toolTip.SetToolTip(buttonContrastDown, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipContrastDown", CurrentUICulture));
	toolTip.SetToolTip(buttonSmooth, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSmooth", CurrentUICulture));
	toolTip.SetToolTip(buttonSharpness, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSharpness", CurrentUICulture));
	toolTip.SetToolTip(buttonNoiseReduction, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipNoiseReduction", CurrentUICulture));
	toolTip.SetToolTip(buttonGammaCorrectionUp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipGammaCorrectionUp", CurrentUICulture));
	toolTip.SetToolTip(buttonGammaCorrectionDown, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipGammaCorrectionDown", CurrentUICulture));
	toolTip.SetToolTip(buttonRotation, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipRotation", CurrentUICulture));
	toolTip.SetToolTip(buttonUndo, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipUndo", CurrentUICulture));
	toolTip.SetToolTip(buttonDeskewLeft, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipDeskewLeft", CurrentUICulture));
	toolTip.SetToolTip(buttonDeskewRight, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipDeskewRight", CurrentUICulture));

	// Database buttons drop the "DB" suffix in their keys. buttonPOSDB reads strTooltipPOS, and
	// buttonATMDB reads strTooltipATM. buttonCSMSearch is the exception and keeps its full name.
	toolTip.SetToolTip(buttonCSMSearch, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipCSMSearch", CurrentUICulture));
	toolTip.SetToolTip(buttonPOSDB, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipPOS", CurrentUICulture));
	toolTip.SetToolTip(buttonObjectCountDB, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipObjectCount", CurrentUICulture));
	toolTip.SetToolTip(buttonCardAccessDB, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipCardAccess", CurrentUICulture));
	toolTip.SetToolTip(buttonATMDB, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipATM", CurrentUICulture));

	// All seventeen Save buttons on the setup pages share strTooltipSaveButton. Changing that one
	// resource string relabels every one of them. A new setup page with a Save button needs its
	// own line added here to get a tooltip.
	toolTip.SetToolTip(buttonIntelliZoneSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonScheduleSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonUserManagementSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonHardwareSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonSiteInfoSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonServerInfoSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonStorageSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonSystemSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonMotionSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonEMapSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonCommunicationSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonTextOverlaySetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIntelliGuardSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIPCameraSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonEMailSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonRulerSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
	toolTip.SetToolTip(buttonRecordingDisplaySetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));

	// Reload buttons share strTooltipLoadButton. The key says "Load" even though the buttons say
	// "Reload." The list matches the Save list, except that it has no e-mail entry and adds the
	// log view's reload button.
	toolTip.SetToolTip(buttonIntelliZoneSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonScheduleSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonUserManagementSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonHardwareSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonSiteInfoSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonServerInfoSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonStorageSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonSystemSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonMotionSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonEMapSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonCommunicationSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonTextOverlaySetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIntelliGuardSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIPCameraSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonRulerSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	toolTip.SetToolTip(buttonRecordingDisplaySetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
	// The log view reload button is the only non-setup button in this group. It shares the setup
	// pages' Load text.
	toolTip.SetToolTip(buttonLogViewReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));

	// Help buttons on all setup pages and the log view share one key. They differ from Save and
	// Reload in covering the video, minenia and vision-count pages.
	toolTip.SetToolTip(buttonLogViewHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	// Each Help button below repeats the same lookup. Changing strTooltipHelpButton changes all
	// twenty tooltips at once.
	toolTip.SetToolTip(buttonRecordingDisplaySetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonHardwareSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonUserManagementSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonVideoSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonStorageSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonSystemSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIPCameraSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIntelliZoneSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	// This field is spelled buttonEmailSetupHelp, with a lowercase "m," while the Save and OSK
	// fields for the same page use buttonEMail. The two spellings are separate identifiers.
	toolTip.SetToolTip(buttonEmailSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonMotionSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonScheduleSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonTextOverlaySetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonCommunicationSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonSiteInfoSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonServerInfoSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIntelliGuardSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonRulerSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	// Help buttons for these last two pages appear only in the Help and OSK groups. They have no
	// Save or Reload entries here.
	toolTip.SetToolTip(buttonMineNiaSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
	toolTip.SetToolTip(buttonVisionCountSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));

	// The eighteen OSK buttons share strTooltipOSKButton. Storage and EMap pages have no OSK entry
	// in this list, while video, MineNia and vision-count pages do.
	toolTip.SetToolTip(buttonHardwareSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonVideoSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonSystemSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIPCameraSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonMotionSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonScheduleSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonCommunicationSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonSiteInfoSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonServerInfoSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonUserManagementSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	// Here the e-mail page's field uses the capital-M spelling, the same as its Save button.
	toolTip.SetToolTip(buttonEMailSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonTextOverlaySetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIntelliGuardSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonRulerSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonRecordingDisplaySetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonIntelliZoneSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	toolTip.SetToolTip(buttonMineNiaSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
	// This is the last assignment. Nothing is returned, and a lookup failure inside LoadString
	// surfaces to whoever called SetToolTip.
	toolTip.SetToolTip(buttonVisionCountSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
}
  }
}
