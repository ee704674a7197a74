namespace Jaldavik.HexEditorTools
{
  partial class Fill
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // A closed dialog no longer follows the editor's selection, and its registry key is released.
      if (disposing)
      {
        hexEditorControl.selectionChanged -= HexEditorSelectionChanged;
        regKey.Close();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fill));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.radioFillUTF16 = new System.Windows.Forms.RadioButton();
      this.radioFillUTF8 = new System.Windows.Forms.RadioButton();
      this.radioFillISO8859 = new System.Windows.Forms.RadioButton();
      this.radioFillHexBytes = new System.Windows.Forms.RadioButton();
      this.editFillItem = new System.Windows.Forms.TextBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.label4 = new System.Windows.Forms.Label();
      this.editRangeTo = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.editRangeFrom = new System.Windows.Forms.TextBox();
      this.radioRangeDec = new System.Windows.Forms.RadioButton();
      this.radioRangeHex = new System.Windows.Forms.RadioButton();
      this.buttonFill = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.editPattern = new System.Windows.Forms.TextBox();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.radioFillUTF16);
      this.groupBox1.Controls.Add(this.radioFillUTF8);
      this.groupBox1.Controls.Add(this.radioFillISO8859);
      this.groupBox1.Controls.Add(this.radioFillHexBytes);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // radioFillUTF16
      // 
      resources.ApplyResources(this.radioFillUTF16, "radioFillUTF16");
      this.radioFillUTF16.Name = "radioFillUTF16";
      this.radioFillUTF16.TabStop = true;
      this.radioFillUTF16.UseVisualStyleBackColor = true;
      // 
      // radioFillUTF8
      // 
      resources.ApplyResources(this.radioFillUTF8, "radioFillUTF8");
      this.radioFillUTF8.Name = "radioFillUTF8";
      this.radioFillUTF8.TabStop = true;
      this.radioFillUTF8.UseVisualStyleBackColor = true;
      // 
      // radioFillISO8859
      // 
      resources.ApplyResources(this.radioFillISO8859, "radioFillISO8859");
      this.radioFillISO8859.Name = "radioFillISO8859";
      this.radioFillISO8859.TabStop = true;
      this.radioFillISO8859.UseVisualStyleBackColor = true;
      // 
      // radioFillHexBytes
      // 
      resources.ApplyResources(this.radioFillHexBytes, "radioFillHexBytes");
      this.radioFillHexBytes.Name = "radioFillHexBytes";
      this.radioFillHexBytes.TabStop = true;
      this.radioFillHexBytes.UseVisualStyleBackColor = true;
      // 
      // editFillItem
      // 
      resources.ApplyResources(this.editFillItem, "editFillItem");
      this.editFillItem.Name = "editFillItem";
      // 
      // groupBox2
      // 
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Controls.Add(this.editRangeTo);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.editRangeFrom);
      this.groupBox2.Controls.Add(this.radioRangeDec);
      this.groupBox2.Controls.Add(this.radioRangeHex);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // editRangeTo
      // 
      resources.ApplyResources(this.editRangeTo, "editRangeTo");
      this.editRangeTo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.editRangeTo.Name = "editRangeTo";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // editRangeFrom
      // 
      resources.ApplyResources(this.editRangeFrom, "editRangeFrom");
      this.editRangeFrom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.editRangeFrom.Name = "editRangeFrom";
      // 
      // radioRangeDec
      // 
      resources.ApplyResources(this.radioRangeDec, "radioRangeDec");
      this.radioRangeDec.Name = "radioRangeDec";
      this.radioRangeDec.TabStop = true;
      this.radioRangeDec.UseVisualStyleBackColor = true;
      // 
      // radioRangeHex
      // 
      resources.ApplyResources(this.radioRangeHex, "radioRangeHex");
      this.radioRangeHex.Name = "radioRangeHex";
      this.radioRangeHex.TabStop = true;
      this.radioRangeHex.UseVisualStyleBackColor = true;
      // 
      // buttonFill
      // 
      resources.ApplyResources(this.buttonFill, "buttonFill");
      this.buttonFill.Name = "buttonFill";
      this.buttonFill.UseVisualStyleBackColor = true;
      this.buttonFill.Click += new System.EventHandler(this.buttonFill_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // editPattern
      // 
      resources.ApplyResources(this.editPattern, "editPattern");
      this.editPattern.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.editPattern.Name = "editPattern";
      this.editPattern.ReadOnly = true;
      // 
      // Fill
      // 
      this.AcceptButton = this.buttonFill;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label2);
      this.Controls.Add(this.editPattern);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonFill);
      this.Controls.Add(this.editFillItem);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Fill";
      this.ShowIcon = false;
      this.TopMost = true;
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton radioFillUTF8;
    private System.Windows.Forms.RadioButton radioFillISO8859;
    private System.Windows.Forms.RadioButton radioFillHexBytes;
    private System.Windows.Forms.TextBox editFillItem;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton radioRangeDec;
    private System.Windows.Forms.RadioButton radioRangeHex;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox editRangeTo;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox editRangeFrom;
    private System.Windows.Forms.RadioButton radioFillUTF16;
    private System.Windows.Forms.Button buttonFill;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox editPattern;
  }
}
