using System;
using System.Windows.Forms;

namespace LANVITO
{
    /// <summary>
    /// The main window: opens 종합소득세, 법인세 and 설정, and comes to the front when a second
    /// launch broadcasts WM_SHOWME.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void btnJonghap_Click(object sender, EventArgs e)
        {
            new FormJonghap().Show();
        }

        private void btnBeobin_Click(object sender, EventArgs e)
        {
            new FormBeobin().Show();
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            new FormSetting().ShowDialog();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

        private void ShowMe()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            // Toggling TopMost brings the window above the others without keeping it there.
            bool top = TopMost;
            TopMost = true;
            TopMost = top;
        }
    }
}
