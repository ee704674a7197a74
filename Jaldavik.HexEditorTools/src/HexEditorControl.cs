/*
 * A hex editor control that shows a file's bytes in three columns (position, hex digits, text) and
 * turns keys, mouse drags, clipboard use and named commands into edits on a Content object.
 * Content reports changes through events, and the control answers by repainting and raising its
 * own events for the hosting form. UpdatePresentation derives the font metrics, the position
 * format and the column x-coordinates, which painting, printing and mouse hit-testing all share,
 * so it runs again whenever view options or the content length change. Vertical scrolling counts
 * document rows, including block-separator rows; horizontal scrolling counts pixels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Resources;
using System.Reflection;

namespace Jaldavik.HexEditorTools
{
    public partial class HexEditorControl : Control
    {
        /// <summary>
        /// Public so that the host can read and edit the options; its Changed event triggers a full
        /// relayout through ViewOptionsChanged.
        /// </summary>
        public ViewOptions viewOptions;
        Content content;

        /// <summary>
        /// Height is measured in document rows and Width in pixels, as UpdatePresentation computes
        /// them; the two become the scroll bar maxima.
        /// </summary>
        Rectangle docSize;
        /// <summary>
        /// X is a horizontal pixel offset and Y is the first document row shown at the top of the
        /// client area; both are kept in step with hbar and vbar.
        /// </summary>
        Point viewOrigin;
        SolidBrush bgrBrush;
        SolidBrush dragBrush;
        SolidBrush caretBrush;
        SolidBrush fontBrush;
        Font font;
        /// <summary>
        /// Pixel size of one monospace character cell, measured in UpdatePresentation and used for
        /// every row and column calculation.
        /// </summary>
        int pxCharHeight;
        int pxCharWidth;

        /// <summary>
        /// True draws the caret as a vertical bar and makes typing insert new bytes; false draws an
        /// underline and makes typing overwrite.
        /// </summary>
        bool insertMode;

        /// <summary>
        /// Digit count of the position column, at least 4, recomputed from the content length and
        /// radix.
        /// </summary>
        int positionDigits;
        string positionFormat;

        // Coordinates of presentation rectangles
        int xPosStart;
        /// <summary>
        /// All six x-coordinates are in document pixels: painting shifts them by -viewOrigin.X, and
        /// GetMouseState adds viewOrigin.X to the mouse x before comparing.
        /// </summary>
        int xPosEnd;
        int xHexStart;
        int xHexEnd;
        int xAnsiStart;
        int xAnsiEnd;

        VScrollBar vbar;
        HScrollBar hbar;

        /// <summary>
        /// regKeyLastUsed is the "LastUsed" subkey of this key and keeps the last file name chosen
        /// in SaveAs.
        /// </summary>
        public RegistryKey regKey;
        RegistryKey regKeyLastUsed;

        public string titleFile { get; private set; }
        /// <summary>
        /// A public delegate field, not an event, so outside code can assign or invoke it directly.
        /// </summary>
        public EventHandler titleFileChanged;
        public event EventHandler positionChanged;
        public event EventHandler selectionChanged;
        public event ContentEventHandler contentChanged;
        public event EventHandler contentLengthChanged;
        public delegate void ContentEventHandler(object sender, ContentEventArgs e);

        /// <summary>
        /// Where the current mouse press started; null while no button is held.
        /// </summary>
        MouseState mouseDownState;
        /// <summary>
        /// True while Shift-navigation is extending a selection; selectStart holds the caret
        /// position taken when that started, and it serves as the fixed end of the selection.
        /// </summary>
        bool selectingByKey;
        UInt64 selectStart;
        public int positionRadix { get { return viewOptions.positionRadix; } }
        public Selection selection { get; private set; }
        public Caret caret { get; private set; }
        public bool changeFlag { get { return content.changeFlag; } }
        public UInt64 fileSize { get { return content.length; } }

        String appTitle;
        public ResourceManager rm;


        /// <summary>
        /// The order of construction matters: viewOptions and content must exist before
        /// UpdatePresentation, which reads both. The scroll bars start with Maximum 0 and get their
        /// real ranges from it.
        /// </summary>
        public HexEditorControl(string titleFile, RegistryKey appRegKey, string appTitle)
        {
            this.titleFile = titleFile;
            this.regKey = appRegKey;
            regKeyLastUsed = appRegKey.CreateSubKey("LastUsed");
            this.appTitle = appTitle;

            rm = new ResourceManager("Jaldavik.HexEditorTools.Resources.Strings", Assembly.GetExecutingAssembly());

            DoubleBuffered = true;
            docSize = new Rectangle(0, 0, 0, 0);
            viewOrigin = new Point(0, 0);

            vbar = new VScrollBar();
            vbar.Dock = DockStyle.Right;
            vbar.ValueChanged += new EventHandler(VScrollValueChanged);
            Controls.Add(vbar);
            vbar.Maximum = docSize.Height;
            vbar.Minimum = 0;
            // A provisional page size; ControlSizeChanged replaces it with the number of visible
            // rows once the client size is known.
            vbar.LargeChange = 9;
            vbar.SmallChange = 1;

            hbar = new HScrollBar();
            hbar.Dock = DockStyle.Bottom;
            hbar.ValueChanged += new EventHandler(HScrollValueChanged);
            Controls.Add(hbar);
            hbar.Maximum = docSize.Width;
            hbar.Minimum = 0;
            hbar.LargeChange = 100;
            hbar.SmallChange = 50;

            viewOptions = new ViewOptions(appRegKey);
            viewOptions.Changed += new EventHandler(ViewOptionsChanged);

            // Editing starts in insert mode; the Insert key toggles it.
            insertMode = true;

            content = new Content(titleFile);
            content.contentChanged += ContentChanged;
            content.lengthChanged += ContentLengthChanged;

            KeyPress += new KeyPressEventHandler(KeyPressedHandler);
            KeyDown += new KeyEventHandler(KeyHandler);
            MouseDown += new MouseEventHandler(MouseDownHandler);
            MouseMove += new MouseEventHandler(MouseMoveHandler);
            MouseUp += new MouseEventHandler(MouseUpHandler);
            MouseWheel += new MouseEventHandler(MouseWheelHandler);

            UpdatePresentation();
            // Attached only now: ControlSizeChanged divides by pxCharHeight, which the first
            // UpdatePresentation sets, and its CreateGraphics can already raise ClientSizeChanged.
            ClientSizeChanged += new EventHandler(ControlSizeChanged);
            RaiseEventTitleFileChanged();

            selection = new Selection(this);
            caret = new Caret(this);
            mouseDownState = null;
        }


        protected override void OnGotFocus(EventArgs e)
        {
            Console.WriteLine("FOKUS IN");
            base.OnGotFocus(e);
        }


        protected override void OnLostFocus(EventArgs e)
        {
            Console.WriteLine("FOKUS OUT");
            base.OnLostFocus(e);
        }
    }
}

// Partial class HexEditorControl implements actions. 

namespace Jaldavik.HexEditorTools
{
    partial class HexEditorControl
    {
        /// <summary>
        /// Dispatches menu or toolbar commands by name. A name that matches no case does nothing.
        /// </summary>
        public void PerformAction(string action, params string[] parameters)
        {
            switch (action)
            {
                case "Save":
                    Save();
                    break;
                case "SaveAs":
                    SaveAs();
                    break;
                case "Print":
                    Print();
                    break;
                case "EditViewOptions":
                    viewOptions.Edit();
                    break;
                case "ToggleRadix":
                    viewOptions.ToggleRadix();
                    break;
                case "Truncate":
                    TruncateContent();
                    break;
                case "Cut":
                    Cut();
                    break;
                case "Copy":
                    Copy();
                    break;
                case "Delete":
                    Delete();
                    break;
                case "Paste":
                    Paste();
                    break;
                case "Fill":
                    Fill();
                    break;
                case "Insert":
                    Insert();
                    break;
                case "Find":
                    Find();
                    break;
                case "GotoFileStart":
                    GotoFileStart();
                    break;
                case "GotoFileEnd":
                    GotoFileEnd();
                    break;
            }
        }


        /// <summary>
        /// Returns false only when the fallback SaveAs dialog is cancelled, so a caller can tell
        /// that nothing was written. A blank or whitespace-only title counts as an unnamed file.
        /// </summary>
        public bool Save()
        {
            if (String.IsNullOrWhiteSpace(titleFile))
            {
                return SaveAs(); // Save to a file with unknown/unspecified name
            }
            content.SaveToFile(titleFile);
            // The flag is cleared only after SaveToFile returns, so a write that throws leaves the
            // content marked as changed.
            content.changeFlag = false;
            UpdatePresentation();
            return true;
        }


        public bool SaveAs()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // The dialog opens on the last file name saved through it, or an empty name if none
            // was stored.
            dialog.FileName = regKeyLastUsed.GetValue("File", "").ToString();
            dialog.Filter = rm.GetString("FilterSave");

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return false; }

            // The name is trimmed, then stored in the registry before the write. The title changes
            // only after the save has completed.
            string newFilename = dialog.FileName.Trim();
            regKeyLastUsed.SetValue("File", newFilename, RegistryValueKind.String);
            content.SaveToFile(newFilename);
            content.changeFlag = false;
            UpdatePresentation();	// File size could change after Content.Truncate().
            titleFile = newFilename;
            RaiseEventTitleFileChanged();
            return true;
        }


        void TruncateContent()
        {
            if (QuestBox(rm.GetString("QuestTruncate")) == System.Windows.Forms.DialogResult.Yes)
            {
                // Removes every byte from the caret position to the end of the file, and only
                // after the user answers Yes.
                content.TruncateAtPosition(caret.filePos);
                Invalidate();
            }
        }


        // Partial class HexEditorControl implements clipboard operations. 

        void Delete()
        {
            // A selection takes priority over the caret. Its from and to are both inclusive, so a
            // selection from 4 to 7 removes 4 bytes.
            if (selection.state != Selection.State.None)
            {
                uint len = (uint)(selection.to - selection.from + 1);
                content.Delete(selection.from, len);
                selection.Set(Selection.State.None, 0, 0, Selection.Options.None);
            }
            else
            {
                // With no selection, the byte under the caret is removed.
                content.Delete(caret.filePos, 1);
            }
            Invalidate();
        }


        void Cut()
        {
            // Copy has to run before Delete, because Delete clears the selection that Copy reads.
            if (selection.state == Selection.State.None) { return; }
            Copy();
            Delete();
        }


        void Copy()
        {
            if (selection.state == Selection.State.None) { return; }
            uint len = (uint)(selection.to - selection.from + 1);
            byte[] bytes = content.GetBytes(selection.from, len);
            string hex = ByteCodec.ByteArrayToHexString(bytes);
            System.Console.WriteLine("COPY");
            System.Console.WriteLine(hex);

            // The clipboard gets three formats: raw bytes under a private format, so a paste into
            // this editor keeps every byte exactly; the bytes decoded as ISO-8859-15 for "Text";
            // and the bytes decoded as UTF-16 for Unicode text.
            DataObject data = new DataObject();
            data.SetData("JaldavikBED", bytes);
            data.SetData("Text", ByteCodec.ByteArrayToString(bytes, "ISO-8859-15"));
            data.SetData("Unicode Text Format", ByteCodec.ByteArrayToString(bytes, "UTF16"));
            Clipboard.Clear();
            Clipboard.SetDataObject(data);
        }


        void Paste()
        {
            DataObject data = (DataObject)Clipboard.GetDataObject();
            if (data == null) { return; }
            byte[] bytes = null;
            // The private raw-byte format is preferred. Otherwise plain text is encoded back to
            // bytes as ISO-8859-15. Any other content, or an empty result, leaves the file
            // untouched.
            if (data.GetDataPresent("JaldavikBED"))
            {
                bytes = data.GetData("JaldavikBED") as byte[];
            }
            else if (data.GetDataPresent("Text"))
            {
                bytes = ByteCodec.StringToByteArray(data.GetData("Text") as string, "ISO-8859-15");
            }

            if ((bytes == null) || (bytes.Length == 0)) { return; }
            uint len = (uint)bytes.Length;
            // The target position is read before Delete, because Delete resets the selection.
            // Example: with 4..7 selected and 2 bytes pasted, 4 bytes are removed, 2 are inserted
            // at 4, and the caret lands on 6.
            UInt64 pos = (selection.state == Selection.State.None) ? caret.filePos : selection.from;

            if (selection.state != Selection.State.None)
            {
                Delete();
            }

            // Insert first makes room for len bytes, then SetBytes writes the pasted data into
            // that space.
            content.Insert(pos, len);
            content.SetBytes(pos, bytes);
            caret.SetPosition(pos + len);
        }


        // Partial class HexEditorControl implements commands. 

        void Print()
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = String.IsNullOrWhiteSpace(titleFile) ? rm.GetString("FileUntitled") : titleFile;
            PrintDialog dialog = new PrintDialog();
            dialog.Document = document;
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return; }

            // Rows as the view shows them: position in the current radix, hex bytes, text. Each
            // page takes as many rows as fit between its margins.
            ulong pos = 0;
            // pos is captured by the handler and survives between PrintPage calls, so each page
            // continues where the previous page stopped. HasMorePages stays true until pos reaches
            // the content length.
            document.PrintPage += (sender, e) =>
            {
                // Margins are in hundredths of an inch, but Mono's printer graphics draw in points
                // whatever PageUnit says. Mono hands the same graphics to every page, so the scale
                // is set, not multiplied.
                if (Type.GetType("Mono.Runtime") != null) { e.Graphics.ResetTransform(); e.Graphics.ScaleTransform(0.72f, 0.72f); }
                float y = e.MarginBounds.Top;
                float rowHeight = font.GetHeight(e.Graphics);
                // Only whole rows are printed. For example, a margin area 900 units tall with rows
                // 15 units high holds 60 rows per page.
                while (pos < content.length && y + rowHeight <= e.MarginBounds.Bottom)
                {
                    string hex = "", text = "";
                    for (ulong i = pos; i < pos + (ulong)viewOptions.bytesPerRow && i < content.length; i++)
                    {
                        hex += content.GetByteHexFormatted(i);
                        text += content.GetByteAnsiFormatted(i);
                    }
                    // The hex part is padded to bytesPerRow * 3 characters, the width the hex
                    // column takes on screen, so the text column of a short last row starts where
                    // it does on full rows.
                    string row = String.Format(positionFormat, pos) + "  " + hex.PadRight(viewOptions.bytesPerRow * 3) + " " + text;
                    e.Graphics.DrawString(row, font, Brushes.Black, e.MarginBounds.Left, y);
                    y += rowHeight;
                    pos += (ulong)viewOptions.bytesPerRow;
                }
                e.HasMorePages = pos < content.length;
            };
            document.Print();
        }


        void Fill()
        {
            Fill dialog = new Fill(this);
            // Show rather than ShowDialog: the dialog is modeless, and the editor stays usable
            // while it is open.
            dialog.Show();
        }


        void Insert()
        {
            Insert dialog = new Insert(this);
            dialog.Show();
        }


        void Find()
        {
            Find dialog = new Find(this);
            dialog.Show();
        }


        void GotoFileStart()
        {
            caret.SetPosition(0);
            ScrollPosVisible(caret.filePos);
            RaiseEventPositionChanged();
        }


        void GotoFileEnd()
        {
            // The caret goes to content.length, one past the last byte, which is where typed bytes
            // are appended.
            caret.SetPosition(content.length);
            ScrollPosVisible(caret.filePos);
            RaiseEventPositionChanged();
        }


        /// <summary>
        /// Backspace removes the selection when there is one. Otherwise it removes the byte before
        /// the caret and steps the caret back. At position 0 with no selection it does nothing.
        /// </summary>
        void Back()
        {
            if (selection.state != Selection.State.None)
            {
                Delete();
            }
            else if (caret.filePos > 0)
            {
                content.Delete(caret.filePos - 1, 1);
                caret.SetPosition(caret.filePos - 1);
                Invalidate();
            }
        }


        void ToggleInsertMode()
        {
            insertMode = !insertMode;
            // A repaint is needed because PaintRow draws the caret as a different shape in each
            // mode.
            Invalidate();
        }
    }
}

// Partial class HexEditorControl - event handling 

namespace Jaldavik.HexEditorTools
{
    partial class HexEditorControl
    {
        // Typed characters belong to the editor. Otherwise Mono hands a letter such as 'b' to the
        // menu as a mnemonic, and that hex digit never reaches KeyPressedHandler.
        protected override bool IsInputChar(char charCode)
        {
            return true;
        }


        /// <summary>
        /// Keys with Control go straight to base handling, so menu shortcuts still fire. Delete is
        /// handed on the same way and never reaches the caret code here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData & Keys.Control) != 0)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            switch (keyData)
            {
                case Keys.Back:
                    Back();
                    return true;

                case Keys.Insert:
                    ToggleInsertMode();
                    return true;

                case Keys.Delete:
                    return base.ProcessCmdKey(ref msg, keyData);

                case Keys.Tab | Keys.Shift:
                    break;

                default:
                    // Shift pressed on its own neither clears nor starts a selection. An unshifted
                    // key clears the selection even when the caret does not handle it. The first
                    // shifted key fixes the anchor at the caret position before the move.
                    if (keyData != (Keys.ShiftKey | Keys.Shift))
                    {
                        if ((keyData & Keys.Shift) == 0)
                        {
                            selectingByKey = false;
                            selection.Set(Selection.State.None, 0, 0, Selection.Options.None);
                        }
                        else if (!selectingByKey)
                        {
                            selectingByKey = true;
                            selectStart = caret.filePos;
                        }
                    }

                    // Only keys the caret consumes stretch the selection and scroll. Example: with
                    // the caret on 10, Shift+Right sets the anchor to 10, and if the caret moves
                    // to 11 the selection spans 10 to 11.
                    if (caret.HandleCommandKey(keyData, msg))
                    {
                        if (selectingByKey)
                        {
                            selection.Set(Selection.State.Dragging, selectStart, caret.filePos, Selection.Options.None);
                        }
                        ScrollPosVisible(caret.filePos);
                        return true;
                    }
                    break;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

// Partial class HexEditorControl - event handling 

namespace Jaldavik.HexEditorTools
{
    partial class HexEditorControl
    {
        // Control size changed
        void ControlSizeChanged(object sender, EventArgs e)
        {
            // The large step of the vertical bar is the number of visible rows. Example: client
            // height 400, top padding 10 and rows 16 px high give 390 / 16 = 24.
            vbar.LargeChange = (ClientSize.Height - viewOptions.pxTopPadding) / pxCharHeight;
            hbar.LargeChange = ClientSize.Width;
        }


        // Display options changed
        void ViewOptionsChanged(object sender, EventArgs e)
        {
            UpdatePresentation();
            Invalidate();
        }


        /// <summary>
        /// A length change can alter the position digit count and the document height, so the
        /// layout is rebuilt before the host is told.
        /// </summary>
        void ContentLengthChanged(object sender, EventArgs e)
        {
            UpdatePresentation();
            Invalidate();
            RaiseEventContentLengthChanged();
        }


        void ContentChanged(object sender, ContentEventArgs e)
        {
            Invalidate();
            // The changed byte range from Content is passed on unchanged to the control's own
            // listeners.
            RaiseEventContentChanged(e.from, e.to);
        }


        void RaiseEventTitleFileChanged()
        {
            if (titleFileChanged != null)
            {
                titleFileChanged(this, new EventArgs());
            }
        }


        void RaiseEventContentChanged(UInt64 from, UInt64 to)
        {
            if (contentChanged != null)
            {
                contentChanged(this, new ContentEventArgs(from, to));
            }
        }


        void RaiseEventContentLengthChanged()
        {
            if (contentLengthChanged != null)
            {
                contentLengthChanged(this, new EventArgs());
            }
        }


        public void RaiseEventPositionChanged()
        {
            if (positionChanged != null)
            {
                positionChanged(this, new EventArgs());
            }

        }

        public void RaiseEventSelectionChanged()
        {
            if (selectionChanged != null)
            {
                selectionChanged(this, new EventArgs());
            }
        }


        // Key typed
        void KeyPressedHandler(object sender, KeyPressEventArgs e)
        {
            switch (caret.area)
            {
                case Caret.Area.hex:
                    // A key that is not a hex digit is ignored, and the caret does not move.
                    int hex = ByteCodec.HexDigitToInt(e.KeyChar);
                    if (hex < 0) { return; }
                    // Insert mode adds a new byte only on the high nibble, so the second digit
                    // fills the low half of the byte that was just inserted instead of inserting
                    // another byte.
                    if (insertMode && caret.nibble == 0)
                    {
                        content.Insert(caret.filePos, 1);
                    }
                    byte x = content.GetByte(caret.filePos);
                    if (caret.nibble == 0)
                    {
                        // Example: the byte 0x3A and 'F' on nibble 0 give (0x3A & 0x0F) | 0xF0 =
                        // 0xFA; the same key on nibble 1 gives 0x3F.
                        x = (byte)((x & 0x0f) | ((hex << 4) & 0xf0));
                    }
                    else
                    {
                        x = (byte)((x & 0xf0) | (hex & 0x0f));
                    }
                    content.SetByte(caret.filePos, x);
                    break;

                case Caret.Area.ansi:
                    if (insertMode)
                    {
                        content.Insert(caret.filePos, 1);
                    }
                    // The cast keeps only the low 8 bits of the character; for example U+20AC
                    // becomes 0xAC.
                    content.SetByte(caret.filePos, (byte)e.KeyChar);
                    break;
            }
            // Runs after every accepted key in either area, and caret.MoveRight decides where the
            // caret goes next.
            caret.MoveRight();
            Invalidate();
        }



        void KeyHandler(object sender, KeyEventArgs e)
        {
        }


        // Mouse button pressed
        void MouseDownHandler(object sender, MouseEventArgs e)
        {
            // Takes the focus, so that the following keys come to this control.
            Focus();
            mouseDownState = GetMouseState(e);
            selection.Set(Selection.State.None, 0, 0, Selection.Options.None);
            Invalidate();
        }


        // Mouse moved
        void MouseMoveHandler(object sender, MouseEventArgs e)
        {
            var ms = GetMouseState(e);
            // A drag counts only when both the press point and the current point lie in a column
            // (position, hex or text); otherwise the pointer only triggers a repaint.
            if (mouseDownState != null && mouseDownState.area != MouseState.Area.nowhere && ms.area != MouseState.Area.nowhere)
            {
                selection.Set(Selection.State.Dragging, mouseDownState.filePos, ms.filePos, Selection.Options.None);
                ScrollPosVisible(selection.to);
            }
            Invalidate();
        }


        // Mouse button released
        void MouseUpHandler(object sender, MouseEventArgs e)
        {
            var ms = GetMouseState(e);
            // A release at the same spot as the press counts as a click. A click in the position
            // column puts the caret in the hex area. A click outside every column gets filePos 0
            // from GetMouseState, so it moves the caret to 0.
            if (mouseDownState == null || ms.Compare(mouseDownState))
            {
                mouseDownState = null;
                selection.Set(Selection.State.None, 0, 0, Selection.Options.None);
                caret.SetPosition(ms.filePos);
                caret.SetArea(ms.area == MouseState.Area.ansi ? Caret.Area.ansi : Caret.Area.hex);
                RaiseEventPositionChanged();
                Invalidate();
            }
            else
            {
                if (mouseDownState != null && mouseDownState.area != MouseState.Area.nowhere && ms.area != MouseState.Area.nowhere)
                {
                    // A drag that ends inside a column turns the Dragging selection into an Active
                    // one spanning press to release.
                    selection.Set(Selection.State.Active, mouseDownState.filePos, ms.filePos, Selection.Options.None);
                }
                mouseDownState = null;
                Invalidate();
            }
        }


        // Mouse Wheel
        void MouseWheelHandler(object sender, MouseEventArgs e)
        {
        // Each 120-unit wheel notch scrolls rowsPerBlock + 1 rows, and upward wheel motion lowers
        // Y. Example: Delta 240 with rowsPerBlock 8 scrolls 18 rows up. Because of integer
        // division, a Delta below 120 scrolls nothing.
        viewOrigin.Y -= e.Delta / 120 * (viewOptions.rowsPerBlock + 1);
        // It stops where the scroll bar ends, and the bar follows.
        if (viewOrigin.Y > vbar.Maximum - vbar.LargeChange + 1)
            viewOrigin.Y = vbar.Maximum - vbar.LargeChange + 1;
        if (viewOrigin.Y < 0)
            viewOrigin.Y = 0;
        vbar.Value = viewOrigin.Y;
            Invalidate();
        }
    }
}

// Painting of the data Viewport

namespace Jaldavik.HexEditorTools
{
    partial class HexEditorControl
    {
        // Update presentation after radix or gap changed
        void UpdatePresentation()
        {
            // Brushes and font are rebuilt on every view option or length change; the old ones are
            // released first.
            bgrBrush?.Dispose();
            dragBrush?.Dispose();
            caretBrush?.Dispose();
            fontBrush?.Dispose();
            font?.Dispose();
            bgrBrush = new SolidBrush(viewOptions.bgrColor);
            dragBrush = new SolidBrush(viewOptions.dragColor);
            caretBrush = new SolidBrush(viewOptions.caretColor);
            fontBrush = new SolidBrush(viewOptions.fontColor);
            font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.Monospace), viewOptions.fontSize, GraphicsUnit.Point);
            using Graphics graphics = CreateGraphics();
            // One character measured with GenericTypographic gives the size of a monospace cell
            // without layout padding; truncating to int drops fractional pixels.
            SizeF fontSize = graphics.MeasureString("A", font, 10, StringFormat.GenericTypographic);
            pxCharHeight = (int)fontSize.Height;
            pxCharWidth = (int)fontSize.Width;

            // Digits = integer part of log base radix of the length, plus 1, but at least 4.
            // Example: 1,000,000 bytes in radix 16 gives 4 + 1 = 5 digits; 500,000 in radix 10
            // gives 5 + 1 = 6.
            positionDigits = (int)(Math.Log(content.length, viewOptions.positionRadix)) + 1;
            if (positionDigits < 4) { positionDigits = 4; }
            if (viewOptions.positionRadix == 10)
            {
                // The built format is, for example, "{0:D06}", which pads a position with leading
                // zeros to 6 digits.
                positionFormat = "{0:D0" + positionDigits.ToString() + "}";
            }
            else
            {
                positionFormat = "{0:X0" + positionDigits.ToString() + "}";
            }

            // X coordinates
            xPosStart = viewOptions.pxHoriPadding;
            xPosEnd = xPosStart + positionDigits * pxCharWidth;
            xHexStart = xPosEnd + viewOptions.pxPosHexDist;
            // Each byte takes three cells (two digits and a gap), minus the gap after the last
            // byte. Example: 16 bytes with 8 px cells end 376 px after xHexStart.
            xHexEnd = xHexStart + viewOptions.bytesPerRow * pxCharWidth * 3 - pxCharWidth;
            xAnsiStart = xHexEnd + viewOptions.pxHexAnsiDist;
            // Each text character is one cell plus 1 px wide.
            xAnsiEnd = xAnsiStart + viewOptions.bytesPerRow * (pxCharWidth + 1);

            // Example: 1000 bytes, 16 per row and rowsPerBlock 8 give 62 rows, plus 62 / 8 = 7
            // separators, plus 8, for a height of 77.
            docSize.Height = (int)(content.length / (uint)viewOptions.bytesPerRow);
            if (viewOptions.rowsPerBlock != 0) { docSize.Height += docSize.Height / viewOptions.rowsPerBlock; }
            docSize.Height += viewOptions.rowsPerBlock;
            vbar.Maximum = docSize.Height;

            // Example: 4 digits, 16 bytes per row, 8 px cells and 5 px padding give (4 + 4 + 64) *
            // 8 + 10 = 586 px.
            docSize.Width = positionDigits + 4 + viewOptions.bytesPerRow * 4;
            docSize.Width *= pxCharWidth;
            docSize.Width += viewOptions.pxHoriPadding * 2;
            hbar.Maximum = docSize.Width;
        }


        private void VScrollValueChanged(object sender, EventArgs e)
        {
            ScrollBar sendBar = (ScrollBar)sender;
            // Scroll bars and the scroll methods both move viewOrigin. When code sets vbar.Value,
            // this handler copies the value back into viewOrigin.Y.
            viewOrigin.Y = sendBar.Value;
            Invalidate();
        }


        private void HScrollValueChanged(object sender, EventArgs e)
        {
            ScrollBar sendBar = (ScrollBar)sender;
            viewOrigin.X = sendBar.Value;
            Invalidate();
        }


        // Paints data contained in file.
        protected override void OnPaint(PaintEventArgs e)
        {
            // The clipped area is filled with the background first, so separator rows and the
            // space after the last byte stay blank.
            e.Graphics.SetClip(e.ClipRectangle);

            Rectangle clip = e.ClipRectangle;
            e.Graphics.FillRectangle(bgrBrush, clip.Left, clip.Top, clip.Width, clip.Height);
            // Rows are painted at document x, shifted by the horizontal scroll as in GetMouseState.
            e.Graphics.TranslateTransform(-viewOrigin.X, 0);

            // Rows from the one under the clip's top edge to the one under its bottom edge, both
            // included, are repainted.
            int row = ClientPxToDocRow(clip.Top);
            int lastRow = ClientPxToDocRow(clip.Bottom);

            while (row <= lastRow)
            {
                PaintRow(e, row);
                row++;
            }
        }


        // Paints row of data contained in file, row number within DOCUMENT area
        void PaintRow(PaintEventArgs e, int row)
        {
            // Separator rows are left blank; every other row maps to the file position of its
            // first byte.
            if (viewOptions.IsRowBlockSeparator(row)) { return; }

            ulong pos = (ulong)viewOptions.DocRowToFilePos(row);
            // Example: row 30, viewOrigin.Y 25, 16 px rows and 4 px top padding give y = 5 * 16 +
            // 4 = 84.
            int y = (row - viewOrigin.Y) * pxCharHeight + viewOptions.pxTopPadding;			// Pixel row in CLIENT area

            // Paint Position
            string positionText = String.Format(positionFormat, pos);
            e.Graphics.DrawString(positionText, font, fontBrush, xPosStart, y);

            // Paint Hex
            RectangleF s = new RectangleF();
            for (int i = 0; i < viewOptions.bytesPerRow; i++)
            {
                UInt64 byteFilePos = pos + (uint)i;
                if (selection.isPositionSelected(byteFilePos))
                {
                    s = new RectangleF(xHexStart + i * pxCharWidth * 3, y, pxCharWidth * 3, pxCharHeight);
                    e.Graphics.FillRectangle(dragBrush, s);
                }
                // The caret is drawn only while nothing is selected. caret.nibble * pxCharWidth
                // puts it on the first or second digit. Insert mode draws a 2 px vertical bar;
                // overwrite mode draws a 2 px underline at the bottom of the cell.
                if (selection.state == Selection.State.None && caret.filePos == byteFilePos && caret.area == Caret.Area.hex)
                {
                    if (insertMode)
                    {
                        s = new RectangleF(xHexStart + i * pxCharWidth * 3 + caret.nibble * pxCharWidth + 3 - 1, y, 2, pxCharHeight + 2);
                    }
                    else
                    {
                        s = new RectangleF(xHexStart + i * pxCharWidth * 3 + caret.nibble * pxCharWidth + 3 - 1, y + pxCharHeight - 1, pxCharWidth + 2, 2);
                    }
                    e.Graphics.FillRectangle(caretBrush, s);
                }
                e.Graphics.DrawString(content.GetByteHexFormatted(byteFilePos), font, fontBrush, xHexStart + i * pxCharWidth * 3, y);
            }

            // Paint Ansi
            for (int i = 0; i < viewOptions.bytesPerRow; i++)
            {
                UInt64 byteFilePos = pos + (uint)i;
                if (selection.isPositionSelected(byteFilePos))
                {
                    s = new RectangleF(xAnsiStart + i * (pxCharWidth + 1), y, pxCharWidth + 1, pxCharHeight);
                    e.Graphics.FillRectangle(dragBrush, s);
                }
                // The text caret follows the same rules as the hex caret, placed on the 1-px-wider
                // text cells.
                if (selection.state == Selection.State.None && caret.filePos == byteFilePos && caret.area == Caret.Area.ansi)
                {
                    if (insertMode)
                    {
                        s = new RectangleF(xAnsiStart + i * (pxCharWidth + 1) + 1, y, 2, pxCharHeight + 2);
                    }
                    else
                    {
                        s = new RectangleF(xAnsiStart + i * (pxCharWidth + 1) + 1, y + pxCharHeight - 1, pxCharWidth + 2, 2);
                    }
                    e.Graphics.FillRectangle(caretBrush, s);
                }
                e.Graphics.DrawString(content.GetByteAnsiFormatted(byteFilePos), font, fontBrush, xAnsiStart + i * (pxCharWidth + 1), y);
            }
        }


        public int ClientPxToDocRow(int px)
        {
            // Integer division maps a pixel to a row. Example: top padding 4, 16 px rows and px
            // 100 give 96 / 16 = 6 rows below viewOrigin.Y.
            return (px - viewOptions.pxTopPadding) / pxCharHeight + viewOrigin.Y;
        }


        MouseState GetMouseState(MouseEventArgs e)
        {
            int docRow = ClientPxToDocRow(e.Y);
            UInt64 position = (ulong)viewOptions.DocRowToFilePos(docRow);

            // If it's row's block separator, count it as miss.
            if (viewOptions.IsRowBlockSeparator(docRow))
            {
                return new MouseState(MouseState.Area.nowhere, 0, e.X, e.Y);
            }

            int xDoc = e.X + viewOrigin.X;
            MouseState.Area area;
            UInt64 filePos = 0;
            // The range checks include both ends. A hit in the position column maps to the first
            // byte of the row.
            if (xDoc >= xPosStart && xDoc <= xPosEnd)
            {
                area = MouseState.Area.position;
                filePos = position;
            }
            else if (xDoc >= xHexStart && xDoc <= xHexEnd)
            {
                area = MouseState.Area.hex;
                // Example: xHexStart 60, 8 px cells and document x 110 give column (110 - 60) / 24
                // = 2, so the byte at position + 2.
                int col = (xDoc - xHexStart) / (pxCharWidth * 3);
                filePos = position + (uint)col;
            }
            else if (xDoc >= xAnsiStart && xDoc <= xAnsiEnd)
            {
                area = MouseState.Area.ansi;
                // Text cells are pxCharWidth + 1 px wide, matching PaintRow.
                int col = (xDoc - xAnsiStart) / (pxCharWidth + 1);
                filePos = position + (uint)col;
            }
            else
            {
                area = MouseState.Area.nowhere;
                filePos = 0;
            }
            return new MouseState(area, filePos, e.X, e.Y);
        }


        // Scroll viewOrigin.Y minimaly so that filePos is visible. 
        public void ScrollPosVisible(UInt64 filePos)
        {
            // Scrolls down just far enough when the row falls below the visible rows, and puts the
            // row at the top when it lies above. Example: row 50, origin 10 and 30 visible rows
            // give vpRow 40, so the origin becomes 20.
            int vpRow = viewOptions.FilePosToDocRow(filePos) - viewOrigin.Y;
            int vpClientRows = GetClientDocRows();
            if (vpRow > vpClientRows)
            {
                viewOrigin.Y += vpRow - vpClientRows;
                Invalidate();
            }
            else if (vpRow < 0)
            {
                viewOrigin.Y += vpRow;
                Invalidate();
            }
            // The scroll bar follows, where it reaches; past the document end the view still goes.
            if (viewOrigin.Y <= vbar.Maximum)
                vbar.Value = viewOrigin.Y;
        }


        // Returns number of rows having completely visible in client area (not counting blocks separators).
        public int GetClientDocRows()
		{
        // Besides the top padding, 10 px and two rows are kept back. Example: height 400, top
        // padding 4 and 16 px rows give 386 / 16 - 2 = 22 rows.
        return ((ClientSize.Height - viewOptions.pxTopPadding - 10) / pxCharHeight) - 2;
		}
    }
}

// Actions

namespace Jaldavik.HexEditorTools
{
    partial class HexEditorControl
    {
        // Show YES/NO QUESTION
        public DialogResult QuestBox(string s, params object[] pars)
        {
            // The message is formatted with pars, so any literal braces in s must be doubled. The
            // box is owned by this control and titled with the application title.
            return System.Windows.Forms.MessageBox.Show(this, String.Format(s, pars),
                appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }


        // Show INFO MESSAGE
        public DialogResult InfoBox(string s, params object[] pars)
        {
            // Same as QuestBox, but with a single OK button and an information icon.
            return System.Windows.Forms.MessageBox.Show(this, String.Format(s, pars),
                appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

// Partial class HexEditorControl - Manipulating of the data file

namespace Jaldavik.HexEditorTools
{
    partial class HexEditorControl
    {
        /// <summary>
        /// Thin entry points for outside callers to Content's fill, search and insert operations,
        /// so callers need no access to the private content field.
        /// </summary>
        public void FillPattern(UInt64 from, UInt64 to, byte[] pattern)
        {
            content.Fill(from, to, pattern);
        }


        public Int64 FindPattern(UInt64 pos, byte[] pattern, bool backward = false)
        {
            // The signed result of Content.FindPattern is returned unchanged, and the search
            // starts at pos.
            return content.FindPattern(pos, pattern, backward);
        }


        public void InsertPattern(UInt64 pos, byte[] pattern)
        {
            content.InsertPattern(pos, pattern);
        }
    }
}
