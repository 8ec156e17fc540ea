/*
 * Builds in code a 640×480 window with a WebBrowser filling it and a Close button docked at the
 * bottom. Initialize loads the given HTML into the browser, and the button's OK result closes the
 * window when it runs under ShowDialog.
 */
using System.Windows.Forms;

namespace TALRITIX.eHealth.IK.DigSig
{
    /// <summary>Shows a sign-in service announcement (HTML) that needs no signature; the user closes it.</summary>
    public class UserMessageForm : Form
    {
        private readonly WebBrowser webBrowser = new WebBrowser { Dock = DockStyle.Fill, MinimumSize = new System.Drawing.Size(20, 20) };
        private readonly Button buttonClose = new Button { Text = "&Zapri", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

        public UserMessageForm()
        {
            Text = "Sporočilo varnostne sheme";
            ClientSize = new System.Drawing.Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(webBrowser);
            Controls.Add(buttonClose);
            AcceptButton = buttonClose;
        }

        public void Initialize(string html)
        {
            webBrowser.DocumentText = html;
        }
    }
}
