namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    #region using

	using TALRITIX.eHealth.IK.Model.Interakcije;

    #endregion

    /// <summary>
    /// Zdravilo v SLOADO
    /// </summary>
    public interface ISLOADOZdravilo
    {
        /// <summary>
        /// Id v SLOADO
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// KodaCbz v SLOADO
        /// </summary>
        string KodaCbz { get; set; }

        /// <summary>
        /// ImeZdravila v SLOADO
        /// </summary>
        string ImeZdravila { get; set; }

        /// <summary>
        /// PoimenovanjeZdravila v SLOADO
        /// </summary>
        string PoimenovanjeZdravila { get; set; }

        /// <summary>
        /// KratkoPoimenovanjeZdravila v SLOADO
        /// </summary>
        string KratkoPoimenovanjeZdravila { get; set; }

        /// <summary>
        /// EanOznaka v SLOADO
        /// </summary>
        string EanOznaka { get; set; }

        /// <summary>
        /// OglasevanjeDovoljeno v SLOADO
        /// </summary>
        bool OglasevanjeDovoljeno { get; set; }

        /// <summary>
        /// Originator v SLOADO
        /// </summary>
        bool Originator { get; set; }

        /// <summary>
        /// FarmacevtskaOblika v SLOADO
        /// </summary>
        string FarmacevtskaOblika { get; set; }

        /// <summary>
        /// KolicinaZaAplikacijo v SLOADO
        /// </summary>
        float KolicinaZaAplikacijo { get; set; }

        /// <summary>
        /// EnotaZaAplikacijo v SLOADO
        /// </summary>
        SLOADOSifrant EnotaZaAplikacijo { get; set; }

        /// <summary>
        /// PotUporabe v SLOADO
        /// </summary>
        SLOADOSifrant PotUporabe { get; set; }

        /// <summary>
        /// Pakiranje v SLOADO
        /// </summary>
        string Pakiranje { get; set; }

        /// <summary>
        /// PrevidnostniUkrepIzdajaNaPosebniZdravniskiRecept v SLOADO
        /// </summary>
        bool PrevidnostniUkrepIzdajaNaPosebniZdravniskiRecept { get; set; }

        /// <summary>
        /// PrevidnostniUkrepAbsolutnaPrepovedUpravljanjaVozil v SLOADO
        /// </summary>
        bool PrevidnostniUkrepAbsolutnaPrepovedUpravljanjaVozil { get; set; }

        /// <summary>
        /// PrevidnostniUkrepRelativnaPrepovedUpravljanjaVozil v SLOADO
        /// </summary>
        bool PrevidnostniUkrepRelativnaPrepovedUpravljanjaVozil { get; set; }

        /// <summary>
        /// PrevidnostniUkrepOmejenaKolicinaEnkratneIzdaje v SLOADO
        /// </summary>
        bool PrevidnostniUkrepOmejenaKolicinaEnkratneIzdaje { get; set; }

        /// <summary>
        /// KodaAtc v SLOADO
        /// </summary>
        string KodaAtc { get; set; }

        /// <summary>
        /// Status v SLOADO
        /// </summary>
        string Status { get; set; }

        /// <summary>
        /// StatusResnost v SLOADO
        /// </summary>
        int StatusResnost { get; set; }

        /// <summary>
        /// Izjema v SLOADO
        /// </summary>
        bool Izjema { get; set; }

        /// <summary>
        /// IzjemaTekst v SLOADO
        /// </summary>
        string IzjemaTekst { get; set; }

        /// <summary>
        /// PosebnaOpozorila v SLOADO
        /// </summary>
        string PosebnaOpozorila { get; set; }

        /// <summary>
        /// StatusTekmovanja v SLOADO
        /// </summary>
        SLOADOSifrant StatusTekmovanja { get; set; }

        /// <summary>
        /// Postopek v SLOADO
        /// </summary>
        SLOADOSifrant Postopek { get; set; }

        /// <summary>
        /// PravniStatus v SLOADO
        /// </summary>
        SLOADOSifrant PravniStatus { get; set; }

        /// <summary>
        /// PrisotnostNaTrgu v SLOADO
        /// </summary>
        SLOADOSifrant PrisotnostNaTrgu { get; set; }

        /// <summary>
        /// RezimIzdaje v SLOADO
        /// </summary>
        SLOADOSifrant RezimIzdaje { get; set; }

        /// <summary>
        /// Ucinkovine v SLOADO
        /// </summary>
        SLOADOUcinkovina[] Ucinkovine { get; set; }

    }
}
