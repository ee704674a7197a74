/*
 * xUnit tests that drive the hex editor's main form through its menu items, toolbar buttons, named
 * actions from PerformAction and keystrokes sent to the editor control. They check the bytes held
 * by the editor, the caret position, the status bar texts and the window width kept in the
 * registry. Each test gets its form from Bed.Start and disposes it at the end. Tests that leave
 * changed tabs open close them at the end while a Bed.Answer of No is active, so the
 * unsaved-changes question gets an answer without a user.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BedHexEditor;
using Jaldavik.HexEditorTools;
using Jaldavik.Net;
using Microsoft.Win32;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void StartShowsMenusAndTabAreaAndKeepsWindowSize()
    {
        // Width 640 is stored under MainWindow before the form starts, so the assertion on
        // form.Width can only pass if startup reads that value back.
        RegistryKey key = Bed.FreshKey();
        RegistryRoutines.WriteIntToRegistry(key.CreateSubKey("MainWindow"), "Width", 640);
        using (MainForm form = Bed.Start(key))
        {
            Assert.Equal("BED Hex-Editor", form.Text);
            Assert.Equal("&Datei", form.Controls.OfType<MenuStrip>().Single().Items[0].Text);
            Assert.Contains(form.tabControl, form.Controls.Cast<Control>());
            Assert.Equal(640, form.Width);
            // Setting the width alone is enough for the new value to reach the registry; the read
            // uses default 0, so a value that was never written fails the assertion.
            form.Width = 700;
            Assert.Equal(700, RegistryRoutines.ReadIntFromRegistry(key.CreateSubKey("MainWindow"), "Width", 0));
        }
    }

    [Fact]
    public void MenuAndToolbarFollowTheStateBits()
    {
        using (MainForm form = Bed.Start())
        {
            ToolStripItem save = Bed.Item(form, "toolButtonSave"), cut = Bed.Item(form, "toolButtonCut");
            ToolStripItem truncate = Bed.Item(form, "dateiAbschneidenToolStripMenuItem");
            // No tab: neither Selection nor NoSelection is set.
            Assert.False(truncate.Enabled);
            Assert.False(Bed.Item(form, "toolButtonFind").Enabled);
            Assert.True(Bed.Item(form, "toolButtonNew").Enabled);

            // After New there is a tab but no selection, so the truncate item turns on, while save
            // (nothing changed yet) and cut (nothing selected) stay off.
            Bed.Item(form, "menuitemNew").PerformClick();
            HexEditorControl editor = Bed.Editor(form);
            Assert.True(truncate.Enabled);
            Assert.False(save.Enabled);
            Assert.False(cut.Enabled);

            Bed.Type(editor, "41");
            // The typed byte makes the tab changed, which enables save; the selection enables cut
            // and disables truncate, which needs NoSelection.
            editor.selection.Set(Selection.State.Active, 0, 0);
            Assert.True(save.Enabled);
            Assert.True(cut.Enabled);
            Assert.False(truncate.Enabled);
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("CloseAllTabs");
        }
    }

    [Fact]
    public void NewOpensAnUntitledTab()
    {
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            Assert.Equal(1, form.tabControl.TabCount);
            Assert.Equal("Unbenannt", form.tabControl.SelectedTab.Text);
            Assert.Equal(0UL, Bed.Editor(form).fileSize);
        }
    }

    [Fact]
    public void TabOnAFileShowsItsBytesAndSaveWritesTheEdit()
    {
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        using (MainForm form = Bed.Start())
        {
            TabPageHexEditor page = new TabPageHexEditor(file);
            form.tabControl.TabPages.Add(page);
            form.tabControl.SelectTab(page);
            Assert.Equal(Path.GetFileName(file), page.Text);
            Assert.Equal(file, page.ToolTipText);
            Bed.AssertContent(page.hexEditorControl, 1, 2, 3);

            // Typing at caret 0 in insert mode puts 0xFF in front of the file's bytes, so the
            // saved file grows from 3 to 4 bytes.
            Bed.Type(page.hexEditorControl, "ff");
            Assert.True(Bed.Item(form, "mitemFileSave").Enabled);
            Bed.Item(form, "mitemFileSave").PerformClick();
            Assert.Equal(new byte[] { 0xFF, 1, 2, 3 }, File.ReadAllBytes(file));
            // After the save the tab has no unsaved change, so the save item is disabled again.
            Assert.False(Bed.Item(form, "mitemFileSave").Enabled);
        }
    }

    [Fact]
    public void TypingEditsHexAndTextInInsertAndOverwriteMode()
    {
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            HexEditorControl editor = Bed.Editor(form);
            // Two hex digits make one byte 0x41; Tab moves input to the text column, where "x"
            // appends the byte 0x78.
            Bed.Type(editor, "41");
            Bed.Key(editor, Keys.Tab);
            Bed.Type(editor, "x");
            Bed.AssertContent(editor, 0x41, (byte)'x');

            Bed.Key(editor, Keys.Back);
            Bed.AssertContent(editor, 0x41);
            Bed.Key(editor, Keys.Tab);
            // Two Left presses bring the caret back onto the high digit of byte 0. Insert switches
            // to overwrite, so "7" replaces the 4 in 0x41 and gives 0x71.
            Bed.Key(editor, Keys.Left);
            Bed.Key(editor, Keys.Left);
            Bed.Key(editor, Keys.Insert);
            Bed.Type(editor, "7");
            Bed.AssertContent(editor, 0x71);
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("CloseAllTabs");
        }
    }

    [Fact]
    public void CutCopyPasteAndDelete()
    {
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            HexEditorControl editor = Bed.Editor(form);
            Bed.Type(editor, "0102030405");
            // Selects bytes 1 and 2 (02 and 03). Cut leaves 01 04 05, and pasting them at file
            // start gives 02 03 01 04 05.
            editor.selection.Set(Selection.State.Active, 1, 2);
            Bed.Item(form, "copyToolStripMenuItem").PerformClick();
            Assert.True(Clipboard.ContainsData("JaldavikBED"));
            Bed.Item(form, "cutToolStripMenuItem").PerformClick();
            Bed.AssertContent(editor, 1, 4, 5);

            form.PerformAction("GotoFileStart");
            Bed.Item(form, "pasteToolStripMenuItem").PerformClick();
            Bed.AssertContent(editor, 2, 3, 1, 4, 5);
            // After the paste the caret sits just behind the two pasted bytes, on the 01 that
            // Delete removes next.
            Assert.Equal(2UL, editor.caret.filePos);

            // Without a selection Delete removes the byte under the caret.
            Bed.Item(form, "löschenToolStripMenuItem").PerformClick();
            Bed.AssertContent(editor, 2, 3, 4, 5);
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("CloseAllTabs");
        }
    }

    [Fact]
    public void TruncateAsksThenCutsAtTheCaret()
    {
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            HexEditorControl editor = Bed.Editor(form);
            Bed.Type(editor, "01020304");
            editor.caret.SetPosition(2);
            // Answering No leaves all four bytes; with Yes, everything from the caret at 2 onward
            // goes, which keeps 01 02.
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("Truncate");
            Assert.Equal(4UL, editor.fileSize);
            using (new Bed.Answer(DialogResult.Yes)) form.PerformAction("Truncate");
            Bed.AssertContent(editor, 1, 2);
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("CloseAllTabs");
        }
    }

    [Fact]
    public void ToolbarGoesToFileEndAndStart()
    {
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, new byte[300]);
        using (MainForm form = Bed.Start())
        {
            TabPageHexEditor page = new TabPageHexEditor(file);
            form.tabControl.TabPages.Add(page);
            form.tabControl.SelectTab(page);
            // On a 300-byte file, file end puts the caret at 300, one past the last byte, i.e.
            // equal to the file size.
            Bed.ToolbarClick(form, "toolBuutonFileEnd");
            Assert.Equal(300UL, page.hexEditorControl.caret.filePos);
            Bed.ToolbarClick(form, "toolBuutonFileStart");
            Assert.Equal(0UL, page.hexEditorControl.caret.filePos);
        }
    }

    [Fact]
    public void StatusBarShowsPositionSelectionSizeAndTogglesRadix()
    {
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            HexEditorControl editor = Bed.Editor(form);
            for (int i = 0; i < 20; i++) Bed.Type(editor, "00");
            ToolStripItem radix = Bed.Item(form, "statusRadix"), position = Bed.Item(form, "statusPosition");
            Assert.Equal("Hex", radix.Text);
            // Twenty typed bytes leave the caret at 20, which the Hex radix shows as 14.
            Assert.Equal("Position: 14", position.Text);
            Assert.Equal("Dateigröße: 20 Bytes", Bed.Item(form, "statusFilesize").Text);

            Bed.Key(editor, Keys.Back);
            Assert.Equal("Dateigröße: 19 Bytes", Bed.Item(form, "statusFilesize").Text);

            radix.PerformClick();
            Assert.Equal("Dezimal", radix.Text);
            // The backspace removed a byte, so the caret is at 19, now shown in decimal.
            Assert.Equal("Position: 19", position.Text);
            editor.selection.Set(Selection.State.Active, 12, 3);
            // The selection is given as 12, 3 but shown as 3 - 12, lower end first, in the decimal
            // radix chosen above.
            Assert.Equal("Auswahl: 3 - 12", position.Text);
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("CloseAllTabs");
        }
    }

    [Fact]
    public void ClickPlacesTheCaretAndTheStatusBarFollows()
    {
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            HexEditorControl editor = Bed.Editor(form);
            for (int i = 0; i < 20; i++) Bed.Type(editor, "00");
            // Row 1, byte 3: position 0x13.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, Bed.Field<int>(editor, "xHexStart") + Bed.Field<int>(editor, "pxCharWidth") * 9 + 1,
                editor.viewOptions.pxTopPadding + Bed.Field<int>(editor, "pxCharHeight") + 1, 0);
            // Mouse down is sent before mouse up, in the same order as a real click.
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                Bed.On(editor, handler, click);
            Assert.Equal(0x13UL, editor.caret.filePos);
            Assert.Equal("Position: 13", Bed.Item(form, "statusPosition").Text);
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("CloseAllTabs");
        }
    }

    [Fact]
    public void CutAndTruncateLeaveZerosWhenTypingPastTheNewEnd()
    {
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            HexEditorControl editor = Bed.Editor(form);
            Bed.Type(editor, "4142434445");
            editor.selection.Set(Selection.State.Active, 3, 4);
            Bed.Item(form, "cutToolStripMenuItem").PerformClick();
            // The caret is still at 5 after the cut shrank the file to 3 bytes. Typing there fills
            // positions 3 and 4 with zeros before writing 0xAB at 5.
            Bed.Type(editor, "ab");
            Bed.AssertContent(editor, 0x41, 0x42, 0x43, 0, 0, 0xAB);

            editor.caret.SetPosition(2);
            using (new Bed.Answer(DialogResult.Yes)) form.PerformAction("Truncate");
            // Truncating at 2 keeps 41 42. The caret at 4 is again past the end, so the gap at 2
            // and 3 becomes zeros.
            editor.caret.SetPosition(4);
            Bed.Type(editor, "cd");
            Bed.AssertContent(editor, 0x41, 0x42, 0, 0, 0xCD);
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("CloseAllTabs");
        }
    }

    [Fact]
    public void ClosingTabsAsksOnlyForChangedOnes()
    {
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            Bed.Type(Bed.Editor(form), "41");
            form.PerformAction("New");
            // The first tab has a typed byte and the second is unchanged. Only the changed tab
            // asks (count 1), and Cancel keeps it open while the unchanged tab closes.
            using (Bed.Answer answer = new Bed.Answer(DialogResult.Cancel))
            {
                form.PerformAction("CloseAllTabs");
                Assert.Equal(1, answer.count);
            }
            Assert.Equal(1, form.tabControl.TabCount);
            ContextMenuStrip menu = Bed.Field<ContextMenuStrip>(form, "tabControlContextMenu");
            // Answering No closes the changed tab without saving it, which leaves no tabs.
            using (new Bed.Answer(DialogResult.No)) menu.Items["mitemCloseActiveTab"].PerformClick();
            Assert.Equal(0, form.tabControl.TabCount);
        }
    }

    [Fact]
    public void ClosingTheSelectedTabShowsTheNextOne()
    {
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, new byte[7]);
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            form.tabControl.TabPages.Add(new TabPageHexEditor(file));
            form.tabControl.SelectedIndex = 0;
            // The untitled tab at index 0 is closed; the file tab moves to index 0, is shown, and
            // its 7 bytes appear in the status bar.
            form.PerformAction("CloseActiveTab");
            Assert.True(form.tabControl.TabPages[0].Visible);
            Assert.Equal("Dateigröße: 7 Bytes", Bed.Item(form, "statusFilesize").Text);
        }
    }

    [Fact]
    public void CloseAllButActiveKeepsTheSelectedTab()
    {
        using (MainForm form = Bed.Start())
        {
            form.PerformAction("New");
            form.PerformAction("New");
            TabPage keep = form.tabControl.SelectedTab;
            form.PerformAction("New");
            form.tabControl.SelectTab(keep);
            // None of the tabs were changed, so the other two close without a question and no
            // Answer is needed.
            form.PerformAction("CloseAllTabsButActive");
            Assert.Same(keep, form.tabControl.TabPages.Cast<TabPage>().Single());
        }
    }
}
