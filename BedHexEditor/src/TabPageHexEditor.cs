/*
 * Hosts one hex editor control for a file inside a tab page. The constructor fills the tab with
 * the control, subscribes to its events and sets the caption once. Position, selection, content
 * and length changes only ask the main form to refresh its interface, and outside actions are
 * passed through to the control.
 */
using Jaldavik.HexEditorTools;

namespace BedHexEditor {
    public class TabPageHexEditor : System.Windows.Forms.TabPage {
        public HexEditorControl hexEditorControl;

        public TabPageHexEditor(string file) {
            hexEditorControl = new HexEditorControl(file, Program.regKey, MainForm.appName);
            hexEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            hexEditorControl.positionChanged += PositionChanged;
            hexEditorControl.selectionChanged += SelectionChanged;
            hexEditorControl.titleFileChanged += TitleFileChanged;
            hexEditorControl.contentChanged += ContentChanged;
            hexEditorControl.contentLengthChanged += ContentLengthChanged;
            Controls.Add(hexEditorControl);
            hexEditorControl.Show();
            // Calls the title handler directly so the tab has a caption before the control raises
            // any title event.
            TitleFileChanged(this, new System.EventArgs());
        }

        private void TitleFileChanged(object sender, System.EventArgs e) {
            if (hexEditorControl != null) {
                string titleFile = hexEditorControl.titleFile;
                // An empty or whitespace title gives the localized untitled caption; otherwise the
                // tab shows only the file name, while the tooltip keeps the full title.
                Text = string.IsNullOrWhiteSpace(titleFile) ? MainForm.rm.GetString("FileUntitled") : System.IO.Path.GetFileName(hexEditorControl.titleFile);
                ToolTipText = string.IsNullOrWhiteSpace(titleFile) ? MainForm.rm.GetString("TooltipUntitled") : titleFile;
            }
        }

        private void ContentChanged(object sender, ContentEventArgs e) {
            MainForm.mainForm.UpdateUserInterface();
        }

        private void ContentLengthChanged(object sender, System.EventArgs e) {
            MainForm.mainForm.UpdateUserInterface();
        }

        private void PositionChanged(object sender, System.EventArgs e) {
            MainForm.mainForm.UpdateUserInterface();
        }

        private void SelectionChanged(object sender, System.EventArgs e) {
            MainForm.mainForm.UpdateUserInterface();
        }


        public void PerformAction(string action, params string[] parameters) {
            if (hexEditorControl != null) {
                hexEditorControl.PerformAction(action, parameters);
            }
        }
    }
}
