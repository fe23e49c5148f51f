namespace LANVITO
{
    partial class FormSetting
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
            this.tbUserid1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbUserpw1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbUserid2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbUserpw2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbPbid = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbPbpw = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbDelaySpeed = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbSaveDefaultPath = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Text = "홈택스 아이디";
            this.tbUserid1.Location = new System.Drawing.Point(150, 15);
            this.tbUserid1.Name = "tbUserid1";
            this.tbUserid1.Size = new System.Drawing.Size(260, 21);
            this.tbUserid1.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Text = "홈택스 비밀번호";
            this.tbUserpw1.Location = new System.Drawing.Point(150, 45);
            this.tbUserpw1.Name = "tbUserpw1";
            this.tbUserpw1.Size = new System.Drawing.Size(260, 21);
            this.tbUserpw1.TabIndex = 1;
            this.tbUserpw1.UseSystemPasswordChar = true;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 78);
            this.label3.Name = "label3";
            this.label3.Text = "신규 아이디";
            this.tbUserid2.Location = new System.Drawing.Point(150, 75);
            this.tbUserid2.Name = "tbUserid2";
            this.tbUserid2.Size = new System.Drawing.Size(260, 21);
            this.tbUserid2.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 108);
            this.label4.Name = "label4";
            this.label4.Text = "신규 비밀번호";
            this.tbUserpw2.Location = new System.Drawing.Point(150, 105);
            this.tbUserpw2.Name = "tbUserpw2";
            this.tbUserpw2.Size = new System.Drawing.Size(260, 21);
            this.tbUserpw2.TabIndex = 3;
            this.tbUserpw2.UseSystemPasswordChar = true;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 138);
            this.label5.Name = "label5";
            this.label5.Text = "인증서명";
            this.tbPbid.Location = new System.Drawing.Point(150, 135);
            this.tbPbid.Name = "tbPbid";
            this.tbPbid.Size = new System.Drawing.Size(260, 21);
            this.tbPbid.TabIndex = 4;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 168);
            this.label6.Name = "label6";
            this.label6.Text = "인증서 비밀번호";
            this.tbPbpw.Location = new System.Drawing.Point(150, 165);
            this.tbPbpw.Name = "tbPbpw";
            this.tbPbpw.Size = new System.Drawing.Size(260, 21);
            this.tbPbpw.TabIndex = 5;
            this.tbPbpw.UseSystemPasswordChar = true;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 198);
            this.label7.Name = "label7";
            this.label7.Text = "지연속도 (10 = 기본)";
            this.tbDelaySpeed.Location = new System.Drawing.Point(150, 195);
            this.tbDelaySpeed.Name = "tbDelaySpeed";
            this.tbDelaySpeed.Size = new System.Drawing.Size(260, 21);
            this.tbDelaySpeed.TabIndex = 6;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 228);
            this.label8.Name = "label8";
            this.label8.Text = "저장 폴더";
            this.tbSaveDefaultPath.Location = new System.Drawing.Point(150, 225);
            this.tbSaveDefaultPath.Name = "tbSaveDefaultPath";
            this.tbSaveDefaultPath.Size = new System.Drawing.Size(260, 21);
            this.tbSaveDefaultPath.TabIndex = 7;
            this.btnSave.Location = new System.Drawing.Point(310, 260);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "저장";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 302);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tbUserid1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbUserpw1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbUserid2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbUserpw2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbPbid);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbPbpw);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbDelaySpeed);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbSaveDefaultPath);
            this.Controls.Add(this.label8);
            this.Name = "FormSetting";
            this.Text = "설정";
            this.Load += new System.EventHandler(this.FormSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbUserid1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbUserpw1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbUserid2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbUserpw2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbPbid;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbPbpw;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbDelaySpeed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbSaveDefaultPath;
        private System.Windows.Forms.Button btnSave;
    }
}
