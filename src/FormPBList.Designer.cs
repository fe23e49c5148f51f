namespace LANVITO
{
    partial class FormPBList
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
            this.label1 = new System.Windows.Forms.Label();
            this.tbPBList = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "인증서 목록 (설정의 인증서명에 복사해 넣으세요)";
            this.tbPBList.Location = new System.Drawing.Point(12, 30);
            this.tbPBList.Multiline = true;
            this.tbPBList.Name = "tbPBList";
            this.tbPBList.ReadOnly = true;
            this.tbPBList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbPBList.Size = new System.Drawing.Size(400, 200);
            this.tbPBList.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 242);
            this.Controls.Add(this.tbPBList);
            this.Controls.Add(this.label1);
            this.Name = "FormPBList";
            this.Text = "인증서 목록";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPBList;
    }
}
