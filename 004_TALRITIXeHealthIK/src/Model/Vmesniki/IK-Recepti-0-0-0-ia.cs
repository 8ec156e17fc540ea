/*
 * Declares reply contracts for certificate choice and search, signing, system-message and message
 * searches, interaction, contraindication and WADA analyses and PDFs, task creation, prescription
 * and package searches, and signed PDFs. Each extends IOdgovor directly or through
 * IIzbiraCertifikataOdgovor, so each adds only its payload to the shared Status and
 * SeznamSporocil.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
	using TALRITIX.eHealth.IK.Model.Certifikati;
	using TALRITIX.eHealth.IK.Model.Enum;
	using TALRITIX.eHealth.IK.Model.Napotnice;
	using TALRITIX.eHealth.IK.Model.Recepti;
	using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;

	#region INTERFACES: IX_Response

	public interface IIzbiraCertifikataOdgovor : IOdgovor
	{
		string Base64RawData { get; set; }
		CertifikatPodrobnosti CertifikatPodrobnosti { get; set; }
	}

	/// <summary>
	/// Both inherited members are declared again with the same types. The new declarations hide the
	/// inherited ones, and one public property per name in an implementing class satisfies both.
	/// </summary>
	public interface IIskanjeCertifikataOdgovor : IIzbiraCertifikataOdgovor
	{
		string Base64RawData { get; set; }
		CertifikatPodrobnosti CertifikatPodrobnosti { get; set; }
	}

	public interface IPodpisOdgovor : IOdgovor
	{
		string Dokument { get; set; }
		string Podpis { get; set; }
	}

	#endregion

	#region INTERFACES: System response

	public interface IIsciSistemskaSporocilaOdgovor : IOdgovor
	{
		SistemskoSporociloRezultatIskanja[] Rezultat { get; set; }
	}

	#endregion

	#region INTERFACES: Messages response

	public interface IIsciSporocilaOdgovor : IOdgovor
	{
		SporociloRezultatIskanja[] Rezultat { get; set; }
	}

	#endregion

	#region INTERFACES: Interaction analysis response

	public interface IInterpretacijaInterakcijOdgovor : IOdgovor
	{
		/// <summary>
		/// The PDF comes as raw bytes here, unlike PodpisanPdfDokumentB64 below, which is a Base64
		/// string.
		/// </summary>
		byte[] PdfDokument { get; set; }
		/// <summary>
		/// Only the interactions reply returns a numeric OcenaTveganja with its PDF. The
		/// contraindication and WADA replies return the PDF alone.
		/// </summary>
		int OcenaTveganja { get; set; }
	}

	public interface IInterpretacijaKontraindikacijOdgovor : IOdgovor
	{
		byte[] PdfDokument { get; set; }
	}

	public interface IInterpretacijaWADAOdgovor : IOdgovor
	{
		byte[] PdfDokument { get; set; }
	}

	public interface IAnalizaInterakcijOdgovor : IOdgovor
	{
		/// <summary>
		/// The analysis types are qualified with Model.Interakcije because that namespace is not imported
		/// in this file.
		/// </summary>
		Model.Interakcije.AnalizaInterakcij AnalizaInterakcij { get; set; }
	}

	public interface IAnalizaKontraindikacijOdgovor : IOdgovor
	{
		Model.Interakcije.Kontraindikacije Kontraindikacije { get; set; }
	}

	public interface IAnalizaWADAOdgovor : IOdgovor
	{
		Model.Interakcije.AnalizaWADA AnalizaWADA { get; set; }
	}

	#endregion

	#region INTERFACES: Novo opravilo v3.0 response

	public interface INovoOpraviloV3Odgovor : IOdgovor
	{
		string OpraviloId { get; set; }
	}

	#endregion

	#region INTERFACES: Search prescriptions response

	public interface IIsciRecepteOdgovor : IOdgovor
	{
		ReceptRezultatIskanja[] Rezultat { get; set; }
	}

	#endregion

	#region INTERFACES: Search prescription packages response

	public interface IIsciPaketReceptovOdgovor : IOdgovor
	{
		PaketReceptov[] Rezultat { get; set; }
	}

	#endregion

	#region INTERFACES: Search prescriptions response 2

	/// <summary>
	/// This interface stands apart from IIsciRecepteOdgovor rather than deriving from it, so code
	/// that handles both searches must deal with the two result types separately.
	/// </summary>
	public interface IIsciRecepte2Odgovor : IOdgovor
	{
		ReceptRezultatIskanja2[] Rezultat { get; set; }
	}

	#endregion

	#region INTERFACES: Modification response

	public interface IPodpisiPdfDokumentB64Odgovor : IOdgovor
	{
		string PodpisanPdfDokumentB64 { get; set; }
	}

	#endregion
}
