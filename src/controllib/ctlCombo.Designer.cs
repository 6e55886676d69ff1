namespace controllib
{
  partial class ctlCombo
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // comboBox1
      // 
      this.comboBox1.FormattingEnabled = true;
      this.comboBox1.Location = new System.Drawing.Point(0, 0);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(46, 20);
      this.comboBox1.TabIndex = 0;
      this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
      this.comboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox1_KeyDown);
      // 
      // ctlCombo
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.comboBox1);
      this.Name = "ctlCombo";
      this.Size = new System.Drawing.Size(150, 20);
      this.Load += new System.EventHandler(this.ctlCombo_Load);
      this.Resize += new System.EventHandler(this.ctlCombo_Resize);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ComboBox comboBox1;
  }
}
