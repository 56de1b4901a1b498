/*
 * Shows the machine's drives and folders in a tree that loads from disk only when a node is
 * opened, and lets the user pick a folder or a clip file. On Load, TreeViewAllLogicalDrives builds
 * the root nodes and gives each a placeholder child. BeforeExpand then calls ExpandNodeCollection
 * to read the real children. The selection and mouse handlers keep selectedFolder,
 * selRightMouseNode and the path box in step with each other. OK or a double-click checks the
 * chosen path: a media file opens a viewer, and a recording folder is checked for time zone before
 * controlNodeClick is raised. The tree's context menu creates and deletes folders and shows folder
 * properties, and errors go to the message box unless they are suppressed.
 */
using System;
using System.Collections;
using System.IO;
using System.Management;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GraphicControls;
using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Utils;
using GraphicControls.Win32;

namespace GraphicControls.Controls.Misc {
    /// <summary>
    ///  This Control displays details in the form of a Treeview which maps the various HDD's and Logical Drives on the
    ///  current system 
    /// </summary>
    /// <!-- SmartDesignerControlFamily="Dialog" -->
    /// 
    public class FolderBrowserDialog : ParentForm, GlobalizationInterface {
        /// <summary>
        /// Indices into the 16x16 icon strip that CommonConstructorTasks loads into imageListTV.
        /// COUNT is the number of icons, so the valid indices run from 0 to 9.
        /// </summary>
        private enum IMAGELIST {
            FLOPPY      = 0,
            HDD         = 1,
            CDROM       = 2,
            REMOVABLE   = 3,
            NETWORK     = 4,
            FOLDER      = 5,
            I3FORMAT    = 6,
            AVI         = 7,
            RAW         = 8,
            SNAPSHOT    = 9,
            COUNT       = 10
        }

        #region Variables

        // window resource handling
        private System.Globalization.CultureInfo cultureInfo = CultureInfo.InvariantCulture;
        readonly private System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        // only string file name used in this class, not graphic file
        readonly private string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
        /// <summary>
        /// Images are read under the same resource base name that is used for strings.
        /// </summary>
        readonly private string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

        /// <summary>
        /// While true, the general drive listing leaves out C:. It has no effect when
        /// onlyDriveD_and_CD is set.
        /// </summary>
        private bool onServerSide = true;

        private System.Windows.Forms.ContextMenu cxMenuMessages;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;

        /// <summary>
        ///  Where does a user have access to
        /// </summary>
        ///
        private bool isADM;
        /// <summary>
        /// Selects the narrow listing in TreeViewAllLogicalDrives, which shows CD-ROM drives, D: as
        /// the backup root, and any drive that has no WMI entry.
        /// </summary>
        private bool onlyDriveD_and_CD;

        /// <summary>
        /// Control Variables and members
        /// </summary>
        ///
        public System.EventHandler controlNodeClick;
        /// <summary>
        /// One-shot timer: OnMessBxTextChg starts it after tinting the message box, and its Tick
        /// disables it again and restores the normal background 400 ms later.
        /// </summary>
        private System.Windows.Forms.Timer bgChgTimer = new System.Windows.Forms.Timer();
        private System.Drawing.Color saveMessagesBg;
        /// <summary>
        /// When true, handlers skip writing error text to rtMessages. OnCxSuppMess toggles it.
        /// </summary>
        private bool messagesSuppr;

        private System.Windows.Forms.ContextMenu cxMenuTree;
        private System.Windows.Forms.MenuItem meTreeSize;
        private System.Windows.Forms.MenuItem meTreeSelClose;
        private System.Windows.Forms.MenuItem meTreeDelete;
        private System.Windows.Forms.MenuItem meTreeCreateFld;
        /// <summary>
        /// The node the context-menu commands act on. It is set by a left or right mouse press and
        /// by selection, and it is null when the press lands on empty space.
        /// </summary>
        private System.Windows.Forms.TreeNode selRightMouseNode;
        /// <summary>
        /// Maps a two-character device ID such as "C:" to "DeviceID VolumeName ProviderName
        /// Description". Drive icons, tooltips and drive filtering all search this string for text.
        /// </summary>
        private Hashtable hsDrvProps = new Hashtable(20);
        private System.Windows.Forms.Button bnOK;
        /// <summary>
        /// Set only while OnMeTreeCreateNewFolder adds and selects its "New" node, so that
        /// BeforeExpand does not reload the parent and AfterSelect does not report the missing
        /// folder.
        /// </summary>
        private bool createdNewFolderNode;
        /// <summary>
        /// Path selected by SetInitPath when the form loads. The constructors always set it, and
        /// fall back to "C:\".
        /// </summary>
        private string inputInitPath;
        private System.Windows.Forms.MenuItem meTreeOpenFld;
        /// <summary>
        /// Tells OnClosing to set DialogResult.OK when the dialog is closed through the "Select
        /// Folder and OK" menu item.
        /// </summary>
        private bool selectAndOKviaMenu;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private bool suppressDeleteFolderMenu;
        private bool suppressExpandAllMenu;
        /// <summary>
        /// Defaults to true, which keeps drive tooltips off: TreeViewAllLogicalDrives deactivates
        /// the tooltip and OnMoMove returns at once.
        /// </summary>
        private bool treeviewerSuppressDriveProps = true;
        private bool treeviewerSuppressPersonalFolder;
        private bool treeviewerSpecialFolder;
        private bool treeviewerSystemFolder;
        private System.Windows.Forms.ToolTip toolTipTV;
        /// <summary>
        /// Full path of the chosen node. A drive root reads "C:" here until OnBnOK or the menu
        /// command adds the trailing backslash.
        /// </summary>
        private string selectedFolder = String.Empty;
        private int treeviewerWMITimeout = 9;
        private bool isRemote;
        /// <summary>
        /// Set by OnTVAfterSelect when the selected folder's subfolders can't be listed.
        /// OnPopupCxMenuTree then disables every command except select-and-OK.
        /// </summary>
        private bool noAccessRights;

        //info out of resource ...
        private string strInvalidFolderNameMsg = string.Empty;
        private string strInvalidFolderNameMsgTitle = string.Empty;
        private string strNoTreeNodeMsg = string.Empty;
        private string strNoTreeNodeMsgTitle = string.Empty;
        private string strDeleteConfirmationMsg = string.Empty;
        private string strDeleteConfirmationMsgTitle = string.Empty;
        private string strAttributChangeConfirmMsg = string.Empty;
        private string strAttributChangeConfirmMsgTitle = string.Empty;
        // new timeZone switch
        private string strTimeZoneInfoNotMatchMsg = string.Empty;
        private string strTimeZoneInfoNotMatchMsgRemote = string.Empty;
        private string strTimeZoneInfoNotMatchMsgTitle = string.Empty;
        private string strBadBackupClipMsg = string.Empty;
        private string strBadBackupClipMsgTitle = string.Empty;

        // only for Digital DVR ...
        private System.Windows.Forms.TextBox tbFullPath;

        // only for Digital DVR ...
        private GraphicControls.Controls.Buttons.Button buttonReturnSearchDefault;

        #endregion

        #region Windows Form stuff
        /// <summary>
        /// Windows Form stuff
        /// </summary>
        ///
        private System.Windows.Forms.TreeView tvFolderBrw;
        private System.Windows.Forms.Button bnClose;
        private System.Windows.Forms.RichTextBox rtMessages;
        private System.Windows.Forms.Label lbMessages;

        private System.Windows.Forms.ImageList oldimageListTV;
        /// <summary>
        /// The designer creates this list empty; CommonConstructorTasks replaces it with the icon
        /// strip, which IMAGELIST indexes.
        /// </summary>
        private System.Windows.Forms.ImageList imageListTV;

        /// <summary>
        /// Receives the player path plus the quoted clip path in OnBnOK before it is started.
        /// </summary>
        private ExtApplication windowsMediaApp;
        private string windowsMediaPath = String.Empty;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors
        /// <summary>
        /// Control Constructor
        /// </summary>
        ///

        public FolderBrowserDialog() {
            // Without a start path the dialog opens on "C:\". SetInitPath selects nothing if C: is
            // not listed.
            CommonConstructorTasks();
            this.Text = "Browse for Folder";

            inputInitPath = "C:\\";
        }

        public FolderBrowserDialog(string title) {
            CommonConstructorTasks();
            this.Text = title;

            inputInitPath = "C:\\";
        }

        /// <summary>
        /// Only the first two characters of startPath are checked: "E:\Clips\Cam1" is tested as
        /// "E:\", and if that root exists the whole path is kept for SetInitPath; otherwise "C:\"
        /// is used.
        /// </summary>
        public FolderBrowserDialog(string title, string startPath) {
            CommonConstructorTasks();
            this.Text = title;

            if (startPath.Length >= 2) {
                string beginLetterD = startPath.Substring(0, 2)+"\\";
                if (System.IO.Directory.Exists(beginLetterD)) {
                    inputInitPath = startPath;
                } else {
                    inputInitPath = "C:\\";
                }
            } else {
                inputInitPath = "C:\\";
            }
        }

        /// <summary>
        /// Some common tasks done in both Contructors
        /// </summary>
        /// 
        private void CommonConstructorTasks() {
            // Must run first, because it creates the tree and buttons that the following lines
            // configure.
            InitializeComponent();
            Icon = ResourceHelper.LoadIcon(Resources.ResourcesInterface.Assembly, MainForm.strAppIconsInResource);

            bgChgTimer.Interval = 400;
            bgChgTimer.Tick += new System.EventHandler(this.bgChgTimer_Tick);
            // Replaces the designer image list with the 16x16 strip from resources, so every node
            // ImageIndex refers to this strip.
            imageListTV = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.TreeMode.BakupFolderIcons.png", new Size(16, 16));
            this.tvFolderBrw.ImageList = imageListTV;

            // try to read the path to Windows Media player replacement in the registry
                // Player.Path    REG_SZ      C:\Program Files\Windows Media Player\wmplayer.exe
            // for XP: SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\wmplayer.exe
            Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.LocalMachine;
            string regMedKey = "SOFTWARE\\Microsoft\\Multimedia\\MPlayer2";
            Microsoft.Win32.RegistryKey key = hklm.OpenSubKey(regMedKey, false);
            if (key != null) {
                // use the replacement player
                windowsMediaPath = (string)key.GetValue( "Player.Path" );
                key.Close();
                hklm.Close();
            } else {
                regMedKey = "SOFTWARE\\Microsoft\\Multimedia\\WMPlayer";
                key = hklm.OpenSubKey(regMedKey, false);
                if (key != null) {
                    // use the winme player
                    windowsMediaPath = (string)key.GetValue( "Player.Path" );
                    key.Close();
                    hklm.Close();
                }
            }

            // crate the windows media app and run w/ speciell parameters
            windowsMediaApp = new ExtApplication(@"mplayer2.exe", "Media Player 2", "Windows Media Player");
        }
        #endregion

        /// <summary>
        /// Reloads button images and strings for CurrentUICulture. It runs only from the
        /// CurrentUICulture setter when the culture name changes, so until then the message fields
        /// keep their initial values.
        /// </summary>
        public void ApplyCurrentUICulture() {
            buttonReturnSearchDefault.NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "CloseBackupViewer1.png", this.CurrentUICulture);
            buttonReturnSearchDefault.OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "CloseBackupViewer2.png", this.CurrentUICulture);
            buttonReturnSearchDefault.PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "CloseBackupViewer3.png", this.CurrentUICulture);
            buttonReturnSearchDefault.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "CloseBackupViewer4.png", this.CurrentUICulture);

            // The window title and bnClose both get the select-folder text here, and the next line
            // then replaces bnClose's text with the cancel text.
            this.Text = bnClose.Text = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelSelectFolder", this.CurrentUICulture);
            bnClose.Text = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonCancel", this.CurrentUICulture);

            // all of the top messages (opening source path, etc.)
            strInvalidFolderNameMsg = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgInvalidFolderName", this.CurrentUICulture);
            strInvalidFolderNameMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgInvalidFolderNameTitle", this.CurrentUICulture);
            bnOK.Text = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strOK", this.CurrentUICulture);

            // new timeZone switch
            strTimeZoneInfoNotMatchMsg = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgTimeZoneInfoNotMatch", this.CurrentUICulture);
            strTimeZoneInfoNotMatchMsgRemote = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgTimeZoneInfoNotMatchRemote", this.CurrentUICulture);
            strTimeZoneInfoNotMatchMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgTimeZoneInfoNotMatchTitle", this.CurrentUICulture);
            strBadBackupClipMsg = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgBadBackupClip", this.CurrentUICulture);
            strBadBackupClipMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgBadBackupClipTitle", this.CurrentUICulture);
        }

        /// <summary>
        /// Walks down from the matching root one path segment at a time. Each node is expanded so
        /// that BeforeExpand fills its children, and the deepest node whose text matches
        /// case-insensitively is selected. Segments start after the path of the matching root, so
        /// "D:\Clips\Cam1" gives "Clips" and then "Cam1".
        /// </summary>
        private void SetInitPath(string initPath) {
            // Da kommt ein voller Pfad
                // Bsp: C:\Programme\Eigene Dateien
            TreeNode selNode = new TreeNode("leer");

            // "c:"
            string drive = initPath.Substring(0, 2);
            // Finds the root whose path is the drive, such as "C:". For D:, the backup root also
            // counts, because that root is titled with a full path and not with "D:".
            for (int cp = 0; cp < tvFolderBrw.Nodes.Count; cp++) {
                if ( String.Compare(tvFolderBrw.Nodes[cp].FullPath, drive, true) == 0 ||
                     ( String.Compare(drive, "D:", true) == 0 && tvFolderBrw.Nodes[cp].Text == @"D:\i3dvr Backup" ) ) {
                    selNode = tvFolderBrw.Nodes[cp];
                    break;
                }
            }
            // Wenns ein Drive ist
            if (selNode.Text != "leer") {
                // fange right 3 chars ab
                int nextSlash = 3;
                // Segments normally start at index 3, just after "C:\". When the path continues
                // below a root whose own path is longer, scanning starts after that root's path
                // and its separator.
                if (initPath.Length > selNode.FullPath.Length && String.Compare(initPath, 0, selNode.FullPath + "\\", 0, selNode.FullPath.Length + 1, true) == 0)
                    nextSlash = selNode.FullPath.Length + 1;
                int foundSlash;
                int lenString;
                bool loopCntrl = true;
                lenString = initPath.Length;
                string subPath;
                // Each pass takes one segment. If no child matches it, loopCntrl ends the walk and
                // the deepest match so far stays selected. A node with no children leaves
                // loopCntrl as it was, so the next segment is tried against that same node.
                while (nextSlash < lenString && loopCntrl != false) {
                    foundSlash = initPath.IndexOf('\\', nextSlash);
					if (foundSlash == -1) {
					    subPath = initPath.Substring(nextSlash);
						nextSlash = lenString;
                    } else {
                        subPath = initPath.Substring(nextSlash, foundSlash-nextSlash);
                        nextSlash = foundSlash + 1;
                    }

                    // Expanding fires BeforeExpand, which loads the children from disk before they
                    // are searched.
                    selNode.Expand();
                    for (int cp = 0; cp < selNode.Nodes.Count; cp++) {
                        if ( String.Compare(subPath, selNode.Nodes[cp].Text, true) == 0 ) {
                            selNode = selNode.Nodes[cp];
                            loopCntrl = true;
                            // nur ne Ebene tiefer!!!
                            break;
                        } else
                            loopCntrl = false;
                    }
                } // while
                // For "C:\" the loop never runs because index 3 equals the length, so the drive
                // root itself is selected.
                tvFolderBrw.SelectedNode = selNode;
            } // selNode=Drive
		}

        /// <summary>
        /// Restarting an already running timer only keeps it enabled; the 400 ms reset comes from
        /// bgChgTimer_Tick.
        /// </summary>
        private void StartBgTimer() {
            bgChgTimer.Enabled = true;
        }

        /// <summary>
        /// This method displays all the Available logical Drives within the System, as well as the relavent HDD's
        /// </summary>
        /// 
        private void TreeViewAllLogicalDrives() {
            // Rebuilds every root node from scratch. Each root gets a "dummy" child so that it
            // shows an expand sign, and BeforeExpand replaces that child with real folders.
            // Because the tree is sorted unless IsADM is set, the order of the nodes follows their
            // text and not the order in which they are added.
            string theFolder;
            TreeNode tn;

            try {
                string[] drives = Directory.GetLogicalDrives();
                if (this.treeviewerSuppressDriveProps == true)
                    this.toolTipTV.Active = false;

                // Redrawing is held from here until EndUpdate after the extra folders are added,
                // so the tree is not repainted once for every root.
                tvFolderBrw.BeginUpdate();
                tvFolderBrw.Nodes.Clear();

                // Drive properties must be loaded before the filters below and before
                // SetDriveImage read hsDrvProps.
                GetDriveProps();

                //Enumerate through all the drives
                string drv;
                TreeNode tmp;
                string myPath;
                string subPathCD;
                // Narrow mode keeps CD-ROM drives, turns D: into the backup root, and keeps any
                // drive whose properties are unknown. Other fixed disks are dropped.
                if (this.onlyDriveD_and_CD) {
                    string drvPur = string.Empty;
                    foreach (string drive in drives) {
                        //Create a root node
                        drvPur = drive.Substring(0, 2);
                        if (hsDrvProps.ContainsKey(drvPur)) {
                            // Every entry starts with its device ID, so a match always sits past
                            // index 0 and "<= 0" means the text is absent. For example, "E: Data
                            // Local Fixed Disk" is neither a CD nor D:, so E: is skipped.
                            if ( ((string)(hsDrvProps[drvPur])).IndexOf("Local Fixed Disk") <=0 &&
                                 ((string)(hsDrvProps[drvPur])).IndexOf("CD-ROM Disc")        <=0 )
                                continue;
                            if ( ((string)(hsDrvProps[drvPur])).IndexOf("Local Fixed Disk") > 0 &&
                                  drvPur != "D:" )
                                continue;
                        }
                        if (drvPur == "D:") {
                            subPathCD = @"D:\i3dvr Backup";
                            if (subPathCD != "") {
                                // A failure to create the backup folder is ignored, and its root
                                // node is still added.
                                try {
                                    if (!System.IO.Directory.Exists(subPathCD))
                                        System.IO.Directory.CreateDirectory(subPathCD); 
                                } catch (System.Exception) {}
                                tmp = new TreeNode(subPathCD);
                                tvFolderBrw.Nodes.Add(tmp);
                                tmp.Tag = "I3PRO Backup Folder";
                                tmp.Nodes.Add("dummy");
                            }
                        } else {
                            drv = drive;
                            myPath = @"\";
                            // Here only the backslash is trimmed, so "E:\" becomes "E:", which
                            // matches the hsDrvProps keys and the roots that SetInitPath compares
                            // against.
                            drv = drive.TrimEnd(myPath.ToCharArray());

                            tmp = new TreeNode(drv);
                            tvFolderBrw.Nodes.Add(tmp);
                            tmp.Nodes.Add("dummy");
                        }
                    }
                } else {
                    // General mode: A: is never shown, C: is shown only off the server side, D: is
                    // either a CD root or the backup root, and every other drive is added as it
                    // is.
                    foreach (string drive in drives) {
                        //Create a root node
                        drv = drive;
                        // The root's trailing separator goes, "C:\" becoming "C:"; a root with no
                        // drive letter, "/", becomes the empty name, so that its folders' paths
                        // read "\tmp" as "C:\tmp" does ("/\tmp" is no path). A bare root, "C:" or
                        // the empty name, is made whole ("C:\", "\") before it is read.
                        myPath = @"\/";
                        drv = drive.TrimEnd(myPath.ToCharArray());

                        switch (drv) {
                            case "A:" :
                                continue;
                            case "C:":
                                // dont't show C: drive ... i3 svr-side only ...
                                if (this.OnServerSide)
                                    continue;
                                tmp = new TreeNode(drv);
                                tvFolderBrw.Nodes.Add(tmp);
                                tmp.Nodes.Add("dummy");
                                continue;
                            case "D:":
                                // D: is shown as a plain drive only when WMI reports it as a
                                // CD-ROM. Otherwise it is replaced by the backup root, which is
                                // created on disk if it is missing.
                                if (this.hsDrvProps.ContainsKey(drv)) {
                                    if (((string)(hsDrvProps[drv])).IndexOf("CD-ROM Disc") > 0) {
                                        tmp = new TreeNode(drv);
                                        tvFolderBrw.Nodes.Add(tmp);
                                        tmp.Nodes.Add("dummy");
                                        continue;
                                    }
                                }
                                subPathCD = @"D:\i3dvr Backup";
                                if (subPathCD != "") {
                                    try {
                                        if (!System.IO.Directory.Exists(subPathCD))
                                            System.IO.Directory.CreateDirectory(subPathCD);
                                    } catch (System.Exception) {}
                                    tmp = new TreeNode(subPathCD);
                                    tvFolderBrw.Nodes.Add(tmp);
                                    tmp.Tag = "I3PRO Backup Folder";
                                    tmp.Nodes.Add("dummy");
                                }
                                continue;
                            default:
                                break;
                        }
                        tmp = new TreeNode(drv);
                        tvFolderBrw.Nodes.Add(tmp);
                        tmp.Nodes.Add("dummy");
                    }
                }
            }
            catch (Exception ex) {
                if (messagesSuppr == false) 
                    rtMessages.Text += ex.Message;
            }
            // Runs after the try block, so drive icons are still set for any roots added before an
            // exception.
            SetDriveImage();

            /// Begin of extra Treeview entries
            {
                // PersonalFolder
                if (!this.treeviewerSuppressPersonalFolder) {
                    // Special folders are added as roots titled with their full path, such as
                    // "C:\Users\x\Documents". Their Tag supplies the tooltip text in OnMoMove,
                    // since hsDrvProps has no entry for them. An empty path from GetFolderPath
                    // adds no node.
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Repository for documents, My Documents";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Templates );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Common Document Templates";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Favorites );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Repository for the user's favorite items";
                        tn.Nodes.Add("dummy");
                    }
                }

                // SpecialFolder
                if (this.treeviewerSpecialFolder) {
                    // Optional roots, added only when TreeViewerSpecialFolder is set.
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.SendTo );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Send To menu items";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Programs );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "User's program groups";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.LocalApplicationData );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Repository for application-specific data used by current, non-roaming user";
                        tn.Nodes.Add("dummy");
                    }
                }

                // SystemFolder
                if (this.treeviewerSystemFolder) {
                    // Optional system-folder roots, added only when TreeViewerSystemFolder is set.
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.System );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "System directory";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.CommonProgramFiles );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Components shared across applications";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Cookies );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Repository for Internet cookies";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.DesktopDirectory );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Used to physically store file objects on the desktop";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.History );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Repository for Internet history items";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.InternetCache );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Repository for temporary Internet files";
                        tn.Nodes.Add("dummy");
                    }
                    theFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.ProgramFiles );
                    if (theFolder != "") {
                        tn = new TreeNode(theFolder);
                        tvFolderBrw.Nodes.Add(tn);
                        tn.Tag = "Program files directory";
                        tn.Nodes.Add("dummy");
                    }
                }

                // Ends the update batch that was opened inside the try block above.
                tvFolderBrw.EndUpdate();
            }
            /// End of extra Treeview entries
        }

        /// <summary>
        /// This method looks at the properties of the logical drives displayed and sets an image icon
        /// for a floppy drive, CD-ROM, HDD, Network drive, Removeable Drive
        /// </summary>
        /// 
        private void SetDriveImage() {
            // Picks each root's icon from the first matching description in its hsDrvProps entry,
            // checked in the order fixed disk, CD-ROM, removable, network, floppy. Roots without
            // an entry, such as the special folders, get no icon index here.
            int cnt = tvFolderBrw.Nodes.Count;
            for (int i = 0; i < cnt; i++) {
                // The backup root has no hsDrvProps entry, because its text is a path rather than
                // a device ID, so it gets the folder icon directly.
                if (tvFolderBrw.Nodes[i].Text == @"D:\i3dvr Backup") {
                    tvFolderBrw.Nodes[i].ImageIndex = (int)IMAGELIST.FOLDER;
                    tvFolderBrw.Nodes[i].SelectedImageIndex = (int)IMAGELIST.FOLDER;
                } else {
                    if(hsDrvProps[tvFolderBrw.Nodes[i].Text] != null) {
                        if(((string)hsDrvProps[tvFolderBrw.Nodes[i].Text]).IndexOf("Local Fixed Disk") > 0) {
                            tvFolderBrw.Nodes[i].ImageIndex = (int)IMAGELIST.HDD;
                            tvFolderBrw.Nodes[i].SelectedImageIndex = (int)IMAGELIST.HDD;
                        }
                        else if(((string)hsDrvProps[tvFolderBrw.Nodes[i].Text]).IndexOf("CD-ROM Disc") > 0) {
                            tvFolderBrw.Nodes[i].ImageIndex = (int)IMAGELIST.CDROM;
                            tvFolderBrw.Nodes[i].SelectedImageIndex = (int)IMAGELIST.CDROM;
                        }
                        else if(((string)hsDrvProps[tvFolderBrw.Nodes[i].Text]).IndexOf("Removable Disk") > 0) {
                            tvFolderBrw.Nodes[i].ImageIndex = (int)IMAGELIST.REMOVABLE;
                            tvFolderBrw.Nodes[i].SelectedImageIndex = (int)IMAGELIST.REMOVABLE;
                        }
                        else if(((string)hsDrvProps[tvFolderBrw.Nodes[i].Text]).IndexOf("Network Connection") > 0) {
                            tvFolderBrw.Nodes[i].ImageIndex = (int)IMAGELIST.NETWORK;
                            tvFolderBrw.Nodes[i].SelectedImageIndex = (int)IMAGELIST.NETWORK;
                        }
                        else if(((string)hsDrvProps[tvFolderBrw.Nodes[i].Text]).IndexOf("Floppy Drive") > 0) {
                            tvFolderBrw.Nodes[i].ImageIndex = (int)IMAGELIST.FLOPPY;
                            tvFolderBrw.Nodes[i].SelectedImageIndex = (int)IMAGELIST.FLOPPY;
                        }
                     }
                 }
            }
        }

        /// <summary>
        /// Method goes through the logical drives, and extracts the DeviceID to get the drive letter of the drive (This is to
        /// identify the drive that is selected from the Treeview) and extratcts further properties like : VolumeName(give of the
        /// drive e.g. Cdrom, etc.)/ ProviderName (Abbreviation of the Provider pertianing to the Drive like CDRMAKER for a CD drive
        /// Each Device/ Drive Digit is added to a hashtable  
        /// </summary>
        /// 
        private void GetDriveProps() {
            // Fills hsDrvProps through WMI, one query per logical drive. A drive whose query
            // throws is skipped by the empty catch.
            string[] drives = Directory.GetLogicalDrives();
            object tmpo;
            string key, val;

            for(int i = 0; i < drives.Length; i++) {
                try {
                    // The WMI object path selects one Win32_LogicalDisk by its two-character device
                    // ID, e.g. "D:" taken from "D:\" (a root with no drive letter, "/", has none:
                    // it gets no entry, as a drive whose query fails).
                    string winMgtString = "Win32_LogicalDisk.DeviceId='" + drives[i].Substring(0, 2) + "'";

                    // Get() performs the WMI query. A missing device or a drive that isn't ready
                    // throws, which skips this drive only.
                    ManagementObject disk = new ManagementObject(winMgtString);
                    disk.Get();
                    tmpo = disk["DeviceID"];
                    // A null DeviceID leaves the loop, so later drives get no entry during this
                    // call.
                    if (tmpo != null) {
                        val = tmpo.ToString();
                        key = tmpo.ToString();
                    }
                    else
                        break;
                    // Each property that is present is appended after a space. For example, "D:"
                    // with volume "Backup", no provider and description "Local Fixed Disk" gives
                    // "D: Backup Local Fixed Disk".
                    tmpo = disk["VolumeName"];
                    if (tmpo != null) 
                        val += " " + tmpo.ToString();

                    tmpo = disk["ProviderName"];
                    if (tmpo != null) 
                        val += " " + tmpo.ToString();
                    tmpo = disk["Description"];
                    if (tmpo != null) 
                        val += " " + tmpo.ToString();
        			// Add throws on a key that already exists, which the catch absorbs, so on a
        			// later rebuild any earlier entry for a drive stays as it was.
        			hsDrvProps.Add(key, val);
                }
                catch {
                }
            }
        }

        /// <summary>
        /// Method uses the Directories and FileInfo objects to recurse down the directory on demand when a user expands any
        /// Directory
        /// </summary>
        /// 
        private ArrayList Get1LevelSubFolders(string parent) {
            // Returns the names, not the paths, of the non-hidden folders directly under parent.
            ArrayList arr = new ArrayList();

            // A folder that no longer exists yields an empty list. A read error is reported and
            // also yields an empty list.
                // Win98?: Must be drive w/o path to get DirectoryInfo to work
            if (parent.IndexOf(':') == parent.Length-1) 
                parent += "\\";
            if (!System.IO.Directory.Exists(parent))
                return arr;

            try {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(parent);
                // Lists one level only; nothing is read recursively here.
                System.IO.DirectoryInfo [] diArr = di.GetDirectories();

                foreach (System.IO.DirectoryInfo dri in diArr) {
                    // Hide hidden folders for the treeview-Browser ...
                    if ((dri.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                        arr.Add(dri.Name);
                }
            }
            catch (Exception ex) {
                if (messagesSuppr == false){
                    rtMessages.Text += "\n";
                    rtMessages.Text += ex.Message;
                }
            }
            return arr;
        }

        private ArrayList Get1LevelFilesBelongToFolder(string parent) {
            // Returns names of .avi, .jpg and .bmp files (case-insensitive) directly under parent,
            // and only when IsADM is set; otherwise the list is always empty.
            ArrayList arr = new ArrayList();

                // Win98?: Must be drive w/o path to get DirectoryInfo to work
            if (parent.IndexOf(':') == parent.Length-1) 
                parent += "\\";
            if (!System.IO.Directory.Exists(parent))
                return arr;

            // A drive given as "C:" becomes "C:\" above, because ':' is then the last character.
            // For "C:\Data" the colon sits at index 1, so nothing is added.
            try {
                // only avi and jpg auf dem RxS (ADM) Laufwerk
                if (isADM) {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(parent);
                    System.IO.FileInfo [] fi = di.GetFiles();
                    foreach (System.IO.FileInfo fri in fi) {
                        if ( String.Compare(System.IO.Path.GetExtension(fri.Name), ".avi", true) == 0 || 
                             String.Compare(System.IO.Path.GetExtension(fri.Name), ".jpg", true) == 0 ||
                             String.Compare(System.IO.Path.GetExtension(fri.Name), ".bmp", true) == 0
                            ) 
                            arr.Add(fri.Name);
                    }
                }
            }
            catch (Exception ex) {
                if (messagesSuppr == false){
                    rtMessages.Text += "\n";
                    rtMessages.Text += ex.Message;
                }
            }
            return arr;
        }


        /// <summary>
        /// This method, now takes the subFolders of a certain TreeNode and adds them as childNodes to that particular TreeNode
        /// </summary>
        /// <param name="expNode"></param>
        private void ExpandNodeCollection(TreeNode expNode) {
            // Replaces a node's children with its current subfolders and, in ADM mode, its media
            // files. Each ordinary subfolder also gets its own children loaded, so that it shows
            // an expand sign; those grandchildren are replaced when that subfolder is expanded in
            // turn.
            ArrayList arr = new ArrayList();
            ArrayList fileArr = new ArrayList();

            ArrayList arrChild = new ArrayList();
            ArrayList fileArrChild = new ArrayList();

            // The wait cursor and BeginUpdate cover all the disk reads below; both are reset at
            // the end of the method.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            tvFolderBrw.BeginUpdate();
            // muss gelöscht werden!!! (Nach dem Kollabieren immer noch da ...)
            if (expNode.Nodes.Count != 0) {
                expNode.Nodes.Clear();
            }
            string theFolder = expNode.FullPath;
            arr.Clear();
            // FullPath is the path built from node texts, e.g. root "E:" with child "Clips" gives
            // "E:\Clips", which Get1LevelSubFolders completes for bare drives.
            arr = Get1LevelSubFolders( theFolder );
            fileArr = Get1LevelFilesBelongToFolder( theFolder );
            foreach ( string fold in arr ) {
                string subFolder;
                TreeNode tnSub = new TreeNode(fold);
                bool isRecordFolder = false;
                string folderExt = System.IO.Path.GetExtension( fold );
                // A folder ending in ".i3d" (any case) is a record folder: it gets the record icon
                // and no children, so it appears as a leaf that cannot be expanded.
                if (String.Compare(folderExt, ".i3d", true) == 0) {
                    tnSub.ImageIndex = (int)IMAGELIST.I3FORMAT;
                    tnSub.SelectedImageIndex = (int)IMAGELIST.I3FORMAT;
                    isRecordFolder = true;
                } else {
                    tnSub.ImageIndex = (int)IMAGELIST.FOLDER;
                    tnSub.SelectedImageIndex = (int)IMAGELIST.FOLDER;
                }
                expNode.Nodes.Add( tnSub );

                // Look-ahead loading for an ordinary subfolder. Its children carry no icon index
                // of their own until the subfolder is expanded and ExpandNodeCollection rebuilds
                // them.
                if (!isRecordFolder) {
                    subFolder = tnSub.FullPath;
                    arrChild.Clear();
                    arrChild = Get1LevelSubFolders( subFolder );
                    foreach (string folder in arrChild ) {
                        TreeNode tnSubChild = new TreeNode(folder);
                        tnSub.Nodes.Add( tnSubChild );
                    }

                    fileArrChild = Get1LevelFilesBelongToFolder( subFolder );
                    foreach ( string file in fileArrChild ) {
                        TreeNode tnSubChild = new TreeNode(file);
                        tnSub.Nodes.Add( tnSubChild );
                    }
                }
            }
            // Files are added after all folders, each with the AVI or snapshot icon. The switch
            // matches lower-cased extensions, so any other file is left out.
            foreach ( string file in fileArr ) {
                TreeNode tnSub = new TreeNode(file);
                string ext = System.IO.Path.GetExtension( file );
                ext = ext.ToLower();
                switch (ext) {
                    case ".avi":
                    case ".jpg":
                    case ".bmp":
                        if (String.Compare(ext, ".avi", true) == 0) {
                            tnSub.ImageIndex = (int)IMAGELIST.AVI;
                            tnSub.SelectedImageIndex = (int)IMAGELIST.AVI;
                        } else if (String.Compare(ext, ".jpg", true) == 0 || 
                                   String.Compare(ext, ".bmp", true) == 0 ) {
                            tnSub.ImageIndex = (int)IMAGELIST.SNAPSHOT;
                            tnSub.SelectedImageIndex = (int)IMAGELIST.SNAPSHOT;
                        }
                        expNode.Nodes.Add( tnSub );
                        break;
                    default:
                        break;
                }
            }

            tvFolderBrw.EndUpdate();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        //Relevant Methods and Event Handlers to the Main Dialog Box & Various other Controls Begin here

        protected override void Dispose(bool disposing) {
            // Releases the components container, which holds the image lists and the tooltip,
            // before the base form disposes itself.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Tree loading is wired to BeforeExpand, selection tracking to
        /// AfterSelect and MouseDown, and new-folder naming to AfterLabelEdit. The positions of the
        /// tree menu items (select-and-OK 0, open 1, collapse 2, create 3, delete 4, properties 5,
        /// expand all 6) and of the message menu items (copy 0, clear 1, suppress 2) are relied on
        /// by the Popup handlers.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderBrowserDialog));
            this.tvFolderBrw = new System.Windows.Forms.TreeView();
            this.imageListTV = new System.Windows.Forms.ImageList(this.components);
            this.oldimageListTV = new System.Windows.Forms.ImageList(this.components);
            this.cxMenuTree = new System.Windows.Forms.ContextMenu();
            this.meTreeSelClose = new System.Windows.Forms.MenuItem();
            this.meTreeOpenFld = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.meTreeCreateFld = new System.Windows.Forms.MenuItem();
            this.meTreeDelete = new System.Windows.Forms.MenuItem();
            this.meTreeSize = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.bnClose = new System.Windows.Forms.Button();
            this.rtMessages = new System.Windows.Forms.RichTextBox();
            this.cxMenuMessages = new System.Windows.Forms.ContextMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.lbMessages = new System.Windows.Forms.Label();
            this.bnOK = new System.Windows.Forms.Button();
            this.toolTipTV = new System.Windows.Forms.ToolTip(this.components);
            this.tbFullPath = new System.Windows.Forms.TextBox();
            this.buttonReturnSearchDefault = new GraphicControls.Controls.Buttons.Button();
            this.SuspendLayout();
            // 
            // tvFolderBrw
            // 
            this.tvFolderBrw.BackColor = System.Drawing.SystemColors.Window;
            this.tvFolderBrw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvFolderBrw.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvFolderBrw.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tvFolderBrw.ImageList = this.imageListTV;
            this.tvFolderBrw.Indent = 20;
            this.tvFolderBrw.ItemHeight = 16;
            this.tvFolderBrw.Location = new System.Drawing.Point(0, 0);
            this.tvFolderBrw.Name = "tvFolderBrw";
            this.tvFolderBrw.Size = new System.Drawing.Size(264, 272);
            this.tvFolderBrw.Sorted = true;
            this.tvFolderBrw.TabIndex = 0;
            this.tvFolderBrw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMoDown);
            this.tvFolderBrw.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.OnTVAfterExpand);
            this.tvFolderBrw.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.OnTVAfterCollapse);
            this.tvFolderBrw.DoubleClick += new System.EventHandler(this.tvFolderBrw_DoubleClick);
            this.tvFolderBrw.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTVAfterSelect);
            this.tvFolderBrw.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnTVAfterLabelEdit);
            this.tvFolderBrw.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTVBeforeExpand);
            this.tvFolderBrw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMoMove);

            // 
            // imageListTV
            // 
            this.imageListTV.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageListTV.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTV.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // oldimageListTV
            // 
            this.oldimageListTV.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.oldimageListTV.ImageSize = new System.Drawing.Size(16, 16);
            this.oldimageListTV.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("oldimageListTV.ImageStream")));
            this.oldimageListTV.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cxMenuTree
            // 
            this.cxMenuTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.meTreeSelClose,
                                                                                       this.meTreeOpenFld,
                                                                                       this.menuItem4,
                                                                                       this.meTreeCreateFld,
                                                                                       this.meTreeDelete,
                                                                                       this.meTreeSize,
                                                                                       this.menuItem5});
            this.cxMenuTree.Popup += new System.EventHandler(this.OnPopupCxMenuTree);
            // 
            // meTreeSelClose
            // 
            this.meTreeSelClose.Index = 0;
            this.meTreeSelClose.Text = "Select &Folder and OK";
            this.meTreeSelClose.Click += new System.EventHandler(this.OnMeTreeSelectClose);
            // 
            // meTreeOpenFld
            // 
            this.meTreeOpenFld.Index = 1;
            this.meTreeOpenFld.Text = "&Open Folder";
            this.meTreeOpenFld.Click += new System.EventHandler(this.OnMeTreeOpenFld);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "Coll&apse Folder";
            this.menuItem4.Click += new System.EventHandler(this.OnMeTreeCollapseFld);
            // 
            // meTreeCreateFld
            // 
            this.meTreeCreateFld.Index = 3;
            this.meTreeCreateFld.Text = "&Create a new Folder";
            this.meTreeCreateFld.Click += new System.EventHandler(this.OnMeTreeCreateNewFolder);
            // 
            // meTreeDelete
            // 
            this.meTreeDelete.Index = 4;
            this.meTreeDelete.Text = "&Delete Folder ...";
            this.meTreeDelete.Click += new System.EventHandler(this.OnMeTreeDeleteFolder);
            // 
            // meTreeSize
            // 
            this.meTreeSize.Index = 5;
            this.meTreeSize.Text = "Folder &Properties";
            this.meTreeSize.Click += new System.EventHandler(this.OnMeTreeFolderProp);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 6;
            this.menuItem5.Text = "&Expand all";
            this.menuItem5.Click += new System.EventHandler(this.OnMeTreeExpandAll);
            // 
            // bnClose
            // 
            this.bnClose.AccessibleDescription = "Close Button";
            this.bnClose.AccessibleName = "Close Button";
            this.bnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.bnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnClose.Location = new System.Drawing.Point(68, 294);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(48, 24);
            this.bnClose.TabIndex = 1;
            this.bnClose.Text = "&Cancel";
            this.bnClose.Visible = false;
            this.bnClose.Click += new System.EventHandler(this.OnBnClose);
            // 
            // rtMessages
            // 
            this.rtMessages.AcceptsTab = true;
            this.rtMessages.AccessibleDescription = "Messages of Folder Browser";
            this.rtMessages.AccessibleName = "Messages of Folder Browser";
            this.rtMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.rtMessages.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(190)), ((System.Byte)(190)));
            this.rtMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtMessages.ContextMenu = this.cxMenuMessages;
            this.rtMessages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rtMessages.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
            this.rtMessages.Location = new System.Drawing.Point(269, 294);
            this.rtMessages.Name = "rtMessages";
            this.rtMessages.ReadOnly = true;
            this.rtMessages.Size = new System.Drawing.Size(0, 24);
            this.rtMessages.TabIndex = 2;
            this.rtMessages.Text = "";
            this.rtMessages.Visible = false;
            this.rtMessages.MouseHover += new System.EventHandler(this.OnMoMessages);
            this.rtMessages.TextChanged += new System.EventHandler(this.OnMessBxTextChg);
            this.rtMessages.MouseLeave += new System.EventHandler(this.OnMlMessages);
            // 
            // cxMenuMessages
            // 
            this.cxMenuMessages.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                           this.menuItem2,
                                                                                           this.menuItem1,
                                                                                           this.menuItem3});
            this.cxMenuMessages.Popup += new System.EventHandler(this.OnPopupCxMenuMessages);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "&Copy";
            this.menuItem2.Click += new System.EventHandler(this.OnCxCopyClipbrd);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "Clear &Messages";
            this.menuItem1.Click += new System.EventHandler(this.OnCxClearMess);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "&Suppress Messages";
            this.menuItem3.Click += new System.EventHandler(this.OnCxSuppMess);
            // 
            // lbMessages
            // 
            this.lbMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.lbMessages.Location = new System.Drawing.Point(182, 302);
            this.lbMessages.Name = "lbMessages";
            this.lbMessages.Size = new System.Drawing.Size(0, 8);
            this.lbMessages.TabIndex = 3;
            this.lbMessages.Text = "Messages";
            this.lbMessages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbMessages.Visible = false;
            // 
            // bnOK
            // 
            this.bnOK.AccessibleDescription = "Ok Button";
            this.bnOK.AccessibleName = "Ok Button";
            this.bnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnOK.Location = new System.Drawing.Point(1, 294);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(48, 24);
            this.bnOK.TabIndex = 4;
            this.bnOK.Text = "&OK";
            this.bnOK.Visible = false;
            this.bnOK.Click += new System.EventHandler(this.OnBnOK);
            // 
            // tbFullPath
            // 
            this.tbFullPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFullPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFullPath.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.tbFullPath.Location = new System.Drawing.Point(0, 120);
            this.tbFullPath.Name = "tbFullPath";
            this.tbFullPath.ReadOnly = true;
            this.tbFullPath.Size = new System.Drawing.Size(265, 21);
            this.tbFullPath.TabIndex = 5;
            this.tbFullPath.Text = "";
            this.tbFullPath.Visible = false;
            // 
            // buttonReturnSearchDefault
            // 
            this.buttonReturnSearchDefault.AccessibleDescription = "Ok Button";
            this.buttonReturnSearchDefault.AccessibleName = "Ok Button";
            this.buttonReturnSearchDefault.AllowToggleWhenEnableFalse = false;
            this.buttonReturnSearchDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReturnSearchDefault.BackColor = System.Drawing.Color.Transparent;
            this.buttonReturnSearchDefault.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonReturnSearchDefault.DisplayButtonText = "";
            this.buttonReturnSearchDefault.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonReturnSearchDefault.DragAndDrop = false;
            this.buttonReturnSearchDefault.Enabled = false;
            this.buttonReturnSearchDefault.EnableText = false;
            this.buttonReturnSearchDefault.ForeColor = System.Drawing.Color.Transparent;
            this.buttonReturnSearchDefault.Location = new System.Drawing.Point(60, 294);
            this.buttonReturnSearchDefault.Name = "buttonReturnSearchDefault";
            this.buttonReturnSearchDefault.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonReturnSearchDefault.NormalImage")));
            this.buttonReturnSearchDefault.Size = new System.Drawing.Size(144, 25);
            this.buttonReturnSearchDefault.SizeOfFont = 15;
            this.buttonReturnSearchDefault.TabIndex = 4;
            this.buttonReturnSearchDefault.Text = "&Load Default Data";
            this.buttonReturnSearchDefault.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonReturnSearchDefault.TransparencyEnabled = false;
            this.buttonReturnSearchDefault.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonReturnSearchDefault.UseAlphaChannel = false;
            this.buttonReturnSearchDefault.Click += new System.EventHandler(this.buttonReturnSearchDefault_Click);
            // 
            // FolderBrowserDialog
            // 
            this.AcceptButton = this.bnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.bnClose;
            this.ClientSize = new System.Drawing.Size(264, 326);
            this.ControlBox = false;
            this.Controls.Add(this.buttonReturnSearchDefault);
            this.Controls.Add(this.tbFullPath);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.lbMessages);
            this.Controls.Add(this.rtMessages);
            this.Controls.Add(this.bnClose);
            this.Controls.Add(this.tvFolderBrw);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(759, 774);
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "FolderBrowserDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Folder Browser";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.SizeChanged += new System.EventHandler(this.FolderBrowserDialog_SizeChanged);
            this.Load += new System.EventHandler(this.OnLoadForms);
            this.ResumeLayout(false);

        }



        [DefaultValue (false)]
        public bool IsRemote {
            get { 
                return this.isRemote;
            }
            set { 
                this.isRemote = value;
            }
        }

        /// <summary>
        /// Reads and sets the Enabled state of the default-data button; CloseBackupViewer uses the
        /// same state to decide whether to act.
        /// </summary>
        public bool UsingSearchSource {
            get {
                if (this.buttonReturnSearchDefault.Enabled )
                    return true;    
                return false;
            }
            set {
                if (value)
                    this.buttonReturnSearchDefault.Enabled = true;
                else
                    this.buttonReturnSearchDefault.Enabled = false;
            }
        }

        /// <summary>
        /// Turning ADM mode on also turns tree sorting off, so nodes keep the order in which they
        /// are added. Turning it off again leaves sorting off.
        /// </summary>
        public bool IsADM {
            get {
                return this.isADM;
            }
            set {
                this.isADM = value;
                if ( this.isADM )
                    this.tvFolderBrw.Sorted = false;
            }
        }

        public bool OnlyDriveD_and_CD {
            get {
                return this.onlyDriveD_and_CD;
            }
            set {
                this.onlyDriveD_and_CD = value;
            }
        }

        public bool OnServerSide {
            get {
                return onServerSide;
            }
            set {
                onServerSide = value;
            }
        }

        /// <summary>
        /// Setting a culture with the same Name, compared case-sensitively, returns without
        /// reloading; any other culture is stored and ApplyCurrentUICulture reloads every text and
        /// image.
        /// </summary>
        public System.Globalization.CultureInfo CurrentUICulture {
            get {
                return this.cultureInfo;
            }
            set {
                if (String.Compare(this.cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    return; // same : just returning
                this.cultureInfo = value;
                this.ApplyCurrentUICulture();
            }
        }

        /// <summary>
        /// Read-only; it changes through selection, mouse presses, folder creation, deletion, and
        /// the trailing backslash that OnBnOK or the menu command adds.
        /// </summary>
        public string SelectedFolder {
            get {
                return selectedFolder;
            }
        }

        // TreeView Eigenschaften
        ///********************************
        public Color TreeViewerBackground {
            get {
                return this.tvFolderBrw.BackColor;
            }
            set {
                this.tvFolderBrw.BackColor = value;
            }
        }
        public Color TreeViewerForeColor {
            get {
                return this.tvFolderBrw.ForeColor;
            }
            set {
                this.tvFolderBrw.ForeColor = value;
            }
        }
        public bool TreeViewerShowRootLines {
            get {
                return this.tvFolderBrw.ShowRootLines;
            }
            set {
                this.tvFolderBrw.ShowRootLines = value;
            }
        }
        public bool TreeViewerShowLines {
            get {
                return this.tvFolderBrw.ShowLines;
            }
            set {
                this.tvFolderBrw.ShowLines = value;
            }
        }
        public bool TreeViewerShowPlusMinus {
            get {
                return this.tvFolderBrw.ShowPlusMinus;
            }
            set {
                this.tvFolderBrw.ShowPlusMinus = value;
            }
        }
        public bool TreeViewerFullRowSelect {
            get {
                return this.tvFolderBrw.FullRowSelect;
            }
            set {
                this.tvFolderBrw.FullRowSelect = value;
            }
        }
        /// <summary>
        /// Values outside 14 to 100 fall back to 17; for example, 10 gives a height of 17.
        /// </summary>
        public int TreeViewerItemHeight {
            get {
                return this.tvFolderBrw.ItemHeight;
            }
            set {
                if (value >=14 && value <=100)
                    this.tvFolderBrw.ItemHeight = value;
                else
                    this.tvFolderBrw.ItemHeight = 17;
            }
        }
        /// <summary>
        /// Values outside 0 to 400 fall back to 20.
        /// </summary>
        public int TreeViewerIndent {
            get {
                return this.tvFolderBrw.Indent;
            }
            set {
                if (value >=0 && value <=400)
                    this.tvFolderBrw.Indent = value;
                else
                    this.tvFolderBrw.Indent = 20;
            }
        }
        public bool TreeViewerSuppressDelete {
            get {
                return this.suppressDeleteFolderMenu;
            }
            set {
                this.suppressDeleteFolderMenu = value;
            }
        }
        public bool TreeViewerSuppressExpandAll {
            get {
                return this.suppressExpandAllMenu;
            }
            set {
                this.suppressExpandAllMenu = value;
            }
        }
        public bool TreeViewerSuppressDriveProps {
            get {
                return this.treeviewerSuppressDriveProps; 
            }
            set {
                this.treeviewerSuppressDriveProps = value; 
            }
        }
        public bool TreeViewerSuppressPersonalFolder {
            get {
                return this.treeviewerSuppressPersonalFolder; 
            }
            set {
                this.treeviewerSuppressPersonalFolder = value; 
            }
        }
        public bool TreeViewerSpecialFolder {
            get {
                return this.treeviewerSpecialFolder; 
            }
            set {
                this.treeviewerSpecialFolder = value; 
            }
        }
        public bool TreeViewerSystemFolder {
            get {
                return this.treeviewerSystemFolder; 
            }
            set {
                this.treeviewerSystemFolder = value; 
            }
        }
        /// <summary>
        /// Only 1 to 59 is accepted; for example, 60 or 0 both give 9.
        /// </summary>
        public int TreeViewerWMITimeout {
            get { 
                return this.treeviewerWMITimeout;
            }
            set { 
                if (value < 60 && value > 0)
                    this.treeviewerWMITimeout = value;
                else
                    this.treeviewerWMITimeout = 9;
            }
        }

        private void OnBnClose(object sender, EventArgs e) {
            Close();
        }
        /// <summary>
        /// Acts on selectedFolder, which OnBnOK may change: a clip file opens in an external
        /// viewer, while a folder must be a data folder or a record folder before controlNodeClick
        /// is raised. An empty selection does nothing.
        /// </summary>
        private void OnBnOK(object sender, EventArgs e) {
            if (selectedFolder == String.Empty)
                return;
            // A bare drive such as "E:" becomes "E:\", and the change is kept in selectedFolder.
            if (selectedFolder.IndexOf(':') == selectedFolder.Length-1) 
                selectedFolder += '\\';

            // Checked before Directory.Exists, so a path that names a file never reaches the
            // folder checks below.
            if (File.Exists(selectedFolder)) {
                // File selected: .jpg, .avi
                try {
                    if (String.Compare(Path.GetExtension(selectedFolder), ".avi", true) == 0 && System.IO.File.Exists(selectedFolder)) {
                        
                        // The clip path is quoted so that spaces inside it survive as a single
                        // argument.
                        this.windowsMediaApp.SetAppPath(this.windowsMediaPath + " \"" + this.selectedFolder + "\"");
                        this.windowsMediaApp.LoadApplicationEx();
                    } else if (String.Compare(Path.GetExtension(selectedFolder), ".bmp", true) == 0 || String.Compare(Path.GetExtension(selectedFolder), ".jpg", true) == 0) {
                        string runDLL = "rundll32.exe shimgvw.dll,ImageView_Fullscreen " + selectedFolder;
                        // 5 = SW_SHOW
					    ExtApplication.WinExec(runDLL, 5 );
                    }
                } catch (System.Exception) {
                    // Any failure while starting either viewer ends in this message box and
                    // nothing else.
                    MessageBox.Show(this, "Problem with file(s) viewer", "File(s) Viewer", MessageBoxButtons.OK );
                }
            } else if (Directory.Exists(selectedFolder)) {
                try {
                    // folder selected:
                    // must be: DriveLetter:\I3DVR_DATA
                    // or a record folder
                    int position = "I3DVR_DATA".Length+3;
                    // 13 is the length of "X:\I3DVR_DATA". A path of any other length must end in
                    // ".i3d", compared case-sensitively here, so "E:\Clips\Cam1.i3d" passes and
                    // "E:\" returns. A 13-character path must have "I3DVR_DATA" at index 3.
                    if (selectedFolder.Length != position) {
                        if (System.IO.Path.GetExtension(selectedFolder) != ".i3d")
                            return;
                    } else if (selectedFolder.Substring(3, "I3DVR_DATA".Length) != "I3DVR_DATA") {
                        return;
                    }
                    string timeZoneName = string.Empty;
                    // When the lookup reports a mismatch and names a zone, a remote session with a
                    // record.cfg applies the clip's zone and continues, while a local session
                    // shows a notice and stops. A mismatch with an empty zone name continues.
                    if ( ! GraphicControls.Controls.Misc.TimeZoneLookupTable.IsI3ClipTimeZoneMatchLocalTimeZone(selectedFolder, ref timeZoneName) ) {
                        if (timeZoneName.Length != 0) {
                            if ( this.isRemote ) {
                                string aFile = selectedFolder + "\\record.cfg";
                                if ( ! File.Exists(aFile) ) {
                                    return;
                                }

                                // The zone structure is read from the clip folder and passed to
                                // User32.SetTimeZoneInformation_Privilege before the node-click
                                // handler runs.
                                GraphicControls.Win32.TIME_ZONE_INFORMATION timeZone = GraphicControls.Controls.Misc.TimeZoneLookupTable.GetTimeZoneStructFromBackupClip(this.selectedFolder);
                                GraphicControls.Win32.User32.SetTimeZoneInformation_Privilege(ref timeZone);
                            } else {
                                MessageBox.Show(this, strTimeZoneInfoNotMatchMsg, strTimeZoneInfoNotMatchMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                                return;
                            }
                        }
                    }
                    if (controlNodeClick != null) 
                        controlNodeClick(sender, e);
                } catch (System.Exception) {
                    // Any exception in the folder checks, the zone lookup or the handler reports
                    // the folder as a bad backup clip.
                    MessageBox.Show(this, strBadBackupClipMsg, strBadBackupClipMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                }
            } 
        }
        /// <summary>
        /// Fresh message text tints the box; the timer resets the colour, and clearing the box
        /// (length 0) does not tint it.
        /// </summary>
        private void OnMessBxTextChg(object sender, EventArgs e) {
            if (rtMessages.Text.Length != 0) {
                rtMessages.BackColor = System.Drawing.Color.GreenYellow;
                StartBgTimer();
            }
        }
        /// <summary>
        /// The label colour restored on mouse leave follows the suppression state, matching the
        /// colours OnCxSuppMess uses.
        /// </summary>
        private void OnMoMessages(object sender, EventArgs e) {
            if (messagesSuppr)
                saveMessagesBg = System.Drawing.Color.Thistle;
            else
                saveMessagesBg = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(218)), ((System.Byte)(218)));

            lbMessages.BackColor = System.Drawing.Color.CornflowerBlue;
        }
        private void OnMlMessages(object sender, EventArgs e) {
            lbMessages.BackColor = saveMessagesBg;
        }
        private void OnTVAfterExpand(object sender, TreeViewEventArgs e){
        }
        /// <summary>
        /// Collapsing clears old messages; the children stay until the next expand reloads them.
        /// </summary>
        private void OnTVAfterCollapse(object sender, TreeViewEventArgs e) {
            rtMessages.Clear();
        }
        /// <summary>
        /// Keeps selectedFolder, selRightMouseNode and the path box on the new node, then probes
        /// access by listing its subfolders. A failure colours the node, reports the error and sets
        /// noAccessRights.
        /// </summary>
        private void OnTVAfterSelect(object sender, TreeViewEventArgs e) {
            selectedFolder = e.Node.FullPath;
            selRightMouseNode = e.Node;
            tbFullPath.Text = e.Node.FullPath;
            if (selectedFolder.IndexOf(':') == selectedFolder.Length-1) 
                tbFullPath.Text += '\\';
        
            try {
                // The path box text is used because it already carries the backslash that a bare
                // drive such as "C:" needs.
                System.IO.DirectoryInfo dirInfo = new DirectoryInfo(tbFullPath.Text);
                System.IO.DirectoryInfo [] arrDirs = dirInfo.GetDirectories();
                noAccessRights = false;
            } catch (System.Exception exc) {
                // A "New" node just added by OnMeTreeCreateNewFolder has no folder on disk yet, so
                // its probe failure is neither coloured nor reported.
                if (!createdNewFolderNode) {
                    e.Node.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(13)), ((System.Byte)(163)));
                    if (messagesSuppr == false) 
                        rtMessages.Text = exc.Message;
                }
                noAccessRights = true;
            }
        }
        /// <summary>
        /// Listing subfolders first tests access. If it fails, the node is coloured and the
        /// expansion is cancelled, so the "dummy" placeholder stays in place and the user can try
        /// again later.
        /// </summary>
        private void OnTVBeforeExpand(object sender, TreeViewCancelEventArgs e) {
            rtMessages.Clear();
            try {
                string theFolder = e.Node.FullPath;
                if (theFolder.IndexOf(':') == theFolder.Length-1)
                    theFolder += '\\';
                System.IO.DirectoryInfo DirInfo = new DirectoryInfo(theFolder);
                System.IO.DirectoryInfo [] newDirs = DirInfo.GetDirectories();
            } catch (Exception ex) {
                if (messagesSuppr == false) 
                    rtMessages.Text = ex.Message;
                e.Node.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(13)), ((System.Byte)(163)));
                e.Cancel = true;
                return;
            }
            // Skipped while a new folder node is being added, because ExpandNodeCollection clears
            // all children and would remove that "New" node.
            if (!createdNewFolderNode) 
                ExpandNodeCollection(e.Node);
        }
        /// <summary>
        /// Creates the folder named by the edit of a node that OnMeTreeCreateNewFolder added as
        /// "New". It checks the name, then creates the folder, or removes the node if the user
        /// aborts.
        /// </summary>
        private void OnTVAfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            string newEntry;
            string oldEntry;
            bool labelOk = false;
            bool labelEmpty = false;
            if (null != e.Label) {
                if (0 < e.Label.Length) {
                    int i;
                    // Holds the five separator and wildcard characters, then as many invalid path
                    // characters as fit, up to 30 slots in all. Slots that are not filled stay
                    // '\0'.
                    char[] forbidChars = new char[30];
                    int addIfPathAmmended = System.IO.Path.GetInvalidPathChars().Length;
                    forbidChars[0] = '\\';
                    forbidChars[1] = '/';
                    forbidChars[2] = ':';
                    forbidChars[3] = '*';
                    forbidChars[4] = '?';
                    for (i = 5; i < 30; i++) {
                        if (i == addIfPathAmmended + 5)
                            break;
                        forbidChars[i] = System.IO.Path.GetInvalidPathChars()[i-5];
                    }
                    if (-1 == e.Label.IndexOfAny(forbidChars))
                        labelOk = true;
                    else {
                        DialogResult dr;
                        string forbidName = "";
                        // '\0' slots are skipped, so the list shows the five fixed characters
                        // followed by the invalid path characters.
                        foreach (char crs in forbidChars) {
                            if (0 != crs)
                                forbidName += " " + crs;
                        }
                        forbidName += "\n\n";
                        dr = MessageBox.Show(this, "Probably invalid folder name on your system." + 
                            "\n\nInvalid characters are: " + forbidName + "Abort = Abort Create new Folder" + 
                            "\nRetry  = Enter an other name" + "\nIgnore = Try to create anyway", 
                            "Create new Folder", MessageBoxButtons.AbortRetryIgnore, 
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 );
                        // Ignore goes on to create the folder. Retry cancels the label change and
                        // reopens the editor. Abort and any other answer end the edit and remove
                        // the node.
                        switch (dr) {
                            case DialogResult.Ignore :
                                labelOk = true;
                                break;
                            case DialogResult.Retry :
                                e.CancelEdit = true;
                                e.Node.BeginEdit();
                                break;
                            default :
                                e.Node.EndEdit(false);
                                this.tvFolderBrw.LabelEdit = false;
                                e.Node.Remove();
                                break;
                        }
                    }
                } else {
                    // An empty label is refused and the editor is reopened.
                    e.CancelEdit = true;
                    MessageBox.Show(this, strInvalidFolderNameMsg, strInvalidFolderNameMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    e.Node.BeginEdit();
                }
            } else {
                // e.Node.Text empty
                labelOk = true;
                labelEmpty = true;
            }
            // A null label means the text wasn't changed, so the folder is created under the name
            // "New" itself.
            if (labelOk) {
                newEntry = e.Node.FullPath;
                if (!labelEmpty) {
                    // The node text is still "New" during this event, so its last three characters
                    // are swapped for the label: "E:\Clips\New" with label "Cam2" gives
                    // "E:\Clips\Cam2".
                    oldEntry = newEntry.Remove(newEntry.Length-3, 3);
                    oldEntry += e.Label;
                } else
                    oldEntry = newEntry;
                try {
                    // An existing folder is raised as an error, so the Retry/Cancel dialog below
                    // handles it like any other failure to create the folder.
                    if (System.IO.Directory.Exists(oldEntry))
                        throw new Exception("Folder: \"" + oldEntry + "\" already exists!");
                    System.IO.Directory.CreateDirectory(oldEntry);
                    noAccessRights = false;
                    this.tbFullPath.Text = oldEntry;
                    selectedFolder = oldEntry;
                    e.Node.EndEdit(false);
                    this.tvFolderBrw.LabelEdit = false;
                } catch (Exception exc) {
                    if (messagesSuppr == false){
                        rtMessages.Text += "\n";
                        rtMessages.Text += exc.Message;
                    }
                    DialogResult dr = MessageBox.Show(this, exc.Message + 
                        "\n\nRetry = Edit Folder Name Again" + "\nCancel  = Abort Create new Folder" + "\n", 
                        "Creating Folder", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question, 
                        MessageBoxDefaultButton.Button1 );
                    if (dr == DialogResult.Retry ) {
                        e.CancelEdit = true;
                        e.Node.BeginEdit();
                    } else {
                        e.Node.EndEdit(false);
                        this.tvFolderBrw.LabelEdit = false;
                        e.Node.Remove();
                    }
                }
            }
        }
        /// <summary>
        /// Any mouse button selects the node under the pointer, so the context menu acts on the
        /// node that was clicked. Pressing on empty space sets selRightMouseNode to null and leaves
        /// the selection unchanged.
        /// </summary>
        private void OnMoDown(object sender, MouseEventArgs e) {
            selRightMouseNode = tvFolderBrw.GetNodeAt(e.X, e.Y);
            if (selRightMouseNode != null) {
                selectedFolder = selRightMouseNode.FullPath;
                tvFolderBrw.SelectedNode = selRightMouseNode;
                tbFullPath.Text = selectedFolder;
                if (selectedFolder.IndexOf(':') == selectedFolder.Length-1) 
                    tbFullPath.Text += '\\';
            }
        }
        /// <summary>
        /// Tooltips only appear for nodes whose text has ':' after its first character, that is,
        /// drive roots and root paths. hsDrvProps is tried first, then the node Tag, then "?".
        /// </summary>
        private void OnMoMove(object sender, MouseEventArgs e) {
            if (treeviewerSuppressDriveProps == false) {
                TreeNode hoverNode = tvFolderBrw.GetNodeAt(e.X, e.Y);
                if (hoverNode != null) {
                    if (hoverNode.Text.IndexOf(':') > 0) {
                        toolTipTV.Active = true;
                        if (hsDrvProps.ContainsKey(hoverNode.Text))
                            toolTipTV.SetToolTip(this.tvFolderBrw,(string)(hsDrvProps[hoverNode.Text]));
                        else {
                            string tmp = "?";
                            if (hoverNode.Tag != null)
                                tmp = (string)hoverNode.Tag;
                            toolTipTV.SetToolTip(this.tvFolderBrw, tmp);
                        }
                    } else
                        toolTipTV.Active = false;
                }
            }
        }
        /// <summary>
        /// Closes the dialog with DialogResult.OK (set in OnClosing), after adding the trailing
        /// backslash to a bare drive.
        /// </summary>
        private void OnMeTreeSelectClose(object sender, EventArgs e) { 
            if (selectedFolder.IndexOf(':') == selectedFolder.Length-1) 
                selectedFolder += '\\';
            selectAndOKviaMenu = true;
            Close();
        }
        /// <summary>
        /// Expanding fires BeforeExpand, which loads or refuses the folder.
        /// </summary>
        private void OnMeTreeOpenFld(object sender, EventArgs e) {
            tvFolderBrw.SelectedNode=selRightMouseNode;
            selRightMouseNode.Expand();
        }
        private void OnMeTreeCollapseFld(object sender, EventArgs e) {
            selRightMouseNode.Collapse();
        }
        private void OnMeTreeExpandAll(object sender, EventArgs e) {
        }
        /// <summary>
        /// Adds a "New" child to the clicked node and opens its label for editing;
        /// OnTVAfterLabelEdit then creates the folder on disk. A missing node shows the no-node
        /// message.
        /// </summary>
        private void OnMeTreeCreateNewFolder(object sender, EventArgs e) {
            if (selRightMouseNode != null) {
                // A bare drive root is expanded first, while createdNewFolderNode is still false,
                // so its real children are loaded before "New" is added.
                if (selRightMouseNode.Text.IndexOf(':') == selRightMouseNode.Text.Length-1) 
                    selRightMouseNode.Expand();
                string theFolder;
                try {
                    theFolder = selRightMouseNode.FullPath;
                    if (theFolder.IndexOf(':') == theFolder.Length-1) 
                        theFolder += '\\';
                    System.IO.DirectoryInfo DirInfo = new DirectoryInfo(theFolder);
                    System.IO.DirectoryInfo [] newDirs = DirInfo.GetDirectories();

                } catch (System.Exception exc) {
                    if (messagesSuppr == false) 
                        rtMessages.Text = exc.Message;
                    selRightMouseNode.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(13)), ((System.Byte)(163)));
                    return;
                }
                // The flag covers adding, expanding and selecting, so that BeforeExpand keeps
                // "New" and AfterSelect stays quiet. It is cleared before editing begins.
                createdNewFolderNode = true;
                TreeNode newNode = new TreeNode("New");
                selRightMouseNode.Nodes.Add( newNode );
                if (!selRightMouseNode.IsExpanded) 
                    selRightMouseNode.Expand();
                tvFolderBrw.SelectedNode=newNode;
                createdNewFolderNode = false;
                this.tvFolderBrw.LabelEdit = true;
                newNode.BeginEdit();
            } else 
                MessageBox.Show(this, strNoTreeNodeMsg, strNoTreeNodeMsgTitle, MessageBoxButtons.OK );
        }
        /// <summary>
        /// Deletes selectedFolder and its whole contents after a Yes/No prompt, and asks a second
        /// time before clearing a read-only attribute.
        /// </summary>
        private void OnMeTreeDeleteFolder(object sender, EventArgs e) { 
            if (messagesSuppr == false)
                rtMessages.Text = "";

            // for Win98-Compatibility ...
            string path = selectedFolder;
            if (path.IndexOf(':') == path.Length-1)
                path += '\\';

            System.IO.DirectoryInfo newDir = new DirectoryInfo(path);
            // Only an existing folder is offered for deletion; otherwise a message is written.
            if (newDir.Exists) {
                string mbText = strDeleteConfirmationMsg;
                mbText += selectedFolder;
                DialogResult dr = MessageBox.Show(this, mbText, strDeleteConfirmationMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
                if (dr == DialogResult.Yes) {
                    try {
                        // Declining the read-only prompt throws, so the catch writes a not-deleted
                        // message instead of deleting.
                        if ( (newDir.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly ) {
                            mbText = "Folder: ";
                            mbText += selectedFolder;
                            mbText += "\nis set to Read Only\n\n";
                            mbText += "Delete folder?";
                            dr = MessageBox.Show( mbText, "Attribute Change Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
                            if (dr == DialogResult.Yes) {
                                newDir.Attributes = newDir.Attributes & ~FileAttributes.ReadOnly;
                            } else {
                                throw new Exception("Folder: " + this.selectedFolder + "  not deleted");
                            }
                        }
                        // Recursive delete. The parent is collapsed only when this node was its
                        // sole child, so the parent does not keep an expanded, empty branch.
                        newDir.Delete(true);
                        if (selRightMouseNode.Parent != null && selRightMouseNode.Parent.Nodes.Count == 1) 
                            selRightMouseNode.Parent.Collapse();
                        selRightMouseNode.Remove();
                        // set to parent entry, the selected must be deleted ...
                        tbFullPath.Text = this.tvFolderBrw.SelectedNode.FullPath;
                        selectedFolder = this.tvFolderBrw.SelectedNode.FullPath;
                    } catch (System.Exception exc) {
                       if (messagesSuppr == false)
                            rtMessages.Text += exc.Message;
                    }
                }
            } else {
                if (messagesSuppr == false){
                    rtMessages.Text = "Folder: " + selectedFolder;
                    rtMessages.Text += "\ndoesn't exists.";
                }
            }
        }
        /// <summary>
        /// Copy and Clear are enabled only while the box has text; item 2 shows the command that
        /// suppression would switch to.
        /// </summary>
        private void OnPopupCxMenuMessages(object sender, EventArgs e) {
            if (rtMessages.TextLength == 0) {
                cxMenuMessages.MenuItems[0].Enabled=false;
                cxMenuMessages.MenuItems[1].Enabled=false;
            } else {
                cxMenuMessages.MenuItems[0].Enabled=true;
                cxMenuMessages.MenuItems[1].Enabled=true;
            }
            if (messagesSuppr == true)
                cxMenuMessages.MenuItems[2].Text="&Enable Messages";
            else
                cxMenuMessages.MenuItems[2].Text="&Suppress Messages";
        }
        /// <summary>
        /// Starts with every command enabled when a node is held, then disables them step by step.
        /// Example: a collapsed, accessible node with no children keeps select, create, delete and
        /// properties enabled, and loses open, collapse and expand all.
        /// </summary>
        private void OnPopupCxMenuTree(object sender, EventArgs e) {
            if (selRightMouseNode == null) {
                cxMenuTree.MenuItems[0].Enabled=false;
                cxMenuTree.MenuItems[1].Enabled=false;
                cxMenuTree.MenuItems[2].Enabled=false;
                cxMenuTree.MenuItems[3].Enabled=false;
                cxMenuTree.MenuItems[4].Enabled=false;
                cxMenuTree.MenuItems[5].Enabled=false;
                cxMenuTree.MenuItems[6].Enabled=false;
                return;
            } else {
                cxMenuTree.MenuItems[0].Enabled=true;
                cxMenuTree.MenuItems[1].Enabled=true;
                cxMenuTree.MenuItems[2].Enabled=true;
                cxMenuTree.MenuItems[3].Enabled=true;
                cxMenuTree.MenuItems[4].Enabled=true;
                cxMenuTree.MenuItems[5].Enabled=true;
                cxMenuTree.MenuItems[6].Enabled=true;
            }
            if (suppressDeleteFolderMenu) 
                cxMenuTree.MenuItems[4].Enabled=false;
            if (suppressExpandAllMenu) 
                cxMenuTree.MenuItems[6].Enabled=false;
            // Without access, only "Select Folder and OK" stays enabled.
            if (noAccessRights) {
                cxMenuTree.MenuItems[1].Enabled=false;
                cxMenuTree.MenuItems[2].Enabled=false;
                cxMenuTree.MenuItems[3].Enabled=false;
                cxMenuTree.MenuItems[4].Enabled=false;
                cxMenuTree.MenuItems[5].Enabled=false;
                cxMenuTree.MenuItems[6].Enabled=false;
            }
            // For an expanded node, expand all is turned back on and the method returns as soon as
            // one child has children of its own.
            if (selRightMouseNode.IsExpanded) {
                cxMenuTree.MenuItems[1].Enabled=false;
                cxMenuTree.MenuItems[6].Enabled=false;
                for (int i=0;i<selRightMouseNode.Nodes.Count;i++) {
                    if (selRightMouseNode.Nodes[i].Nodes.Count != 0) {
                        cxMenuTree.MenuItems[6].Enabled=true;
                        return;
                    }
                }
            } else {
                cxMenuTree.MenuItems[2].Enabled=false;
                if (selRightMouseNode.Nodes.Count == 0) {
                    cxMenuTree.MenuItems[1].Enabled=false;
                    cxMenuTree.MenuItems[6].Enabled=false;
                }
            }
        }
        private void OnCxClearMess(object sender, EventArgs e) {
            rtMessages.Clear();
        }
        /// <summary>
        /// The selection is cleared again after copying, so the box does not stay highlighted.
        /// </summary>
        private void OnCxCopyClipbrd(object sender, EventArgs e) {
            rtMessages.SelectAll();
            rtMessages.Copy();
            rtMessages.SelectionLength = 0;
        }
        /// <summary>
        /// Flips suppression and shows its state in the label text and colour.
        /// </summary>
        private void OnCxSuppMess(object sender, EventArgs e) {
            if (messagesSuppr == false) {
                lbMessages.Text = "Messages Suppressed";
                lbMessages.BackColor = System.Drawing.Color.Thistle;
                messagesSuppr = true;
            } else {
                lbMessages.Text = "Messages";
                lbMessages.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(218)), ((System.Byte)(218)));
                messagesSuppr = false;
            }
        }
        /// <summary>
        /// One tick only: the timer turns itself off and restores the box's normal background.
        /// </summary>
        private void bgChgTimer_Tick(object sender, EventArgs e) {
            bgChgTimer.Enabled = false;
            rtMessages.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(190)), ((System.Byte)(190)));
        }

        /// <summary>
        /// Selects the held node and expands its whole subtree; each level fires BeforeExpand and
        /// reads the disk.
        /// </summary>
        private void ExpandAllThread() {
            tvFolderBrw.SelectedNode=selRightMouseNode;
            selRightMouseNode.ExpandAll();
        }

        // stuff ...
        private void OnLoadForms(object sender, EventArgs e) {
            // The tree must exist before SetInitPath can search it. Any exception from either step
            // is swallowed, so the form still opens.
            try {
                TreeViewAllLogicalDrives();

                SetInitPath(inputInitPath);
            } catch {
            }
        }

        // set selected "OK"
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Closing is never cancelled; only the menu path forces the OK result.
            if (selectAndOKviaMenu) 
                this.DialogResult = DialogResult.OK;
            e.Cancel = false;
            return;
        }

        /// <summary>
        /// Writes path, last-write time, creation time and attributes into the message box, with
        /// the times shifted by one hour when their daylight-saving state differs from the current
        /// one.
        /// </summary>
        private void OnMeTreeFolderProp(object sender, EventArgs e) {
            // for Win98-Compatibility ...
            string path = selectedFolder;
            if (path.IndexOf(':') == path.Length-1)
                path += '\\';
            System.IO.DirectoryInfo newDir = new DirectoryInfo(path);

            if (newDir.Exists) {
                try {
                    rtMessages.Text = "Folder: " + path + "\n";
                    // Short attribute text stays on the times line: for example, "Directory" has 9
                    // characters. Anything longer than 26 characters gets its own line.
                    if (newDir.Attributes.ToString().Length <= 26) {
                        rtMessages.Text += "LastWrite:\tCreation:\tAttributes:\n";
                        // Now in summer time, a time stamped in winter is shown one hour later;
                        // for example, 10:00 shows as 11:00. Now in winter time, a summer time
                        // stamp is shown one hour earlier.
                        if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now)) {
                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(newDir.LastWriteTime))
                                rtMessages.Text += newDir.LastWriteTime.ToString("g") + "\t";
                            else {
                                 this.rtMessages.Text += newDir.LastWriteTime.AddHours(1.0).ToString("g") + "\t";
                            }
                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(newDir.CreationTime))
                                rtMessages.Text += newDir.CreationTime.ToString("g") + "\t";
                            else {
                                 this.rtMessages.Text += newDir.CreationTime.AddHours(1.0).ToString("g") + "\t";
                            }
                        } else {
                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(newDir.LastWriteTime))
                                 rtMessages.Text += newDir.LastWriteTime.AddHours(-1.0).ToString("g") + "\t";
                            else
                                rtMessages.Text += newDir.LastWriteTime.ToString("g") + "\t";
                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(newDir.CreationTime))
                                 rtMessages.Text += newDir.CreationTime.AddHours(-1.0).ToString("g") + "\t";
                            else
                                rtMessages.Text += newDir.CreationTime.ToString("g") + "\t";
                        }
                        rtMessages.Text += newDir.Attributes.ToString() + "\n";
                    } else {
                        rtMessages.Text += "LastWrite:\tCreation:\n";
                        if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now)) {
                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(newDir.LastWriteTime))
                                this.rtMessages.Text += newDir.LastWriteTime.ToString("g") + "\t";
                            else {
                                 this.rtMessages.Text += newDir.LastWriteTime.AddHours(1.0).ToString("g") + "\t";
                            }
                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(newDir.CreationTime))
                                 this.rtMessages.Text += newDir.CreationTime.ToString("g") + "\n";
                            else {
                                 this.rtMessages.Text += newDir.CreationTime.AddHours(1.0).ToString("g") + "\n";
                            }
                        } else {
                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(newDir.LastWriteTime))
                                this.rtMessages.Text += newDir.LastWriteTime.AddHours(-1.0).ToString("g") + "\t";
                            else
                                this.rtMessages.Text += newDir.LastWriteTime.ToString("g") + "\t";
                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(newDir.CreationTime))
                                 this.rtMessages.Text += newDir.CreationTime.AddHours(-1.0).ToString("g") + "\n";
                            else
                                this.rtMessages.Text += newDir.CreationTime.ToString("g") + "\n";
                        }
                        rtMessages.Text += "Attributes:\n";
                        rtMessages.Text += newDir.Attributes.ToString() + "\n";
                    }
                    // at 122 and 244 ...
                    rtMessages.SelectAll();
                    // The tab stops are applied to the whole text so that the columns of headers
                    // and values line up.
                    int[] tabStops = {122, 244};
                    rtMessages.SelectionTabs = tabStops;
                } catch (Exception exc) {
                    if (messagesSuppr == false){
                        rtMessages.Text = exc.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the same handler as OnBnOK, with this button as sender.
        /// </summary>
        private void buttonReturnSearchDefault_Click(object sender, System.EventArgs e) {
            if (controlNodeClick != null) 
                controlNodeClick(sender, e);
        }

        /// <summary>
        /// Gives every root a fresh placeholder and collapses it, so the next expand reloads from
        /// disk; BeforeExpand's ExpandNodeCollection clears the old children together with the
        /// placeholder.
        /// </summary>
        public void ReInitTreeViewAllLogicalDrives() {
            int cnt = tvFolderBrw.Nodes.Count;
            for (int i = 0; i < cnt; i++) {
                tvFolderBrw.Nodes[i].Nodes.Add("dummy");
                tvFolderBrw.Nodes[i].Collapse();
            }
        }

        /// <summary>
        /// Runs the default-data click path only while that button is enabled, and reports whether
        /// it did.
        /// </summary>
        public bool CloseBackupViewer() {
            if (this.buttonReturnSearchDefault.Enabled) {
                this.buttonReturnSearchDefault_Click(this.buttonReturnSearchDefault, EventArgs.Empty);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handled like OK, with the hidden OK button as sender, so a double-click on a clip file
        /// or record folder opens or accepts it.
        /// </summary>
        private void tvFolderBrw_DoubleClick(object sender, System.EventArgs e) {
            OnBnOK(this.bnOK, EventArgs.Empty);
        }

        /// <summary>
        /// Centres the default button horizontally and fills the height left above it with the
        /// tree.
        /// </summary>
        private void FolderBrowserDialog_SizeChanged(object sender, System.EventArgs e) {
            Int32 deltaX = 0;
            // For example, a width of 300 with the 144-pixel button gives an x of 78.
            if (this.Size.Width > this.buttonReturnSearchDefault.Size.Width)
                deltaX = (this.Size.Width-this.buttonReturnSearchDefault.Size.Width)/2;
            // For example, a height of 400 gives the tree 400 − 25 − 16 = 359 pixels. At 42 pixels
            // or less, the tree keeps its size.
            if (this.Size.Height > this.buttonReturnSearchDefault.Size.Height + 17) {
                this.tvFolderBrw.Size = new Size(this.Size.Width, this.Size.Height - this.buttonReturnSearchDefault.Size.Height - 16);
            }
            this.buttonReturnSearchDefault.Location = new Point(deltaX, this.buttonReturnSearchDefault.Location.Y);
        }
    }
}
