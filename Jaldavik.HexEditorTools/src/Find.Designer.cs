namespace Jaldavik.HexEditorTools
{
  partial class Find
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing)
      {
        regKey.Close();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Find));
      this.label1 = new System.Windows.Forms.Label();
      this.buttonSearch = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this.editPos = new System.Windows.Forms.TextBox();
      this.radioPosDec = new System.Windows.Forms.RadioButton();
      this.radioPosHex = new System.Windows.Forms.RadioButton();
      this.radioFindHexBytes = new System.Windows.Forms.RadioButton();
      this.editSearchItem = new System.Windows.Forms.TextBox();
      this.radioFindUTF8 = new System.Windows.Forms.RadioButton();
      this.radioFindUTF16 = new System.Windows.Forms.RadioButton();
      this.radioFindISO8859 = new System.Windows.Forms.RadioButton();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.cbBackward = new System.Windows.Forms.CheckBox();
      this.cbRoundRobin = new System.Windows.Forms.CheckBox();
      this.editPattern = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // buttonSearch
      // 
      resources.ApplyResources(this.buttonSearch, "buttonSearch");
      this.buttonSearch.Name = "buttonSearch";
      this.buttonSearch.UseVisualStyleBackColor = true;
      this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
      // 
      // groupBox2
      // 
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.editPos);
      this.groupBox2.Controls.Add(this.radioPosDec);
      this.groupBox2.Controls.Add(this.radioPosHex);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // editPos
      // 
      resources.ApplyResources(this.editPos, "editPos");
      this.editPos.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.editPos.Name = "editPos";
      // 
      // radioPosDec
      // 
      resources.ApplyResources(this.radioPosDec, "radioPosDec");
      this.radioPosDec.Name = "radioPosDec";
      this.radioPosDec.TabStop = true;
      this.radioPosDec.UseVisualStyleBackColor = true;
      // 
      // radioPosHex
      // 
      resources.ApplyResources(this.radioPosHex, "radioPosHex");
      this.radioPosHex.Name = "radioPosHex";
      this.radioPosHex.TabStop = true;
      this.radioPosHex.UseVisualStyleBackColor = true;
      // 
      // radioFindHexBytes
      // 
      resources.ApplyResources(this.radioFindHexBytes, "radioFindHexBytes");
      this.radioFindHexBytes.Name = "radioFindHexBytes";
      this.radioFindHexBytes.TabStop = true;
      this.radioFindHexBytes.UseVisualStyleBackColor = true;
      // 
      // editSearchItem
      // 
      resources.ApplyResources(this.editSearchItem, "editSearchItem");
      this.editSearchItem.Name = "editSearchItem";
      // 
      // radioFindUTF8
      // 
      resources.ApplyResources(this.radioFindUTF8, "radioFindUTF8");
      this.radioFindUTF8.Name = "radioFindUTF8";
      this.radioFindUTF8.TabStop = true;
      this.radioFindUTF8.UseVisualStyleBackColor = true;
      // 
      // radioFindUTF16
      // 
      resources.ApplyResources(this.radioFindUTF16, "radioFindUTF16");
      this.radioFindUTF16.Name = "radioFindUTF16";
      this.radioFindUTF16.TabStop = true;
      this.radioFindUTF16.UseVisualStyleBackColor = true;
      // 
      // radioFindISO8859
      // 
      resources.ApplyResources(this.radioFindISO8859, "radioFindISO8859");
      this.radioFindISO8859.Name = "radioFindISO8859";
      this.radioFindISO8859.TabStop = true;
      this.radioFindISO8859.UseVisualStyleBackColor = true;
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.radioFindUTF16);
      this.groupBox1.Controls.Add(this.radioFindUTF8);
      this.groupBox1.Controls.Add(this.radioFindISO8859);
      this.groupBox1.Controls.Add(this.radioFindHexBytes);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // groupBox4
      // 
      resources.ApplyResources(this.groupBox4, "groupBox4");
      this.groupBox4.Controls.Add(this.cbBackward);
      this.groupBox4.Controls.Add(this.cbRoundRobin);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.TabStop = false;
      // 
      // cbBackward
      // 
      resources.ApplyResources(this.cbBackward, "cbBackward");
      this.cbBackward.Name = "cbBackward";
      this.cbBackward.UseVisualStyleBackColor = true;
      // 
      // cbRoundRobin
      // 
      resources.ApplyResources(this.cbRoundRobin, "cbRoundRobin");
      this.cbRoundRobin.Name = "cbRoundRobin";
      this.cbRoundRobin.UseVisualStyleBackColor = true;
      // 
      // editPattern
      // 
      resources.ApplyResources(this.editPattern, "editPattern");
      this.editPattern.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.editPattern.Name = "editPattern";
      this.editPattern.ReadOnly = true;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // Find
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label2);
      this.Controls.Add(this.editPattern);
      this.Controls.Add(this.groupBox4);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonSearch);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.editSearchItem);
      this.Controls.Add(this.groupBox1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Find";
      this.ShowIcon = false;
      this.TopMost = true;
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button buttonSearch;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox editPos;
    private System.Windows.Forms.RadioButton radioPosDec;
    private System.Windows.Forms.RadioButton radioPosHex;
    private System.Windows.Forms.RadioButton radioFindHexBytes;
    private System.Windows.Forms.TextBox editSearchItem;
    private System.Windows.Forms.RadioButton radioFindUTF8;
    private System.Windows.Forms.RadioButton radioFindUTF16;
    private System.Windows.Forms.RadioButton radioFindISO8859;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.CheckBox cbBackward;
    private System.Windows.Forms.CheckBox cbRoundRobin;
    private System.Windows.Forms.TextBox editPattern;
    private System.Windows.Forms.Label label2;
  }
}
