/*
 * Starts the whole main window through Bed.Start on a fresh key and checks that menu, status bar
 * and dialog texts follow the UI culture. It checks that a chosen language is written to the
 * Language subkey even when the restart is turned down. It also checks that ShowManual opens the
 * manual of the stored language. Tests that change a tab close all tabs with No to the save
 * question before the form is disposed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BedHexEditor;
using Jaldavik.HexEditorTools;
using Jaldavik.Net;
using Microsoft.Win32;
using Xunit;

public class LanguageTests
{
    [Theory]
    [InlineData("de-DE", "&Datei", "Suchen", "Dateigröße: 3 Bytes")]
    [InlineData("en-GB", "&File", "Find", "File size: 3 bytes")]
    public void TextsComeInTheChosenLanguage(string culture, string file, string find, string size)
    {
        // The culture is set as the thread's UI culture before MainForm is built, so every text is
        // loaded in that language.
        using (MainForm form = Bed.Start(culture: culture))
        {
            Assert.Equal(file, form.Controls.OfType<MenuStrip>().Single().Items[0].Text);
            form.PerformAction("New");
            // The keys are read as hex digits: six digits make three bytes, which the status bar
            // reports in the culture's own wording.
            Bed.Type(Bed.Editor(form), "010203");
            Assert.Equal(size, Bed.Item(form, "statusFilesize").Text);
            using (Find dialog = new Find(Bed.Editor(form)))
                Assert.Equal(find, dialog.Text);
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("CloseAllTabs");
        }
    }

    [Fact]
    public void LanguageChoiceIsStoredWhenTheRestartIsDeclinedOrCancelled()
    {
        RegistryKey key = Bed.FreshKey();
        using (MainForm form = Bed.Start(key))
        {
            using (Bed.Answer answer = new Bed.Answer(DialogResult.No))
            {
                // No to the restart question is the only box shown, yet the choice is already
                // stored, as the next assertion reads.
                form.PerformAction("AppLanguageEnglish");
                Assert.Equal(1, answer.count);
            }
            Assert.Equal("en-GB", RegistryRoutines.ReadStringFromRegistry(key.CreateSubKey("Language"), "AppLanguage", ""));

            // Yes to the restart, then Cancel to saving a changed tab: the program and the tab stay.
            form.PerformAction("New");
            Bed.Type(Bed.Editor(form), "41");
            // Yes starts the restart, then Cancel on the changed tab's save question stops it, so
            // two boxes appear and the tab remains.
            using (Bed.Answer answer = new Bed.Answer(DialogResult.Yes, DialogResult.Cancel))
            {
                form.PerformAction("AppLanguageGerman");
                Assert.Equal(2, answer.count);
            }
            Assert.Equal(1, form.tabControl.TabCount);
            using (new Bed.Answer(DialogResult.No)) form.PerformAction("CloseAllTabs");
        }
    }

    // Mono cannot open a document by shell execute: it refuses an existing file as "access
    // denied" and gives another error for a missing one. Each language's manual is tried with
    // the other one out of the way.
    [Theory]
    [InlineData("de-DE", "manual-044.pdf")]
    [InlineData("en-GB", "manual-049.pdf")]
    public void ManualFollowsTheStoredLanguage(string language, string otherManual)
    {
        RegistryKey key = Bed.FreshKey();
        RegistryRoutines.WriteStringToRegistry(key.CreateSubKey("Language"), "AppLanguage", language);
        string other = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "Doc", otherManual);
        // With the other language's manual renamed away, the "Access denied" failure can only come
        // from an attempt on the stored language's file, which still exists.
        File.Move(other, other + ".away");
        try
        {
            using (MainForm form = Bed.Start(key))
                Assert.Equal("Access denied", Assert.Throws<Win32Exception>(() => form.PerformAction("ShowManual")).Message);
        }
        finally
        {
            // The rename is undone in finally even when the assertion fails, so the next case and
            // later runs find both manuals.
            File.Move(other + ".away", other);
        }
    }
}
