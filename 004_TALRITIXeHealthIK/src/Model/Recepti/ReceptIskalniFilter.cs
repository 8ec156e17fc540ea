/*
 * Collects optional prescription search criteria and turns them into an ordered list of name/value
 * pairs. Each property setter stores its value and raises a matching flag. GetFilter emits a pair
 * only when that flag is set and the value is not empty, null, DateTime.MinValue or
 * S13TipTerapije.Null. Status values first lose every ZaBrisanje entry, so an array holding
 * nothing else adds no pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this object only through
    /// IReceptIskalniFilter, and the fixed Guid gives it a stable COM class identity.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("76512FA6-4B5B-4960-A608-48FA7ECC7F33")]
    public class ReceptIskalniFilter : IReceptIskalniFilter
    {
        /// <summary>
        /// These hold the values behind the public properties, and the Specified flags below decide
        /// whether GetFilter reads them at all.
        /// </summary>
        string pacientZzzsId;
        string pacientEmso;
        string idPaketaReceptov;
        string idPredpisaZdravila;
        string idIzdajeZdravila;
        string idIzdanegaZdravila;
        S07StatusRecepta[] statusPredpisaZdravila;
        DateTime datumPredpisaOd;
        DateTime datumPredpisaDo;
        string zdravnikIdBpi;
        string farmacevtIdBpi;
        S13TipTerapije tipTerapije;
        bool vrniSamoPredpise;

        /// <summary>
        /// Each flag turns true on the first assignment of its property and is never cleared.
        /// Assigning null or a default value still marks the criterion as given, so GetFilter
        /// relies on its own empty-value checks to drop it.
        /// </summary>
        bool pacientZzzsIdSpecified;
        bool pacientEmsoSpecified;
        bool idPaketaReceptovSpecified;
        bool idPredpisaZdravilaSpecified;
        bool idIzdajeZdravilaSpecified;
        bool idIzdanegaZdravilaSpecified;
        bool statusPredpisaZdravilaSpecified;
        bool datumPredpisaOdSpecified;
        bool datumPredpisaDoSpecified;
        bool zdravnikIdBpiSpecified;
        bool farmacevtIdBpiSpecified;
        bool tipTerapijeSpecified;
        bool vrniSamoPredpiseSpecified;

        public string PacientZZZSId
        {
            get { return pacientZzzsId; }
            set { pacientZzzsId = value; pacientZzzsIdSpecified = true; }
        }

        public string PacientEMSO
        {
            get { return pacientEmso; }
            set { pacientEmso = value; pacientEmsoSpecified = true; }
        }

        public string IdPaketaReceptov
        {
            get { return idPaketaReceptov; }
            set { idPaketaReceptov = value; idPaketaReceptovSpecified = true; }
        }

        public string IdPredpisaZdravila
        {
            get { return idPredpisaZdravila; }
            set { idPredpisaZdravila = value; idPredpisaZdravilaSpecified = true; }
        }

        public string IdIzdajeZdravila
        {
            get { return idIzdajeZdravila; }
            set { idIzdajeZdravila = value; idIzdajeZdravilaSpecified = true; }
        }

        public string IdIzdanegaZdravila
        {
            get { return idIzdanegaZdravila; }
            set { idIzdanegaZdravila = value; idIzdanegaZdravilaSpecified = true; }
        }

        public S07StatusRecepta[] StatusPredpisaZdravila
        {
            get { return statusPredpisaZdravila; }
            set { statusPredpisaZdravila = value; statusPredpisaZdravilaSpecified = true; }
        }

        public DateTime DatumPredpisaOd
        {
            get { return datumPredpisaOd; }
            set { datumPredpisaOd = value; datumPredpisaOdSpecified = true; }
        }

        public DateTime DatumPredpisaDo
        {
            get { return datumPredpisaDo; }
            set { datumPredpisaDo = value; datumPredpisaDoSpecified = true; }
        }

        public string ZdravnikIdBPI
        {
            get { return zdravnikIdBpi; }
            set { zdravnikIdBpi = value; zdravnikIdBpiSpecified = true; }
        }

        public string FarmacevtIdBPI
        {
            get { return farmacevtIdBpi; }
            set { farmacevtIdBpi = value; farmacevtIdBpiSpecified = true; }
        }

        public S13TipTerapije TipTerapije
        {
            get { return tipTerapije; }
            set { tipTerapije = value; tipTerapijeSpecified = true; }
        }

        public bool VrniSamoPredpise
        {
            get { return vrniSamoPredpise; }
            set { vrniSamoPredpise = value; vrniSamoPredpiseSpecified = true; }
        }

        /// <summary>
        /// Pairs come out in the order of the checks below. A list of pairs, not a dictionary, is
        /// needed because the key Status repeats once per kept status. Example: setting PacientEMSO
        /// to "x" and VrniSamoPredpise to false gives two pairs, (PacientEMSO, x) then
        /// (VrniSamoPredpise, false). ComVisible(false) keeps this member off the COM surface.
        /// </summary>
        [ComVisible(false)]
        internal List<KeyValuePair<string, object>> GetFilter()
        {
            var l = new List<KeyValuePair<string, object>>();
            // The emitted key ZZZSId differs from the property name, as do DoctorID, PharmacistID
            // and TherapyType below, so code reading the pairs must match these strings.
            if (pacientZzzsIdSpecified && !string.IsNullOrEmpty(PacientZZZSId))
                l.Add(new KeyValuePair<string, object>("ZZZSId", PacientZZZSId));
            if (pacientEmsoSpecified && !string.IsNullOrEmpty(PacientEMSO))
                l.Add(new KeyValuePair<string, object>("PacientEMSO", PacientEMSO));
            if (idPaketaReceptovSpecified && !string.IsNullOrEmpty(IdPaketaReceptov))
                l.Add(new KeyValuePair<string, object>("IdPaketaReceptov", IdPaketaReceptov));
            if (idPredpisaZdravilaSpecified && !string.IsNullOrEmpty(IdPredpisaZdravila))
                l.Add(new KeyValuePair<string, object>("IdPredpisaZdravila", IdPredpisaZdravila));
            if (idIzdajeZdravilaSpecified && !string.IsNullOrEmpty(IdIzdajeZdravila))
                l.Add(new KeyValuePair<string, object>("IdIzdajeZdravila", IdIzdajeZdravila));
            if (idIzdanegaZdravilaSpecified && !string.IsNullOrEmpty(IdIzdanegaZdravila))
                l.Add(new KeyValuePair<string, object>("IdIzdanegaZdravila", IdIzdanegaZdravila));
            // Both IsValidStatus and the loop filter out ZaBrisanje. For [ZaBrisanje, S] one
            // Status pair with S is added, while [ZaBrisanje] alone or null adds none.
            if (statusPredpisaZdravilaSpecified && IsValidStatus(statusPredpisaZdravila))
                foreach (S07StatusRecepta s in FilterStatusArray(StatusPredpisaZdravila))
                    l.Add(new KeyValuePair<string, object>("Status", s));
            // DateTime.MinValue, the default of an unassigned DateTime, counts as no date even
            // when the property was set.
            if (datumPredpisaOdSpecified && DatumPredpisaOd != DateTime.MinValue)
                l.Add(new KeyValuePair<string, object>("DatumPredpisaOd", DatumPredpisaOd));
            if (datumPredpisaDoSpecified && DatumPredpisaDo != DateTime.MinValue)
                l.Add(new KeyValuePair<string, object>("DatumPredpisaDo", DatumPredpisaDo));
            if (zdravnikIdBpiSpecified && !string.IsNullOrEmpty(ZdravnikIdBPI))
                l.Add(new KeyValuePair<string, object>("DoctorID", ZdravnikIdBPI));
            if (farmacevtIdBpiSpecified && !string.IsNullOrEmpty(FarmacevtIdBPI))
                l.Add(new KeyValuePair<string, object>("PharmacistID", FarmacevtIdBPI));
            if (tipTerapijeSpecified && TipTerapije != S13TipTerapije.Null)
                l.Add(new KeyValuePair<string, object>("TherapyType", TipTerapije));
            // This criterion has no value check. An explicit false is sent as a pair, but leaving
            // the property unassigned sends nothing.
            if (vrniSamoPredpiseSpecified)
                l.Add(new KeyValuePair<string, object>("VrniSamoPredpise", VrniSamoPredpise));
            return l;
        }

        /// <summary>
        /// Returns a new array without ZaBrisanje entries and keeps the rest in order. Null input
        /// gives null, and an array of only ZaBrisanje gives an empty array.
        /// </summary>
        S07StatusRecepta[] FilterStatusArray(S07StatusRecepta[] statusArray)
        {
            if (statusArray == null)
                return null;
            return statusArray.ToList().FindAll(s => s != S07StatusRecepta.ZaBrisanje).ToArray();
        }

        /// <summary>
        /// Returns true only when at least one status other than ZaBrisanje remains after
        /// filtering. The reassignment changes only the local parameter, never the field.
        /// </summary>
        bool IsValidStatus(S07StatusRecepta[] statusArray)
        {
            statusArray = FilterStatusArray(statusArray);
            if (statusArray == null)
                return false;
            if (statusArray.Count() == 0)
                return false;
            return true;
        }
    }
}
