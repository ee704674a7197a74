/*
 * Decides which menu and toolbar items are enabled. Each Action pairs a tag name with a mask of
 * required AppState bits held in a static table. GetAppStateBits builds the current bits from the
 * main form's selected tab, that tab's editor and the clipboard, and EnableToolStripItem looks up
 * an item's Tag in the table and enables the item only when all its required bits are present.
 */
using System;
using System.Windows.Forms;

namespace BedHexEditor {
    public class Action {
        public string name;
        private Actions.AppState requiredState;

        public Action(string name, Actions.AppState requiredState) {
            this.name = name;
            this.requiredState = requiredState;
        }

        public bool IsEnabled(Actions.AppState appState) {
            // Every required bit must be set: for Save, required is 0x0005 and a state of 0x0003
            // masks to 0x0001, so it is disabled. A required mask of 0 always passes.
            if ((appState & requiredState) != requiredState) return false;
            return true;
        }

        public bool DoesNameMatch(string name) {
            return this.name == name;
        }

    } // Action

    public class Actions {
        /// <summary>
        /// Each value is a distinct single bit, so states combine with |.
        /// </summary>
        public enum AppState {
            Licensed      = 0x0001,
            ActiveTabAvail= 0x0002,
            FileChanged   = 0x0004,
            Selection     = 0x0008,
            NoSelection   = 0x0010,
            ClipAvail     = 0x0020
        }

        /// <summary>
        /// MenuInfo and AboutEditor require no bits, so they are always enabled. If a name appeared
        /// twice, only the first entry would be used.
        /// </summary>
        private static Action[] actionList = {
            new Action("MenuFile",      AppState.Licensed),
            new Action("New",           AppState.Licensed),
            new Action("Open",          AppState.Licensed),
            new Action("Save",          AppState.Licensed | AppState.FileChanged),
            new Action("SaveAs",        AppState.Licensed | AppState.ActiveTabAvail),
            new Action("Print",         AppState.Licensed | AppState.ActiveTabAvail),

            new Action("MenuEdit",      AppState.Licensed),
            new Action("Undo",          AppState.Licensed),
            new Action("Redo",          AppState.Licensed),
            new Action("Cut",           AppState.Licensed | AppState.Selection),
            new Action("Copy",          AppState.Licensed | AppState.Selection),
            new Action("Paste",         AppState.Licensed | AppState.ActiveTabAvail | AppState.ClipAvail),
            new Action("Delete",        AppState.Licensed | AppState.ActiveTabAvail),
            new Action("Truncate",      AppState.Licensed | AppState.NoSelection),
            new Action("Fill",          AppState.Licensed | AppState.ActiveTabAvail),
            new Action("Insert",        AppState.Licensed | AppState.ActiveTabAvail),
            new Action("Find",          AppState.Licensed | AppState.ActiveTabAvail),
            new Action("GotoFileStart", AppState.Licensed | AppState.ActiveTabAvail),
            new Action("GotoFileEnd",   AppState.Licensed | AppState.ActiveTabAvail),

            new Action("MenuView",       AppState.Licensed),
            new Action("EditViewOptions",AppState.Licensed | AppState.ActiveTabAvail),

            new Action("MenuInfo",      (AppState)0),
            new Action("AboutEditor",   (AppState)0)
        };

        /// <summary>
        /// Linear, case-sensitive comparison; returns null when no entry matches.
        /// </summary>
        public Action FindAction(string name) {
            foreach (Action action in actionList)
                if (action.DoesNameMatch(name))
                    return action;

            return null;
        }

        public void EnableToolStripItem(ToolStripItem item, AppState appState) {
            // Items with no tag, a blank tag or an unknown name keep their current Enabled value
            // rather than being disabled.
            if (item.Tag == null) return;

            string tagName = item.Tag.ToString();
            if (string.IsNullOrWhiteSpace(tagName)) return;

            Action action = FindAction(tagName);
            if (action == null) return;

            item.Enabled = action.IsEnabled(appState);
        }

        public AppState GetAppStateBits() {
            MainForm mainForm = MainForm.mainForm;
            int index = mainForm.tabControl.SelectedIndex;
            TabPageHexEditor tabPage = null;
            Jaldavik.HexEditorTools.HexEditorControl editor = null;

            if (index >= 0) {
                tabPage = (TabPageHexEditor)mainForm.tabControl.TabPages[index];
                // Expects the editor to be the tab page's first child control; any other control
                // there makes this cast throw.
                editor = (Jaldavik.HexEditorTools.HexEditorControl)tabPage.Controls[0];
            }

            AppState bits = (AppState)0;
            // Licensed is set unconditionally, so it never blocks an action.
            bits |= AppState.Licensed;
            if (index >= 0) bits |= AppState.ActiveTabAvail;

            if (editor != null && editor.changeFlag) bits |= AppState.FileChanged;
            // With no open tab, neither Selection nor NoSelection is set, so Cut, Copy and
            // Truncate are all disabled.
            if (editor != null) {
                if (editor.selection.state != Jaldavik.HexEditorTools.Selection.State.None) bits |= AppState.Selection;
                else bits |= AppState.NoSelection;
            }

            // Either the custom clipboard format or plain text makes Paste possible.
            if (Clipboard.ContainsData("JaldavikBED") || Clipboard.ContainsData("Text")) bits |= AppState.ClipAvail;

            return bits;
        }
    }
} // namespace
