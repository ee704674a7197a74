using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BedHexEditor;
using Jaldavik.HexEditorTools;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program's main window the way Program.Main does, on a registry key of its own,
/// and drives the editor the way keys and dialogs do.
/// </summary>
static class Bed
{
    public const string KeyPath = @"SOFTWARE\Jaldavik Software\BEDTest";

    public static RegistryKey FreshKey()
    {
        Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
        return Registry.CurrentUser.CreateSubKey(KeyPath);
    }

    public static MainForm Start(RegistryKey key = null, string culture = "de-DE")
    {
        key = key ?? FreshKey();
        Type program = typeof(MainForm).Assembly.GetType("BedHexEditor.Program");
        program.GetField("regKey").SetValue(null, key);
        program.GetField("regKeyLanguage").SetValue(null, key.CreateSubKey("Language"));
        Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(culture);
        // The last state is static, as there is one main window a process: a new one starts afresh.
        typeof(MainForm).GetField("lastAppState", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, (Actions.AppState)0);
        MainForm form = new MainForm();
        form.Show();
        return form;
    }

    public static HexEditorControl Editor(MainForm form)
    {
        return ((TabPageHexEditor)form.tabControl.SelectedTab).hexEditorControl;
    }

    public static ToolStripItem Item(Control form, string name)
    {
        return form.Controls.OfType<ToolStrip>().Select(strip => Find(strip.Items, name)).First(item => item != null);
    }

    static ToolStripItem Find(ToolStripItemCollection items, string name)
    {
        foreach (ToolStripItem item in items)
        {
            if (item.Name == name) return item;
            ToolStripItem found = item is ToolStripDropDownItem d ? Find(d.DropDownItems, name) : null;
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>A click on a toolbar button, which the toolbar reports as ItemClicked.</summary>
    public static void ToolbarClick(MainForm form, string name)
    {
        ToolStripItem item = Item(form, name);
        On(item.Owner, "OnItemClicked", new ToolStripItemClickedEventArgs(item));
    }

    /// <summary>A control's protected event method, such as OnPaint, called as Windows Forms calls it.</summary>
    public static void On(Control control, string handler, EventArgs e)
    {
        control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>Characters as KeyPress delivers them.</summary>
    public static void Type(HexEditorControl editor, string chars)
    {
        foreach (char c in chars)
            On(editor, "OnKeyPress", new KeyPressEventArgs(c));
    }

    /// <summary>A command key as ProcessCmdKey gets it.</summary>
    public static void Key(HexEditorControl editor, Keys key)
    {
        MethodInfo process = typeof(HexEditorControl).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
        process.Invoke(editor, new object[] { new Message(), key });
    }

    public static void AssertContent(HexEditorControl editor, params byte[] expected)
    {
        Assert.Equal((ulong)expected.Length, editor.fileSize);
        Assert.Equal(0, editor.FindPattern(0, expected));
    }

    /// <summary>
    /// Answers the modal message boxes or dialogs in turn with the given results, the last one
    /// for all that follow, until disposed, and counts them.
    /// </summary>
    public class Answer : IDisposable
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        public int count;

        public Answer(params DialogResult[] results)
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (form.Modal)
                    {
                        form.DialogResult = results[Math.Min(count, results.Length - 1)];
                        count++;
                    }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
