/*
 * Builds the main window of a tabbed hex editor, one editor page per tab, and routes every command
 * through string action names. Menu items, toolbar buttons, the context menu and the radix status
 * label all feed a tag string into PerformAction, which handles window-level commands itself and
 * forwards the rest to the page of the selected tab. After each action, UpdateUserInterface
 * refreshes the status bar and re-enables menu and tool items from the application state bits.
 * Window size and state are kept in registry subkeys created in the constructor. Closing one tab,
 * several tabs or the whole form goes through QuestTabClose, which asks to save a changed editor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jaldavik.Net;
using Microsoft.Win32;
using Jaldavik.HexEditorTools;
using System.Globalization;
using System.Diagnostics;    // Process
using System.Threading;
using System.Resources;

namespace BedHexEditor
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Registry subkey "LastUsed", created in the constructor; OpenHexEditor reads and writes
        /// its "File" value to prefill the open dialog.
        /// </summary>
        public static RegistryKey regKeyLastUsed;
        /// <summary>
        /// Registry subkey "MainWindow" holding "Maximized", "Width", "Height" and "BgrColor".
        /// </summary>
        public static RegistryKey regKeyMainWindow;
        /// <summary>
        /// Set to the form instance at the start of the constructor; UpdateStatus reads the tab
        /// control through it.
        /// </summary>
        public static MainForm mainForm;        // for global access to member functions and the form handle

        /// <summary>
        /// Filled in the constructor; appName comes from the form's Text and is used as the caption
        /// of every message box below.
        /// </summary>
        public static string appName, appVersion, appCopyright;

        public Actions actions;
        /// <summary>
        /// Static and initially zero, so the first UpdateUserInterface call always updates the menu
        /// and tool strip.
        /// </summary>
        private static Actions.AppState lastAppState;

        /// <summary>
        /// Starts as RGB 53, 73, 106 and is then replaced by the registry value "BgrColor" if one
        /// is stored.
        /// </summary>
        private Color bgrColor;

        /// <summary>
        /// Created in code rather than by the designer; each tab page is a TabPageHexEditor whose
        /// first control is a HexEditorControl, which several methods here cast to without
        /// checking.
        /// </summary>
        public CustomTabControl tabControl;
        /// <summary>
        /// Loads localized strings from "BedHexEditor.Resources.Strings" for status texts, dialog
        /// filters and questions.
        /// </summary>
        public static ResourceManager rm;

        public MainForm()
        {
            // CreateSubKey opens the subkey or creates it when absent, so the reads in InitWindow
            // find a key even on first start.
            regKeyMainWindow = Program.regKey.CreateSubKey("MainWindow");
            regKeyLastUsed = Program.regKey.CreateSubKey("LastUsed");

            mainForm = this;                // store the reference to this form in a global variable 
            actions = new Actions();        // initialize your action table
            // The tab control is added before InitializeComponent adds the strips, so the
            // fill-docked tab control is laid out last and takes the space the menu, tool and
            // status strips leave.
            CreateTabControl();

            InitializeComponent();

            InitWindow();

            // Wired recursively so that every leaf menu item, at any depth, dispatches its Tag
            // through PerformAction.
            AddMenuItemClickHandlers(menuMain.Items);
            AddMenuItemClickHandlers(tabControlContextMenu.Items);

            toolStripBed.ItemClicked += ToolStripItemClicked;

            appName = Text;
            appVersion = AssemblyInfo.GetAssemblyVersion();
            appCopyright = AssemblyInfo.GetAssemblyCopyright();
            statusRadix.Click += StatusRadixClick;

            // No tab exists yet here, so UpdateStatus returns before it reads rm, which is only
            // assigned on the next line.
            UpdateUserInterface();

            rm = new ResourceManager ("BedHexEditor.Resources.Strings", Assembly.GetExecutingAssembly());
        }

        private void StatusRadixClick(object sender, EventArgs e)
        {
            // Passing a bare null as the params argument hands the page a null parameters array,
            // not an empty one.
            PerformAction("ToggleRadix", null);
        }

        private void CreateTabControl()
        {
            tabControl = new CustomTabControl();
            tabControl.Dock = DockStyle.Fill;
            tabControl.DisplayStyle = TabStyle.IE8;
            tabControl.ShowToolTips = true;
            // Padding sets the horizontal and vertical space around each tab's caption, here 12
            // and 5 pixels.
            tabControl.Padding = new Point(12, 5);
            tabControl.HotTrack = false;
            tabControl.MouseClick += OnTabControlMouseClick;
            tabControl.TabClosing += OnTabClosing;
            tabControl.SelectedIndexChanged += TabControlOnSelectedIndexChanged;

            tabControl.Show();
            this.Controls.Add(tabControl);
        }

        public void InitWindow()
        {
            int height, width;

            bgrColor = Color.FromArgb(53, 73, 106);
            // A nonzero "Maximized" value wins and the stored size is not applied; otherwise the
            // size defaults to 800 by 400 when nothing is stored.
            if (RegistryRoutines.ReadIntFromRegistry(regKeyMainWindow, "Maximized", 0) != 0)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                height = RegistryRoutines.ReadIntFromRegistry(regKeyMainWindow, "Height", 400);
                width = RegistryRoutines.ReadIntFromRegistry(regKeyMainWindow, "Width", 800);
                Width = width;
                Height = height;
            }

            bgrColor = RegistryRoutines.ReadColorFromRegistry(regKeyMainWindow, "BgrColor", bgrColor);
            // Subscribed only after the size has been applied, so restoring the stored size does
            // not immediately write it back.
            this.ClientSizeChanged += EventClientSizeChanged;
        }

        private void EventClientSizeChanged(System.Object sender, System.EventArgs e)
        {
            bool maximized;

            // The size is saved only in the Normal state, so a maximized or minimized size never
            // overwrites the restored size for the next start.
            maximized = (this.WindowState == FormWindowState.Maximized);
            if (this.WindowState == FormWindowState.Normal)
            {
                RegistryRoutines.WriteIntToRegistry(regKeyMainWindow, "Height", Height);
                RegistryRoutines.WriteIntToRegistry(regKeyMainWindow, "Width", Width);
            }
            RegistryRoutines.WriteIntToRegistry(regKeyMainWindow, "Maximized", maximized ? 1 : 0);
        }

        // collect event tags from the toolStrip and menu object tags

        private void AddMenuItemClickHandlers(ToolStripItemCollection items)
        {
            // Separators and other non-menu items are skipped, so they get no handler.
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripMenuItem)
                {
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)item;

                    // category node or item ?
                    if (menuItem.DropDownItems.Count > 0)
                    {
                        // item is category node
                        menuItem.Click += MenuNodeClicked;
                        // and process it's sub items
                        AddMenuItemClickHandlers(menuItem.DropDownItems);
                    }
                    else
                    {
                        // item is simple menu item
                        menuItem.Click += MenuItemClicked;
                    }
                }
            }
        }

        /// <summary>
        /// Receives clicks on items that only open a submenu; such items carry no action, so
        /// nothing happens.
        /// </summary>
        private void MenuNodeClicked(System.Object sender, System.EventArgs e)
        {
        }

        private void MenuItemClicked(System.Object sender, System.EventArgs e)
        {
            // The Tag string is the action name, for example "Save" or "GotoFileEnd"; items
            // without a tag are silently ignored.
            if (!(sender is ToolStripMenuItem))
                return;

            ToolStripMenuItem toolStripItem = (ToolStripMenuItem)sender;

            object tag = toolStripItem.Tag;
            if (tag == null)
                return;

            string action = tag.ToString();

            PerformAction(action);
        }

        private void ToolStripItemClicked(System.Object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            object tag = e.ClickedItem.Tag;
            if (tag == null)
            {
                // Unlike menu items, a toolbar item without a tag is reported, since every button
                // shown is expected to carry an action.
                ErrorBox("Tool stip item '{0}' has no action tag", e.ClickedItem.Name);
                return;
            }

            string action = tag.ToString();
            PerformAction(action);
        }

        // (Inefficient) brute-force approach to updating the user interface state.
        // The efficient way would be to track the relevant state changes and update
        // only those components whose status would need updating (as a result of the state change).

        public void UpdateUserInterface()
        {
            // The state bits are read before the early return so that the status bar is refreshed
            // on every call, even when the enable states need no change.
            Actions.AppState newAppState = actions.GetAppStateBits();

            UpdateStatus();

            // Skips the per-item enabling when the bits are unchanged; when the bits are zero the
            // comparison never short-circuits and every call does the full update.
            if (lastAppState != 0 && lastAppState == newAppState)
                return;
            lastAppState = newAppState;

            UpdateToolStrip(toolStripBed, newAppState);
            UpdateMenu(menuMain, newAppState);
        }

        // Disable/enable individual toolstrip items based on the application state

        private void UpdateToolStrip(ToolStrip strip, Actions.AppState appState)
        {
            foreach (ToolStripItem item in strip.Items)
            {
                // The Actions table decides per item, presumably from its Tag and the state bits,
                // whether the item is enabled.
                actions.EnableToolStripItem(item, appState);
            }
        }

        // Disable/enable individual menu items based on the application state

        private void UpdateMenu(ToolStrip strip, Actions.AppState appState)
        {
            UpdateMenuItemCollection(strip.Items, appState);            // this handles nested menu items recursively
        }

        // Uses recursion to process all menu and all drop down items.
        // According to the MSDN documentation the items that are clicked
        // must be menu items and if any drop down menu item is clicked
        // then none of the siblings participates in the event.

        private void UpdateMenuItemCollection(ToolStripItemCollection items, Actions.AppState appState)
        {
            foreach (ToolStripItem item in items)
            {
                // ignore toplevel separators and ToolStripBedButtons
                if (!(item is ToolStripMenuItem))
                    continue;

                ToolStripMenuItem menuItem = (ToolStripMenuItem)item;

                // Parents are updated before their children, and recursion reaches every nested
                // DropDownItems level.
                actions.EnableToolStripItem(menuItem, appState);        // eneable or disable the menu item
                UpdateMenuItemCollection(menuItem.DropDownItems, appState);      // check all sub menu DropDownItems
            }
        }

        // Update the file information fields in the status

        public void UpdateStatus()
        {
            HexEditorControl hexEdit = null;
            string s;

            // SelectedIndex is -1 when no tab is open, which leaves hexEdit null and clears all
            // three labels.
            int index = mainForm.tabControl.SelectedIndex;
            if (index >= 0)
                hexEdit = (HexEditorControl)((TabPageHexEditor)mainForm.tabControl.TabPages[index]).Controls[0];

            if (hexEdit == null)
            {
                statusRadix.Text = "";
                statusPosition.Text = "";
                statusFilesize.Text = "";
                return;
            }

            // Any radix other than 10 is shown with the hexadecimal texts.
            if (hexEdit.positionRadix == 10)
                statusRadix.Text = rm.GetString("StatusDec");
            else
                statusRadix.Text = rm.GetString("StatusHex");

            if (hexEdit.selection.state != Selection.State.None)
            {
                if (hexEdit.positionRadix == 10)
                    s = rm.GetString("StatusSelectionDec");
                else
                    s = rm.GetString("StatusSelectionHex");
                // With an active selection the label shows its bounds, for example from 16 to 31,
                // otherwise the caret's file position.
                statusPosition.Text = String.Format(s, hexEdit.selection.from, hexEdit.selection.to);
            }
            else
            {
                if (hexEdit.positionRadix == 10)
                    s = rm.GetString("StatusPosDec");
                else
                    s = rm.GetString("StatusPosHex");
                statusPosition.Text = String.Format(s, hexEdit.caret.filePos);
            }
            statusFilesize.Text = String.Format(rm.GetString("StatusFileSize"), hexEdit.fileSize);
        }

        /// <summary>
        /// Overriding without calling the base method keeps the form from raising its own Paint
        /// event.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        // ----- Actions

        public void PerformAction(string action, params string[] parameters)
        {
            // Window-level actions are handled here; every other name goes to the selected page,
            // and with no tab open it is dropped without a message.
            switch (action)
            {
                case "New":
                    NewHexEditor();
                    break;
                case "Open":
                    OpenHexEditor();
                    break;
                case "CloseAllTabs":
                    CloseAllTabs();
                    break;
                case "CloseActiveTab":
                    CloseActiveTab();
                    break;
                case "CloseAllTabsButActive":
                    CloseAllTabsButActive();
                    break;
                case "AppLanguageGerman":
                    ChangeAppLanguage("de-DE");
                    break;
                case "AppLanguageEnglish":
                    ChangeAppLanguage("en-GB");
                    break;
                case "ShowManual":
                    ShowManual();
                    break;
                case "About":
                    About();
                    break;
                default:
                    if (tabControl.SelectedIndex >= 0)
                    {
                        TabPageHexEditor hexEditorPage;

                        hexEditorPage = (TabPageHexEditor)tabControl.TabPages[tabControl.SelectedIndex];
                        hexEditorPage.PerformAction(action, parameters);
                    }
                    break;
            }
            // Runs after every action, including unknown ones, so enable states and the status bar
            // follow any change the action made.
            UpdateUserInterface();
        }

        private void ShowManual()
        {
            // The manual folder is derived from the executable's folder: debug build folders are
            // stripped, a trailing "Application" folder is removed, then "\Doc" is appended, so
            // "C:\App\Application" becomes "C:\App\Doc".
            string path = Assembly.GetExecutingAssembly().Location;
            path = Path.GetDirectoryName(path);
            path = StringRoutines.StripDebugDirectories(path);          // /Bin/Debug -> /, /Bin/Release -> /, other logic not used
            // strip /Application
            if (Path.GetFileName(path) == "Application")
                path = Path.GetDirectoryName(path);
            // continue with /Doc
            path += @"\Doc";
            // The comparison ignores case, so the default "DE-de" selects the German manual.
            string language = RegistryRoutines.ReadStringFromRegistry(Program.regKeyLanguage, "AppLanguage", "DE-de");
            if (String.Equals(language, "de-DE", StringComparison.OrdinalIgnoreCase))
                Process.Start(path + @"\manual-049.pdf");
            else
                Process.Start(path + @"\manual-044.pdf");
        }

        private void ChangeAppLanguage(String language)
        {
            // The UI culture and the stored language change whatever the answer is; only the
            // restart depends on it.
            DialogResult answer = QuestBox(rm.GetString("QuestRestartAfterLanguageChange"));
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(language);
            RegistryRoutines.WriteStringToRegistry(Program.regKeyLanguage, "AppLanguage", language);
            // The tabs are closed first, each changed one asking to save. A cancel keeps the tabs
            // still open and this process, and no restart takes place.
            if (answer == DialogResult.Yes && CloseAllTabs())
            {
                Application.Restart();
                // Application.Restart starts a new instance, and Environment.Exit then ends this
                // one at once.
                Environment.Exit(0);
            }
        }

        private void NewHexEditor()
        {
            // A null file name gives an empty, untitled editor page.
            TabPageHexEditor page = new TabPageHexEditor(null);

            tabControl.TabPages.Add(page);
            tabControl.SelectTab(page);
            FocusSelectedTab();
        }

        private void OpenHexEditor()
        {
            using OpenFileDialog dlg = new OpenFileDialog();

            // GetValue returns the "" default when no file was opened before, leaving the dialog's
            // file name empty.
            dlg.FileName = regKeyLastUsed.GetValue("File", "").ToString();
            dlg.Filter = rm.GetString("FilterOpen");
            DialogResult r = dlg.ShowDialog();
            if (r != DialogResult.OK)
                return;

            // The stored name is trimmed, while the page below opens the name exactly as the
            // dialog returned it.
            regKeyLastUsed.SetValue("File", dlg.FileName.Trim(), RegistryValueKind.String);

            TabPageHexEditor page = new TabPageHexEditor(dlg.FileName);

            tabControl.TabPages.Add(page);
            tabControl.SelectTab(page);
            FocusSelectedTab();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // If any changed tab's save question is cancelled or its save fails, the form stays
            // open; tabs already closed stay closed.
            if (!CloseAllTabs())
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        private bool CloseAllTabs()
        {
            // Walks from the last tab down, so RemoveAt never shifts the index of a tab still to
            // be visited.
            for (int index = tabControl.TabPages.Count - 1; index >= 0; index--)
            {
                if (QuestTabClose(index))
                    tabControl.TabPages.RemoveAt(index);
                else
                    return false;
            }
            return true;
        }

        private void CloseActiveTab()
        {
            int index = tabControl.SelectedIndex;
            // Only the selected tab is asked about and removed; with no tab open nothing happens.
            if (index >= 0 && QuestTabClose(index))
                tabControl.TabPages.RemoveAt(index);
        }

        private void CloseAllTabsButActive()
        {
            for (int index = tabControl.TabPages.Count - 1; index >= 0; index--)
            {
                // SelectedIndex is re-read each pass, and the first refusal stops the loop,
                // keeping the remaining lower tabs open.
                if (index == tabControl.SelectedIndex)
                    continue;
                if (QuestTabClose(index))
                    tabControl.TabPages.RemoveAt(index);
                else
                    return;
            }
        }

        private bool QuestTabClose(int index)
        {
            HexEditorControl hexEdit = (HexEditorControl)((TabPageHexEditor)tabControl.TabPages[index]).Controls[0];
            string file = hexEdit.titleFile;
            string untitled = rm.GetString("FileUntitled");
            DialogResult answer;

            // An unchanged editor closes without a question.
            if (!hexEdit.changeFlag)
                return true;

            // The question names the file title, or the localized untitled text when the editor
            // has no title.
            answer = QuestBoxCancel(rm.GetString("QuestSaveOnCloseTab"), (String.IsNullOrWhiteSpace(file) ? untitled : file));
            switch (answer)
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    // Yes closes only if Save reports success, so a failed save keeps the tab
                    // open.
                    return hexEdit.Save();
                case DialogResult.No:
                    return true;
            }
            // Any other dialog result keeps the tab open.
            return false;
        }

        private void FocusSelectedTab()
        {
            int index;
            HexEditorControl hexEdit;

            index = tabControl.SelectedIndex;
            if (index >= 0)
            {
                hexEdit = (HexEditorControl)((TabPageHexEditor)tabControl.TabPages[index]).Controls[0];
                // Gives keyboard focus to the editor itself rather than the tab header, so typing
                // goes straight to it.
                hexEdit.Focus();
            }
        }

        // Dirty trick to get right mouse button click tab selection

        void OnTabControlMouseClick(object sender, MouseEventArgs e)
        {
            TabControl tcs = (TabControl)sender;

            if (e.Button == MouseButtons.Right)
            {
                // The cursor position is converted to tab-control coordinates and tested against
                // each tab header, so a right click first selects the tab under it and the context
                // menu's close commands act on that tab.
                Point p = tcs.PointToClient(Cursor.Position);
                for (int i = 0; i < tcs.TabCount; i++)
                {
                    if (tcs.GetTabRect(i).Contains(p))
                    {
                        tcs.SelectedIndex = i;
                        break;
                    }
                }
                // The menu opens even when the click hits no tab header, in which case the
                // selection is unchanged.
                tabControlContextMenu.Show(tcs, e.Location);
            }
        }

        private void TabControlOnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs moves focus to the new editor and refreshes status and enable states
            // for it.
            FocusSelectedTab();
            UpdateUserInterface();
        }

        void OnTabClosing(object sender, TabControlCancelEventArgs e)
        {
            // Closing through the tab control's own close event uses the same save question as the
            // menu commands, and cancelling keeps the tab.
            if (!QuestTabClose(e.TabPageIndex))
                e.Cancel = true;
        }

        private void About()
        {
            AboutWindow aboutWindow = new AboutWindow(JaldavikLicense.JaldavikPID.WinBed, appName, appVersion, appCopyright);

            aboutWindow.modules = "hexEditorControl,jaldavik.net";
            aboutWindow.thirdParty = "inno";
            aboutWindow.manuURL = "www.vendor.example";
            aboutWindow.distiURL = "";
            aboutWindow.Show(this.Handle);
        }

        // --- Message dialogs

        public static void InfoBox(string s, params object[] pars)
        {
            // Each message box formats its text with the given arguments and uses the application
            // name as its caption.
            MessageBox.Show(String.Format(s, pars), appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ErrorBox(string s, params object[] pars)
        {
            MessageBox.Show(String.Format(s, pars), appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult QuestBox(string s, params object[] pars)
        {
            // Returns Yes or No; ChangeAppLanguage restarts only on Yes.
            return MessageBox.Show(String.Format(s, pars), appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult QuestBoxCancel(string s, params object[] pars)
        {
            // Adds a Cancel button; QuestTabClose treats Cancel as keeping the tab open.
            return MessageBox.Show(String.Format(s, pars), appName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}
