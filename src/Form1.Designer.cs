namespace LANVITO
{
    partial class Form1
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
            this.btnJonghap = new System.Windows.Forms.Button();
            this.btnBeobin = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.btnJonghap.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnJonghap.Location = new System.Drawing.Point(12, 12);
            this.btnJonghap.Name = "btnJonghap";
            this.btnJonghap.Size = new System.Drawing.Size(200, 80);
            this.btnJonghap.TabIndex = 0;
            this.btnJonghap.Text = "종합소득세";
            this.btnJonghap.UseVisualStyleBackColor = true;
            this.btnJonghap.Click += new System.EventHandler(this.btnJonghap_Click);
            this.btnBeobin.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnBeobin.Location = new System.Drawing.Point(218, 12);
            this.btnBeobin.Name = "btnBeobin";
            this.btnBeobin.Size = new System.Drawing.Size(200, 80);
            this.btnBeobin.TabIndex = 1;
            this.btnBeobin.Text = "법인세";
            this.btnBeobin.UseVisualStyleBackColor = true;
            this.btnBeobin.Click += new System.EventHandler(this.btnBeobin_Click);
            this.btnSetting.Location = new System.Drawing.Point(424, 12);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(100, 80);
            this.btnSetting.TabIndex = 2;
            this.btnSetting.Text = "설정";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 104);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnBeobin);
            this.Controls.Add(this.btnJonghap);
            this.Name = "Form1";
            this.Text = "LANVITO";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnJonghap;
        private System.Windows.Forms.Button btnBeobin;
        private System.Windows.Forms.Button btnSetting;
    }
}
