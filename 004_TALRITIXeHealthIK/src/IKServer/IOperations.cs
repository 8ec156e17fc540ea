/*
 * Declares a WCF service contract for a session, identity and authorization queries, and
 * prescription and dispense work. The prescription and dispense part has signing operations that
 * take a package as a string, prepare operations that return a CDAWrapper, and operations that
 * take a DocWithSignatureParamsType. Only members marked OperationContract are exposed to WCF
 * clients. The rest, including the messaging, audit-trail and Sincp methods, can only be called on
 * an implementation held in-process. Every implementer must still provide every member, whether or
 * not it is marked.
 */
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;
using TALRITIX.eHealth.IK.QueryService;

namespace TALRITIX.eHealth.IK.IKServer
{
    /// <summary>
    /// ServiceContract turns the interface into a WCF endpoint contract, so the operations marked
    /// below form the wire interface that clients bind to.
    /// </summary>
    [ServiceContract]
    public interface IOperations
    {
        [OperationContract]
        void Configure(string configuration);

        [OperationContract]
        Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija);

        [OperationContract]
        Odgovor Logout();

        [OperationContract]
        Institucija VrniInstitucijo();

        [OperationContract]
        string VrniIdBPI();

        [OperationContract]
        string VrniId();

        [OperationContract]
        string VrniNaziv();

        [OperationContract]
        bool IsFarmacevt();

        [OperationContract]
        bool IsSestraAdministrator();

        [OperationContract]
        List<string> VrniVloge();

        [OperationContract]
        S35VirCertifikata VrniVirCertifikata();

        [OperationContract]
        string GetClientCertificatePublicKey();

        [OperationContract]
        DateTime GetTokenExpirationDate();

        /// <summary>
        /// With no OperationContract, WCF leaves this member out of the service description, so
        /// remote clients cannot call it.
        /// </summary>
        bool HasInstitutionAuthorization(string idBPI);

        [OperationContract]
        bool IsAuthorized(string permission);

        [OperationContract]
        VrniStatusPrijaveOdgovor VrniStatusPrijave();

        [OperationContract]
        VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde);

        #region e_recepti
        [OperationContract]
        PodpisOdgovor PodpisPaketaReceptov(string paketReceptov);

        /// <summary>
        /// WCF rejects two operations with the same name in one contract, so this overload is
        /// published under the explicit Name while C# callers still see it as an overload. Here the
        /// S35VirCertifikata parameter is nullable, unlike in Login, so callers may omit it.
        /// </summary>
        [OperationContract(Name = "PodpisPaketaReceptovZDigitalnimPotrdilom")]
        PodpisOdgovor PodpisPaketaReceptov(string paketReceptov, X509Certificate2 digitalnoPotrdilo, S35VirCertifikata? virCertifikata);

        
        /// <summary>
        /// The contract has nothing that ties this call to prescribeWithSignatureOperation, so any
        /// link between the prepared CDAWrapper and the signed request must travel in the
        /// parameters or in implementation state.
        /// </summary>
        [OperationContract]
        CDAWrapper preparePrescriptionOperation(string preparePrescriptionRequest);

        [OperationContract]
        string prescribeWithSignatureOperation(
            DocWithSignatureParamsType prescribeWithSignatureRequest);

        /// <summary>
        /// The cancel and reject signings take the same string package input as
        /// PodpisPaketaReceptov, but they are separate operations, so each can sign a different
        /// kind of document.
        /// </summary>
        [OperationContract]
        PodpisOdgovor PodpisRazveljavitvePaketaReceptov(string paketReceptov);

        [OperationContract]
        PodpisOdgovor PodpisZavrnitvePaketaReceptov(string paketReceptov);

        
        [OperationContract]
        string cancelPrescriptionOperation(
            DocWithSignatureParamsType cancelPrescriptionWithSignatureRequest);


        [OperationContract]
        string rejectPrescriptionOperation(
            DocWithSignatureParamsType rejectPrescriptionWithSignatureRequest);

        [OperationContract]
        PodpisOdgovor PodpisIzdajeZdravila(string izdajaZdravila);

        
        [OperationContract]
        CDAWrapper prepareDispenseOperation(string prepareDispenseRequest);

        [OperationContract]
        string dispenseWithSignatureOperation(
            DocWithSignatureParamsType dispenseWithSignatureRequest);

        [OperationContract]
        PodpisOdgovor PodpisRazveljavitveIzdajeZdravila(string izdajaZdravila);

        [OperationContract]
        string cancelDispenseOperation(
            DocWithSignatureParamsType cancelDispenseWithSignatureRequest);


        /// <summary>
        /// Both custom queries exchange raw strings, so the request and the result formats are set
        /// by the implementation, not by WCF data contracts.
        /// </summary>
        [OperationContract]
        string customQuery(string queryRequest);

        [OperationContract]
        string customQueryExtended(string queryRequest);

        /// <summary>
        /// The five query operations share one shape: a string request in and a PrescriptionInfo
        /// out.
        /// </summary>
        [OperationContract]
        PrescriptionInfo queryDispenseById(string queryRequest);

        [OperationContract]
        PrescriptionInfo queryDispenseByItemId(string queryRequest);

        [OperationContract]
        PrescriptionInfo queryPrescriptionByGeneratedId(string queryRequest);

        [OperationContract]
        PrescriptionInfo queryPrescriptionById(string queryRequest);

        [OperationContract]
        PrescriptionInfo queryPrescriptionByItemId(string queryRequest);

        /// <summary>
        /// It returns nothing, so the flag can only change the output of later calls through state
        /// kept by the implementation.
        /// </summary>
        [OperationContract]
        void SetReturnSignature(bool vrniPodpis);

        [OperationContract]
        string ping();

        /// <summary>
        /// Unlike ping, which returns a plain string, this returns an Odgovor.
        /// </summary>
        [OperationContract]
        Odgovor pingIKServer();

        /// <summary>
        /// From here to the end of the region, no member carries OperationContract, so none of
        /// these are reachable over the WCF endpoint.
        /// </summary>
        Odgovor NovoSporociloZdravnika(string idPredpisa, string sporocilo, Zdravnik posiljatelj);

        Odgovor NovoSporociloFarmacevta(string idPredpisa, string sporocilo, Farmacevt posiljatelj);

        IsciSporocilaOdgovor IsciSporocila(string idPredpisa, string idPacienta, string poizvedovalecBPI, string poizvedovalecInstitucijaBPI, DateTime datumOd, DateTime datumDo, bool datumIzbran, int tipKonzultacije);

        IsciSistemskaSporocilaOdgovor IsciSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec);

        Odgovor PreberiSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec);

        PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaPacienta(string pacientZzzsId);

        PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaBpi(string pacientZzzsId, string institucijaBpi, string izvajalecBpi, NullableDateTime datumOd, NullableDateTime datumDo);

        Odgovor SincpEcho(string ping);

        Odgovor SincpHello(string name);

        /// <summary>
        /// From this method on, each Sincp call takes S91SiNCPCountry as its first argument.
        /// SincpEcho and SincpHello do not.
        /// </summary>
        PridobiFilterZaIskanjePacientaOdgovor SincpGetSearchMaskPatient(S91SiNCPCountry drzava);

        IdentifikacijaPacientaOdgovor SincpPatientSearch(S91SiNCPCountry drzava,
            SiNCPPatient pacient);

        PridobiSeznamReceptovOdgovor SincpEPrescriptionsSearch(S91SiNCPCountry drzava,
            SiNCPPatientId pacientIdentifikacija,
            SiNCPDispensationPin izdajaPinPodatki);

        PridobiDokumentZaReceptOdgovor SincpGetEPrescriptionDocument(S91SiNCPCountry drzava,
            SiNCPPatientId pacientIdentifikacija,
            SiNCPDispensationPin izdajaPinPodatki,
            SiNCPDocumentHandle dokumentIdentifikacija);

        OddajIzdajoZdravilaOdgovor SincpSubmitEDispensation(S91SiNCPCountry drzava,
            SiNCPDispensationPin izdajaPinPodatki,
            SiNCPDispensation izdajaZdravila);

        RazveljaviIzdajoZdravilaOdgovor SincpDiscardEDispensation(S91SiNCPCountry drzava,
            SiNCPDispensationPin izdajaPinPodatki,
            SiNCPDispensationDiscard razveljavitevIzdajeZdravila);

        #endregion
    }
}
