 /*
  * Writes a repeated byte pattern over a range of the hex editor's file. The user picks how the
  * fill text is encoded, types the text and gives start and end offsets in hex or decimal.
  * ByteCodec turns text plus code into the bytes shown in the read-only pattern box and passed to
  * FillPattern. Code, text and radix are saved to a "Fill" registry subkey whenever one of them
  * changes. The range is not saved: it tracks the editor's selection in both directions, and guard
  * flags keep the form's own text updates from re-entering the change handlers.
  */
 using System;
 using System.Text.RegularExpressions;
 using System.Windows.Forms;

 namespace Jaldavik.HexEditorTools
 {
   public partial class Fill : Form
   {
     #region Class variables

     private HexEditorControl hexEditorControl;
     private Microsoft.Win32.RegistryKey regKey;
     /// <summary>
     /// Set by the encoding radio buttons to "HEX-BYTES", "ISO-8859-15", "UTF8" or "UTF16", and
     /// passed with the fill text to ByteCodec.
     /// </summary>
     private string fillCode;
     private string fillItem;
     /// <summary>
     /// One base serves three jobs: parsing both range boxes, formatting them, and filtering the
     /// keys typed into them.
     /// </summary>
     private int rangeRadix = 16; // or 10
     /// <summary>
     /// Both offsets go to FillPattern unchanged; either one becomes 0 when its box text cannot be
     /// parsed.
     /// </summary>
     private UInt64 rangeFrom;
     private UInt64 rangeTo;

     /// <summary>
     /// Each flag is raised only while the form writes a box itself, so that box's TextChanged
     /// handler ignores the change.
     /// </summary>
     private bool rangeChangedEventDisabled;
     private bool fillItemChangedEventDisabled;

     #endregion


     public Fill(HexEditorControl hexEditorControl)
     {
       InitializeComponent();

       this.hexEditorControl = hexEditorControl;
       // The subkey is created or opened here and closed in Dispose.
       regKey = hexEditorControl.regKey.CreateSubKey("Fill");

       // Initialize default values
       fillCode = "HEX-BYTES";
       fillItem = "";
       rangeRadix = 16;

       // Set default values from editor
       if (hexEditorControl.selection.state != Selection.State.None)
       {
         rangeFrom = hexEditorControl.selection.from;
         rangeTo = hexEditorControl.selection.to;
       }
       else
       {
         rangeFrom = 0;
         rangeTo = 0;
       }

       // The defaults above are the fallbacks for values missing from the registry. The range is
       // never stored, so it always starts from the selection.
       LoadFromRegistry();

       // Set user interface
       InitControls();

       // Register for selection changed, to update the range edit boxes with new selection
       hexEditorControl.selectionChanged += HexEditorSelectionChanged;
     }


     /// <summary>
     /// Handlers are attached only after every control holds its initial value, so those first
     /// assignments do not save settings or move the selection.
     /// </summary>
     private void InitControls()
     {
       // Code
       switch (fillCode)
       {
         case "HEX-BYTES": default: radioFillHexBytes.Checked = true; break;
         case "ISO-8859-15": radioFillISO8859.Checked = true; break;
         case "UTF8": radioFillUTF8.Checked = true; break;
         case "UTF16": radioFillUTF16.Checked = true; break;
       }

       // Fill item
       SetFillItemEditControl(fillItem);

       // Range radix
       if (rangeRadix == 10) radioRangeDec.Checked = true;
       else radioRangeHex.Checked = true;

       // Range values
       SetRangeEditControls(rangeFrom, rangeTo);

       // Event handlers
       radioFillHexBytes.CheckedChanged += RadioButtonCodeChanged;
       radioFillISO8859.CheckedChanged += RadioButtonCodeChanged;
       radioFillUTF8.CheckedChanged += RadioButtonCodeChanged;
       radioFillUTF16.CheckedChanged += RadioButtonCodeChanged;
       radioRangeHex.CheckedChanged += RadioButtonRadixChanged;
       radioRangeDec.CheckedChanged += RadioButtonRadixChanged;
       editFillItem.KeyPress += OnFillItemKeyPressed;
       editFillItem.TextChanged += FillItemChanged;
       editRangeFrom.TextChanged += RangeChanged;
       editRangeTo.TextChanged += RangeChanged;
       editRangeFrom.KeyPress += OnRangeKeyPressed;
       editRangeTo.KeyPress += OnRangeKeyPressed;
     }


     private void RadioButtonCodeChanged(object sender, EventArgs e)
     {
       RadioButton b = (RadioButton)sender;
       // Switching buttons also raises CheckedChanged on the button being cleared. Ignoring the
       // unchecked sender handles each switch once.
       if (b.Checked == false) return;

       if (b == radioFillHexBytes) fillCode = "HEX-BYTES";
       if (b == radioFillISO8859) fillCode = "ISO-8859-15";
       if (b == radioFillUTF8) fillCode = "UTF8";
       if (b == radioFillUTF16) fillCode = "UTF16";

       // Rewrites the box for the new code. Switching to hex bytes strips illegal characters and
       // upper-cases the rest, so "Ab-z" is shown as "AB".
       SetFillItemEditControl(fillItem);

       // Update pattern label
       byte[] pattern = ByteCodec.StringToByteArray(fillItem, fillCode);
       editPattern.Text = ByteCodec.ByteArrayToHexString(pattern);

       SaveToRegistry();
     }


     private void RadioButtonRadixChanged(object sender, EventArgs e)
     {
       RadioButton b = (RadioButton)sender;
       if (b.Checked == false) return;

       if (b == radioRangeDec) rangeRadix = 10;
       if (b == radioRangeHex) rangeRadix = 16;

       SaveToRegistry();

       // Update range edit fields
       SetRangeEditControls(rangeFrom, rangeTo);
    }


     private void OnFillItemKeyPressed(object sender, KeyPressEventArgs e)
     {
       if (fillCode == "HEX-BYTES")
       {
         // Key codes 32 and below, such as space and backspace, are always allowed through. With a
         // text encoding, every key is allowed.
         if (e.KeyChar > 32)
         {
           // It's a printable char
           const string legalString = "[0-9A-Fa-f ]";
           if (!Regex.IsMatch(e.KeyChar.ToString(), legalString))
             e.Handled = true;   // Discard the char
         }
       }
     }


     private void OnRangeKeyPressed(object sender, KeyPressEventArgs e)
     {
       if (e.KeyChar > 32)
       {
         // It's a printable char
         string legalString = rangeRadix == 10 ? "[0-9]" : "[0-9A-Fa-f]";
         if (!Regex.IsMatch(e.KeyChar.ToString(), legalString))
           e.Handled = true;   // Discard the char
       }
     }

     private void FillItemChanged(object sender, EventArgs e)
     {
       if (fillItemChangedEventDisabled) return;

       fillItem = editFillItem.Text;

       // Update pattern label
       byte[] pattern = ByteCodec.StringToByteArray(fillItem, fillCode);
       editPattern.Text = ByteCodec.ByteArrayToHexString(pattern);

       SaveToRegistry();
     }


     private void RangeChanged(object sender, EventArgs e)
     {
       if (rangeChangedEventDisabled) return;

       // Empty or invalid text, or a value too large for UInt64, throws and becomes 0.
       try { rangeFrom = Convert.ToUInt64(editRangeFrom.Text, rangeRadix); }
       catch { rangeFrom = 0; }

       try { rangeTo = Convert.ToUInt64(editRangeTo.Text, rangeRadix); }
       catch { rangeTo = 0; }

       // Each edit of either box moves the editor's selection to the parsed range.
       hexEditorControl.selection.Set(Selection.State.Active, rangeFrom, rangeTo, Selection.Options.NoEvents);
     }


     private void SetRangeEditControls(UInt64 from, UInt64 to)
     {
       // Update range edit fields
       string formatString = rangeRadix == 10 ? "{0:d}" : "{0:X}";

       // Without the flag, setting From would fire RangeChanged while To still held its old text,
       // and the selection would be set from a half-updated pair.
       rangeChangedEventDisabled = true;
       editRangeFrom.Text = String.Format(formatString, from);
       editRangeTo.Text = String.Format(formatString, to);
       rangeChangedEventDisabled = false;
     }


     private void SetFillItemEditControl(string item)
     {
       if (fillCode == "HEX-BYTES")
       {
         item = Regex.Replace(item, "[^0-9A-Fa-f ]", "");
         item = item.ToUpper();
       }

       // Suppresses FillItemChanged, so fillItem is not overwritten and nothing is saved by this
       // programmatic write.
       fillItemChangedEventDisabled = true;
       editFillItem.Text = item;
       fillItemChangedEventDisabled = false;

       // Update pattern label
       byte[] pattern = ByteCodec.StringToByteArray(item, fillCode);
       editPattern.Text = ByteCodec.ByteArrayToHexString(pattern);
     }


     private void LoadFromRegistry()
     {
       fillCode = Jaldavik.Net.RegistryRoutines.ReadStringFromRegistry(regKey, "ContentCode", fillCode);
       fillItem = Jaldavik.Net.RegistryRoutines.ReadStringFromRegistry(regKey, "FillItem", fillItem);
       rangeRadix = Jaldavik.Net.RegistryRoutines.ReadIntFromRegistry(regKey, "RangeRadix", rangeRadix);
     }


     private void SaveToRegistry()
     {
       Jaldavik.Net.RegistryRoutines.WriteStringToRegistry(regKey, "ContentCode", fillCode);
       Jaldavik.Net.RegistryRoutines.WriteStringToRegistry(regKey, "FillItem", fillItem);
       Jaldavik.Net.RegistryRoutines.WriteIntToRegistry(regKey, "RangeRadix", rangeRadix);
     }


     

     #region Event handlers
     

     private void HexEditorSelectionChanged(object sender, EventArgs e)
     {
       // With no selection, the previous range is kept and only reformatted in the current radix.
       if (hexEditorControl.selection.state != Selection.State.None)
       {
         rangeFrom = hexEditorControl.selection.from;
         rangeTo = hexEditorControl.selection.to;
       }

       // Update range edit fields
       SetRangeEditControls(rangeFrom, rangeTo);
     }



     /// <summary>
     /// The fill button has been pressed.
     /// </summary>
     private void buttonFill_Click(object sender, EventArgs e)
     {
       // The pattern is rebuilt from the stored text and code at click time. Because the button is
       // the AcceptButton, Enter does the same.
       byte[] pattern = ByteCodec.StringToByteArray(fillItem, fillCode);
       hexEditorControl.FillPattern(rangeFrom, rangeTo, pattern);
     }


     #endregion
   }
 }
