/*
 * A Windows Forms dialog that builds a byte pattern from text in one of four codings, takes a file
 * position in hex or decimal and a repeat count, and inserts the repeated pattern into the hex
 * editor. The constructor sets defaults, seeds the position from the selection start or the caret,
 * overlays values stored in the registry, and only then lets InitControls fill the controls and
 * attach their handlers. From then on the handlers keep the fields insertCode, insertItem,
 * posRadix, pos and repeat in step with the controls, refresh the encoded-pattern preview and
 * write settings back. Programmatic writes to the text boxes are bracketed by flags so their
 * TextChanged handlers ignore them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Jaldavik.Net;

namespace Jaldavik.HexEditorTools
{
	public class Insert : System.Windows.Forms.Form
	{
        /// <summary>
        /// Supplies the parent registry key, the selection and caret used for the default position,
        /// and receives the final InsertPattern call.
        /// </summary>
        private HexEditorControl    hexEditorControl;
        
        #region Vars
        //-----------------------------------------------------------------------------------------------
		//Registry
		private Microsoft.Win32.RegistryKey regKey;

   		//Character coding
        private string insertCode;

	    //String to be filled into buffer
		private string insertItem;

	    //Get file position
		private int  posRadix;
	    /// <summary>
	    /// Reparsed on every edit of the position box and never written to the registry, so each
	    /// opening starts from the selection or caret.
	    /// </summary>
	    private ulong pos;

		//Repeat
		private int repeat;

		//Disable triggering of change event when controls are programmatically changed
		private bool insertItemChangedEventDisabled;
		private bool posChangedEventDisabled;
		private bool repeatChangedEventDisabled;
        //-----------------------------------------------------------------------------------------------
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructor
        //-----------------------------------------------------------------------------------------------
        public Insert(HexEditorControl hexEditorControl)
		{
			// Must run first, because every control touched below is created here.
			InitializeComponent();
	
            this.hexEditorControl = hexEditorControl;

			//Open registry key to store/retrieve suggested settings for next invocation of this form
            regKey = hexEditorControl.regKey.CreateSubKey("Insert");

			//Set default values. They may be overwritten by what's been stored in registry
            insertCode = "HEX-BYTES";
            insertItem = "";
			posRadix   = 16;
			pos        = 0;
			repeat     = 1;

            //Set default position to either begin of current selection or to current cursor/edit position
            pos = (hexEditorControl.selection.state != Selection.State.None)  ? hexEditorControl.selection.from : hexEditorControl.caret.filePos;

			//Get suggested values from registry, if existent and of proper type
			LoadFromRegistry();

			// Runs after LoadFromRegistry so the controls show the stored values rather than the
			// defaults.
			InitControls();
		}

		private void InitControls()
		{
			// Any value other than the three named codings checks the hex-bytes button.
			switch (insertCode)
			{
				case "ISO-8859-15": radioCodeISO8859.Checked = true; break;
				case "UTF8": radioCodeUTF8.Checked = true; break;
				case "UTF16": radioCodeUTF16.Checked = true; break;
				default: radioCodeHexBytes.Checked = true; break;
			}

			// In hex-bytes mode this strips non-hex characters from the text it shows.
			SetInsertItemEditControl(insertItem);

			if (posRadix == 10)
			{
				radioPosDec.Checked = true;
			}
			else
			{
				radioPosHex.Checked = true;
			}

			SetPosEditControl(pos);
			SetRepeatEditControl(repeat);

			// Handlers are attached only after the initial values are set, so checking buttons and
			// filling boxes above does not trigger re-encoding or registry writes.
			radioCodeHexBytes.CheckedChanged += new EventHandler(RadioButtonCodeChanged);
			radioCodeISO8859.CheckedChanged  += new EventHandler(RadioButtonCodeChanged);
			radioCodeUTF8.CheckedChanged     += new EventHandler(RadioButtonCodeChanged);
			radioCodeUTF16.CheckedChanged    += new EventHandler(RadioButtonCodeChanged);

			radioPosHex.CheckedChanged += new EventHandler(RadioButtonRadixChanged);
			radioPosDec.CheckedChanged += new EventHandler(RadioButtonRadixChanged);

			editInsertItem.KeyPress += new KeyPressEventHandler(OnInsertItemKeyPressed);
			editInsertItem.TextChanged += new EventHandler(InsertItemChanged);

			editRepeat.KeyPress += new KeyPressEventHandler(OnRepeatKeyPressed);
			editRepeat.TextChanged += new EventHandler(RepeatChanged);

			editPos.TextChanged += new EventHandler(PosChanged);
			editPos.KeyPress += new KeyPressEventHandler(OnPosKeyPressed);
		}
        //-----------------------------------------------------------------------------------------------
        #endregion

        #region Event Handlers
        //-----------------------------------------------------------------------------------------------
        private void RadioButtonCodeChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires for both the button being cleared and the one being checked;
			// only the newly checked one acts.
			RadioButton rb = (RadioButton)sender;

			if (rb.Checked == true)
			{
				if (rb == radioCodeHexBytes)	insertCode = "HEX-BYTES";
				if (rb == radioCodeISO8859)		insertCode = "ISO-8859-15";
				if (rb == radioCodeUTF8)		insertCode = "UTF8";
				if (rb == radioCodeUTF16)		insertCode = "UTF16";

				// The change handler is suppressed during this call, so the insertItem field keeps
				// its text even when the box shows the hex-filtered form.
				SetInsertItemEditControl(insertItem);

				byte[] pattern = ByteCodec.StringToByteArray(insertItem, insertCode);

				editPattern.Text = ByteCodec.ByteArrayToHexString(pattern);

				SaveToRegistry();
			}
		}
	
		private void RadioButtonRadixChanged(object sender, System.EventArgs e)
		{
			RadioButton rb = (RadioButton)sender;

			if (rb.Checked == true)
			{
				if (rb == radioPosDec)		posRadix = 10;
				if (rb == radioPosHex)		posRadix = 16;

				// The box is rewritten from the stored pos in the new radix, e.g. pos 255 becomes
				// "255" in decimal and "FF" in hex.
				SaveToRegistry();
				SetPosEditControl(pos);
			}
		}
	
		private void OnInsertItemKeyPressed(object sender, KeyPressEventArgs e)
		{
			if (insertCode == "HEX-BYTES")
			{
				// Space and control keys such as backspace pass unchecked; other keys are rejected
				// unless they are hex digits. Only typed keys are filtered, not pasted text.
				if (e.KeyChar > 32)  //space = 32
				{
					string allowedHexChars = @"[0-9A-Fa-f ]";

					if (!System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), allowedHexChars))
					{
						e.Handled = true;
					}
				}
			}
		}
	
		private void OnPosKeyPressed(object sender, KeyPressEventArgs e)
		{
			// Same filter as above, but the allowed set follows the current radix, so letters A to
			// F are refused in decimal mode.
			if (e.KeyChar > 32)  //space = 32
			{
				string allowedChars;

				if (posRadix == 10)
				{
					allowedChars = @"[0-9]";
				}
				else
				{
					allowedChars = @"[0-9A-Fa-f]";
				}

				if (!System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), allowedChars))
				{
					e.Handled = true;
				}
			}
		}
	
		private void OnRepeatKeyPressed(object sender, KeyPressEventArgs e)
		{
			// Only decimal digits are accepted, so the repeat count cannot be typed as negative.
			if (e.KeyChar > 32)  //space = 32
			{
				string allowedChars = @"[0-9]";

				if (!System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), allowedChars))
				{
					e.Handled = true;
				}
			}
		}
	
		private void InsertItemChanged(object sender, EventArgs e)
		{
			if (insertItemChangedEventDisabled)
				return;

			// Each edit re-encodes the whole text for the preview and saves all settings.
			insertItem = editInsertItem.Text;

			byte[] pattern = ByteCodec.StringToByteArray(insertItem, insertCode);

			editPattern.Text = ByteCodec.ByteArrayToHexString(pattern);

			SaveToRegistry();
		}
	
		private void PosChanged(object sender, EventArgs e)
		{
			if (posChangedEventDisabled)
				return;

			try
			{
				// Parses in the current radix, e.g. "1A" in hex gives 26. Empty text, invalid
				// digits or values beyond the ulong range throw and leave pos at 0.
				pos = System.Convert.ToUInt64(editPos.Text, posRadix);
			}
			catch
			{
				pos = 0;
			}
		}
	
		private void RepeatChanged(object sender, EventArgs e)
		{
			if (repeatChangedEventDisabled)
				return;

			try
			{
				// Empty text or a value beyond int range falls back to 1; a typed "0" is kept and
				// yields an empty insert.
				repeat = System.Convert.ToInt32(editRepeat.Text, 10);
			}
			catch
			{
				repeat = 1;
			}

			SaveToRegistry();
        }
        //-----------------------------------------------------------------------------------------------
        #endregion

        #region Set Controls
        //-----------------------------------------------------------------------------------------------
        private void SetPosEditControl(System.UInt64 position)
		{
			// Hex is shown in upper case without a prefix, e.g. 4096 becomes "1000".
			string format = (posRadix == 10) ? "{0:d}" : "{0:X}";

			// Without the flag, PosChanged would reparse the text just written.
			posChangedEventDisabled = true;
			editPos.Text = string.Format(format, position);
			posChangedEventDisabled = false;
		}
	
		private void SetRepeatEditControl(int repeat)
		{
			// Keeps RepeatChanged from reparsing and saving the value being displayed.
			repeatChangedEventDisabled = true;
			editRepeat.Text = string.Format("{0}", repeat);
			repeatChangedEventDisabled = false;
		}
	
		private void SetInsertItemEditControl(string item)
		{
			if (insertCode == "HEX-BYTES")
			{
				//Get rid of any alien charactes
				item = System.Text.RegularExpressions.Regex.Replace(item, @"[^0-9A-Fa-f ]", "");

				//Convert to upper case
				item = item.ToUpper();
			}

			//Set edit control
			insertItemChangedEventDisabled = true;
			editInsertItem.Text = item;
			insertItemChangedEventDisabled = false;

			//Show resulting code
			byte[] pattern = ByteCodec.StringToByteArray(item, insertCode);
			editPattern.Text = ByteCodec.ByteArrayToHexString(pattern);
        }
        //-----------------------------------------------------------------------------------------------
        #endregion

        #region Registry Access
        //-----------------------------------------------------------------------------------------------
        private void LoadFromRegistry()
        {
            // Each read passes the current field as the default, so missing or unusable entries
            // keep the defaults set in the constructor.
            insertCode  = RegistryRoutines.ReadStringFromRegistry(regKey, "InsertCode", insertCode);
            insertItem  = RegistryRoutines.ReadStringFromRegistry(regKey, "InsertItem", insertItem);
            posRadix    = RegistryRoutines.ReadIntFromRegistry(regKey,    "PosRadix",   posRadix);
            repeat      = RegistryRoutines.ReadIntFromRegistry(regKey,    "Repeat",     repeat);
		}

        /// <summary>
        /// Every setting except the position is written each time any of them changes.
        /// </summary>
        private void SaveToRegistry()
        {
            RegistryRoutines.WriteStringToRegistry(regKey, "InsertCode", insertCode);
            RegistryRoutines.WriteStringToRegistry(regKey, "InsertItem", insertItem);
            RegistryRoutines.WriteIntToRegistry(   regKey, "PosRadix",   posRadix);
            RegistryRoutines.WriteIntToRegistry(   regKey, "Repeat",     repeat);
        }
        //-----------------------------------------------------------------------------------------------
        #endregion

        #region Insert
        //-----------------------------------------------------------------------------------------------
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            // The text is encoded at click time with the coding then selected.
            byte[] item = ByteCodec.StringToByteArray(insertItem, insertCode);

            // The buffer holds the pattern repeat times back to back, e.g. a 3-byte pattern with
            // repeat 4 gives 12 bytes copied at offsets 0, 3, 6 and 9.
            byte[] data = new byte[item.Length * repeat];

            for (int i = 0; i < repeat; i++)
            {
                Buffer.BlockCopy(item, 0, data, i * item.Length, item.Length);
            }

            // The dialog stays open afterwards, so the same pattern can be inserted again.
            hexEditorControl.InsertPattern(pos, data);
        }
        //-----------------------------------------------------------------------------------------------
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The registry key is closed only on the disposing path, together with the designer
            // components.
            if ( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                regKey.Close();
            }

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Insert ) );
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioCodeUTF16 = new System.Windows.Forms.RadioButton();
            this.radioCodeUTF8 = new System.Windows.Forms.RadioButton();
            this.radioCodeISO8859 = new System.Windows.Forms.RadioButton();
            this.radioCodeHexBytes = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.editInsertItem = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.editPattern = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.editPos = new System.Windows.Forms.TextBox();
            this.radioPosDec = new System.Windows.Forms.RadioButton();
            this.radioPosHex = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.editRepeat = new System.Windows.Forms.TextBox();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources( this.groupBox1, "groupBox1" );
            this.groupBox1.Controls.Add( this.radioCodeUTF16 );
            this.groupBox1.Controls.Add( this.radioCodeUTF8 );
            this.groupBox1.Controls.Add( this.radioCodeISO8859 );
            this.groupBox1.Controls.Add( this.radioCodeHexBytes );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioCodeUTF16
            // 
            resources.ApplyResources( this.radioCodeUTF16, "radioCodeUTF16" );
            this.radioCodeUTF16.Name = "radioCodeUTF16";
            this.radioCodeUTF16.TabStop = true;
            this.radioCodeUTF16.UseVisualStyleBackColor = true;
            // 
            // radioCodeUTF8
            // 
            resources.ApplyResources( this.radioCodeUTF8, "radioCodeUTF8" );
            this.radioCodeUTF8.Name = "radioCodeUTF8";
            this.radioCodeUTF8.TabStop = true;
            this.radioCodeUTF8.UseVisualStyleBackColor = true;
            // 
            // radioCodeISO8859
            // 
            resources.ApplyResources( this.radioCodeISO8859, "radioCodeISO8859" );
            this.radioCodeISO8859.Name = "radioCodeISO8859";
            this.radioCodeISO8859.TabStop = true;
            this.radioCodeISO8859.UseVisualStyleBackColor = true;
            // 
            // radioCodeHexBytes
            // 
            resources.ApplyResources( this.radioCodeHexBytes, "radioCodeHexBytes" );
            this.radioCodeHexBytes.Name = "radioCodeHexBytes";
            this.radioCodeHexBytes.TabStop = true;
            this.radioCodeHexBytes.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // editInsertItem
            // 
            resources.ApplyResources( this.editInsertItem, "editInsertItem" );
            this.editInsertItem.Name = "editInsertItem";
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // editPattern
            // 
            resources.ApplyResources( this.editPattern, "editPattern" );
            this.editPattern.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.editPattern.Name = "editPattern";
            this.editPattern.ReadOnly = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources( this.groupBox2, "groupBox2" );
            this.groupBox2.Controls.Add( this.label3 );
            this.groupBox2.Controls.Add( this.editPos );
            this.groupBox2.Controls.Add( this.radioPosDec );
            this.groupBox2.Controls.Add( this.radioPosHex );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.groupBox2.UseWaitCursor = true;
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            this.label3.UseWaitCursor = true;
            // 
            // editPos
            // 
            resources.ApplyResources( this.editPos, "editPos" );
            this.editPos.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.editPos.Name = "editPos";
            this.editPos.UseWaitCursor = true;
            // 
            // radioPosDec
            // 
            resources.ApplyResources( this.radioPosDec, "radioPosDec" );
            this.radioPosDec.Name = "radioPosDec";
            this.radioPosDec.TabStop = true;
            this.radioPosDec.UseVisualStyleBackColor = true;
            this.radioPosDec.UseWaitCursor = true;
            // 
            // radioPosHex
            // 
            resources.ApplyResources( this.radioPosHex, "radioPosHex" );
            this.radioPosHex.Name = "radioPosHex";
            this.radioPosHex.TabStop = true;
            this.radioPosHex.UseVisualStyleBackColor = true;
            this.radioPosHex.UseWaitCursor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources( this.groupBox3, "groupBox3" );
            this.groupBox3.Controls.Add( this.label4 );
            this.groupBox3.Controls.Add( this.editRepeat );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            // 
            // editRepeat
            // 
            resources.ApplyResources( this.editRepeat, "editRepeat" );
            this.editRepeat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.editRepeat.Name = "editRepeat";
            // 
            // buttonInsert
            // 
            resources.ApplyResources( this.buttonInsert, "buttonInsert" );
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler( this.buttonInsert_Click );
            // 
            // Insert
            // 
            this.AcceptButton = this.buttonInsert;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.buttonInsert );
            this.Controls.Add( this.groupBox3 );
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.editPattern );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.editInsertItem );
            this.Name = "Insert";
            this.ShowIcon = false;
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout( false );
            this.groupBox3.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioCodeUTF16;
        private System.Windows.Forms.RadioButton radioCodeUTF8;
        private System.Windows.Forms.RadioButton radioCodeISO8859;
        private System.Windows.Forms.RadioButton radioCodeHexBytes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox editInsertItem;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Read-only preview of the encoded bytes as a hex string, refreshed whenever the text or
        /// coding changes.
        /// </summary>
        private System.Windows.Forms.TextBox editPattern;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox editPos;
        private System.Windows.Forms.RadioButton radioPosDec;
        private System.Windows.Forms.RadioButton radioPosHex;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox editRepeat;
        private System.Windows.Forms.Button buttonInsert;
    }
}
