/*
 * A dialog that shows an XSLT-rendered document in a web browser control with the certificate's
 * issuer and subject, in one of two modes picked by which Initialize overload runs after
 * construction. In signing mode the Sign button closes the dialog with OK and Cancel closes it
 * with Cancel, both through DialogResult values set in the designer, so the caller reads the
 * outcome from ShowDialog. In validation mode the certificate is read from the signature, the
 * check button verifies document against signature, and the save button writes both strings as two
 * entries of a zip archive named after an id parsed from the document. The application value set
 * by either overload picks the verification call, the remark text and the reader that yields that
 * id.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Documents;
using System.IO.Compression;
using System.IO.Packaging;
using TALRITIX.eHealth.IK.Documents.Readers.eRecepti;
using Application = TALRITIX.eHealth.IK.Model.Application;


namespace TALRITIX.eHealth.IK.DigSig
{
	public class SignatureForm : Form
	{

		/// <summary>
		/// Signed XML text, set only by the validation overload; it is verified by the check
		/// button, parsed by ExtractDocumentId and written to the archive by Compress.
		/// </summary>
		string document;
		/// <summary>
		/// Signature XML matching document, set only by the validation overload; the certificate is
		/// extracted from it and it becomes the second archive entry.
		/// </summary>
		string signature;
        /// <summary>
        /// Certificate taken from the signature by the validation overload; the signing overload
        /// shows its own certificate's names but leaves this field unset.
        /// </summary>
        X509Certificate2 cert;
		/// <summary>
		/// Selects the verification method, the remark text and which document factory supplies the
		/// archive's entry names.
		/// </summary>
		Application application;
        private IContainer components;
        private WebBrowser webBrowser;
        private Panel commandPanel;
        private Button buttonCancel;
        private Button buttonSign;
        private Panel statusPanel;
        private Label labelSignature;
        private Label labelIssuerData;
        private Label labelSubject;
        private Label labelIssuer;
        private Label labelSubjectData;
        private Panel panelPreview;
        private PictureBox pictureBox1;
        private Panel panel1;
        private Button checkSignatureButton;
        private Label labelSignatureStatus;
        private Label signatureRemarkLabel;
        private Button buttonSave;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Logger resolved for the declaring type through reflection inside the static initializer.
        /// </summary>
        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Initializes signature form form signing.
		/// </summary>
		public SignatureForm()
		{
			// Only builds the controls; one of the Initialize overloads must follow to fill the
			// preview and the certificate labels.
			InitializeComponent();
		}

		/// <summary>
		/// Initializes signature form for signing.
		/// </summary>
		/// <param name="transformation">Transformed xml document for preview purpose.</param>
		/// <param name="cert">Certificate used for signing.</param>
		/// <param name="application">Application the document belongs to.</param>
        public void Initialize(string transformation, X509Certificate2 cert, Application application)
		{
			// Setting DocumentText loads the HTML into the browser control asynchronously.
			webBrowser.DocumentText = transformation;
			labelIssuerData.Text = cert.Issuer;
			labelSubjectData.Text = cert.Subject;
			this.application = application;
			// eNaročanje replaces the designer's eRecept PIN remark and keeps Cancel as the
			// designer left it; for other applications Cancel is shown only when the prescriptions
			// configuration allows cancelling a signature.
			if (application == Application.ENarocanje)
			{
				signatureRemarkLabel.Text = "Po kliku na gumb \"Podpiši\" vnesite PIN za eNaročanje";
			}
			else
			{
			    buttonCancel.Visible = Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaRecepti.OmogociPreklicPodpisa;
			}
            // Enter presses Sign, which closes the dialog with OK; initial focus goes to the
            // preview rather than to a button.
            AcceptButton = buttonSign;
            ActiveControl = webBrowser;
        }


		/// <summary>
		/// Initializes signature form for signature validation.
		/// </summary>
		/// <param name="document">XML document that was signed.</param>
		/// <param name="signature">Digital signature for the document.</param>
		/// <param name="transformation">Transformed xml document for preview purpose.</param>
		/// <param name="application">Application the document belongs to.</param>
		public void Initialize(string document, string signature, string transformation, Application application)
		{
			webBrowser.DocumentText = transformation;

            // The certificate comes from the signature itself, so the labels name the signer; it
            // must be set before the Issuer and Subject reads below.
            cert = Helpers.DigSigHelper.GetCertificateFromSignature(signature);

			this.document = document;
			this.signature = signature;
			this.application = application;

			
			if (application == Application.ENarocanje)
			{
				this.signatureRemarkLabel.Text = "Po kliku na gumb \"Podpiši\" vnesite PIN za eNaročanje";
			}

			labelIssuerData.Text = cert.Issuer;
			labelSubjectData.Text = cert.Subject;

			// Switches the button row to validation mode. Cancel becomes "Zapri" and moves into
			// Sign's slot (x 659 to 765), and Save, which the designer leaves hidden and disabled,
			// is placed at x 624; with its width of 141 it ends at 765, right beside the moved
			// button.
			checkSignatureButton.Visible = true;
			this.buttonSign.Visible = false;
			this.signatureRemarkLabel.Visible = false;
			this.buttonCancel.Text = "&Zapri";
            this.buttonCancel.Left = this.buttonSign.Left;
            this.buttonSave.Location = new System.Drawing.Point(624, this.buttonSign.Location.Y);
            this.buttonSave.Enabled = true;
            buttonSave.Visible = true;

            // Enter now closes the dialog through the former Cancel button, whose DialogResult is
            // Cancel.
            AcceptButton = this.buttonCancel;
            ActiveControl = webBrowser;
		}

		/// <summary>
		/// Validates digital signature.
		/// </summary>
		private void checkSignatureButton_Click(object sender, System.EventArgs e)
		{
			// eNaročanje documents are checked with the NoUuid variant and all others with
			// VerifyUserSignature, both against the stored document, signature and certificate.
			bool isValid = false;

			if (this.application == Application.ENarocanje)
			{
				isValid = Helpers.DigSigHelper.VerifyUserSignatureNoUuid(document, signature, cert);
			}
			else
			{
			    isValid = Helpers.DigSigHelper.VerifyUserSignature(document, signature, cert);
			}

            labelSignatureStatus.Text = isValid ? "Digitalni podpis je veljaven." : "Digitalni podpis ni veljaven.";

			// On failure the full document, the signature and the raw certificate in base64 are
			// logged so the failing input can be reproduced.
			if (!isValid)
			{
                Log.Error("Signature validation failed.");
                Log.Error("Document:" + document);
                Log.Error("Signature: " + signature);
                Log.Error("Certificate: " + Convert.ToBase64String(cert.GetRawCertData()));
			}
						
			// The status label stays hidden until the first check; each later click verifies again
			// and overwrites the text.
			labelSignatureStatus.Visible = true;
		}

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Writes only when the user confirms the dialog; the designer sets the default
            // extension to zip. Compress rethrows after showing its message, so a failure also
            // escapes this handler.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Compress(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Create IHE compliant zip asic archive.
        /// </summary>
        /// <param name="documentPath">Path to XML document source.</param>
        /// <param name="packagePath">Full path to package zip asic archive.</param>
        private static void CreatePackage(string documentPath, string packagePath)
        {
            // documentPath is used both as the part URI, relative, and as the file read from disk;
            // FileMode.Create makes the package replace any existing file at packagePath.
            Uri uriDocument = new Uri(documentPath, UriKind.Relative);

            using (Package package = System.IO.Packaging.Package.Open(packagePath, System.IO.FileMode.Create))
            {
                PackagePart documentPart = package.CreatePart(uriDocument, "text/xml");

                using (System.IO.FileStream fileStream = new System.IO.FileStream(documentPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    CopyStream(fileStream, documentPart.GetStream());
                }
            }
        }

        private static void CopyStream(System.IO.Stream source, System.IO.Stream target)
        {
            // Copies in 4096-byte chunks until Read returns 0, writing only the bytes actually
            // read; 10000 bytes go as 4096, 4096 and 1808. Neither stream is closed here.
            const int bufSize = 0x1000;
            byte[] buf = new byte[bufSize];
            int bytesRead = 0;
            while ((bytesRead = source.Read(buf, 0, bufSize)) > 0)
            {
                target.Write(buf, 0, bytesRead);
            }
        }

        /// <summary>
        /// Creates Zip archive with Deflate compression.
        /// </summary>
        /// <param name="newZip">Filename for new Zip archive.</param>
        private void Compress(string newZip)
        {
            try
            {
                // Both entries go into one archive opened with FileMode.Create and no sharing, and
                // the using block disposes it after the second entry.
                using (Helpers.ZipArchive zipArchive = Helpers.ZipArchive.OpenOnFile(newZip, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None, false))
                {
                    // Entry names derive from the document id: id ABC gives ABC.xml and
                    // ABC_podpis.xml, and an empty id gives .xml and _podpis.xml.
                    string docDoBJE = ExtractDocumentId();
                    string documentPackageName = docDoBJE + ".xml";
                    string signaturePackageName = docDoBJE + "_podpis.xml";


                    Helpers.ZipArchive.ZipFileInfo zipDocumentInfo = zipArchive.AddFile(documentPackageName, Helpers.ZipArchive.CompressionMethodEnum.Deflated, Helpers.ZipArchive.DeflateOptionEnum.Normal);


                    System.IO.Stream docDocumentStreamToStoreTo = zipDocumentInfo.GetStream(System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);

                    
                    // Encoding.Unicode is UTF-16 little-endian and GetBytes adds no byte-order
                    // mark, so each entry holds two bytes per character of the string.
                    byte[] documentBytes = System.Text.Encoding.Unicode.GetBytes(document);
                    Helpers.ZipArchive.CopyTo(new System.IO.MemoryStream(documentBytes), docDocumentStreamToStoreTo);

                    // Each entry stream is closed before the next entry is added.
                    docDocumentStreamToStoreTo.Close();

                    Helpers.ZipArchive.ZipFileInfo zipSignatureInfo = zipArchive.AddFile(signaturePackageName, Helpers.ZipArchive.CompressionMethodEnum.Deflated, Helpers.ZipArchive.DeflateOptionEnum.Normal);
                    System.IO.Stream docSignatureStreamToStoreTo = zipSignatureInfo.GetStream(System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
                    byte[] signatureBytes = System.Text.Encoding.Unicode.GetBytes(signature);
                    Helpers.ZipArchive.CopyTo(new System.IO.MemoryStream(signatureBytes), docSignatureStreamToStoreTo);
                    docSignatureStreamToStoreTo.Close();

                }
            }
            catch (Exception ex)
            {
                // Logs only the message, warns the user, then rethrows so the caller still sees
                // the failure.
                Log.Error(ex.Message);
                MessageBox.Show("Napaka pri shranjevanju dokumenta.", "Neznana napaka", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                throw;
            }
        }


        private string ExtractDocumentId()
        {
            // An eNaročanje document is read with the referral factory and yields GetDocumentId
            // unchanged.
            if (application == Application.ENarocanje)
            {
                var test = DocumentFactoryNapotnice.CreateReader(document);
                string res = string.Empty;
                
                if (test != null)
                {
                        res = test.GetDocumentId();
                }

                return res;
            }
            else
            {
                
                // Other documents use the prescription factory; a null reader in either branch
                // yields an empty id.
                XmlReaderBase test = DocumentFactoryRecepti.CreateReader(document);
                string res = string.Empty;
                if (test != null)
                {
                    // A prescription package uses its package id; any other type uses the dispense
                    // package id with hyphens removed, so a1-b2-c3 becomes a1b2c3.
                    if (test.GetTipDokumenta() == Model.Enum.S01TipDokumenta.PaketReceptov)
                    {
                        res = test.GetDocumentPackageId();
                    }
                    else
                    {
                        res = test.GetDispenseDocumentPackageId();

                        if (!string.IsNullOrEmpty(res))
                        {
                            res = res.Replace("-", string.Empty);
                        }
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer; base.Dispose then releases the form's controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.commandPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSign = new System.Windows.Forms.Button();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.labelSubjectData = new System.Windows.Forms.Label();
            this.labelIssuerData = new System.Windows.Forms.Label();
            this.labelSubject = new System.Windows.Forms.Label();
            this.labelIssuer = new System.Windows.Forms.Label();
            this.labelSignature = new System.Windows.Forms.Label();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.signatureRemarkLabel = new System.Windows.Forms.Label();
            this.labelSignatureStatus = new System.Windows.Forms.Label();
            this.checkSignatureButton = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.commandPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusPanel.SuspendLayout();
            this.panelPreview.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(870, 603);
            this.webBrowser.TabIndex = 0;
            // 
            // commandPanel
            // 
            this.commandPanel.BackColor = System.Drawing.Color.White;
            this.commandPanel.Controls.Add(this.pictureBox1);
            this.commandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.commandPanel.Location = new System.Drawing.Point(0, 746);
            this.commandPanel.Name = "commandPanel";
            this.commandPanel.Size = new System.Drawing.Size(874, 65);
            this.commandPanel.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TALRITIX.eHealth.IK.Properties.Resources.MZlogo;
            this.pictureBox1.Location = new System.Drawing.Point(85, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(693, 65);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonCancel.Location = new System.Drawing.Point(659, 7);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 25);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Pre&kliči";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonSign
            // 
            this.buttonSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSign.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonSign.Location = new System.Drawing.Point(765, 7);
            this.buttonSign.Name = "buttonSign";
            this.buttonSign.Size = new System.Drawing.Size(100, 25);
            this.buttonSign.TabIndex = 0;
            this.buttonSign.Text = "&Podpiši";
            this.buttonSign.UseVisualStyleBackColor = true;
            // 
            // statusPanel
            // 
            this.statusPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusPanel.Controls.Add(this.labelSubjectData);
            this.statusPanel.Controls.Add(this.labelIssuerData);
            this.statusPanel.Controls.Add(this.labelSubject);
            this.statusPanel.Controls.Add(this.labelIssuer);
            this.statusPanel.Controls.Add(this.labelSignature);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusPanel.Location = new System.Drawing.Point(0, 607);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(874, 84);
            this.statusPanel.TabIndex = 0;
            // 
            // labelSubjectData
            // 
            this.labelSubjectData.AutoSize = true;
            this.labelSubjectData.Location = new System.Drawing.Point(89, 57);
            this.labelSubjectData.Name = "labelSubjectData";
            this.labelSubjectData.Size = new System.Drawing.Size(0, 13);
            this.labelSubjectData.TabIndex = 5;
            // 
            // labelIssuerData
            // 
            this.labelIssuerData.AutoSize = true;
            this.labelIssuerData.Location = new System.Drawing.Point(89, 35);
            this.labelIssuerData.Name = "labelIssuerData";
            this.labelIssuerData.Size = new System.Drawing.Size(0, 13);
            this.labelIssuerData.TabIndex = 4;
            // 
            // labelSubject
            // 
            this.labelSubject.AutoSize = true;
            this.labelSubject.Location = new System.Drawing.Point(32, 57);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(45, 13);
            this.labelSubject.TabIndex = 3;
            this.labelSubject.Text = "Nosilec:";
            // 
            // labelIssuer
            // 
            this.labelIssuer.AutoSize = true;
            this.labelIssuer.Location = new System.Drawing.Point(32, 35);
            this.labelIssuer.Name = "labelIssuer";
            this.labelIssuer.Size = new System.Drawing.Size(51, 13);
            this.labelIssuer.TabIndex = 2;
            this.labelIssuer.Text = "Izdajatelj:";
            // 
            // labelSignature
            // 
            this.labelSignature.AutoSize = true;
            this.labelSignature.Location = new System.Drawing.Point(12, 16);
            this.labelSignature.Name = "labelSignature";
            this.labelSignature.Size = new System.Drawing.Size(136, 13);
            this.labelSignature.TabIndex = 0;
            this.labelSignature.Text = "Digitalno potrdilo za podpis:";
            // 
            // panelPreview
            // 
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Controls.Add(this.webBrowser);
            this.panelPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreview.Location = new System.Drawing.Point(0, 0);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(874, 607);
            this.panelPreview.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.signatureRemarkLabel);
            this.panel1.Controls.Add(this.labelSignatureStatus);
            this.panel1.Controls.Add(this.checkSignatureButton);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonSign);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 691);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(874, 55);
            this.panel1.TabIndex = 6;
            // 
            // buttonSave
            // 
            this.buttonSave.Enabled = false;
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.buttonSave.Location = new System.Drawing.Point(518, 7);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(141, 25);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "&Shrani povratnico...";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Visible = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // signatureRemarkLabel
            // 
            this.signatureRemarkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.signatureRemarkLabel.AutoSize = true;
            this.signatureRemarkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.signatureRemarkLabel.Location = new System.Drawing.Point(613, 36);
            this.signatureRemarkLabel.Name = "signatureRemarkLabel";
            this.signatureRemarkLabel.Size = new System.Drawing.Size(252, 13);
            this.signatureRemarkLabel.TabIndex = 4;
            this.signatureRemarkLabel.Text = "Po kliku na gumb \"Podpiši\" vnesite PIN za eRecept";
            // 
            // labelSignatureStatus
            // 
            this.labelSignatureStatus.AutoSize = true;
            this.labelSignatureStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSignatureStatus.Location = new System.Drawing.Point(155, 13);
            this.labelSignatureStatus.Name = "labelSignatureStatus";
            this.labelSignatureStatus.Size = new System.Drawing.Size(41, 13);
            this.labelSignatureStatus.TabIndex = 3;
            this.labelSignatureStatus.Text = "label1";
            this.labelSignatureStatus.Visible = false;
            // 
            // checkSignatureButton
            // 
            this.checkSignatureButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkSignatureButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkSignatureButton.Location = new System.Drawing.Point(6, 7);
            this.checkSignatureButton.Name = "checkSignatureButton";
            this.checkSignatureButton.Size = new System.Drawing.Size(137, 25);
            this.checkSignatureButton.TabIndex = 2;
            this.checkSignatureButton.Text = "Preveri po&dpis";
            this.checkSignatureButton.UseVisualStyleBackColor = true;
            this.checkSignatureButton.Visible = false;
            this.checkSignatureButton.Click += new System.EventHandler(this.checkSignatureButton_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "zip";
            this.saveFileDialog.Filter = "eRecept arhiv|*.zip";
            this.saveFileDialog.Title = "Shrani podpisani dokument";
            // 
            // SignatureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(874, 811);
            this.ControlBox = false;
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.statusPanel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.commandPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignatureForm";
            this.Text = "Digitalni podpis";
            this.TopMost = true;
            this.commandPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.panelPreview.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
