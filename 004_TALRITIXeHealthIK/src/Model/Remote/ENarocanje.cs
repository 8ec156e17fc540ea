/*
 * Request classes of the ordering service, one per operation, each a flat set of auto-properties
 * with no logic, with class names that follow the operation names as they stand. Every class
 * carries an int applicationVersion. Dates are non-nullable DateTime, so an unset date reads as
 * DateTime.MinValue and never as null.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Remote
{
    // Requests of the ordering service that remote mode writes for the integration server, in the
    // form FileWatcherENARV3 sends them (applicationVersion tells the version of the service).

    [Serializable]
    public class vrniProsteBlokTermineOperation
    {
        public string regija { get; set; }
        public string sifraStoritve { get; set; }
        public string stopnjaNujnosti { get; set; }
        /// <summary>
        /// Int, so it reads as 0 if the sender leaves it unset.
        /// </summary>
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class priklicTerminaOperation
    {
        public string sifraInstitucije { get; set; }
        public string sifraStoritve { get; set; }
        public string idNapotnice { get; set; }
        public string nujnost { get; set; }
        /// <summary>
        /// Non-nullable, so if left unset it is DateTime.MinValue and not an empty value.
        /// </summary>
        public DateTime zacetniDatum { get; set; }
        public string pacient { get; set; }
        public string diagnoza { get; set; }
        public string cas { get; set; }
        /// <summary>
        /// Plain bool, so it defaults to false.
        /// </summary>
        public bool zaNavedenimCasom { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class rezervirajTerminV3Operation
    {
        /// <summary>
        /// The reserved appointment is passed as one string rather than as a structured object, and
        /// razveljavljenTermin below does the same.
        /// </summary>
        public string rezerviranTermin { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class razveljaviTerminV3Operation
    {
        public string razveljavljenTermin { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class oddajPrilogoNapotniceOperation
    {
        public string idNapotnice { get; set; }
        /// <summary>
        /// Raw attachment bytes. The auto-property keeps a reference to the assigned array and does
        /// no copying or size check.
        /// </summary>
        public byte[] priloga { get; set; }
        public DateTime datumNastanka { get; set; }
        public string metadataClassCode { get; set; }
        public string metadataTypeCode { get; set; }
        public string naslov { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class popraviPrilogoNapotniceOperation
    {
        public string idNapotnice { get; set; }
        public byte[] priloga { get; set; }
        public DateTime datumNastanka { get; set; }
        public string metadataClassCode { get; set; }
        public string metadataTypeCode { get; set; }
        public string naslov { get; set; }
        /// <summary>
        /// Compared with the submit request, the correction adds ihIdentifikacija and a reason and
        /// otherwise repeats the same attachment fields.
        /// </summary>
        public string ihIdentifikacija { get; set; }
        public string razlogZaSpremembo { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class brisiPrilogoNapotniceOperation
    {
        public string idNapotnice { get; set; }
        public string ihIdentifikacija { get; set; }
        /// <summary>
        /// Delete takes the referral id, ihIdentifikacija and a reason, and carries no attachment
        /// bytes.
        /// </summary>
        public string razlogZaBrisanje { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class vrniPrilogoNapotniceOperation
    {
        public string ihIdentifikacija { get; set; }
        public string idNapotnice { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class vrniVsePrilogeNapotniceOperation
    {
        public string idNapotnice { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class vizualizacijaNapotniceOperation
    {
        public string napotnica { get; set; }
        /// <summary>
        /// Several string forms of the referral document sit side by side, and the class does not
        /// say which ones must be set.
        /// </summary>
        public string napotniDokumentOpenEhrString { get; set; }
        public string napotniDokument { get; set; }
        public string napotniDokumentTip { get; set; }
        public string tipVizualizacije { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class preveriSmerniceZaStoritevOperation
    {
        public string sifraStoritve { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class pingIKServer
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class ping
    {
        /// <summary>
        /// Same two fields as pingIKServer above, so the two requests differ only by class name.
        /// </summary>
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class queryReferralByIdOperation
    {
        /// <summary>
        /// Both identifiers are plain strings, with no format check at this level.
        /// </summary>
        public string referralId { get; set; }
        public string patientInsuranceId { get; set; }
        public int applicationVersion { get; set; }
    }
}
