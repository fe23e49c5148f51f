using System.Collections;
using System.Windows.Forms;

namespace LANVITO
{
    /// <summary>
    /// Shown when no certificate matches pbid: lists the certificate names the login saw, one a
    /// line, so the user can copy one into 설정's pbid.
    /// </summary>
    public partial class FormPBList : Form
    {
        public FormPBList(ArrayList pbList)
        {
            InitializeComponent();
            foreach (object name in pbList)
            {
                tbPBList.AppendText(name + "\r\n");
            }
        }
    }
}
