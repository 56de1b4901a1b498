/*
 * Builds on demand the lists of auxiliary commands for five camera types: 120X, 220X, SD,
 * Panasonic and Bosch. Each entry is an AuxCommand holding an icon alias, a command string, up to
 * two named parameters with integer bounds, and a description. Every list method creates a fresh
 * ArrayList, fills it in a fixed order with texts read from one string table through
 * ResourceHelper.LoadString, keeps it in its own field and returns that same reference. All
 * lookups use CurrentUICulture as it stands when the method runs, so after the culture changes,
 * calling a list method again yields texts in the new language. The list methods do not depend on
 * each other and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using System.Collections;
using GraphicControls.Utils;

namespace GraphicControls.Controls.PELBETRO_Specific.PTZ
{
    // The commands of each camera is defined by MCU
    // The commands of each camera at field may be updated to new one
    // The functionality of each commands may be modifyed
    // This class is used to saving the new commands of T-POD

    /// <summary>
    /// The CommandList Class element, including the AuxiliaryCammand Class element
    /// </summary>
    public class CamCommandList
    {
        /// <summary>
        /// Culture passed to every resource lookup in the list methods. It starts as the invariant
        /// culture rather than the thread's UI culture, so until CurrentUICulture is set, every
        /// lookup asks the table for invariant-culture texts.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = CultureInfo.InvariantCulture;
        /// <summary>
        /// Assembly that holds the string table, read once as each instance is created. Every
        /// LoadString call pairs it with the base name below.
        /// </summary>
        private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        /// <summary>
        /// Base name shared by every LoadString call in the class, so all five lists draw on one
        /// table. A key used by more than one list resolves to one text there: for example, the
        /// aux120 keys are reused by the 220X list, and some auxPana and auxSD keys are reused by
        /// the Bosch list.
        /// </summary>
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.PTZ_Mode.PTZMode";

        /// <summary>
        /// Each of these fields holds the list built by the latest call of the matching
        /// AuxCmdListOf method and is null until that method has run. Inside the class they are
        /// only assigned, filled and returned, never consulted to skip a rebuild.
        /// </summary>
        private ArrayList vctAuxCmd120X;
        private ArrayList vctAuxCmd220X;
        private ArrayList vctAuxCmdSD;
        private ArrayList vctAuxCmdPanasonic;
        private ArrayList vctAuxCmdBosch;

        /// <summary>
        /// Culture used by the list methods when they load texts. Lists returned earlier keep the
        /// texts they were built with; only lists built after a change pick up the new culture.
        /// </summary>
        public System.Globalization.CultureInfo CurrentUICulture
        {
            get
            {
                return cultureInfo;
            }
            // Reads value.Name before doing anything else, so a null value throws a
            // NullReferenceException at that point and the stored culture stays unchanged. Names
            // are compared case-sensitively with invariant rules. Setting en-US over en-US returns
            // at once without calling ApplyCurrentUICulture. Setting fr-FR over en-US stores the
            // new culture and then makes the call.
            set
            {
                // If the culture doesn't change, then we can bail out
                if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
                {
                    return;
                }

                // Save the new culture
                cultureInfo = value;
                // The new culture is stored first, so ApplyCurrentUICulture already sees it
                // through CurrentUICulture.
                ApplyCurrentUICulture();
            }
        }

        public void ApplyCurrentUICulture()
        {
        }

        /// <summary>
        /// The Auxiliary Command List of 120X Camera
        /// </summary>
        /// <returns></returns>
        public ArrayList AuxCmdListOf120X()
        {
            // A new list on each call means a list handed out before is not altered by later
            // calls; the field simply moves to the newest one. Two calls with no culture change in
            // between return two separate lists with equal content.
            vctAuxCmd120X = new ArrayList();

            // One variable is reused for every entry. Add stores a reference to the object just
            // built, so assigning the next new AuxCommand here does not change entries already in
            // the list.
            AuxCommand auxCmdTemp = null;

            // Three-argument form: icon alias, command string and description, with no parameter.
            // The command string is read from the table like every other text, so changing it
            // means editing the resource entry, not this code. Replace swaps the two characters
            // backslash and n for a real newline, so a stored text "First\nSecond" comes out as
            // two lines.
            auxCmdTemp = new AuxCommand(
                "RESET",                                                                                //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Reset_cmd", CurrentUICulture),              //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Reset_desc", CurrentUICulture).Replace("\\n", "\n")      //funcDesc                            
                );
            // Entries go in in call order, so RESET is index 0 of the returned list. Moving or
            // inserting an Add shifts the index of every later entry for any caller that picks
            // entries by position.
            vctAuxCmd120X.Add(auxCmdTemp);

            // Six-argument form: icon alias, command string, one parameter name, that parameter's
            // lowest and highest value, and the description. Here the range 0 to 1 allows exactly
            // two values.
            auxCmdTemp = new AuxCommand(
                "SET_POWER",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPower_cmd", CurrentUICulture),               //cmdStr                          
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPower_pam1", CurrentUICulture),          //param1Name
                0,                                                    //param1Min                                
                1,                                                    //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPower_desc", CurrentUICulture).Replace("\\n", "\n")       //funcDesc                            
                );
            vctAuxCmd120X.Add(auxCmdTemp);

            // The bounds 1 to 255 allow 255 values and leave out 0, unlike the brightness range
            // further down, which starts at 0 and so allows 256.
            auxCmdTemp = new AuxCommand(
                "CHANGE_ID",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ChangeID_cmd", CurrentUICulture),             //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ChangeID_pam1", CurrentUICulture),           //param1Name
                1,                                                    //param1Min                               
                255,                                                  //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ChangeID_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd120X.Add(auxCmdTemp);


            // Another two-value parameter, 0 or 1, built the same way as SET_POWER. Its keys
            // follow the same aux120_Name_suffix pattern: cmd for the command string, pam1 for the
            // parameter name and desc for the description.
            auxCmdTemp = new AuxCommand(
                "MIRROR",                                                                           //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Mirror_cmd", CurrentUICulture),             //cmdStr   
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Mirror_pam1", CurrentUICulture),          //param1Name
                0,                                                    //param1Min                              
                1,                                                   //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Mirror_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd120X.Add(auxCmdTemp);

            // Range 0 to 255 inclusive, 256 values in all: one more than the identifier range
            // above, because 0 is allowed here.
            auxCmdTemp = new AuxCommand(
                "BRIGHTNESS",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Brightness_cmd", CurrentUICulture),              //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Brightness_pam1", CurrentUICulture),           //param1Name
                0,                                                //param1Min                                   
                255,                                                //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Brightness_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd120X.Add(auxCmdTemp);

            auxCmdTemp = new AuxCommand(
                "COLOR_MODE",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ColorMode_cmd", CurrentUICulture),         //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ColorMode_pam1", CurrentUICulture),        //param1Name
                0,                                                  //param1Min                              
                1,                                                  //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ColorMode_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd120X.Add(auxCmdTemp);


            // Range 0 to 15, sixteen values in all.
            auxCmdTemp = new AuxCommand(
                "SHARPNESS",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Sharpness_cmd", CurrentUICulture),         //cmdStr    
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Sharpness_pam1", CurrentUICulture),      //param1Name
                0,                                                  //param1Min                                   
                15,                                                 //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Sharpness_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd120X.Add(auxCmdTemp);

            // Here F_OSD takes a 0-to-1 parameter. The Bosch list uses the same alias with the
            // three-argument form and no parameter, so the alias alone does not fix how many
            // parameters an entry has.
            auxCmdTemp = new AuxCommand(
                "F_OSD",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Fosd_cmd", CurrentUICulture),            //cmdStr 
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Fosd_pam1", CurrentUICulture),          //param1Name
                0,                                                  //param1Min                                 
                1,                                                  //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Fosd_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd120X.Add(auxCmdTemp);

            // Zoom tops out at 120 in this list. The 220X list builds the same alias from separate
            // aux220 keys with a maximum of 220, so a value of 150 lies outside this range but
            // inside that one.
            auxCmdTemp = new AuxCommand(
                "ZOOM",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Zoom_cmd", CurrentUICulture),       //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Zoom_pam1", CurrentUICulture),           //param1Name
                0,                                                //param1Min                               
                120,                                              //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Zoom_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd120X.Add(auxCmdTemp);

            // Preset numbers run from 1 to 64 here. The 220X list uses the same keys and texts but
            // passes 0 as the lowest value, so only the bounds differ between the two.
            auxCmdTemp = new AuxCommand(
                "SET_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPreset_cmd", CurrentUICulture),         //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPreset_pam1", CurrentUICulture),       //param1Name
                1,                                                  //param1Min                                
                64,                                             //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd120X.Add(auxCmdTemp);

            // Uses the same 1-to-64 bounds as SET_PRESET above, so any number accepted for one is
            // accepted for the other.
            auxCmdTemp = new AuxCommand(
                "LOAD_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_LoadPreset_cmd", CurrentUICulture),              //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_LoadPreset_pam1", CurrentUICulture),            //param1Name
                1,                                                 //param1Min                              
                64,                                                //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_LoadPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd120X.Add(auxCmdTemp);

            // Returns the very object now held in vctAuxCmd120X, so a caller that edits the
            // returned list also changes what the field refers to, until the next call replaces
            // it.
            return vctAuxCmd120X;
        }

        /// <summary>
        /// The Auxiliary Command List of 220X Camera
        /// </summary>
        /// <returns></returns>
        public ArrayList AuxCmdListOf220X()
        {
            // Follows the 120X build step by step: the same eleven aliases in the same order,
            // mostly under the same aux120 keys. A text edited under an aux120 key therefore shows
            // up in both lists. The differences are the ZOOM entry and the lower bound of the two
            // preset entries.
            vctAuxCmd220X = new ArrayList();

            AuxCommand auxCmdTemp = null;

            // Three-argument form as in the 120X list: the alias, the command string and a
            // description whose backslash-n pairs become newlines.
            auxCmdTemp = new AuxCommand(
                "RESET",                                                                                //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Reset_cmd", CurrentUICulture),              //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Reset_desc", CurrentUICulture).Replace("\\n", "\n")      //funcDesc             
                );
            vctAuxCmd220X.Add(auxCmdTemp);

            // Same keys and the same 0-to-1 bounds as the 120X SET_POWER entry.
            auxCmdTemp = new AuxCommand(
                "SET_POWER",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPower_cmd", CurrentUICulture),               //cmdStr         
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPower_pam1", CurrentUICulture),          //param1Name
                0,                                                    //param1Min                               
                1,                                                    //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPower_desc", CurrentUICulture).Replace("\\n", "\n")       //funcDesc                            
                );
            vctAuxCmd220X.Add(auxCmdTemp);

            // Identifier range 1 to 255, the same as in the 120X list.
            auxCmdTemp = new AuxCommand(
                "CHANGE_ID",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ChangeID_cmd", CurrentUICulture),             //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ChangeID_pam1", CurrentUICulture),           //param1Name
                1,                                                    //param1Min                               
                255,                                                  //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ChangeID_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd220X.Add(auxCmdTemp);


            auxCmdTemp = new AuxCommand(
                "MIRROR",                                                                           //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Mirror_cmd", CurrentUICulture),             //cmdStr     
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Mirror_pam1", CurrentUICulture),          //param1Name
                0,                                                   //param1Min                               
                1,                                                    //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Mirror_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd220X.Add(auxCmdTemp);

            // Brightness keeps the 0-to-255 range of the 120X list.
            auxCmdTemp = new AuxCommand(
                "BRIGHTNESS",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Brightness_cmd", CurrentUICulture),              //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Brightness_pam1", CurrentUICulture),           //param1Name
                0,                                                //param1Min                                   
                255,                                                //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Brightness_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd220X.Add(auxCmdTemp);

            auxCmdTemp = new AuxCommand(
                "COLOR_MODE",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ColorMode_cmd", CurrentUICulture),         //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ColorMode_pam1", CurrentUICulture),        //param1Name
                0,                                                  //param1Min                              
                1,                                                  //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_ColorMode_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd220X.Add(auxCmdTemp);


            auxCmdTemp = new AuxCommand(
                "SHARPNESS",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Sharpness_cmd", CurrentUICulture),         //cmdStr    
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Sharpness_pam1", CurrentUICulture),      //param1Name
                0,                                                  //param1Min                                   
                15,                                                 //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Sharpness_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd220X.Add(auxCmdTemp);

            auxCmdTemp = new AuxCommand(
                "F_OSD",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Fosd_cmd", CurrentUICulture),            //cmdStr 
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Fosd_pam1", CurrentUICulture),          //param1Name
                0,                                                  //param1Min                                 
                1,                                                  //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_Fosd_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd220X.Add(auxCmdTemp);

            // The only entry in this list read from its own aux220 keys. Its upper bound, 220,
            // replaces the 120 of the 120X zoom entry.
            auxCmdTemp = new AuxCommand(
                "ZOOM",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux220_Zoom_cmd", CurrentUICulture),       //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux220_Zoom_pam1", CurrentUICulture),           //param1Name
                0,                                                //param1Min                               
                220,                                              //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux220_Zoom_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd220X.Add(auxCmdTemp);

            // The lowest value is 0 here, so the range 0 to 64 allows 65 preset numbers, against
            // 64 in the 120X list, which starts at 1.
            auxCmdTemp = new AuxCommand(
                "SET_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPreset_cmd", CurrentUICulture),         //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPreset_pam1", CurrentUICulture),       //param1Name
                0,                                                  //param1Min                                
                64,                                             //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_SetPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd220X.Add(auxCmdTemp);

            // Matches the SET_PRESET entry just above, with the same 0 lower bound.
            auxCmdTemp = new AuxCommand(
                "LOAD_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_LoadPreset_cmd", CurrentUICulture),              //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_LoadPreset_pam1", CurrentUICulture),            //param1Name
                0,                                                 //param1Min                              
                64,                                                //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "aux120_LoadPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmd220X.Add(auxCmdTemp);

            // Hands back the same object now stored in vctAuxCmd220X.
            return vctAuxCmd220X;
        }

        /// <summary>
        /// The Auxiliary Command List of SD
        /// </summary>
        /// <returns></returns>
        public ArrayList AuxCmdListOfSD()
        {
            // Draws on auxSD keys and builds three kinds of entry: the one-parameter form, the
            // three-argument form with no parameter, and a nine-argument form with two parameter
            // slots.
            vctAuxCmdSD = new ArrayList();

            AuxCommand auxCmdTemp = null;
            // Preset numbers here run from 1 to 100, wider than the 1-to-64 range the other lists
            // use for the same alias.
            auxCmdTemp = new AuxCommand(
                "SET_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetPreset_cmd", CurrentUICulture),         //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetPreset_pam1", CurrentUICulture),       //param1Name
                1,                                                  //param1Min                                
                100,                                             //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdSD.Add(auxCmdTemp);

            auxCmdTemp = new AuxCommand(
                "LOAD_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_LoadPreset_cmd", CurrentUICulture),              //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_LoadPreset_pam1", CurrentUICulture),            //param1Name
                1,                                                 //param1Min                              
                100,                                                //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_LoadPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdSD.Add(auxCmdTemp);

            // Three-argument form with no parameter. The Bosch list builds its SET_DEFAULT entry
            // from these same auxSD keys, so the two lists share its texts.
            auxCmdTemp = new AuxCommand(
               "SET_DEFAULT",                                                                           //iconAlias
               ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetDefault_cmd", CurrentUICulture),             //cmdStr 
               ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetDefault_desc", CurrentUICulture)            //funcDesc
               );
            vctAuxCmdSD.Add(auxCmdTemp);

            // Nine-argument form with two parameter slots, each holding a name and its lowest and
            // highest value. The first slot gets a null name and -1 for both bounds. The second
            // gets a name and the range 0 to 255. Every real bound in this class is 0 or higher,
            // so the -1 pair never coincides with one.
            auxCmdTemp = new AuxCommand(
                "R_GAIN",                                                                           //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_RGain_cmd", CurrentUICulture),               //cmdStr 
                null,                                                  //param1Name                               
                -1,                                                    //param1Min                               
                -1,                                                    //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_RGain_pam2", CurrentUICulture),              //param2Name                               
                0,                                                 //param2Min                               
                255,                                                 //param2Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_RGain_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdSD.Add(auxCmdTemp);

            // Same layout as R_GAIN: an empty first slot and a second slot running from 0 to 255.
            auxCmdTemp = new AuxCommand(
               "B_GAIN",                                                                           //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_BGain_cmd", CurrentUICulture),                //cmdStr 
                null,                                                  //param1Name                               
                -1,                                                    //param1Min                               
                -1,                                                    //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_BGain_pam2", CurrentUICulture),              //param2Name                               
                0,                                                 //param2Min                               
                255,                                                 //param2Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_BGain_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdSD.Add(auxCmdTemp);

            // Second slot only, with the range 0 to 1.
            auxCmdTemp = new AuxCommand(
                "AWB_MODE",                                                                           //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_AWBMode_cmd", CurrentUICulture),              //cmdStr 
                null,                                                  //param1Name                               
                -1,                                                    //param1Min                               
                -1,                                                    //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_AWBMode_pam2", CurrentUICulture),               //param2Name                               
                0,                                                 //param2Min                               
                1,                                                 //param2Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_AWBMode_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdSD.Add(auxCmdTemp);

            // Second slot only, with the range 0 to 8, nine values. The Panasonic list uses the
            // same alias with a single 0-to-1 parameter, so bounds belong to each entry, not to
            // the alias.
            auxCmdTemp = new AuxCommand(
                "SET_DIGITAL_ZOOM",                                                                           //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetDigitalZoom_cmd", CurrentUICulture),            //cmdStr 
                null,                                                  //param1Name                               
                -1,                                                    //param1Min                               
                -1,                                                    //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetDigitalZoom_pam2", CurrentUICulture),            //param2Name                               
                0,                                                 //param2Min                               
                8,                                                 //param2Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetDigitalZoom_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdSD.Add(auxCmdTemp);

            // Second slot only, with the range 0 to 15, sixteen values.
            auxCmdTemp = new AuxCommand(
                "SET_SHUTTER",                                                                           //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetShutter_cmd", CurrentUICulture),           //cmdStr 
                null,                                                  //param1Name                               
                -1,                                                    //param1Min                               
                -1,                                                    //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetShutter_pam2", CurrentUICulture),           //param2Name                               
                0,                                                 //param2Min                               
                15,                                                 //param2Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetShutter_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdSD.Add(auxCmdTemp);


            // Both slots are named here: the first runs from 0 to 23 and the second from 0 to 59,
            // so 24 × 60 = 1440 pairs of values are possible.
            auxCmdTemp = new AuxCommand(
                "IR_FILTER_OFF",                                                                           //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_IRFilterOff_cmd", CurrentUICulture),           //cmdStr 
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_IRFilterOff_pam1", CurrentUICulture),          //param1Name                               
                0,                                                         //param1Min                               
                23,                                                        //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_IRFilterOff_pam2", CurrentUICulture),          //param2Name                               
                0,                                                         //param2Min                               
                59,                                                        //param2Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_IRFilterOff_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdSD.Add(auxCmdTemp);

            // Same bounds in both slots as IR_FILTER_OFF, but read from its own auxSD_IRFilterOn
            // keys.
            auxCmdTemp = new AuxCommand(
                "IR_FILTER_ON",                                                                           //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_IRFilterOn_cmd", CurrentUICulture),            //cmdStr 
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_IRFilterOn_pam1", CurrentUICulture),           //param1Name                               
                0,                                                         //param1Min                               
                23,                                                        //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_IRFilterOn_pam2", CurrentUICulture),           //param2Name                               
                0,                                                         //param2Min                               
                59,                                                        //param2Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_IRFilterOn_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdSD.Add(auxCmdTemp);

            // Returns the object now stored in vctAuxCmdSD.
            return vctAuxCmdSD;
        }

        /// <summary>
        /// Built from auxPana keys. The Bosch list reuses the two preset entries' keys, so edits to
        /// those texts show up in both lists.
        /// </summary>
        public ArrayList AuxCmdListOfPanasonic()
        {
            vctAuxCmdPanasonic = new ArrayList();

            AuxCommand auxCmdTemp = null;

            // Preset numbers run from 1 to 64, as in the 120X and Bosch lists.
            auxCmdTemp = new AuxCommand(
                "SET_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_SetPreset_cmd", CurrentUICulture),         //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_SetPreset_pam1", CurrentUICulture),       //param1Name
                1,                                                  //param1Min                                
                64,                                             //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_SetPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdPanasonic.Add(auxCmdTemp);

            auxCmdTemp = new AuxCommand(
                "LOAD_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_LoadPreset_cmd", CurrentUICulture),              //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_LoadPreset_pam1", CurrentUICulture),            //param1Name
                1,                                                 //param1Min                              
                64,                                                //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_LoadPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdPanasonic.Add(auxCmdTemp);

            // The two unlabelled numbers are the parameter's lowest and highest value, in the same
            // position as in the commented entries, so the allowed values are 0 and 1.
            auxCmdTemp = new AuxCommand(
                "DIGITAL_FLIP",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_DigitalFlip_cmd", CurrentUICulture),        //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_DigitalFlip_pam1", CurrentUICulture),      //param1Name
                0,
                1,
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_DigitalFlip_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdPanasonic.Add(auxCmdTemp);


            // Three-argument form: this entry takes no parameter.
            auxCmdTemp = new AuxCommand(
                "HOME_POSITION",                                                                          //iconAlias
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_HomePosition_cmd", CurrentUICulture),       //cmdStr 
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_HomePosition_desc", CurrentUICulture).Replace("\\n", "\n") //funcDesc
                );
            vctAuxCmdPanasonic.Add(auxCmdTemp);


            auxCmdTemp = new AuxCommand(
                "DISPLAY_ID",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_DisplayID_cmd", CurrentUICulture),        //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_DisplayID_pam1", CurrentUICulture),      //param1Name
                0,
                1,
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_DisplayID_desc", CurrentUICulture).Replace("\\n", "\n")
                );

            // Here this alias takes a single 0-to-1 parameter, while the SD list gives it a 0-to-8
            // range in its second slot.
            auxCmdTemp = new AuxCommand(
                "SET_DIGITAL_ZOOM",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_SetDigitalZoom_cmd", CurrentUICulture),      //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_SetDigitalZoom_pam1", CurrentUICulture),      //param1Name
                0,
                1,
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_SetDigitalZoom_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdPanasonic.Add(auxCmdTemp);

            auxCmdTemp = new AuxCommand(
                "GAIN_CONTROL",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_GainControl_cmd", CurrentUICulture),        //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_GainControl_pam1", CurrentUICulture),      //param1Name
                0,
                1,
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_GainControl_desc", CurrentUICulture).Replace("\\n", "\n")
                );

            // One parameter, bounded 0 to 1.
            auxCmdTemp = new AuxCommand(
                "CLEANING",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_Cleaning_cmd", CurrentUICulture),        //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_Cleaning_pam1", CurrentUICulture),      //param1Name
                0,
                1,
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_Cleaning_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdPanasonic.Add(auxCmdTemp);

            return vctAuxCmdPanasonic;
        }

        /// <summary>
        /// Mixes its own auxBosch keys with keys from other lists: the preset pair reads auxPana
        /// keys and SET_DEFAULT reads auxSD keys. Editing those resource texts therefore changes
        /// the Panasonic or SD lists as well.
        /// </summary>
        public ArrayList AuxCmdListOfBosch()
        {
            vctAuxCmdBosch = new ArrayList();

            AuxCommand auxCmdTemp = null;


            // This alias appears with a 0-to-1 parameter in the 120X list, but here it uses the
            // three-argument form and has no parameter.
            auxCmdTemp = new AuxCommand(
                 "F_OSD",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_ShowOSD_cmd", CurrentUICulture),             //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_ShowOSD_desc", CurrentUICulture).Replace("\\n", "\n")      //funcDesc
                );
            vctAuxCmdBosch.Add(auxCmdTemp);

            // One parameter, bounded 0 to 1.
            auxCmdTemp = new AuxCommand(
                "SCAN",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_Scan_cmd", CurrentUICulture),        //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_Scan_pam1", CurrentUICulture),      //param1Name
                0,
                1,
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_Scan_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdBosch.Add(auxCmdTemp);

            // One parameter, bounded 0 to 1, read from its own auxBosch keys.
            auxCmdTemp = new AuxCommand(
                "LOCK_COMMAND",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_LockCMD_cmd", CurrentUICulture),        //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_LockCMD_pam1", CurrentUICulture),      //param1Name
                0,
                1,
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_LockCMD_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdBosch.Add(auxCmdTemp);

            // Reads the auxPana preset keys with the same 1-to-64 bounds as the Panasonic list, so
            // both lists show the same texts and ranges for this entry.
            auxCmdTemp = new AuxCommand(
                "SET_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_SetPreset_cmd", CurrentUICulture),         //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_SetPreset_pam1", CurrentUICulture),       //param1Name
                1,                                                  //param1Min                                
                64,                                             //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_SetPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdBosch.Add(auxCmdTemp);

            auxCmdTemp = new AuxCommand(
                "LOAD_PRESET",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_LoadPreset_cmd", CurrentUICulture),              //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_LoadPreset_pam1", CurrentUICulture),            //param1Name
                1,                                                 //param1Min                              
                64,                                                //param1Max
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxPana_LoadPreset_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdBosch.Add(auxCmdTemp);

            // Built from the same auxSD keys and in the same three-argument form as the SD list's
            // SET_DEFAULT entry.
            auxCmdTemp = new AuxCommand(
               "SET_DEFAULT",                                                                           //iconAlias
               ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetDefault_cmd", CurrentUICulture),             //cmdStr 
               ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxSD_SetDefault_desc", CurrentUICulture)            //funcDesc
               );
            vctAuxCmdBosch.Add(auxCmdTemp);

            // Three-argument form, with no parameter.
            auxCmdTemp = new AuxCommand(
                "SHOW_VER",
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_ShowVER_cmd", CurrentUICulture),        //cmdStr
                ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "auxBosch_ShowVER_desc", CurrentUICulture).Replace("\\n", "\n")
                );
            vctAuxCmdBosch.Add(auxCmdTemp);

            // Returns the object now stored in vctAuxCmdBosch.
            return vctAuxCmdBosch;
        }

        /// <summary>
        /// The constructor does no work. The culture, assembly and table name come from field
        /// initializers, and each list field stays null until its builder runs, so any list method
        /// can be called right after construction.
        /// </summary>
        public CamCommandList()
        {
        }
    }
}
