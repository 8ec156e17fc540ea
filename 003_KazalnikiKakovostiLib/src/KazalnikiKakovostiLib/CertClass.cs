/*
 * Gets the certificate used for signing from the current user's personal store. If the store has
 * none, or the user picks none and agrees, it imports a .p12 or .pfx file into that store.
 * GetCertificate() reads the time-valid certificates through GetCollection and, when needed,
 * imports one through ImportNewCert and reads the list again. It then shows the single-select
 * picker, warns about near expiry through DateValidityCheck and calls Verify on the choice.
 * GetCollection and ImportNewCert each open the store and close it before returning normally. The
 * string overload finds a certificate by thumbprint without any dialog.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace KazalnikiKakovostiLib
{
    class CertClass
    {
        internal static X509Certificate2 GetCertificate()
        {
            X509Certificate2Collection fcollection = null;
            X509Certificate2Collection scollection = null;
            X509Certificate2 cert = null;
            X509Store store = null;
            try
            {
                store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                // The result holds only certificates valid at this moment, so an expired
                // certificate does not reach the picker.
                GetCollection(ref scollection, ref store);

                if (scollection.Count == 0)
                {
                    ImportNewCert(ref store);
                    GetCollection(ref scollection, ref store);
                }

                // SingleSelection lets the user choose at most one certificate, and cancelling
                // gives an empty selection.
                fcollection = X509Certificate2UI.SelectFromCollection(scollection, "Certificate Select", "Select a certificate from the following list to get information on that certificate", X509SelectionFlag.SingleSelection);

                if (fcollection.Capacity == 0)
                {
                    // Yes imports a certificate file and reopens the picker on the list read
                    // again. No keeps the empty selection, which the check below turns into an
                    // exception.
                    if (MessageBox.Show("Želite nadaljevati s pošiljanjem, vendar bi radi pošiljali s certifikatom, ki še ni instaliran?", "Izbira certifikata", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2).Equals(DialogResult.Yes))
                    {
                        ImportNewCert(ref store);
                        GetCollection(ref scollection, ref store);
                        fcollection = X509Certificate2UI.SelectFromCollection(scollection, "Certificate Select", "Select a certificate from the following list to get information on that certificate", X509SelectionFlag.SingleSelection);
                    }
                }

                if (fcollection.Count == 0)
                {
                    // The general catch below catches this exception, so the caller receives it
                    // wrapped with the failed-selection prefix.
                    throw new Exception("Niste izbrali certifikata", new Exception("Niste izbrali certifikata"));
                }

                // With single selection the loop runs at most once, which leaves cert as the
                // chosen certificate.
                foreach (X509Certificate2 scert in fcollection)
                {
                    cert = scert;

                    DateValidityCheck(cert);

                    cert.Verify();
                }
            }
            catch (System.Security.Cryptography.CryptographicException ce)
            {
                // The exception's full text, including its stack trace, is joined to the message
                // rather than kept as an inner exception.
                throw new Exception("Neuspešno branje certifikata iz certifikatne shrambe!!!" + ce);
            }
            catch (Exception x)
            {
                throw new Exception("Neuspešna izbira certifikata!!!" + x);
            }
            finally
            {
                // Clear only empties the collections, and the chosen certificate is still returned
                // through cert.
                scollection?.Clear();
                scollection = null;

                fcollection?.Clear();
                fcollection = null;
            }

            return cert;
        }


        private static void GetCollection(ref X509Certificate2Collection collection, ref X509Store store)
        {
            // OpenExistingOnly makes Open throw a CryptographicException when the store does not
            // exist, instead of creating it.
            store.Open(OpenFlags.ReadWrite | OpenFlags.OpenExistingOnly);
            collection = store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, true);
            store.Close();
        }

        private static void ImportNewCert(ref X509Store store)
        {
            store.Open(OpenFlags.MaxAllowed);

            string mInitialFilePath = "C:\\";

            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Filter = "Osebni certifikati (*.p12)|*.p12|Osebni certifikati (*.pfx)|*.pfx";
            ofd.Title = "Izberite osebni certifikat";
            ofd.InitialDirectory = mInitialFilePath;

            // A cancelled file dialog leaves the store unchanged.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                PassEnter pe = new PassEnter();
                try
                {
                    pe.ShowDialog();
                    // PersistKeySet keeps the imported private key after the process ends, and
                    // UserProtected asks the system to notify the user when the key is used. A
                    // wrong password makes the constructor throw, which ends the import.
                    store.Add(new X509Certificate2(ofd.FileName, pe.pass, X509KeyStorageFlags.UserProtected | X509KeyStorageFlags.PersistKeySet));
                }
                finally
                {
                    pe.Dispose();
                }
            }
            store.Close();
        }

        private static void DateValidityCheck(X509Certificate2 cert)
        {
            DateTime notAfter = cert.NotAfter;
            TimeSpan tsDiff = notAfter.Subtract(DateTime.Now);

            // Remaining days are rounded to whole days. For example, 29.6 days rounds to 30 and
            // shows no warning, while 29.4 rounds to 29 and shows it.
            if (Math.Round(tsDiff.TotalDays, 0) < 30)
            {
                MessageBox.Show("Certifikat vam poteče v " + Math.Round(tsDiff.TotalDays, 0).ToString() + " dneh. " + Environment.NewLine + "Kontaktirajete agencijo, ki vam je izdala certifikat.", "Veljavnost certifikata", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        internal static X509Certificate2 GetCertificate(string value)
        {
            X509Store store;
            X509Certificate2Collection collection;
            store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

            store.Open(OpenFlags.ReadWrite | OpenFlags.OpenExistingOnly);
            // validOnly is false, so the thumbprint match also finds expired or untrusted
            // certificates. With no match the method returns null, and with several it returns the
            // first.
            collection = store.Certificates.Find(X509FindType.FindByThumbprint, value, false);
            store.Close();

            if (collection.Count == 0)
                return null;
            else
                return collection[0];

        }
    }
}
