using System;
using System.Windows.Forms;

namespace LANVITO
{
    /// <summary>
    /// 설정: the settings the forms read and only the user can give (HomeTax IDs and passwords,
    /// certificate name and password, delay and save folder), shown as saved and saved back
    /// through AppConfiguration.
    /// </summary>
    public partial class FormSetting : Form
    {
        static readonly string[] Keys = { "userid1", "userpw1", "userid2", "userpw2", "pbid", "pbpw", "delayspeed", "SaveDefaultPath" };

        public FormSetting()
        {
            InitializeComponent();
        }

        TextBox[] Boxes()
        {
            return new[] { tbUserid1, tbUserpw1, tbUserid2, tbUserpw2, tbPbid, tbPbpw, tbDelaySpeed, tbSaveDefaultPath };
        }

        private void FormSetting_Load(object sender, EventArgs e)
        {
            TextBox[] boxes = Boxes();
            for (int i = 0; i < Keys.Length; i++)
            {
                boxes[i].Text = AppConfiguration.GetAppConfig(Keys[i]);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            TextBox[] boxes = Boxes();
            for (int i = 0; i < Keys.Length; i++)
            {
                AppConfiguration.SetAppConfig(Keys[i], boxes[i].Text.Trim());
            }
            Close();
        }
    }
}
