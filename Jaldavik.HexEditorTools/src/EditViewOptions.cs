/*
 * Shows a dialog that edits a shared ViewOptions object in place: three groups of radio buttons
 * pick bytes per row, rows per block and the radix of position labels. Each time a button becomes
 * checked, its value is written into ViewOptions right away, then saved to the registry, then
 * announced through the changed event. No OK step exists and Cancel only closes the form, so
 * choices already made stay in effect.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaldavik.HexEditorTools;

#endregion

namespace Jaldavik.HexEditorTools
{
	public class EditViewOptions : Form
	{
		/// <summary>
		/// Shared with the caller and changed directly, so the caller sees every selection without
		/// copying anything back.
		/// </summary>
		private ViewOptions viewOptions;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radio_RowsPerBlock_4;
		private System.Windows.Forms.RadioButton radio_RowsPerBlock_16;
		private System.Windows.Forms.RadioButton radio_RowsPerBlock_8;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radio_BytesPerRow_16;
		private System.Windows.Forms.RadioButton radio_BytesPerRow_8;
		private System.Windows.Forms.RadioButton radio_BytesPerRow_4;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radio_PosHex;
		private System.Windows.Forms.RadioButton radio_PosDec;
		private System.Windows.Forms.Button button_Standard;

		
		public EditViewOptions(ViewOptions viewOptions)
		{
			InitializeComponent();
			
			this.viewOptions = viewOptions;
						
			Init();
		}

				
		private void Init()
		{
			// Handlers are attached before the initial Checked values are set, so opening the
			// dialog already writes, saves and raises the changed event once per group.
			radio_BytesPerRow_4.CheckedChanged += new EventHandler(RadioButtonCheckedChanged);
			radio_BytesPerRow_8.CheckedChanged += new EventHandler(RadioButtonCheckedChanged);
			radio_BytesPerRow_16.CheckedChanged += new EventHandler(RadioButtonCheckedChanged);
			radio_RowsPerBlock_4.CheckedChanged += new EventHandler(RadioButtonCheckedChanged);
			radio_RowsPerBlock_8.CheckedChanged += new EventHandler(RadioButtonCheckedChanged);
			radio_RowsPerBlock_16.CheckedChanged += new EventHandler(RadioButtonCheckedChanged);
			radio_PosDec.CheckedChanged += new EventHandler(RadioButtonCheckedChanged);
			radio_PosHex.CheckedChanged += new EventHandler(RadioButtonCheckedChanged);
			
			// Values other than 4 and 8 select 16, and the handler then stores 16; for example, a
			// stored 32 becomes 16.
			switch (viewOptions.bytesPerRow)
			{
				case  4: radio_BytesPerRow_4.Checked  = true; break;
				case  8: radio_BytesPerRow_8.Checked  = true; break;
				default: radio_BytesPerRow_16.Checked = true; break;
			}
			
			switch (viewOptions.rowsPerBlock)
			{
				case  4: radio_RowsPerBlock_4.Checked  = true; break;
				case  8: radio_RowsPerBlock_8.Checked  = true; break;
				default: radio_RowsPerBlock_16.Checked = true; break;
			}
			
			// Any radix other than 10 selects hex and is then stored as 16.
			if (viewOptions.positionRadix == 10)
				radio_PosDec.Checked = true;
			else
				radio_PosHex.Checked = true;
		}


		void RadioButtonCheckedChanged(object sender, EventArgs e)
		{
			RadioButton radioButton = (RadioButton) sender;
			// Unchecking the previous button in a group also raises CheckedChanged; without this
			// return, switching from 4 to 8 bytes per row could store the old button's 4.
			if (!radioButton.Checked)
				return;

			if (radioButton == radio_BytesPerRow_4)
				viewOptions.bytesPerRow = 4;
			else
			if (radioButton == radio_BytesPerRow_8)
				viewOptions.bytesPerRow = 8;
			else
			if (radioButton == radio_BytesPerRow_16)
				viewOptions.bytesPerRow = 16;

			if (radioButton == radio_RowsPerBlock_4)
				viewOptions.rowsPerBlock = 4;
			else
			if (radioButton == radio_RowsPerBlock_8)
				viewOptions.rowsPerBlock = 8;
			else
			if (radioButton == radio_RowsPerBlock_16)
				viewOptions.rowsPerBlock = 16;

			if (radioButton == radio_PosDec)
				viewOptions.positionRadix = 10;
			else
			if (radioButton == radio_PosHex)
				viewOptions.positionRadix = 16;

			viewOptions.SaveToRegistry();
			viewOptions.RaiseChangedEvent();
		}

		
		/// <summary>
		/// Each change of Checked runs the handler, so restoring defaults can save and raise the
		/// event up to three times.
		/// </summary>
		private void button_Standard_Click(object sender, EventArgs e)
		{
			radio_BytesPerRow_16.Checked = true;
			radio_RowsPerBlock_8.Checked = true;
			radio_PosHex.Checked = true;
		}

		
		/// <summary>
		/// Does not undo earlier selections; the designer also makes this the CancelButton, so
		/// Escape closes the form as well.
		/// </summary>
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditViewOptions));
			this.button_Cancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radio_RowsPerBlock_16 = new System.Windows.Forms.RadioButton();
			this.radio_RowsPerBlock_8 = new System.Windows.Forms.RadioButton();
			this.radio_RowsPerBlock_4 = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radio_BytesPerRow_16 = new System.Windows.Forms.RadioButton();
			this.radio_BytesPerRow_8 = new System.Windows.Forms.RadioButton();
			this.radio_BytesPerRow_4 = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.radio_PosHex = new System.Windows.Forms.RadioButton();
			this.radio_PosDec = new System.Windows.Forms.RadioButton();
			this.button_Standard = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_Cancel
			// 
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.radio_RowsPerBlock_16);
			this.groupBox1.Controls.Add(this.radio_RowsPerBlock_8);
			this.groupBox1.Controls.Add(this.radio_RowsPerBlock_4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// radio_RowsPerBlock_16
			// 
			resources.ApplyResources(this.radio_RowsPerBlock_16, "radio_RowsPerBlock_16");
			this.radio_RowsPerBlock_16.Name = "radio_RowsPerBlock_16";
			this.radio_RowsPerBlock_16.TabStop = true;
			this.radio_RowsPerBlock_16.UseVisualStyleBackColor = true;
			// 
			// radio_RowsPerBlock_8
			// 
			resources.ApplyResources(this.radio_RowsPerBlock_8, "radio_RowsPerBlock_8");
			this.radio_RowsPerBlock_8.Name = "radio_RowsPerBlock_8";
			this.radio_RowsPerBlock_8.TabStop = true;
			this.radio_RowsPerBlock_8.UseVisualStyleBackColor = true;
			// 
			// radio_RowsPerBlock_4
			// 
			resources.ApplyResources(this.radio_RowsPerBlock_4, "radio_RowsPerBlock_4");
			this.radio_RowsPerBlock_4.Name = "radio_RowsPerBlock_4";
			this.radio_RowsPerBlock_4.TabStop = true;
			this.radio_RowsPerBlock_4.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.radio_BytesPerRow_16);
			this.groupBox2.Controls.Add(this.radio_BytesPerRow_8);
			this.groupBox2.Controls.Add(this.radio_BytesPerRow_4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// radio_BytesPerRow_16
			// 
			resources.ApplyResources(this.radio_BytesPerRow_16, "radio_BytesPerRow_16");
			this.radio_BytesPerRow_16.Name = "radio_BytesPerRow_16";
			this.radio_BytesPerRow_16.TabStop = true;
			this.radio_BytesPerRow_16.UseVisualStyleBackColor = true;
			// 
			// radio_BytesPerRow_8
			// 
			resources.ApplyResources(this.radio_BytesPerRow_8, "radio_BytesPerRow_8");
			this.radio_BytesPerRow_8.Name = "radio_BytesPerRow_8";
			this.radio_BytesPerRow_8.TabStop = true;
			this.radio_BytesPerRow_8.UseVisualStyleBackColor = true;
			// 
			// radio_BytesPerRow_4
			// 
			resources.ApplyResources(this.radio_BytesPerRow_4, "radio_BytesPerRow_4");
			this.radio_BytesPerRow_4.Name = "radio_BytesPerRow_4";
			this.radio_BytesPerRow_4.TabStop = true;
			this.radio_BytesPerRow_4.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.radio_PosHex);
			this.groupBox3.Controls.Add(this.radio_PosDec);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// radio_PosHex
			// 
			resources.ApplyResources(this.radio_PosHex, "radio_PosHex");
			this.radio_PosHex.Name = "radio_PosHex";
			this.radio_PosHex.TabStop = true;
			this.radio_PosHex.UseVisualStyleBackColor = true;
			// 
			// radio_PosDec
			// 
			resources.ApplyResources(this.radio_PosDec, "radio_PosDec");
			this.radio_PosDec.Name = "radio_PosDec";
			this.radio_PosDec.TabStop = true;
			this.radio_PosDec.UseVisualStyleBackColor = true;
			// 
			// button_Standard
			// 
			resources.ApplyResources(this.button_Standard, "button_Standard");
			this.button_Standard.Name = "button_Standard";
			this.button_Standard.UseVisualStyleBackColor = true;
			this.button_Standard.Click += new System.EventHandler(this.button_Standard_Click);
			// 
			// EditViewOptions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.Controls.Add(this.button_Standard);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditViewOptions";
			this.ShowIcon = false;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
