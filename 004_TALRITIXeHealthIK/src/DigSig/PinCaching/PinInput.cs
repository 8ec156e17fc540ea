/*
 * Builds a fixed-size dialog in code: a label naming the certificate, a masked text box and two
 * buttons whose DialogResult closes the form when it runs under ShowDialog. Setting Certificate
 * fills the label, and reading PIN copies the typed text into a SecureString.
 */
using System;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace TALRITIX.eHealth.IK.DigSig.PinCaching
{
    /// <summary>Asks the user for the PIN of the card that holds the certificate.</summary>
    internal class PinInput : Form
    {
        private readonly Label label = new Label { Left = 12, Top = 12, Width = 360, Height = 40 };
        private readonly TextBox pinBox = new TextBox { Left = 12, Top = 56, Width = 360, UseSystemPasswordChar = true };
        private readonly Button okButton = new Button { Text = "&V redu", Left = 216, Top = 90, DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Text = "&Prekliči", Left = 297, Top = 90, DialogResult = DialogResult.Cancel };

        public PinInput()
        {
            Text = "Vnos PIN";
            ClientSize = new System.Drawing.Size(384, 124);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { label, pinBox, okButton, cancelButton });
            // With these set, Enter triggers OK and Escape triggers Cancel, so the dialog can be
            // answered from the keyboard alone.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public X509Certificate2 Certificate
        {
            // Write-only: a null certificate leaves just the prompt text with no name after it.
            set { label.Text = "PIN za digitalno potrdilo " + (value != null ? value.GetNameInfo(X509NameType.SimpleName, false) : String.Empty); }
        }

        /// <summary>The PIN as typed, read-only.</summary>
        public SecureString PIN
        {
            get
            {
                // A new read-only SecureString is built from the text box on every read, so each
                // call gives a separate copy of the current text.
                var pin = new SecureString();
                foreach (char c in pinBox.Text)
                {
                    pin.AppendChar(c);
                }
                pin.MakeReadOnly();
                return pin;
            }
        }
    }
}
