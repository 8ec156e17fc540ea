using System;
using System.Windows.Forms;

namespace KazalnikiKakovostiLib
{
    /// <summary>
    /// Asks for the password of the certificate file being imported; pass holds what was typed
    /// when the dialog is closed with OK.
    /// </summary>
    internal class PassEnter : Form
    {
        internal string pass;

        private readonly TextBox txtPass = new TextBox();
        private readonly Button btnOk = new Button();

        public PassEnter()
        {
            Text = "Geslo certifikata";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(260, 70);

            txtPass.SetBounds(10, 10, 240, 20);
            txtPass.UseSystemPasswordChar = true;

            btnOk.SetBounds(175, 38, 75, 23);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Click += btnOk_Click;

            Controls.Add(txtPass);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            pass = txtPass.Text;
        }
    }
}
