/*
 * Tests the editor's dialogs and content routines on a bare HexEditorControl that has no main
 * window and sits on a freshly cleared registry key. A dialog is opened through PerformAction and
 * fetched from the open forms. Its private fields are then set by reflection and its buttons
 * clicked. The result is read back from the editor's content, selection or view options.
 * Bed.Answer answers and counts any modal boxes a click raises. BoxTests drives the message box
 * helpers the same way.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jaldavik.HexEditorTools;
using Microsoft.Win32;
using Xunit;

public class DialogTests
{
    /// <summary>
    /// Passes no owner and a cleared key, so stored settings from earlier runs cannot change the
    /// defaults the assertions count on; the bytes are inserted at position 0 as the whole content.
    /// </summary>
    static HexEditorControl Editor(params byte[] bytes)
    {
        HexEditorControl editor = new HexEditorControl(null, Bed.FreshKey(), "test");
        editor.InsertPattern(0, bytes);
        return editor;
    }

    /// <summary>
    /// PerformAction has to return while the dialog stays open, because the dialog is only looked
    /// up afterwards; Last takes the newest form of that type if an older one is still open.
    /// </summary>
    static T Open<T>(HexEditorControl editor, string action) where T : Form
    {
        editor.PerformAction(action);
        return Application.OpenForms.OfType<T>().Last();
    }

    [Fact]
    public void FillWritesThePatternOverTheSelection()
    {
        HexEditorControl editor = Editor(new byte[8]);
        // The range is given end first and comes out as 2 to 5, so the dialog's range end reads 5
        // and four bytes are filled: 61 62 61 62 at positions 2 to 5.
        editor.selection.Set(Selection.State.Active, 5, 2);
        using (Fill fill = Open<Fill>(editor, "Fill"))
        {
            Assert.Equal("5", Bed.Field<TextBox>(fill, "editRangeTo").Text);
            Bed.Field<RadioButton>(fill, "radioFillISO8859").Checked = true;
            Bed.Field<TextBox>(fill, "editFillItem").Text = "ab";
            // Typing "ab" as ISO-8859 text updates the hex pattern field at once, one byte per
            // character.
            Assert.Equal("61 62", Bed.Field<TextBox>(fill, "editPattern").Text);
            Bed.Field<Button>(fill, "buttonFill").PerformClick();
        }
        Bed.AssertContent(editor, 0, 0, (byte)'a', (byte)'b', (byte)'a', (byte)'b', 0, 0);
    }

    [Fact]
    public void InsertPutsThePatternRepeatedAtThePosition()
    {
        HexEditorControl editor = Editor(9, 9);
        using (Insert insert = Open<Insert>(editor, "Insert"))
        {
            Bed.Field<TextBox>(insert, "editInsertItem").Text = "01 02";
            Bed.Field<TextBox>(insert, "editRepeat").Text = "3";
            // A zero may be typed, as in a count of 10.
            KeyPressEventArgs zero = new KeyPressEventArgs('0');
            Bed.On(Bed.Field<TextBox>(insert, "editRepeat"), "OnKeyPress", zero);
            Assert.False(zero.Handled);
            // Position 1 lies between the two 9s: "01 02" three times adds six bytes, giving eight
            // in all.
            Bed.Field<TextBox>(insert, "editPos").Text = "1";
            Bed.Field<Button>(insert, "buttonInsert").PerformClick();
        }
        Bed.AssertContent(editor, 9, 1, 2, 1, 2, 1, 2, 9);
    }

    [Fact]
    public void FindSelectsTheHitForwardAndBackwardAndSaysNotFound()
    {
        HexEditorControl editor = Editor(1, 2, 3, 0, 1, 2, 3, 0);
        using (Find find = Open<Find>(editor, "Find"))
        {
            Bed.Field<TextBox>(find, "editSearchItem").Text = "01 02 03";
            Button search = Bed.Field<Button>(find, "buttonSearch");
            // The first search starts at the caret, position 0, and selects the hit inclusively: 0
            // to 2.
            search.PerformClick();
            Assert.Equal(0UL, editor.selection.from);
            Assert.Equal(2UL, editor.selection.to);
            // A repeated search continues past the current hit and finds the second copy, at 4 to
            // 6.
            search.PerformClick();
            Assert.Equal(4UL, editor.selection.from);
            Assert.Equal(6UL, editor.selection.to);

            Bed.Field<CheckBox>(find, "cbBackward").Checked = true;
            search.PerformClick();
            Assert.Equal(0UL, editor.selection.from);
            // Searching backward from 0 finds nothing; the test expects exactly one not-found box,
            // answered with OK.
            using (Bed.Answer answer = new Bed.Answer(DialogResult.OK))
            {
                search.PerformClick();
                Assert.Equal(1, answer.count);
            }
            // With wrap-around on, the backward search continues from the end and finds the copy
            // at 4 again.
            Bed.Field<CheckBox>(find, "cbRoundRobin").Checked = true;
            search.PerformClick();
            Assert.Equal(4UL, editor.selection.from);
            // The direction choice is written to the dialog's registry key at once, as the text
            // "true".
            Assert.True(Bed.Field<RegistryKey>(find, "regKey").GetValue("Backward").ToString() == "true");
        }
    }

    [Fact]
    public void FindStartsAtATypedPosition()
    {
        HexEditorControl editor = Editor(System.Text.Encoding.ASCII.GetBytes("....Hi......Hi.."));
        using (Find find = Open<Find>(editor, "Find"))
        {
            Bed.Field<RadioButton>(find, "radioFindISO8859").Checked = true;
            Bed.Field<TextBox>(find, "editSearchItem").Text = "Hi";
            TextBox position = Bed.Field<TextBox>(find, "editPos");
            position.Text = "0";
            Bed.Field<Button>(find, "buttonSearch").PerformClick();
            Assert.Equal(4UL, editor.selection.from);
            // "C" is read in hex, the default position radix, so the search starts at 12 and skips
            // the hit at 4; any box the click raises is answered with OK.
            position.Text = "C";
            using (new Bed.Answer(DialogResult.OK))
                Bed.Field<Button>(find, "buttonSearch").PerformClick();
            Assert.Equal(12UL, editor.selection.from);
        }
    }

    [Fact]
    public void HorizontalScrollShiftsThePaintedRows()
    {
        HexEditorControl editor = Editor(System.Text.Encoding.ASCII.GetBytes("0123456789ABCDEF"));
        editor.Size = new Size(300, 100);
        // Sets the scroll bar directly, then paints the whole control into a new 300 by 100 bitmap
        // by calling OnPaint.
        Bitmap Paint(int scroll)
        {
            Bed.Field<HScrollBar>(editor, "hbar").Value = scroll;
            Bitmap bitmap = new Bitmap(300, 100);
            using (Graphics graphics = Graphics.FromImage(bitmap))
                Bed.On(editor, "OnPaint", new PaintEventArgs(graphics, new Rectangle(0, 0, 300, 100)));
            return bitmap;
        }
        Bitmap still = Paint(0), scrolled = Paint(40);
        // This y lies in the middle of the first text row: the top padding plus half a character
        // height.
        int y = editor.viewOptions.pxTopPadding + Bed.Field<int>(editor, "pxCharHeight") / 2;
        // This guards against a blank row, where the comparison below would pass trivially: some
        // pixel from x 40 onward has to differ from the background at the corner.
        Assert.Contains(Enumerable.Range(0, 260), x => still.GetPixel(x + 40, y) != still.GetPixel(0, 0));
        // Scrolling by 40 moves every painted pixel of the row exactly 40 pixels to the left.
        foreach (int x in Enumerable.Range(0, 260))
            Assert.Equal(still.GetPixel(x + 40, y), scrolled.GetPixel(x, y));
    }

    [Fact]
    public void ViewOptionsChangeAtOnceAndAreKept()
    {
        HexEditorControl editor = Editor(1);
        // The dialog edits the editor's own ViewOptions object, so a checked radio button changes
        // the editor without any OK click.
        using (EditViewOptions dialog = new EditViewOptions(editor.viewOptions))
        {
            dialog.Show();
            Bed.Field<RadioButton>(dialog, "radio_BytesPerRow_8").Checked = true;
            Bed.Field<RadioButton>(dialog, "radio_RowsPerBlock_4").Checked = true;
            Bed.Field<RadioButton>(dialog, "radio_PosDec").Checked = true;
            Assert.Equal(8, editor.viewOptions.bytesPerRow);
            Assert.Equal(10, editor.positionRadix);
            // A new ViewOptions read from the same key already sees the values, so each change is
            // written at once.
            ViewOptions restarted = new ViewOptions(editor.regKey);
            Assert.Equal(8, restarted.bytesPerRow);
            Assert.Equal(4, restarted.rowsPerBlock);

            // Standard restores 16 bytes per row, 8 rows per block and hex positions.
            Bed.Field<Button>(dialog, "button_Standard").PerformClick();
            Assert.Equal(16, editor.viewOptions.bytesPerRow);
            Assert.Equal(8, editor.viewOptions.rowsPerBlock);
            Assert.Equal(16, editor.positionRadix);
        }
    }

    [Fact]
    public void ContentFillRepeatsCutsShortAndSwapsTheRange()
    {
        HexEditorControl editor = Editor(new byte[6]);
        ContentEventArgs changed = null;
        editor.contentChanged += (sender, e) => changed = e;
        // The range 4 to 0 is given end first and covers bytes 0 to 4; AB CD repeats and its last
        // copy is cut to one byte. contentChanged reports the same range.
        editor.FillPattern(4, 0, new byte[] { 0xAB, 0xCD });
        Bed.AssertContent(editor, 0xAB, 0xCD, 0xAB, 0xCD, 0xAB, 0);
        Assert.Equal(0UL, changed.from);
        Assert.Equal(4UL, changed.to);
        // The range 7 to 8 lies past the six-byte end, so the file grows to 9: position 6 is
        // zero-filled and 7 and 8 get the pattern.
        editor.FillPattern(7, 8, new byte[] { 1 });
        Bed.AssertContent(editor, 0xAB, 0xCD, 0xAB, 0xCD, 0xAB, 0, 0, 1, 1);
    }

    [Fact]
    public void ContentInsertsAndFindsPatterns()
    {
        HexEditorControl editor = Editor(1, 4);
        editor.InsertPattern(1, new byte[] { 2, 3 });
        Bed.AssertContent(editor, 1, 2, 3, 4);
        // Position 4 is the end, so the pattern is appended: 1 2 3 4 2 3.
        editor.InsertPattern(4, new byte[] { 2, 3 });
        Assert.Equal(1, editor.FindPattern(0, new byte[] { 2, 3 }));
        Assert.Equal(4, editor.FindPattern(2, new byte[] { 2, 3 }));
        // Backward from 3 takes the hit that starts at or before 3, which is the one at 1.
        Assert.Equal(1, editor.FindPattern(3, new byte[] { 2, 3 }, true));
        // A start past the end still searches backward from the last hit, at 4.
        Assert.Equal(4, editor.FindPattern(100, new byte[] { 2, 3 }, true));
        Assert.Equal(-1, editor.FindPattern(0, new byte[] { 3, 2 }));
        // A hit starting exactly at the start position counts in a backward search.
        Assert.Equal(0, editor.FindPattern(0, new byte[] { 1, 2 }, true));
        Assert.Equal(-1, editor.FindPattern(5, new byte[] { 3, 4, 2, 3, 9 }, true));
        // Past the end, the gap up to the position is zero, as when writing there.
        editor.InsertPattern(8, new byte[] { 5 });
        Bed.AssertContent(editor, 1, 2, 3, 4, 2, 3, 0, 0, 5);
    }
}

public class BoxTests
{
    [Fact]
    public void BoxShowsMessagesAndReturnsTheAnswer()
    {
        // Cancel answers all three boxes; only AskSaveQuestion returns the answer, and InfoBox
        // fills {0} with 3 as a format argument.
        using (Bed.Answer answer = new Bed.Answer(DialogResult.Cancel))
        {
            Assert.Equal(DialogResult.Cancel, Box.AskSaveQuestion("file"));
            Box.ErrorBox(new System.IO.FileNotFoundException("missing", "file"));
            Box.InfoBox("{0} bytes", 3);
            Assert.Equal(3, answer.count);
        }
    }
}
