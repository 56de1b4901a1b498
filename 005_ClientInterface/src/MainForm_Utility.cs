/*
 * Re-applies the main window's theme and language from CurrentUICulture in a single pass. It sets
 * background colors, gives every custom button its normal, over, pressed and disabled images,
 * groups the toggle buttons, and hands the culture on to the child controls and forms. It then
 * loads menu, tab, label and tooltip texts, caches message strings in fields, and rebuilds the
 * mode item at the end of the menu bar. Images come either through culture-aware lookups in named
 * resource sets or by fixed manifest names. Images, texts and tooltips are assigned outright, so
 * calling it again for another culture replaces the earlier ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Mail;

using CSEnvironment;
using Resources;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.Buttons;
using GraphicControls.Utils;


namespace ClientInterface
{
    public partial class MainForm : GlobalizationInterface
    {
	    /// <summary>
	    /// Touches Windows Forms controls throughout, so it has to run on the thread that created
	    /// the window. It takes no arguments. Instead it reads the CurrentUICulture property, the
	    /// fullScreen, WorkMode and searchSource state, the resourceAssembly field and the
	    /// resource-set name fields. Nothing is returned. Every control and form it names must
	    /// already exist, because only two tab pages are checked for null before use.
	    /// </summary>
	    public void ApplyCurrentUICulture()
        {
            // When fullScreen is true the form gets no menu bar at all. Otherwise mainMenuMain is
            // attached again. The menu items below are still relabelled while detached, so the
            // menu shows current texts when full screen ends and it is attached once more.
            this.Menu = fullScreen ? null : mainMenuMain;
            // Two palette entries are in play. BG_COLOR goes to the frame and to the work-mode tab
            // control, and TAB_COLOR goes to the setup tab control and to every dialog and panel
            // form that follows.
            this.BackColor = GRAPHIC_RESOURCES.BG_COLOR;

            // The work-mode tab control is the only child given the frame's BG_COLOR, so it shares
            // the window's base color rather than the tab color.
            tabControlWorkMode.BackColor = GRAPHIC_RESOURCES.BG_COLOR;
            // From here down to frmSmartSearch, ten targets in all take TAB_COLOR. The setup tab
            // control is the first of them; the rest are dialogs and auxiliary forms.
            tabControlSetup.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;
            // This reaches through outlookTitlebarWorkMode and its PTZControlPanel to two forms
            // held there. That chain has to be fully built before this method runs, or the
            // assignment throws a NullReferenceException.
            outlookTitlebarWorkMode.PTZControlPanel.frmPTManager.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;
            // Gets the same color as the PT manager form beside it, which keeps the two forms of
            // that panel alike.
            outlookTitlebarWorkMode.PTZControlPanel.frmPtzAuxControl.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;
            // Dialog forms are colored here whether or not they are open. A dialog shown later
            // therefore already carries the color, without needing its own call.
            aboutForm.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;
            bookMarkForm.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;
            // csmSearch and csmSearchResult are separate objects, and each needs its own
            // assignment. Coloring one does not color the other.
            csmSearch.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;
            csmSearchResult.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;
            // frmIndexSearch also receives a localized caption further down, so this form is
            // touched by both the theme part and the text part of the method.
            frmIndexSearch.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;
            // smartSearch and frmSmartSearch are two distinct objects, and both get TAB_COLOR.
            // frmSmartSearch alone also gets its caption text later.
            smartSearch.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;
            frmSmartSearch.BackColor = GRAPHIC_RESOURCES.TAB_COLOR;            

            // buttons//
            buttonClose.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameMainForm, "power1.png", CurrentUICulture);
            // The close button uses the four-argument LoadBitmap overload: assembly, resource-set
            // name, key and culture. Its images can therefore differ by language, unlike the
            // fixed-name images further on. The digit in the key marks the state: 1 normal, 2
            // over, 3 pressed, 4 disabled.
            buttonClose.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameMainForm, "power2.png", CurrentUICulture);
            // Pressed state of the close button, which keeps the same numbering as the lines
            // around it (3 for pressed).
            buttonClose.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameMainForm, "power3.png", CurrentUICulture);
            // Disabled state takes the fourth image. Culture fallback within the resource set is
            // left to ResourceHelper.
            buttonClose.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameMainForm, "power4.png", CurrentUICulture);


            //buttons
            buttonLiveMode.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.live1.png");
            // From the live button onward, most images come from ResourcesInterface.Assembly by
            // full manifest name, with no culture. The name is the embedded path with dots in
            // place of folder separators. For example, live2.png in folder Display_Layouts becomes
            // "...Display_Layouts.live2.png". A rename in the resources must be matched here
            // exactly.
            buttonLiveMode.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.live2.png");
            // Pressed image for the live-mode button. This is one of three mode buttons put into
            // one toggle group further down.
            buttonLiveMode.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.live3.png");
            // The disabled image completes the set. All four state properties are assigned, so no
            // state keeps an image from an earlier culture.
            buttonLiveMode.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.live4.png");

            // The search-mode button follows the same 1 to 4 scheme as the live button. It joins
            // the same mode group later.
            buttonSearchMode.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.search1.png");
            // Hover image of the search-mode button.
            buttonSearchMode.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.search2.png");
            buttonSearchMode.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.search3.png");
            // Disabled image of the search-mode button.
            buttonSearchMode.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.search4.png");

            // The setup-mode button is the third and last member of the mode group built near the
            // end of the button section.
            buttonSetupMode.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.setup1.png");
            buttonSetupMode.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.setup2.png");
            buttonSetupMode.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.setup3.png");
            // Disabled image of the setup-mode button.
            buttonSetupMode.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.setup4.png");

            // buttonPACDM takes PAC1 to PAC4 from the same Display_Layouts folder. It is not
            // placed in any toggle group here, and its tooltip comes from strTooltipPacDM.
            buttonPACDM.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.PAC1.png");
            buttonPACDM.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.PAC2.png");
            buttonPACDM.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.PAC3.png");
            // Disabled image of buttonPACDM.
            buttonPACDM.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.PAC4.png");

            // This button's images are .jpg files while its neighbours use .png. The extension is
            // part of the manifest name, so the file type has to match exactly for the look-up to
            // find it.
            button2wayAudio.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.audio1.jpg");
            button2wayAudio.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.audio2.jpg");
            button2wayAudio.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.audio3.jpg");
            // Disabled image of button2wayAudio. Its tooltip is loaded from strTooltip2wayAudio
            // further down.
            button2wayAudio.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.audio4.jpg");

            // Playback images use a different suffix scheme: a plain name for normal, then _over,
            // _down and _overdown for over, pressed and disabled. The disabled state takes the
            // _overdown file.
            buttonSearchStop.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_stop.jpg");
            // Hover image of the stop button, taken from the Search_Mode.Playback folder.
            buttonSearchStop.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_stop_over.jpg");
            buttonSearchStop.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_stop_down.jpg");
            // The stop button stays outside the play toggle pair formed later, so it keeps its own
            // pressed and released behaviour.
            buttonSearchStop.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_stop_overdown.jpg");

            // The forward play button takes the "right" files, and the backward button below takes
            // the "left" files. These two are the pair grouped together further down.
            buttonSearchPlayFW.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right.jpg");
            buttonSearchPlayFW.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right_over.jpg");
            buttonSearchPlayFW.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right_down.jpg");
            // Disabled image of the forward play button (right_overdown).
            buttonSearchPlayFW.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right_overdown.jpg");

            // Backward play uses the mirror set of the forward button's files.
            buttonSearchPlayBW.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left.jpg");
            buttonSearchPlayBW.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left_over.jpg");
            buttonSearchPlayBW.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left_down.jpg");
            // Disabled image of the backward play button.
            buttonSearchPlayBW.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left_overdown.jpg");

            // A key-frames-only toggle button exists alongside checkBoxSearchOnlyKeyFrames, whose
            // text is loaded later. Both controls are styled in this method.
            buttonToggleKeyFramesOnly.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_keyframes_only.jpg");
            buttonToggleKeyFramesOnly.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_keyframes_only_over.jpg");
            buttonToggleKeyFramesOnly.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_keyframes_only_down.jpg");
            // Disabled image of the key-frames toggle.
            buttonToggleKeyFramesOnly.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_keyframes_only_overdown.jpg");

            // In the same way, this real-time playback toggle sits beside
            // checkBoxRealtimePlayback, whose caption comes from the checkBoxRealTimePlayback key.
            buttonToggleRealTimePlayback.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_real_time_playback.jpg");
            buttonToggleRealTimePlayback.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_real_time_playback_over.jpg");
            buttonToggleRealTimePlayback.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_real_time_playback_down.jpg");
            // Disabled image of the real-time playback toggle.
            buttonToggleRealTimePlayback.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_real_time_playback_overdown.jpg");

            // In the playback names, a trailing 1 goes with single-step buttons and a trailing 2
            // with jump buttons. right1 is step forward, right2 is jump to end, left1 is step back
            // and left2 is jump to start.
            buttonSearchStepFW.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right1.jpg");
            buttonSearchStepFW.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right1_over.jpg");
            buttonSearchStepFW.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right1_down.jpg");
            // Disabled image of the forward step button.
            buttonSearchStepFW.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right1_overdown.jpg");

            // The jump-to-end button takes the right2 set, following the 2-means-jump pattern.
            buttonSearchJumpEnd.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right2.jpg");
            buttonSearchJumpEnd.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right2_over.jpg");
            buttonSearchJumpEnd.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right2_down.jpg");
            // Disabled image of the jump-to-end button.
            buttonSearchJumpEnd.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right2_overdown.jpg");

            // Step backward takes the left1 set.
            buttonSearchStepBW.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left1.jpg");
            buttonSearchStepBW.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left1_over.jpg");
            buttonSearchStepBW.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left1_down.jpg");
            // Disabled image of the backward step button.
            buttonSearchStepBW.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left1_overdown.jpg");

            // Jump to start takes the left2 set, which completes the four step and jump buttons.
            buttonSearchJumpStart.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left2.jpg");
            buttonSearchJumpStart.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left2_over.jpg");
            buttonSearchJumpStart.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left2_down.jpg");
            // Disabled image of the jump-to-start button.
            buttonSearchJumpStart.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left2_overdown.jpg");

            // The search-tab buttons use numbered b_main_N.gif files. N follows neither button
            // order nor layout: panorama 1, resize 2, refresh 4, print 5, audio 6, dump form 7,
            // bookmark 8, full-screen switch 9.
            buttonPanorama.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_1.gif");
            // For this button and the other search-tab and image-tab buttons, only the normal
            // image passes ResourcesInterface.Assembly. The over, pressed and disabled images pass
            // the resourceAssembly field with the same full-name, two-argument overload.
            buttonPanorama.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_1over.gif");
            // Pressed image of the panorama button (b_main_1down).
            buttonPanorama.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_1down.gif");
            // Disabled image of the panorama button uses the overdown variant of b_main_1.
            buttonPanorama.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_1overdown.gif");

            // The resize button takes number 2 in the b_main series.
            buttonSearchResize.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_2.gif");
            buttonSearchResize.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_2over.gif");
            buttonSearchResize.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_2down.gif");
            // Disabled image of the resize button.
            buttonSearchResize.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_2overdown.gif");

            // The refresh button takes number 4 in the b_main series.
            buttonSearchRefresh.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_4.gif");
            buttonSearchRefresh.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_4over.gif");
            buttonSearchRefresh.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_4down.gif");
            // Disabled image of the refresh button.
            buttonSearchRefresh.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_4overdown.gif");

            // The print button takes number 5.
            buttonSearchPrint.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_5.gif");
            buttonSearchPrint.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_5over.gif");
            buttonSearchPrint.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_5down.gif");
            // Disabled image of the print button.
            buttonSearchPrint.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_5overdown.gif");

            // The search audio button takes number 6. It is a different control from the live-side
            // two-way audio button above.
            buttonSearchAudio.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_6.gif");
            buttonSearchAudio.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_6over.gif");
            buttonSearchAudio.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_6down.gif");
            // Disabled image of the search audio button.
            buttonSearchAudio.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_6overdown.gif");

            // The bookmark button takes number 8. Its tooltip uses the strTooltipSearchBookMark
            // key.
            buttonSearchBookMark.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_8.gif");
            buttonSearchBookMark.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_8over.gif");
            buttonSearchBookMark.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_8down.gif");
            // Disabled image of the bookmark button.
            buttonSearchBookMark.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_8overdown.gif");

            // Smart search goes back to the culture-aware overload with
            // graphicResourceFileNameMainForm, as the close button does. Its keys carry no file
            // extension, so they must match the entry names in that resource set exactly as
            // written.
            buttonSmartSearch.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameMainForm, "object_search1", CurrentUICulture);
            buttonSmartSearch.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameMainForm, "object_search2", CurrentUICulture);
            buttonSmartSearch.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameMainForm, "object_search3", CurrentUICulture);
            // Disabled image of the smart search button, fourth in its numbered set.
            buttonSmartSearch.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameMainForm, "object_search4", CurrentUICulture);

            // The zoom button's images are handled by ReloadZoomButton rather than set inline like
            // its neighbours. Its tooltip is set together with the other search buttons further
            // down.
            ReloadZoomButton();
            
            // The dump-form button takes b_main_7. Its tooltip sits in the live-layout group of
            // tooltips, not with the search buttons.
            buttonDumpForm.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_7.gif");
            buttonDumpForm.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_7over.gif");
            buttonDumpForm.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_7down.gif");
            // Disabled image of the dump-form button.
            buttonDumpForm.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_7overdown.gif");
            
            // This is the first of two image assignments to the search switch-from-full-screen
            // button. Further down it is given the full_screen set again, and that later set is
            // the one it shows once the method returns.
            buttonDisplayLayoutSearchSwitchFromFS.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9.gif");
            buttonDisplayLayoutSearchSwitchFromFS.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9over.gif");
            buttonDisplayLayoutSearchSwitchFromFS.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9down.gif");
            // Disabled image in the first, later replaced, set for the search
            // switch-from-full-screen button.
            buttonDisplayLayoutSearchSwitchFromFS.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9overdown.gif");

            // search theme buttons
            buttonBrightnessUp.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_1.gif");
            // Image-adjustment buttons use b_img_N.gif. The mapping is: brightness up 1, down 2;
            // contrast up 4, down 3; deskew left 5, right 6; gamma up 7, down 8; smooth 9,
            // sharpness 10, noise 11, rotation 12, undo 13.
            buttonBrightnessUp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_1over.gif");
            buttonBrightnessUp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_1down.gif");
            buttonBrightnessUp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_1overdown.gif");

            // Brightness down takes b_img_2, directly after brightness up's b_img_1.
            buttonBrightnessDown.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_2.gif");
            buttonBrightnessDown.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_2over.gif");
            buttonBrightnessDown.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_2down.gif");
            buttonBrightnessDown.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_2overdown.gif");

            // Contrast runs the other way from brightness: up takes b_img_4 and down takes
            // b_img_3. Swapping these numbers would swap the two icons.
            buttonContrastUp.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_4.gif");
            buttonContrastUp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_4over.gif");
            buttonContrastUp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_4down.gif");
            buttonContrastUp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_4overdown.gif");

            // Contrast down takes b_img_3, the lower number of the contrast pair.
            buttonContrastDown.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_3.gif");
            buttonContrastDown.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_3over.gif");
            buttonContrastDown.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_3down.gif");
            buttonContrastDown.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_3overdown.gif");

            // Smoothing takes b_img_9.
            buttonSmooth.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_9.gif");
            buttonSmooth.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_9over.gif");
            buttonSmooth.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_9down.gif");
            buttonSmooth.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_9overdown.gif");

            // Sharpness takes b_img_10. Two-digit numbers slot straight into the same name
            // pattern, for example b_img_10over.gif.
            buttonSharpness.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_10.gif");
            buttonSharpness.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_10over.gif");
            buttonSharpness.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_10down.gif");
            buttonSharpness.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_10overdown.gif");

            // Noise reduction takes b_img_11.
            buttonNoiseReduction.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_11.gif");
            buttonNoiseReduction.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_11over.gif");
            buttonNoiseReduction.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_11down.gif");
            buttonNoiseReduction.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_11overdown.gif");

            // Gamma up takes b_img_7 and gamma down takes b_img_8, so the gamma pair keeps the
            // brightness ordering rather than the reversed contrast ordering.
            buttonGammaCorrectionUp.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_7.gif");
            buttonGammaCorrectionUp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_7over.gif");
            buttonGammaCorrectionUp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_7down.gif");
            buttonGammaCorrectionUp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_7overdown.gif");

            // Gamma down takes b_img_8.
            buttonGammaCorrectionDown.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_8.gif");
            buttonGammaCorrectionDown.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_8over.gif");
            buttonGammaCorrectionDown.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_8down.gif");
            buttonGammaCorrectionDown.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_8overdown.gif");

            // Rotation takes b_img_12.
            buttonRotation.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_12.gif");
            buttonRotation.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_12over.gif");
            buttonRotation.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_12down.gif");
            buttonRotation.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_12overdown.gif");

            // Undo takes b_img_13, the highest number in this image set.
            buttonUndo.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_13.gif");
            buttonUndo.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_13over.gif");
            buttonUndo.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_13down.gif");
            buttonUndo.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_13overdown.gif");

            // Deskew left takes b_img_5 and deskew right takes b_img_6. These numbers sit between
            // the contrast and gamma pairs even though the buttons are set last.
            buttonDeskewLeft.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_5.gif");
            buttonDeskewLeft.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_5over.gif");
            buttonDeskewLeft.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_5down.gif");
            buttonDeskewLeft.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_5overdown.gif");

            // Deskew right takes b_img_6.
            buttonDeskewRight.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_6.gif");
            buttonDeskewRight.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_6over.gif");
            buttonDeskewRight.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_6down.gif");
            buttonDeskewRight.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_6overdown.gif");

            // Advanced Search Mode
            buttonCSMSearch.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_1.gif");
            // The advanced search button takes the b_adv_1 set. Its Text is also loaded later (key
            // buttonCMSearch), so it carries both an image and a caption.
            buttonCSMSearch.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_1over.gif");
            buttonCSMSearch.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_1down.gif");
            buttonCSMSearch.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_1overdown.gif");

            // All four database buttons here share the same b_pac_db*.png files. Only their
            // tooltips, loaded later, tell them apart. This set adds over, down and overdown
            // straight after "db" with no underscore.
            buttonPOSDB.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_db.png");
            buttonPOSDB.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbover.png");
            buttonPOSDB.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbdown.png");
            buttonPOSDB.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dboverdown.png");

            // Same image set as buttonPOSDB. Its tooltip key is strTooltipObjectCount.
            buttonObjectCountDB.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_db.png");
            buttonObjectCountDB.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbover.png");
            buttonObjectCountDB.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbdown.png");
            buttonObjectCountDB.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dboverdown.png");

            // Same image set again. Its tooltip key is strTooltipCardAccess.
            buttonCardAccessDB.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_db.png");
            buttonCardAccessDB.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbover.png");
            buttonCardAccessDB.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbdown.png");
            buttonCardAccessDB.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dboverdown.png");

            // Fourth user of the shared set. Its tooltip key is strTooltipATM.
            buttonATMDB.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_db.png");
            buttonATMDB.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbover.png");
            buttonATMDB.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbdown.png");
            buttonATMDB.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dboverdown.png");


            //panel
            panel_Top.BackgroundImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.remote_tool_bar_background.png");
            // These panels take BackgroundImage, not the four button states. panel_Top and
            // panel_Top_Center load the same remote_tool_bar_background file, while the logo and
            // top-left panels use the right and left tool bar pieces.
            panel_Left.BackgroundImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.panel_left.png");
            panel_Top_Center.BackgroundImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.remote_tool_bar_background.png");
            // The logo panel takes the right-hand tool bar piece.
            panel_Logo.BackgroundImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.tool_bar_right.png");
            // The top-left panel takes the left-hand tool bar piece, which pairs with the logo
            // panel above.
            panel_Top_Left.BackgroundImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.tool_bar_left.png");

            //display layouts buttons
            button4Live.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_four1.png");
            // Layout buttons spell the pane count in the file name (four, six, nine, ten,
            // thirteen, sixteen, twentyfive, thirtysix, sixtyfour). Their tooltip keys use digits
            // instead, for example strTooltip25Live.
            button4Live.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_four2.png");
            button4Live.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_four3.png");
            button4Live.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_four4.png");

            // The six-pane button.
            button6Live.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_six1.png");
            button6Live.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_six2.png");
            button6Live.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_six3.png");
            button6Live.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_six4.png");

            // The nine-pane button.
            button9Live.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_nine1.png");
            button9Live.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_nine2.png");
            button9Live.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_nine3.png");
            button9Live.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_nine4.png");

            // The ten-pane button.
            button10Live.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_ten1.png");
            button10Live.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_ten2.png");
            button10Live.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_ten3.png");
            button10Live.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_ten4.png");

            // The thirteen-pane button.
            button13Live.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirteen1.png");
            button13Live.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirteen2.png");
            button13Live.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirteen3.png");
            button13Live.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirteen4.png");

            // The sixteen-pane button.
            button16Live.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixteen1.png");
            button16Live.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixteen2.png");
            button16Live.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixteen3.png");
            button16Live.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixteen4.png");

            // The twenty-five-pane file name writes the number as one word, "twentyfive", with no
            // separator.
            button25Live.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_twentyfive1.png");
            button25Live.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_twentyfive2.png");
            button25Live.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_twentyfive3.png");
            button25Live.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_twentyfive4.png");

            // The thirty-six-pane button.
            button36Live.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirtysix1.png");
            button36Live.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirtysix2.png");
            button36Live.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirtysix3.png");
            button36Live.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirtysix4.png");

            // The sixty-four-pane button, the last of the nine layout buttons collected into the
            // display group below.
            button64Live.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixtyfour1.png");
            button64Live.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixtyfour2.png");
            button64Live.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixtyfour3.png");
            button64Live.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixtyfour4.png");

            // The full-screen button uses the full_screen files. It is left out of the layout
            // toggle group, so choosing full screen does not pass through that group.
            buttonFSLive.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen1.png");
            buttonFSLive.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen2.png");
            buttonFSLive.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen3.png");
            buttonFSLive.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen4.png");

            // The live switch-from-full-screen button reuses exactly the same four full_screen
            // files as buttonFSLive.
            buttonDisplayLayoutLiveSwitchFromFS.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen1.png");
            buttonDisplayLayoutLiveSwitchFromFS.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen2.png");
            buttonDisplayLayoutLiveSwitchFromFS.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen3.png");
            buttonDisplayLayoutLiveSwitchFromFS.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen4.png");


            // The search switch-to-full-screen button takes the b_main_9 gif set, the same set the
            // switch-from button was given first above.
            buttonDisplayLayoutSearchSwitchToFS.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9.gif");
            buttonDisplayLayoutSearchSwitchToFS.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9over.gif");
            buttonDisplayLayoutSearchSwitchToFS.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9down.gif");
            buttonDisplayLayoutSearchSwitchToFS.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9overdown.gif");


            // This second assignment replaces the b_main_9 images given to this button earlier.
            // Both switch-from-full-screen buttons, live and search, end up with the full_screen
            // set.
            buttonDisplayLayoutSearchSwitchFromFS.NormalImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen1.png");
            buttonDisplayLayoutSearchSwitchFromFS.OverImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen2.png");
            buttonDisplayLayoutSearchSwitchFromFS.PressedImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen3.png");
            buttonDisplayLayoutSearchSwitchFromFS.DisabledImage = (Image)ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen4.png");

            // The local array only lives for this call. It is handed to each layout button, which
            // keeps whatever AddPanelButtons stores.
            ButtonToggleMulti[] displayButtons;
            // The array is sized for exactly nine buttons. A tenth layout button needs the size
            // raised, otherwise its assignment throws IndexOutOfRangeException.
            displayButtons = new ButtonToggleMulti[9];
            // Entries go in ascending pane count, 4 up to 64, the same order as the image blocks
            // above.
            displayButtons[0] = button4Live;
            displayButtons[1] = button6Live;
            displayButtons[2] = button9Live;
            displayButtons[3] = button10Live;
            displayButtons[4] = button13Live;
            displayButtons[5] = button16Live;
            displayButtons[6] = button25Live;
            displayButtons[7] = button36Live;
            displayButtons[8] = button64Live;

            // Every layout button receives the complete array, itself included, so all nine hold
            // the same member list. buttonFSLive gets no such call.
            button4Live.AddPanelButtons(displayButtons);
            button6Live.AddPanelButtons(displayButtons);
            button9Live.AddPanelButtons(displayButtons);
            button10Live.AddPanelButtons(displayButtons);
            button13Live.AddPanelButtons(displayButtons);
            button16Live.AddPanelButtons(displayButtons);
            button25Live.AddPanelButtons(displayButtons);
            button36Live.AddPanelButtons(displayButtons);
            // This method runs again on every culture change, so these nine calls repeat each time
            // with a newly built array.
            button64Live.AddPanelButtons(displayButtons);

            // The second group holds only forward and backward play. Stop, step and jump are left
            // out.
            ButtonToggleMulti[] playButtons;
            playButtons = new ButtonToggleMulti[2];
            playButtons[0] = buttonSearchPlayFW;
            playButtons[1] = buttonSearchPlayBW;
            // Both play buttons get the same two-element array, mirroring the layout group setup.
            buttonSearchPlayFW.AddPanelButtons(playButtons);
            buttonSearchPlayBW.AddPanelButtons(playButtons);

            // The third group links the live, search and setup mode buttons. buttonPACDM and
            // button2wayAudio are not included.
            ButtonToggleMulti[] displayModeButtons;
            displayModeButtons = new ButtonToggleMulti[3];
            displayModeButtons[0] = buttonLiveMode;
            displayModeButtons[1] = buttonSearchMode;
            displayModeButtons[2] = buttonSetupMode;
            // Each mode button is given the same three-element array, including itself.
            buttonLiveMode.AddPanelButtons(displayModeButtons);
            buttonSearchMode.AddPanelButtons(displayModeButtons);
            buttonSetupMode.AddPanelButtons(displayModeButtons);

            // General Setup
            buttonHardwareSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // Setup pages use the culture-aware overload with graphicResourceFileNameSetup. The
            // keys help1 to 4, save1 to 4 and load1 to 4 are the same on every page, so a new page
            // copies this block with its own button names.
            buttonHardwareSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonHardwareSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonHardwareSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            // The save button on the hardware page takes the save1 to save4 keys.
            buttonHardwareSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonHardwareSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonHardwareSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonHardwareSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            // On this and the other setup pages, reload buttons take the load keys, not "reload".
            // The key has to match the resource set exactly.
            buttonHardwareSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonHardwareSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonHardwareSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonHardwareSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);
            
            // Email Setup
            buttonEmailSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The email page's save button is written buttonEMailSetupSave while its siblings use
            // "Email"; both identifiers are used exactly as declared.
            buttonEmailSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonEmailSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonEmailSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonEMailSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonEMailSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonEMailSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonEMailSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonEmailSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonEmailSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonEmailSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonEmailSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // IntelliZone Setup
            buttonIntelliZoneSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The IntelliZone page block uses the same help, save and load keys.
            buttonIntelliZoneSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonIntelliZoneSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonIntelliZoneSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonIntelliZoneSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonIntelliZoneSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonIntelliZoneSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonIntelliZoneSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonIntelliZoneSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonIntelliZoneSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonIntelliZoneSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonIntelliZoneSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // System Setup
            buttonSystemSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The system page block, again the same three key families.
            buttonSystemSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonSystemSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonSystemSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonSystemSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonSystemSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonSystemSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonSystemSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonSystemSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonSystemSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonSystemSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonSystemSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // Video Setup
            buttonVideoSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The video page block sets only its help images here. Its OSK button images are
            // assigned with the OSK group further down.
            buttonVideoSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonVideoSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonVideoSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);

            // IPCamera Setup
            buttonIPCameraSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The IP camera page block.
            buttonIPCameraSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonIPCameraSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonIPCameraSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonIPCameraSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonIPCameraSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonIPCameraSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonIPCameraSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonIPCameraSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonIPCameraSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonIPCameraSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonIPCameraSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // Motion Setup
            buttonMotionSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The motion page block.
            buttonMotionSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonMotionSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonMotionSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonMotionSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonMotionSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonMotionSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonMotionSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonMotionSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonMotionSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonMotionSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonMotionSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // RecordingDisplay Setup
            buttonRecordingDisplaySetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The recording display page has four buttons of its own: help, save, a defaults
            // button and load.
            buttonRecordingDisplaySetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonRecordingDisplaySetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonRecordingDisplaySetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonRecordingDisplaySetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonRecordingDisplaySetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonRecordingDisplaySetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonRecordingDisplaySetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            // The defaults button uses .jpg keys with an underscore before the digit
            // (btn_default_1), unlike the help1.png pattern, so both naming schemes live in one
            // resource set.
            buttonRecordingDisplaySetToDefaultValues.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "btn_default_1.jpg", CurrentUICulture);
            buttonRecordingDisplaySetToDefaultValues.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "btn_default_2.jpg", CurrentUICulture);
            buttonRecordingDisplaySetToDefaultValues.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "btn_default_3.jpg", CurrentUICulture);
            buttonRecordingDisplaySetToDefaultValues.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "btn_default_4.jpg", CurrentUICulture);
            buttonRecordingDisplaySetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonRecordingDisplaySetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonRecordingDisplaySetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonRecordingDisplaySetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // MineNia Setup
            buttonMineNiaSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // This page's block also sets its OSK button inline, unlike most pages, whose OSK
            // images come from the common OSK block below.
            buttonMineNiaSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonMineNiaSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonMineNiaSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonMineNiaSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonMineNiaSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonMineNiaSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonMineNiaSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonMineNiaSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonMineNiaSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonMineNiaSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonMineNiaSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);
            // OSK buttons load only two distinct images: OSK1 for normal and OSK2 for the other
            // three states. Pressed and disabled therefore look the same as hover.
            buttonMineNiaSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonMineNiaSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonMineNiaSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonMineNiaSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);

            // VisionCount Setup
            buttonVisionCountSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // This page also sets its OSK button in its own block, with the same two-image
            // pattern.
            buttonVisionCountSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonVisionCountSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonVisionCountSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonVisionCountSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonVisionCountSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonVisionCountSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonVisionCountSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonVisionCountSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonVisionCountSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonVisionCountSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonVisionCountSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);
            // The OSK button on this page repeats the OSK1/OSK2 split.
            buttonVisionCountSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonVisionCountSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonVisionCountSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonVisionCountSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);

            // Schedule Setup
            buttonScheduleSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The schedule page block.
            buttonScheduleSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonScheduleSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonScheduleSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonScheduleSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonScheduleSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonScheduleSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonScheduleSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonScheduleSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonScheduleSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonScheduleSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonScheduleSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);
            
            // Communication Setup
            buttonCommunicationSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The communication page block.
            buttonCommunicationSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonCommunicationSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonCommunicationSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonCommunicationSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonCommunicationSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonCommunicationSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonCommunicationSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonCommunicationSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonCommunicationSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonCommunicationSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonCommunicationSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);
            
            // IntelliGuard Setup
            buttonIntelliGuardSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The IntelliGuard page block.
            buttonIntelliGuardSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonIntelliGuardSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonIntelliGuardSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonIntelliGuardSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonIntelliGuardSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonIntelliGuardSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonIntelliGuardSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonIntelliGuardSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonIntelliGuardSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonIntelliGuardSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonIntelliGuardSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // Text Overlay Setup
            buttonTextOverlaySetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The text overlay page block.
            buttonTextOverlaySetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonTextOverlaySetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonTextOverlaySetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonTextOverlaySetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonTextOverlaySetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonTextOverlaySetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonTextOverlaySetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonTextOverlaySetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonTextOverlaySetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonTextOverlaySetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonTextOverlaySetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // Virtual Ruler Setup
            buttonRulerSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The virtual ruler page block uses buttonRuler* names, not "VirtualRuler".
            buttonRulerSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonRulerSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonRulerSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonRulerSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonRulerSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonRulerSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonRulerSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonRulerSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonRulerSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonRulerSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonRulerSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // Log View
            buttonLogViewExport.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "export1.png", CurrentUICulture);
            // The log view page has five buttons here (export, advanced filter, help, load, save)
            // plus an OSK button set in the OSK block. Export uses export1 to export4.
            buttonLogViewExport.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "export2.png", CurrentUICulture);
            buttonLogViewExport.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "export3.png", CurrentUICulture);
            buttonLogViewExport.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "export4.png", CurrentUICulture);
            // buttonSearchMultiLogs is given the AdvancedFilter1 to 4 images.
            buttonSearchMultiLogs.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "AdvancedFilter1.png", CurrentUICulture);
            buttonSearchMultiLogs.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "AdvancedFilter2.png", CurrentUICulture);
            buttonSearchMultiLogs.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "AdvancedFilter3.png", CurrentUICulture);
            buttonSearchMultiLogs.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "AdvancedFilter4.png", CurrentUICulture);
            // The log view help button uses the same help keys as the setup pages.
            buttonLogViewHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            buttonLogViewHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonLogViewHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonLogViewHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonLogViewReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonLogViewReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonLogViewReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonLogViewReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);
            // Log view also has a save button with the shared save keys.
            buttonLogViewSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonLogViewSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonLogViewSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonLogViewSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);

            // Storage Setup
            buttonStorageSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The storage page block.
            buttonStorageSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonStorageSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonStorageSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonStorageSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonStorageSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonStorageSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonStorageSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonStorageSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonStorageSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonStorageSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonStorageSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // UserManagement Setup
            buttonUserManagementSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The user management page block.
            buttonUserManagementSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonUserManagementSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonUserManagementSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonUserManagementSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonUserManagementSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonUserManagementSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonUserManagementSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonUserManagementSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonUserManagementSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonUserManagementSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonUserManagementSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // Site info
            buttonSiteInfoSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The site information page block.
            buttonSiteInfoSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonSiteInfoSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonSiteInfoSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonSiteInfoSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonSiteInfoSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonSiteInfoSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonSiteInfoSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonSiteInfoSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonSiteInfoSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonSiteInfoSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonSiteInfoSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // Server info
            buttonServerInfoSetupHelp.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help1.png", CurrentUICulture);
            // The server information page block.
            buttonServerInfoSetupHelp.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help2.png", CurrentUICulture);
            buttonServerInfoSetupHelp.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help3.png", CurrentUICulture);
            buttonServerInfoSetupHelp.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "help4.png", CurrentUICulture);
            buttonServerInfoSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonServerInfoSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonServerInfoSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonServerInfoSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            buttonServerInfoSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonServerInfoSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonServerInfoSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonServerInfoSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);

            // OSK
            buttonEMailSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            // The common OSK block assigns the OSK1/OSK2 pair to the OSK buttons of the pages that
            // did not set theirs inline. Each button follows the same four-line pattern.
            buttonEMailSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonEMailSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonEMailSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonUserManagementSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonUserManagementSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonUserManagementSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonUserManagementSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonTextOverlaySetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonTextOverlaySetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonTextOverlaySetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonTextOverlaySetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonHardwareSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonHardwareSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonHardwareSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonHardwareSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            // The recording display OSK. Its defaults button was already set in that page's block.
            buttonRecordingDisplaySetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonRecordingDisplaySetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonRecordingDisplaySetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonRecordingDisplaySetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonRulerSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonRulerSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonRulerSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonRulerSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonIntelliGuardSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonIntelliGuardSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonIntelliGuardSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonIntelliGuardSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonSiteInfoSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonSiteInfoSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonSiteInfoSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonSiteInfoSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonServerInfoSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonServerInfoSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonServerInfoSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonServerInfoSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonCommunicationSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonCommunicationSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonCommunicationSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonCommunicationSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonScheduleSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonScheduleSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonScheduleSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonScheduleSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonIntelliZoneSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonIntelliZoneSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonIntelliZoneSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonIntelliZoneSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonSystemSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonSystemSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonSystemSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonSystemSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonIPCameraSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonIPCameraSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonIPCameraSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonIPCameraSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonMotionSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonMotionSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonMotionSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonMotionSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            // The log view OSK button is named buttonLogViewSetupOSK, with "Setup" in the name,
            // unlike its other log view buttons.
            buttonLogViewSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonLogViewSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonLogViewSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonLogViewSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonStorageSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonStorageSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonStorageSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonStorageSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            // The capture card save and load images sit inside the OSK block but use the save and
            // load keys like every other page.
            buttonCaptureCardSetupSave.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save1.png", CurrentUICulture);
            buttonCaptureCardSetupSave.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save2.png", CurrentUICulture);
            buttonCaptureCardSetupSave.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save3.png", CurrentUICulture);
            buttonCaptureCardSetupSave.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "save4.png", CurrentUICulture);
            // Load images for the capture card page.
            buttonCaptureCardSetupReload.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load1.png", CurrentUICulture);
            buttonCaptureCardSetupReload.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load2.png", CurrentUICulture);
            buttonCaptureCardSetupReload.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load3.png", CurrentUICulture);
            buttonCaptureCardSetupReload.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "load4.png", CurrentUICulture);
            // The video page's OSK button is set here, after the capture card pair, completing the
            // video page whose block above set only help.
            buttonVideoSetupOSK.NormalImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK1.png", CurrentUICulture);
            buttonVideoSetupOSK.OverImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonVideoSetupOSK.PressedImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            buttonVideoSetupOSK.DisabledImage = (Image)ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileNameSetup, "OSK2.png", CurrentUICulture);
            //end of buttons//

            // The controls and forms the window gives the invariant culture until a language is
            // loaded take the window's culture, and with it their texts.
            foreach (GlobalizationInterface control in new GlobalizationInterface[] { outlookTitlebarWorkMode, displayLive, displaySearch, calendar, timeSearch, csmSearch, csmSearchResult, smartSearch, storageUsage, dumpForm, bookMarkForm, aboutForm,
                hardwareSetup, videoSetup, recordingDisplaySetup, motionSetup, userManagement, scheduleSetup, siteInformation, serverInformation, systemSetup, storageSetup, eMapSetup, eMailSetup,
                communicationSetup, textOverlaySetup, intelliGuard, intelliZoneSetup, ipCameraSetup, rulerSetup, mineNiaSetup, visionCountSetup, logView })
                control.CurrentUICulture = CurrentUICulture;

            //Load resource strings
            strSearchOffline = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSearchOffline", CurrentUICulture);

            // Object Search
            frmSmartSearch.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strObjectSearchCaption", CurrentUICulture);
            // strServerExit is assigned here from msgWarningRemoteConnecting and then again
            // further down from msgServerExit. The later value is what the field holds when the
            // method returns.
            strServerExit = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgWarningRemoteConnecting", CurrentUICulture);

            // The exit and minimize items use keys with a "strMenuItemRemote" prefix rather than
            // the menuItem name.
            menuItemExit.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strMenuItemRemoteExit", CurrentUICulture);
            menuItemMinimize.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strMenuItemRemoteMinimize", CurrentUICulture);

            // Disable-all uses the key strMenuItemDisableAll. Most other menu keys below equal the
            // field name.
            menuItemDisableAll.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strMenuItemDisableAll", CurrentUICulture);
            menuItemResetDigital.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemResetDigital", CurrentUICulture);
            // The live mode item.
            menuItemLiveMode.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemLiveMode", CurrentUICulture);
            
            // From here, the key string is the same as the menu field name, so a renamed field
            // must keep its old key unless the resource is renamed too.
            menuItemAbout.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemAbout", CurrentUICulture);
            // Layout menu items: the parent DIV item and one item per pane count, loaded in
            // non-numeric order. Each key matches its field, for example menuItemDIV25.
            menuItemDIV.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV", CurrentUICulture);
            menuItemDIV10.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV10", CurrentUICulture);
            menuItemDIV13.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV13", CurrentUICulture);
            menuItemDIV16.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV16", CurrentUICulture);
            menuItemDIV36.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV36", CurrentUICulture);
            menuItemDIV4.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV4", CurrentUICulture);
            menuItemDIV6.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV6", CurrentUICulture);
            menuItemDIV64.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV64", CurrentUICulture);
            menuItemDIV9.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV9", CurrentUICulture);
            menuItemDIV25.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDIV25", CurrentUICulture);
            // Top-level File menu caption.
            menuItemFile.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemFile", CurrentUICulture);
            menuItemHelp.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemHelp", CurrentUICulture);
            // Help index item.
            menuItemHelpIndex.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemHelpIndex", CurrentUICulture);
            menuItemSetup.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemSetup", CurrentUICulture);
            menuItemVirtualKeyboard.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemVirtualKeyboard", CurrentUICulture);
            // The field is menuItemDeleteTempFiles but the key is the singular
            // "menuItemDeleteTempFile". The key must match the resource exactly as written.
            menuItemDeleteTempFiles.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemDeleteTempFile", CurrentUICulture);
            menuItemSimpleMode.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemSimpleMode", CurrentUICulture);
            menuItemTool.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemTool", CurrentUICulture);
            menuItemView.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemView", CurrentUICulture);
            // View menu entry for search mode.
            menuItemViewSearchMode.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemViewSearchMode", CurrentUICulture);
            menuItemTreeMode.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemTreeMode", CurrentUICulture);
            // Backup menu item.
            menuItemBackup.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "menuItemBackup", CurrentUICulture);

            // Search option check box and label captions follow.
            checkBoxIndividualSearch.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxIndividualSearch", CurrentUICulture);
            // checkBoxSearchOnlyKeyFrames reads the key checkBoxKeyFramesOnly. Control name and
            // key differ.
            checkBoxSearchOnlyKeyFrames.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxKeyFramesOnly", CurrentUICulture);
            // Search delay label caption.
            labelSearchDelay.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelSearchDelay", CurrentUICulture);
            labelSearchSkip.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelSearchSkip", CurrentUICulture);
            // Rebuilds the skip value label from the translated label text plus ": 0". For
            // example, if labelSearchSkip is "Skip", the label reads "Skip: 0". Each culture
            // change therefore shows a skip value of zero here, whatever value was shown before.
            labelSearchSkipValue.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelSearchSkip", CurrentUICulture) + ": 0";
            // The advanced search button's caption uses the key "buttonCMSearch", not a name built
            // from buttonCSMSearch.
            buttonCSMSearch.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonCMSearch", CurrentUICulture);
            // Real-time playback check box caption, from key checkBoxRealTimePlayback.
            checkBoxRealtimePlayback.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxRealTimePlayback", CurrentUICulture);

            // Setup tab pages take their caption through a Title property rather than Text. Each
            // key is a tabPage name, for example tabPageEmail for tabPageSetupEMail.
            tabPageSetupCommunication.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageCommunication", CurrentUICulture);
            tabPageSetupEMail.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageEmail", CurrentUICulture);
            tabPageSetupEMap.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageEmap", CurrentUICulture);
            tabPageSetupHW.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageHW", CurrentUICulture);
            // The IntelliGuard tab uses the short key tabPageIG.
            tabPageSetupIntelliGuard.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageIG", CurrentUICulture);
            tabPageSetupIntelliZone.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageIntelliZone", CurrentUICulture);
            tabPageSetupIPCamera.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageIPCamera", CurrentUICulture);
            tabPageSetupLogRecords.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageLogRecords", CurrentUICulture);
            tabPageSetupMotion.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageMotion", CurrentUICulture);
            // The ruler tab's key is tabPageVirtualRuler.
            tabPageSetupRuler.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageVirtualRuler", CurrentUICulture);
            tabPageSetupSchedule.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageSchedule", CurrentUICulture);
            tabPageSetupSiteInfo.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageSiteInfo", CurrentUICulture);
            tabPageSetupServerInfo.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageServerInfo", CurrentUICulture);
            tabPageSetupStorage.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageStorage", CurrentUICulture);
            tabPageSetupSystem.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageSystem", CurrentUICulture);
            tabPageSetupTextOverlay.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageTextOverlay", CurrentUICulture);
            tabPageSetupUserManagement.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageUserManagement", CurrentUICulture);
            // Only the video and recording display tab pages are checked for null. Every other tab
            // page here is used directly and must exist, or a NullReferenceException stops the
            // method before the remaining texts load.
            if (tabPageSetupVideo != null)
                tabPageSetupVideo.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageVideo", CurrentUICulture);
            // The recording display tab is the second of the two optional pages.
            if (tabPageSetupRecordingDisplay != null)
                tabPageSetupRecordingDisplay.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageRecordingDisplay", CurrentUICulture);
            // Title of the tab after the optional pages.
            tabPageSetupMineNia.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageMineNia", CurrentUICulture);
            tabPageSetupVisionCount.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "tabPageVisionCount", CurrentUICulture);

            // labelCurrentTime gets its caption from the key labelSearchTime.
            labelCurrentTime.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelSearchTime", CurrentUICulture);
            // Message strings are stored in fields rather than shown here. Code that displays them
            // later uses whatever language was current at the last call of this method.
            msgSelectSearchArea = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSelectSearchArea", CurrentUICulture);
            msgSelectSearchAreaTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSelectSearchAreaTitle", CurrentUICulture);

            // Search-side tab pages use Title, like the setup pages. Their keys begin with
            // strPage.
            tabPageAdvance.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPageAdvance", CurrentUICulture);
            tabPageImage.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPageImage", CurrentUICulture);
            // The PAC tab page title.
            tabPagePAC.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPagePAC", CurrentUICulture);

    		// One shared ToolTip component serves every button. SetToolTip replaces any text
    		// already set for that control, so running the method again changes tooltips instead
    		// of adding to them.
    		toolTip.SetToolTip(buttonLiveMode, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLiveMode", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchMode, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchMode", CurrentUICulture));
            toolTip.SetToolTip(buttonSetupMode, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSetupMode", CurrentUICulture));
            // buttonPACDM's tooltip.
            toolTip.SetToolTip(buttonPACDM, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipPacDM", CurrentUICulture));
            toolTip.SetToolTip(button2wayAudio, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip2wayAudio", CurrentUICulture));

            // Layout button tooltips use digit-based keys, strTooltip4Live through
            // strTooltip64Live.
            toolTip.SetToolTip(button4Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip4Live", CurrentUICulture));
            toolTip.SetToolTip(button6Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip6Live", CurrentUICulture));
            toolTip.SetToolTip(button9Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip9Live", CurrentUICulture));
            toolTip.SetToolTip(button10Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip10Live", CurrentUICulture));
            toolTip.SetToolTip(button13Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip13Live", CurrentUICulture));
            toolTip.SetToolTip(button16Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip16Live", CurrentUICulture));
            toolTip.SetToolTip(button25Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip25Live", CurrentUICulture));
            toolTip.SetToolTip(button36Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip36Live", CurrentUICulture));
            toolTip.SetToolTip(button64Live, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltip64Live", CurrentUICulture));
            // The full-screen button's tooltip sits with the layout tooltips even though it is
            // outside their toggle group.
            toolTip.SetToolTip(buttonFSLive, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipFSLive", CurrentUICulture));
            // The dump form button's tooltip is placed in this live-layout group.
            toolTip.SetToolTip(buttonDumpForm, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipDumpForm", CurrentUICulture));

            // Search and playback tooltips follow, one key per control.
            toolTip.SetToolTip(buttonPanorama, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipPanorama", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchStop, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchStop", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchPlayFW, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchPlayFW", CurrentUICulture));
            toolTip.SetToolTip(buttonToggleKeyFramesOnly, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipKeyFramesOnly", CurrentUICulture));
            toolTip.SetToolTip(buttonToggleRealTimePlayback, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipRealTimePlayback", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchPlayBW, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchPlayBW", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchStepFW, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchStepFW", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchJumpEnd, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchJumpEnd", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchStepBW, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchStepBW", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchJumpStart, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchJumpStart", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchResize, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchResize", CurrentUICulture));
            // The zoom button's tooltip is set here while its images come from ReloadZoomButton.
            toolTip.SetToolTip(buttonSearchZoom, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchZoom", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchRefresh, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchRefresh", CurrentUICulture));
            // buttonLayoutSearch gets a tooltip here; its images are not assigned in this method.
            toolTip.SetToolTip(buttonLayoutSearch, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchLayout", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchPrint, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchPrint", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchAudio, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchAudio", CurrentUICulture));
            toolTip.SetToolTip(buttonSearchBookMark, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchBookMark", CurrentUICulture));
            // The two search full-screen switch buttons get separate keys, "SwitchFromFS" and
            // "SwitchToFS", even though after the reassignment above they show different images.
            toolTip.SetToolTip(buttonDisplayLayoutSearchSwitchFromFS, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchDisplaySwitchFromFS", CurrentUICulture));
            toolTip.SetToolTip(buttonDisplayLayoutSearchSwitchToFS, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSearchDisplaySwitchToFS", CurrentUICulture));

            // Image-adjustment tooltips, one key each, named after the buttons.
            toolTip.SetToolTip(buttonBrightnessUp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipBrightnessUp", CurrentUICulture));
            toolTip.SetToolTip(buttonBrightnessDown, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipBrightnessDown", CurrentUICulture));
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

            // Advanced search and database button tooltips. For the four database buttons these
            // are the only thing that tells them apart.
            toolTip.SetToolTip(buttonCSMSearch, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipCSMSearch", CurrentUICulture));
            toolTip.SetToolTip(buttonPOSDB, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipPOS", CurrentUICulture));
            toolTip.SetToolTip(buttonObjectCountDB, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipObjectCount", CurrentUICulture));
            toolTip.SetToolTip(buttonCardAccessDB, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipCardAccess", CurrentUICulture));
            toolTip.SetToolTip(buttonATMDB, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipATM", CurrentUICulture));

            // Every setup page save button uses the same key strTooltipSaveButton, so all of them
            // read the same.
            toolTip.SetToolTip(buttonIntelliZoneSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonScheduleSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonUserManagementSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonHardwareSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonSiteInfoSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonServerInfoSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonStorageSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonSystemSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonMotionSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            // The e-map page's save button receives a tooltip here even though no images are set
            // for it in this method.
            toolTip.SetToolTip(buttonEMapSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonCommunicationSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonTextOverlaySetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonIntelliGuardSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonIPCameraSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonEMailSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonRulerSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            // The recording display save tooltip.
            toolTip.SetToolTip(buttonRecordingDisplaySetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonMineNiaSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));
            toolTip.SetToolTip(buttonVisionCountSetupSave, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipSaveButton", CurrentUICulture));

            // All page load buttons share strTooltipLoadButton.
            toolTip.SetToolTip(buttonIntelliZoneSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonScheduleSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonUserManagementSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonHardwareSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonSiteInfoSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonServerInfoSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonStorageSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonSystemSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonMotionSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            // The e-map load button's tooltip, which matches its save button above.
            toolTip.SetToolTip(buttonEMapSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonCommunicationSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonTextOverlaySetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonIntelliGuardSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonIPCameraSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonRulerSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonRecordingDisplaySetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            // The log view's load button shares the setup pages' load tooltip.
            toolTip.SetToolTip(buttonLogViewReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonMineNiaSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));
            toolTip.SetToolTip(buttonVisionCountSetupReload, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipLoadButton", CurrentUICulture));

            // Help buttons share strTooltipHelpButton. The log view help button comes first in
            // this group.
            toolTip.SetToolTip(buttonLogViewHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonHardwareSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonUserManagementSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonVideoSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonStorageSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonSystemSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonIPCameraSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonIntelliZoneSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonMotionSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonScheduleSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonTextOverlaySetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonCommunicationSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonSiteInfoSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonServerInfoSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonIntelliGuardSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));
            toolTip.SetToolTip(buttonRulerSetupHelp, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipHelpButton", CurrentUICulture));

            // OSK buttons share strTooltipOSKButton.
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
            toolTip.SetToolTip(buttonEMailSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
            toolTip.SetToolTip(buttonTextOverlaySetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
            toolTip.SetToolTip(buttonIntelliGuardSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
            toolTip.SetToolTip(buttonRulerSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
            toolTip.SetToolTip(buttonRecordingDisplaySetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
            // The defaults button gets its own key strTooltipDefaultButton, though it is listed
            // among the OSK tooltips.
            toolTip.SetToolTip(buttonRecordingDisplaySetToDefaultValues, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipDefaultButton", CurrentUICulture));
            toolTip.SetToolTip(buttonIntelliZoneSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
            toolTip.SetToolTip(buttonStorageSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));
            // The log view OSK tooltip.
            toolTip.SetToolTip(buttonLogViewSetupOSK, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipOSKButton", CurrentUICulture));

            // Warning title and text pairs for setup pages. Each title and body is loaded as a
            // separate field.
            strVSCSetupWarningTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strVSCSetupWarningTitle", CurrentUICulture);
            strVSCSetupWarning = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strVSCSetupWarning", CurrentUICulture);

            // Title and body for the PAC database download message.
            strPACDBDownloadMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPACDBDownloadMsg", CurrentUICulture);
            strPACDBDownloadTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPACDBDownloadTitle", CurrentUICulture);

            // Title and body for the delete-temp-folder prompt.
            msgDeleteTempFolder = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgDeleteTempFolder", CurrentUICulture);
            msgDeleteTempFolderTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgDeleteTempFolderTitle", CurrentUICulture);

            // Channel selection messages: two bodies, one of them for play, sharing one title.
            msgSelectChannelPlay = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSelectChannelPlay", CurrentUICulture);
            msgSelectChannel = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSelectChannel", CurrentUICulture);
            msgSelectChannelTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSelectChannelTitle", CurrentUICulture);

            // The empty-string value is overwritten straight away by the current directory on the
            // next line.
            string folder = string.Empty;
            // GetCurrentDirectory returns the process working directory, which need not be the
            // folder of the executable.
            folder = System.IO.Directory.GetCurrentDirectory();
            // The help path is a plain concatenation with no separator added. For example,
            // "C:\App" plus "\Help\file" gives "C:\App\Help\file". The localized value must
            // therefore start with its own separator.
            strHelpFilePath = folder + ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strHelpFilePath", CurrentUICulture);
            // The index search form's caption uses the key frmIndexSearch.
            frmIndexSearch.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "frmIndexSearch", CurrentUICulture);

            // Network storage warning: the title comes from msgNetworkStorageLocalDriveTitle, the
            // body from msgNetworkStorageLocalDrive.
            strNetworkStorageTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgNetworkStorageLocalDriveTitle", CurrentUICulture);
            strNetworkStorageMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgNetworkStorageLocalDrive", CurrentUICulture);

            // Login failure texts: cannot connect, wrong user or password, and a shared title.
            strCannotConnectMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgCannotConnect", CurrentUICulture);
            strWrongUserPassMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgWrongUserPass", CurrentUICulture);
            strLoginFailedTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgLoginFailedTitle", CurrentUICulture);

            // This replaces the value strServerExit took from msgWarningRemoteConnecting above.
            strServerExit = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgServerExit", CurrentUICulture);
            // Exit confirmation text and title.
            strExitRemoteMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strExitRemoteMsg", CurrentUICulture);
            strExitRemoteTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strExitRemoteTitle", CurrentUICulture);
            // Message and title for stopping playback before changing the active server.
            strStopPlaybackBeforeChangeActiveServerMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strStopPlaybackBeforeChangeActiveServerMsg", CurrentUICulture);
            strStopPlaybackBeforeChangeActiveServerMsgTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strStopPlaybackBeforeChangeActiveServerMsgTitle", CurrentUICulture);
            // Server-state messages: setup mode, disconnect, remote limit, different mode.
            strServerInSetupMode = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgServerInSetupMode", CurrentUICulture);
            strServerDisconnectRemote = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgServerDisconnectRemote", CurrentUICulture);
            strServerMaxRemote = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgServerMaxRemote", CurrentUICulture);
            strServerDifferentMode = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgServerDifferentMode", CurrentUICulture);
            // The key is spelled msgRemoteOldVerison and is used as written; the resource entry
            // must carry the same spelling.
            strRemoteOldVersion = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgRemoteOldVerison", CurrentUICulture);
            // A fixed literal prefix that is not localized. It is joined in front of each mode
            // text below.
            string strRemote = "SRX-Pro Remote";
            // No separator is inserted between prefix and text. The localized strRemoteLiveMode
            // must carry its own leading space or mark, for example " - Live".
            strRemoteLiveMode = strRemote + ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strRemoteLiveMode", CurrentUICulture);
            // Setup mode text, with the same fixed prefix.
            strRemoteSetupMode = strRemote + ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strRemoteSetupMode", CurrentUICulture);
            // The default-source search text. The menu item at the end chooses it when
            // searchSource is DEFAULT.
            strRemoteSearchDefaultMode = strRemote + ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strRemoteSearchDefaultMode", CurrentUICulture);
            // The search text for other sources. It is chosen when searchSource is anything other
            // than DEFAULT.
            strRemoteSearchSourceMode = strRemote + ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strRemoteSearchSourceMode", CurrentUICulture);
            // The key is strRemoteBackupSeachMode and is used as written.
            strRemoteBackupSearchMode = strRemote + ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strRemoteBackupSeachMode", CurrentUICulture);

            // Log view export warning. The missing-log text comes from the key
            // msgNoLogFileCreated.
            strLogViewExportWarningMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strLogViewExportWarningMsg", CurrentUICulture);
            strLogViewNoLogFileCreated = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgNoLogFileCreated", CurrentUICulture);
            strLogViewExportWarningTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strLogViewExportWarningTitle", CurrentUICulture);

            // Print failure message and title.
            strPrintImageErrorMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgPrintImageError", CurrentUICulture);
            strPrintImageErrorTitleMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgPrintImageErrorTitle", CurrentUICulture);

            // Search source conflict messages: one title and two bodies, for viewing and for
            // closing a backup.
            strSearchSourceConflictTitleMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSearchSourceConflictTitle", CurrentUICulture);
            strSearchSrcConflictViewBackupMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSearchSrcConflictViewBackup", CurrentUICulture);
            strSearchSrcConflictCloseBackupMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSearchSrcConflictCloseBackup", CurrentUICulture);

            // Backup warnings for exit, disconnect all and disconnect one, plus a disconnect
            // title.
            strWarningBackupExitMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgWarningBackupExit", CurrentUICulture);
            strWarningBackupDisAllMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgWarningBackupDisAll", CurrentUICulture);
            strWarningBackupDisOneMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgWarningBackupDisOne", CurrentUICulture);
            // Title used with the disconnect messages.
            strDisconnectServerTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgDisconnectServerTitle", CurrentUICulture);

            // IG Setup Warning
            strIGSetupWarningTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strIGSetupWarningTitle", CurrentUICulture);
            // Body of the IG setup warning whose title is loaded just above.
            strIGSetupWarning = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strIGSetupWarning", CurrentUICulture);

            // SOLBENEX Setup Warning
            strSOLBENEXSetupWarningTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSOLBENEXSetupWarningTitle", CurrentUICulture);
            // Body of the second setup warning pair; its title is loaded on the line before.
            strSOLBENEXSetupWarning = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSOLBENEXSetupWarning", CurrentUICulture);

            // Back up
            strBackupEmailTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strBackupEmailTitle", CurrentUICulture);
            // Backup email texts: message body, then sender, receiver, SMTP and port prompts.
            strBackupEmailMessage = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strBackupEmailMessage", CurrentUICulture);
            strSenderEmailMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSenderEmailMsg", CurrentUICulture);
            strReceiverEmailMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strReceiverEmailMsg", CurrentUICulture);
            strSMTPMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSMTPMsg", CurrentUICulture);
            strPortMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPortMsg", CurrentUICulture);
            // The field is written strwarningMsgTitle with a lower-case w, while the key has an
            // upper-case W.
            strwarningMsgTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strWarningMsgTitle", CurrentUICulture);

            // Camera Access
            msgPasswordMatch = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgPasswordMatch", CurrentUICulture);
            // Password mismatch message and title for the camera access section.
            msgPasswordMatchTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgPasswordMatchTitle", CurrentUICulture);

            // Login dialog
            msgConnectMultiSitesResult = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgConnectMultiSitesResult", CurrentUICulture);

            // Corruption
            strCorruptionTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strCorruptionTitle", CurrentUICulture);
            // msgFileCorrution is filled from the key msgCorruptionResult.
            msgFileCorrution = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgCorruptionResult", CurrentUICulture);

            // Taking the mode item out before adding it back leaves one copy at the end of the
            // menu bar rather than two when the method runs again. This block must stay after the
            // mode strings above are loaded.
            mainMenuMain.MenuItems.Remove(menuItemMsg);
            // WorkMode chooses the text. CSM_LIVE and CSM_SETUP have their own strings, and every
            // other mode falls through to the search texts.
            if (WorkMode == WORK_MODE.CSM_LIVE)
            {
                // Live mode uses the prefixed live text.
                menuItemMsg.Text = strRemoteLiveMode;
            }
            else if (WorkMode == WORK_MODE.CSM_SETUP)
            {
                // Setup mode uses the prefixed setup text.
                menuItemMsg.Text = strRemoteSetupMode;
            }
            else
            {
                // In the remaining modes, searchSource DEFAULT gives the default search text and
                // any other source gives the source search text.
                if (searchSource == SEARCH_SOURCE.DEFAULT)
                    menuItemMsg.Text = strRemoteSearchDefaultMode;
                else
                    menuItemMsg.Text = strRemoteSearchSourceMode;
            }
            // MenuItems.Add appends, so the mode item always ends up as the last top-level entry.
            // The change applies to mainMenuMain even while full screen has detached it from the
            // form.
            mainMenuMain.MenuItems.Add(menuItemMsg);
        }
    }
}
