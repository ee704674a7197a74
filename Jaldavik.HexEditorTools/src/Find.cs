 using System;
 using System.Text.RegularExpressions;
 using System.Windows.Forms;

 namespace Jaldavik.HexEditorTools
 {
   public partial class Find : Form
   {

     #region Class variables

     HexEditorControl hexEditorControl;
     Microsoft.Win32.RegistryKey regKey;
     string searchCode;
     string searchItem;
     int posRadix = 16; // or 10
     UInt64 pos = 0;
     bool roundRobin = false;
     bool backward = false;
     UInt32 searchOffset;

     private bool searchItemChangedEventDisabled;
     private bool posChangedEventDisabled;


     #endregion


     /// <summary>
     /// Dialog that searches the file for a pattern from a start position. Code, item, radix and
     /// both options are kept in the "Find" registry subkey. The position is not stored; it starts
     /// at the selection start, or at the caret.
     /// </summary>
     public Find(HexEditorControl hexEditorControl)
     {
       InitializeComponent();

       this.hexEditorControl = hexEditorControl;
       regKey = hexEditorControl.regKey.CreateSubKey("Find");

       // Initialize default values
       searchCode = "HEX-BYTES";
       searchItem = "";
       posRadix = 16;
       pos = 0;
       roundRobin = false;
       backward = false;
       // At 0, the first search includes the byte at pos itself.
       searchOffset = 0;

       // Set default position to be start of selection or caret position
       if (hexEditorControl.selection.state != Selection.State.None)
         pos = hexEditorControl.selection.from;
       else
         pos = hexEditorControl.caret.filePos;

       
       // Runs after the defaults, which serve as fallbacks for absent values, and before
       // InitControls so the controls show the stored settings.
       LoadFromRegistry();

       // Set user interface
       InitControls();
     }

     
     /// <summary>
     /// Handlers are attached last, so the initial values set here do not trigger registry saves.
     /// </summary>
     private void InitControls()
     {
       // Code
       switch (searchCode)
       {
         // An unrecognised stored code checks the hex-bytes button.
         case "HEX-BYTES": default: radioFindHexBytes.Checked = true; break;
         case "ISO-8859-15": radioFindISO8859.Checked = true; break;
         case "UTF8": radioFindUTF8.Checked = true; break;
         case "UTF16": radioFindUTF16.Checked = true; break;
       }

       // Search item
       SetSearchItemEditControl(searchItem);

       // Position
       if (posRadix == 10) radioPosDec.Checked = true;
       else radioPosHex.Checked = true;

       // Search position
       SetPosEditControl(pos);

       // Options
       cbRoundRobin.Checked = roundRobin;
       cbBackward.Checked = backward;

       // Event handlers
       radioFindHexBytes.CheckedChanged += RadioButtonCodeChanged;
       radioFindISO8859.CheckedChanged += RadioButtonCodeChanged;
       radioFindUTF8.CheckedChanged += RadioButtonCodeChanged;
       radioFindUTF16.CheckedChanged += RadioButtonCodeChanged;
       radioPosHex.CheckedChanged += RadioButtonRadixChanged;
       radioPosDec.CheckedChanged += RadioButtonRadixChanged;
       editSearchItem.KeyPress += OnSearchItemKeyPressed;
       editSearchItem.TextChanged += SearchItemChanged;
       editPos.TextChanged += PosChanged;
       editPos.KeyPress += OnPosKeyPressed;
       cbRoundRobin.CheckedChanged += CheckboxCheckedChanged;
       cbBackward.CheckedChanged += CheckboxCheckedChanged;
     }


     /// <summary>
     /// Reads both boxes whatever the sender, so one handler keeps both fields in step.
     /// </summary>
     private void CheckboxCheckedChanged(object sender, EventArgs e)
     {
       // One of the checkboxes has been checked
       roundRobin = cbRoundRobin.Checked;
       backward = cbBackward.Checked;

       SaveToRegistry();
     }


     private void RadioButtonCodeChanged(object sender, EventArgs e)
     {
       RadioButton b = (RadioButton)sender;
       // CheckedChanged fires for the button being cleared as well as the one being set, so only
       // the newly checked button is handled.
       if (b.Checked == false) return;

       if (b == radioFindHexBytes) searchCode = "HEX-BYTES";
       if (b == radioFindISO8859) searchCode = "ISO-8859-15";
       if (b == radioFindUTF8) searchCode = "UTF8";
       if (b == radioFindUTF16) searchCode = "UTF16";

       // Only the box text is filtered for hex. searchItem keeps the raw text, so switching back
       // to a text code restores it.
       SetSearchItemEditControl(searchItem);

       // Update pattern label
       byte[] pattern = ByteCodec.StringToByteArray(searchItem, searchCode);
       editPattern.Text = ByteCodec.ByteArrayToHexString(pattern);

       SaveToRegistry();
     }

     
     private void RadioButtonRadixChanged(object sender, EventArgs e)
     {
       RadioButton b = (RadioButton)sender;
       if (b.Checked == false) return;

       if (b == radioPosDec) posRadix = 10;
       if (b == radioPosHex) posRadix = 16;

       // Saved before the box is rewritten in the new radix.
       SaveToRegistry();

       // Update position edit field
       SetPosEditControl(pos);
     }


     private void OnSearchItemKeyPressed(object sender, KeyPressEventArgs e)
     {
       if (searchCode == "HEX-BYTES")
       {
         // Codes up to 32, such as backspace and space, pass unfiltered. Only printable characters
         // are checked.
         if (e.KeyChar > 32)
         {
           // It's a printable char
           const string legalString = "[0-9A-Fa-f ]";
           if (!Regex.IsMatch(e.KeyChar.ToString(), legalString))
             e.Handled = true;   // Discard the char
         }
       }
     }


     private void OnPosKeyPressed(object sender, KeyPressEventArgs e)
     {
       
         // Control keys and space pass. Only printable characters are checked against the radix.
         if (e.KeyChar > 32)
         {
           // It's a printable char
           string legalString;
           if (posRadix == 10) legalString = @"[0-9]";
           else legalString = @"[0-9A-Fa-f]";

           if (!Regex.IsMatch(e.KeyChar.ToString(), legalString))
             e.Handled = true;   // Discard the char
         }
       
     }


     private void SearchItemChanged(object sender, EventArgs e)
     {
       if (searchItemChangedEventDisabled) return;

       searchItem = editSearchItem.Text;

       // Update pattern label
       byte[] pattern = ByteCodec.StringToByteArray(searchItem, searchCode);
       editPattern.Text = ByteCodec.ByteArrayToHexString(pattern);

       SaveToRegistry();
     }


     private void PosChanged(object sender, EventArgs e)
     {
       if (posChangedEventDisabled) return;

       // Empty, unparsable or overflowing text yields 0.
       try { pos = Convert.ToUInt64(editPos.Text, posRadix); }
       catch { pos = 0; }
       // A typed position is where the next search starts, not one past it.
       searchOffset = 0;
     }


     private void SetPosEditControl(UInt64 position)
     {
       string formatString = posRadix == 10 ? @"{0:d}" : @"{0:X}";

       // Suppresses PosChanged so that writing pos into the box does not parse it back into pos.
       posChangedEventDisabled = true;
       editPos.Text = String.Format(formatString, position);
       posChangedEventDisabled = false;
     }


     private void SetSearchItemEditControl(string item)
     {
       if (searchCode == "HEX-BYTES")
       {
         // Keeps only hex digits and spaces, upper-cased. For example, "ab:cd" becomes "ABCD".
         item = Regex.Replace(item, "[^0-9A-Fa-f ]", "");
         item = item.ToUpper();
       }

       searchItemChangedEventDisabled = true;
       editSearchItem.Text = item;
       searchItemChangedEventDisabled = false;

       // Update pattern label
       byte[] pattern = ByteCodec.StringToByteArray(item, searchCode);
       editPattern.Text = ByteCodec.ByteArrayToHexString(pattern);
     }


     private void LoadFromRegistry()
     {
       searchCode = Jaldavik.Net.RegistryRoutines.ReadStringFromRegistry(regKey, "SearchCode", searchCode);
       searchItem = Jaldavik.Net.RegistryRoutines.ReadStringFromRegistry(regKey, "SearchItem", searchItem);
       posRadix = Jaldavik.Net.RegistryRoutines.ReadIntFromRegistry(regKey, "PosRadix", posRadix);
       roundRobin = Jaldavik.Net.RegistryRoutines.ReadBoolFromRegistry(regKey, "RoundRobin", roundRobin);
       backward = Jaldavik.Net.RegistryRoutines.ReadBoolFromRegistry(regKey, "Backward", backward);
     }


     private void SaveToRegistry()
     {
       Jaldavik.Net.RegistryRoutines.WriteStringToRegistry(regKey, "SearchCode", searchCode);
       Jaldavik.Net.RegistryRoutines.WriteStringToRegistry(regKey, "SearchItem", searchItem);
       Jaldavik.Net.RegistryRoutines.WriteIntToRegistry(regKey, "PosRadix", posRadix);
       Jaldavik.Net.RegistryRoutines.WriteBoolToRegistry(regKey, "RoundRobin", roundRobin);
       Jaldavik.Net.RegistryRoutines.WriteBoolToRegistry(regKey, "Backward", backward);
     }


   
     #region Event handlers

     /// <summary>
     /// The search button has been pressed.
     /// </summary>
     private void buttonSearch_Click(object sender, EventArgs e)
     {
       byte[] pattern = ByteCodec.StringToByteArray(searchItem, searchCode);
       // After a hit, searchOffset is 1, so repeated clicks step past the last match. For example,
       // a hit at 0x20 makes the next search start at 0x21, or at 0x1F when searching backward.
       UInt64 searchPos = backward ? pos - searchOffset : pos + searchOffset;
       Int64 hit = hexEditorControl.FindPattern(searchPos, pattern, backward);
       // A negative result means no match. With round robin on, the search is retried once from
       // the start of the file, or from its end when searching backward.
       if (hit < 0 && roundRobin == true)
         hit = hexEditorControl.FindPattern(backward ? hexEditorControl.fileSize : 0, pattern, backward);

       if (hit < 0)
       {
         // Nothing found
         hexEditorControl.InfoBox(hexEditorControl.rm.GetString("InfoSearchItemNotFound"), "");
         return;
       }

       // The next click starts one byte past this hit instead of finding it again.
       searchOffset = 1;
       pos = (UInt64)hit;
       // The selection below covers exactly the found bytes; its end is inclusive. For example, a
       // 3-byte pattern found at 0x20 gives 0x20 to 0x22.
       SetPosEditControl(pos);

       // Select text found
       hexEditorControl.selection.Set(Selection.State.Active, pos, pos + (UInt32)pattern.Length - 1, Selection.Options.None);
       // Make sure it's visible
       hexEditorControl.ScrollPosVisible(pos);
     }

     #endregion
   }
 }
