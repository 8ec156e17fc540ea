// Stand-in for the e-prescription SOAP services (prescribe, dispense, query, conversation, audit
// log) of the national e-prescription system. Each answers from the registry in ERecepti.cs and
// adds an audit entry for every call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static EHealthServer.ERecepti;

namespace EHealthServer
{
    /// <summary>Common SOAP handling: parse, dispatch by request element, fault on error.</summary>
    public abstract class EReceptiService : Service
    {
        protected XDocument Envelope;
        protected (string person, string organization, string organizationName, bool returnSignature) User;

        public override void Handle(Exchange x)
        {
            if (x.Method != "POST") { x.Reply(405, "text/plain", "SOAP only"); return; }
            Envelope = Soap.Envelope(x);
            User = Caller(Envelope);
            var request = Soap.Operation(x);
            var action = (x.Header("SOAPAction") ?? "").Trim('"');
            var operation = action.Contains("#") ? action.Substring(action.IndexOf('#') + 1) : request.Name.LocalName;
            XElement reply;
            lock (Lock)
            {
                try { reply = Answer(operation, request); }
                catch (Exception e) { Soap.Fault(x, "Client", e.Message); return; }
            }
            Soap.Reply(x, reply);
        }

        protected abstract XElement Answer(string operation, XElement request);

        protected static XDocument Cda(XElement request) =>
            XDocument.Parse((string)request.Element(E + "cdaDocument") ?? request.Value);

        protected static byte[] Signature(XElement request)
        {
            var s = (string)request.Element(E + "signature");
            return string.IsNullOrEmpty(s) ? null : Convert.FromBase64String(s);
        }

        protected static XElement Text(string element, string text) => new XElement(E + element, text);
    }

    public class EReceptiPrescribe : EReceptiService
    {
        public override IEnumerable<string> Paths => new[] { "/ePrescription-ws/prescribeService" };

        protected override XElement Answer(string operation, XElement request)
        {
            switch (operation)
            {
                case "preparePrescriptionOperation": return Prepare(request);
                case "prescribeWithSignatureOperation": return Prescribe(request);
                case "cancelPrescriptionOperation": return Change(request, "Razveljavljen", "PRESCRIBE_CANCEL", "cancelPrescriptionResponse");
                case "rejectPrescriptionOperation": return Change(request, "Zavrnjen", "PRESCRIBE_REJECT", "rejectPrescriptionResponse");
            }
            throw new InvalidOperationException("unknown operation " + operation);
        }

        XElement Prepare(XElement request)
        {
            var cda = XDocument.Parse(request.Value);
            var patient = IdOf(cda.Root.Element(Hl7 + "recordTarget"), "6");
            var warnings = new List<XElement>();
            if (string.IsNullOrEmpty(patient)) warnings.Add(Warning("E", "ERR_PATIENT", "Manjka ZZZS številka pacienta."));
            if (!Prescriptions(cda).Any()) warnings.Add(Warning("E", "ERR_ITEMS", "Paket ne vsebuje predpisov."));
            if (warnings.Count > 0)
                return new XElement(E + "preparePrescriptionResponse", new XElement(E + "cdadocument", request.Value), warnings);

            // Interactions the prescriber did not check are only a warning.
            if (cda.Root.Elements(Hl7 + "templateId").Any(t => (string)t.Attribute("root") == Prefix + "16" && (string)t.Attribute("extension") == "N"))
                warnings.Add(Warning("W", "WARN_INTERACTIONS", "Interakcije med zdravili niso preverjene."));
            var packageId = IdOf(cda, "19") ?? NewId("P");
            if (IdOf(cda, "19") == null) InsertId(cda.Root, Id("19", packageId));
            foreach (var sa in Prescriptions(cda).Where(sa => ChildId(sa, "18") == null))
            {
                InsertId(sa, Id("18", NewId("R")));
                InsertId(sa, Id("20", packageId));
            }
            var text = cda.Declaration + cda.ToString();
            Prepared[packageId] = new Document { Id = packageId, Kind = "P", Cda = text, PatientId = patient };
            AddAudit(User.person, User.organization, "PRESCRIBE", patient, "Priprava paketa " + packageId);
            return new XElement(E + "preparePrescriptionResponse", new XElement(E + "cdadocument", text), warnings);
        }

        XElement Prescribe(XElement request)
        {
            var cda = Cda(request);
            var packageId = IdOf(cda, "19");
            if (packageId == null || !Prepared.ContainsKey(packageId)) throw new InvalidOperationException("Paket " + packageId + " ni pripravljen.");
            if (Documents.ContainsKey(packageId)) throw new InvalidOperationException("Paket " + packageId + " je že oddan.");
            var document = new Document
            {
                Id = packageId, Kind = "P", Cda = (string)request.Element(E + "cdaDocument"), Signature = Signature(request),
                PatientId = Prepared[packageId].PatientId, AuthorBpi = User.person, InstitutionBpi = User.organization, Date = DateTime.Now
            };
            Documents[packageId] = document;
            Prepared.Remove(packageId);
            foreach (var sa in Prescriptions(cda))
            {
                var id = ChildId(sa, "18");
                Items[id] = new Item { Id = id, PackageId = packageId, Name = ItemName(sa), Code = ItemCode(sa) };
            }
            AddAudit(User.person, User.organization, "PRESCRIBE", document.PatientId, "Oddaja paketa " + packageId);
            return Text("prescribeResponse", "");
        }

        /// <summary>
        /// Cancel or refusal: a document of its own (its own id) naming the prescriptions; they get
        /// the new status, with the reason of the document.
        /// </summary>
        XElement Change(XElement request, string status, string operation, string response)
        {
            var cda = Cda(request);
            var ids = Prescriptions(cda).Select(sa => ChildId(sa, "18")).ToList();
            if (ids.Count == 0) throw new InvalidOperationException("Dokument ne navaja predpisov.");
            foreach (var id in ids)
            {
                if (id == null || !Items.TryGetValue(id, out var item)) throw new InvalidOperationException("Predpis " + id + " ne obstaja.");
                if (item.Status != "Predpisan") throw new InvalidOperationException("Predpis " + id + " ima status " + item.Status + ".");
            }
            var package = Documents[Items[ids[0]].PackageId];
            var documentId = IdOf(cda, "19");
            Documents[documentId] = new Document { Id = documentId, Kind = status, Cda = (string)request.Element(E + "cdaDocument"), Signature = Signature(request), PatientId = package.PatientId, AuthorBpi = User.person, InstitutionBpi = User.organization, Date = DateTime.Now };
            foreach (var id in ids)
            {
                var item = Items[id];
                item.Status = status; item.Reason = Reason(cda); item.CancelledBy = User.person; item.CancelledByInstitution = User.organization;
                if (User.person != Documents[item.PackageId].AuthorBpi) Notify(item, "Predpis " + id + ": " + status + " (" + item.Reason + ")");
            }
            AddAudit(User.person, User.organization, operation, package.PatientId, status + " " + string.Join(",", ids));
            return Text(response, "");
        }
    }

    public class EReceptiDispense : EReceptiService
    {
        public override IEnumerable<string> Paths => new[] { "/ePrescription-ws/dispenseService" };

        protected override XElement Answer(string operation, XElement request)
        {
            switch (operation)
            {
                case "nextDispenseId": return Text("nextIdResponseElement", NewId("I"));
                case "prepareDispenseOperation": return Prepare(request);
                case "dispenseWithSignatureOperation": return Dispense(request);
                case "cancelDispenseOperation": return Cancel(request);
            }
            throw new InvalidOperationException("unknown operation " + operation);
        }

        XElement Prepare(XElement request)
        {
            var cda = XDocument.Parse(request.Value);
            var warnings = new List<XElement>();
            var referenced = Supplies(cda).Select(s => IdOf(s.Parent, "18")).ToList();
            foreach (var id in referenced)
                if (id == null || !Items.TryGetValue(id, out var item)) warnings.Add(Warning("E", "ERR_PRESCRIPTION", "Predpis " + id + " ne obstaja."));
                else if (item.Status != "Predpisan") warnings.Add(Warning("E", "ERR_STATUS", "Predpis " + id + " ima status " + item.Status + "."));
            if (referenced.Count == 0) warnings.Add(Warning("E", "ERR_ITEMS", "Izdaja ne vsebuje zdravil."));
            if (warnings.Count > 0)
                return new XElement(E + "prepareDispenseResponse", new XElement(E + "cdadocument", request.Value), warnings);

            var dispensationId = IdOf(cda, "22") ?? NewId("I");
            if (cda.Root.Elements(Hl7 + "id").All(i => (string)i.Attribute("root") != Prefix + "22")) InsertId(cda.Root, Id("22", dispensationId));
            foreach (var supply in Supplies(cda).Where(s => ChildId(s, "21") == null)) InsertId(supply, Id("21", NewId("D")));
            var text = cda.Declaration + cda.ToString();
            Prepared[dispensationId] = new Document { Id = dispensationId, Kind = "I", Cda = text, PatientId = IdOf(cda.Root.Element(Hl7 + "recordTarget"), "6") };
            AddAudit(User.person, User.organization, "DISPENSE", Prepared[dispensationId].PatientId, "Priprava izdaje " + dispensationId);
            return new XElement(E + "prepareDispenseResponse", new XElement(E + "cdadocument", text));
        }

        /// <summary>Items the pharmacy marks as in preparation (templateId 38 = D) are in preparation, the others dispensed.</summary>
        XElement Dispense(XElement request)
        {
            var cda = Cda(request);
            var id = cda.Root.Elements(Hl7 + "id").Where(i => (string)i.Attribute("root") == Prefix + "22").Select(i => (string)i.Attribute("extension")).FirstOrDefault();
            if (id == null || !Prepared.TryGetValue(id, out var prepared)) throw new InvalidOperationException("Izdaja " + id + " ni pripravljena.");
            var signature = Signature(request);
            var items = Supplies(cda).Select(s => IdOf(s.Parent, "18")).ToList();
            var status = "";
            foreach (var supply in Supplies(cda))
            {
                var item = Items[IdOf(supply.Parent, "18")];
                var itemId = item.Id;
                status = supply.Elements(Hl7 + "templateId").Any(t => (string)t.Attribute("root") == Prefix + "38" && (string)t.Attribute("extension") == "D") ? "VPripravi" : "Porabljen";
                item.Status = status; item.DispensationId = id;
                Notify(item, "Predpis " + itemId + ": " + status);
            }
            Documents[id] = new Document { Id = id, Kind = "I", Cda = (string)request.Element(E + "cdaDocument"), Signature = signature, PatientId = prepared.PatientId, AuthorBpi = User.person, InstitutionBpi = User.organization, Date = DateTime.Now };
            Prepared.Remove(id);
            AddAudit(User.person, User.organization, "DISPENSE", prepared.PatientId, status + " " + string.Join(",", items));
            return Text("dispenseResponse", "");
        }

        /// <summary>A cancellation is a document of its own naming the dispensed items of one dispensation.</summary>
        XElement Cancel(XElement request)
        {
            var cda = Cda(request);
            var dispensed = Supplies(cda).Select(s => ChildId(s, "21")).Where(i => i != null).ToList();
            var dispensation = Documents.Values.FirstOrDefault(d => d.Kind == "I" && !d.Cancelled && dispensed.Count > 0 &&
                dispensed.All(i => Supplies(XDocument.Parse(d.Cda)).Any(s => ChildId(s, "21") == i)));
            if (dispensation == null) throw new InvalidOperationException("Izdaja zdravil " + string.Join(",", dispensed) + " ne obstaja.");
            var id = dispensation.Id;
            dispensation.Cancelled = true;
            foreach (var item in Items.Values.Where(i => i.DispensationId == id))
            {
                item.Status = "Predpisan"; item.DispensationId = null;
                Notify(item, "Predpis " + item.Id + ": izdaja razveljavljena (" + Reason(cda) + ")");
            }
            AddAudit(User.person, User.organization, "DISPENSE_CANCEL", dispensation.PatientId, "Razveljavitev izdaje " + id);
            return Text("dispenseResponse", "");
        }
    }
}

namespace EHealthServer
{
    public class EReceptiQuery : EReceptiService
    {
        public override IEnumerable<string> Paths => new[] { "/ePrescription-ws/queryService" };

        protected override XElement Answer(string operation, XElement request)
        {
            var id = request.Value;
            Document Package(string itemId) => Items.TryGetValue(itemId, out var item) ? Documents[item.PackageId] : null;
            Document Found(Document d, string what)
            {
                AddAudit(User.person, User.organization, "QUERY", d?.PatientId, what + " " + id);
                return d ?? throw new InvalidOperationException("Dokument " + id + " ne obstaja.");
            }
            switch (operation)
            {
                case "queryPrescriptionById":
                case "queryPrescriptionByGeneratedId":
                    return PrescriptionInfo("queryResponse", Found(Documents.TryGetValue(id, out var p) && p.Kind == "P" ? p : null, "Paket"), User.returnSignature);
                case "queryPrescriptionByItemId":
                    return PrescriptionInfo("queryResponse", Found(Package(id), "Predpis"), User.returnSignature);
                case "queryDispenseById":
                    return PrescriptionInfo("queryResponse", Found(Documents.TryGetValue(id, out var d) && d.Kind == "I" ? d : null, "Izdaja"), User.returnSignature);
                case "queryDispenseByItemId":
                    return PrescriptionInfo("queryResponse", Found(Documents.Values.FirstOrDefault(doc => doc.Kind == "I" && Supplies(XDocument.Parse(doc.Cda)).Any(s => ChildId(s, "21") == id)), "Izdano zdravilo"), User.returnSignature);
                case "customQuery":
                case "customQueryExtended":
                    return Text("customQueryResponse", Search(XDocument.Parse(request.Value)));
                case "cbzData":
                    if (!Drugs.TryGetValue(id, out var drug)) throw new InvalidOperationException("Zdravilo " + id + " ne obstaja v CBZ.");
                    return Text("cbzDataResp", new XElement("Zdravilo",
                        new XElement("NacionalnaSifraZdravila", id), new XElement("ImeZdravila", drug[1]), new XElement("PoimenovanjeZdravila", drug[0]),
                        new XElement("KratkoPoimenovanjeZdravila", drug[1]), new XElement("EANOznaka", drug[6]),
                        new XElement("ATC", new XElement("AtcOznaka", drug[2]), new XElement("SloNazivAtc", drug[3])),
                        new XElement("FarmacevtskaOblika", new XElement("SifraFO", drug[4]), new XElement("SloNazivFO", drug[5])),
                        new XElement("KolicinaOEZzaAplikacijo", "1"), new XElement("OEZzaAplikacijo", new XElement("SifraOEZ", "1"), new XElement("OznakaOEZ", drug[5])),
                        new XElement("Pakiranje", drug[7])).ToString());
                case "ping":
                    return new XElement(E + "pingResponse", new XElement(E + "return", "eRecept " + DateTime.Now.ToString("s")));
            }
            throw new InvalidOperationException("unknown operation " + operation);
        }

        /// <summary>The stored items that match every query parameter, as PrescriptionQuery records.</summary>
        string Search(XDocument query)
        {
            var parameters = query.Descendants(E + "QueryParameter").ToDictionary(q => (string)q.Element(E + "AttributeName"), q => (string)q.Element(E + "AttributeValue"));
            string Get(string name) => parameters.TryGetValue(name, out var v) ? v : null;
            var records = Items.Values.Select(i => new { Item = i, Package = Documents[i.PackageId] }).Where(r =>
                (Get("ZZZSId") == null || r.Package.PatientId == Get("ZZZSId")) &&
                (Get("IdPaketaReceptov") == null || r.Item.PackageId == Get("IdPaketaReceptov")) &&
                (Get("IdPredpisaZdravila") == null || r.Item.Id == Get("IdPredpisaZdravila")) &&
                (Get("IdIzdajeZdravila") == null || r.Item.DispensationId == Get("IdIzdajeZdravila")) &&
                (Get("DoctorID") == null || r.Package.AuthorBpi == Get("DoctorID")) &&
                (Get("DatumPredpisaOd") == null || r.Package.Date.ToString("yyyyMMdd").CompareTo(Get("DatumPredpisaOd")) >= 0) &&
                (Get("DatumPredpisaDo") == null || r.Package.Date.ToString("yyyyMMdd").CompareTo(Get("DatumPredpisaDo")) <= 0) &&
                (Get("Status") == null || r.Item.Status == Get("Status"))).ToList();
            AddAudit(User.person, User.organization, "QUERY", Get("ZZZSId"), "Iskanje: " + records.Count + " zadetkov");
            return new XElement(E + "PrescriptionQuery", new XAttribute("QueryCode", (string)query.Root.Attribute("QueryCode") ?? ""),
                new XElement(E + "PrescriptionQueryResponse", records.Select(r => new XElement(E + "record",
                    new XElement(E + "IdPaketaReceptov", r.Item.PackageId),
                    new XElement(E + "IdPredpisaZdravila", r.Item.Id),
                    r.Item.DispensationId != null ? new XElement(E + "IdIzdajeZdravila", r.Item.DispensationId) : null,
                    new XElement(E + "StatusPredpisaZdravila", r.Item.Status),
                    new XElement(E + "DatumPredpisa", r.Package.Date.ToString("yyyy-MM-ddTHH:mm:ss")),
                    new XElement(E + "ZdravnikIdBPI", r.Package.AuthorBpi),
                    new XElement(E + "InstitucijaPredpisaIdBPI", r.Package.InstitutionBpi),
                    new XElement(E + "NacionalnaSifraPredpisanegaZdravila", r.Item.Code),
                    new XElement(E + "KratkoPoimenovanjePredpisanegaZdravila", r.Item.Name))))).ToString();
        }
    }

    public class EReceptiConversation : EReceptiService
    {
        public override IEnumerable<string> Paths => new[] { "/ePrescription-ws/conversationService" };

        protected override XElement Answer(string operation, XElement request)
        {
            string Get(string name) => (string)request.Element(E + name);
            DateTime? Date(string name) => request.Element(E + name) != null ? DateTime.Parse(Get(name)) : (DateTime?)null;
            switch (operation)
            {
                case "newConversation":
                {
                    var prescriptionId = Get("idPredpisa");
                    if (prescriptionId == null || !Items.TryGetValue(prescriptionId, out var item)) throw new InvalidOperationException("Predpis " + prescriptionId + " ne obstaja.");
                    var message = new Message
                    {
                        Id = NewId("M"), PrescriptionId = prescriptionId, PatientId = Documents[item.PackageId].PatientId, Text = Get("sporocilo"),
                        PersonBpi = Get("bpiOseba"), PersonName = Get("osebaIme"), OrganizationBpi = Get("bpiOrganizacija"), OrganizationName = Get("organizacijaIme"), Date = DateTime.Now
                    };
                    // A message on a prescription answers the earlier ones of the other party.
                    foreach (var earlier in Messages.Where(m => !m.System && m.PrescriptionId == prescriptionId && m.PersonBpi != message.PersonBpi)) earlier.Answered = true;
                    Messages.Add(message);
                    AddAudit(User.person, User.organization, "QUERY", message.PatientId, "Sporočilo " + message.Id);
                    return Text("conversationResponse", message.Id);
                }
                case "searchConversationsConversation":
                {
                    var from = Date("datumCasOd") ?? Date("datumOd"); var to = Date("datumCasDo") ?? Date("datumDo");
                    var status = Get("status");
                    var found = Messages.Where(m => !m.System &&
                        (Get("idPredpisa") == null || m.PrescriptionId == Get("idPredpisa")) &&
                        (Get("idPacienta") == null || m.PatientId == Get("idPacienta")) &&
                        (from == null || m.Date >= from) && (to == null || m.Date <= to.Value.AddDays(to.Value.TimeOfDay == TimeSpan.Zero ? 1 : 0)) &&
                        (status == null || status == "SPLOSNO" || (status == "ODGOVORJENO") == m.Answered)).ToList();
                    return new XElement(E + "conversationSearchResponse", found.Select(m => new XElement(E + "ConversationRecords",
                        new XElement(E + "sporocilo", m.Text), new XElement(E + "bpiOseba", m.PersonBpi), new XElement(E + "imeOseba", m.PersonName),
                        new XElement(E + "bpiOrganizacija", m.OrganizationBpi), new XElement(E + "imeOrganizacija", m.OrganizationName),
                        new XElement(E + "datum", m.Date.ToString("yyyy-MM-dd")), new XElement(E + "datumInCas", m.Date.ToString("s")),
                        new XElement(E + "idPredpisa", m.PrescriptionId), new XElement(E + "idPacienta", m.PatientId),
                        new XElement(E + "flag", m.Answered ? "O" : "N"))));
                }
                case "searchSystemMessages":
                case "markSystemMessages":
                {
                    var found = Messages.Where(m => m.System &&
                        (Get("idPredpisa") == null || m.PrescriptionId == Get("idPredpisa")) &&
                        (Get("bpiOseba") == null || m.RecipientBpi == Get("bpiOseba"))).ToList();
                    var records = found.Select(m => new XElement(E + "SystemMessageRecords",
                        new XElement(E + "sporocilo", m.Text), new XElement(E + "datum", m.Date.ToString("yyyy-MM-dd")), new XElement(E + "datumInCas", m.Date.ToString("s")),
                        new XElement(E + "idPredpisa", m.PrescriptionId), new XElement(E + "idPacienta", m.PatientId),
                        new XElement(E + "flag", m.Read ? "R" : "U"))).ToList();
                    if (operation == "markSystemMessages") foreach (var m in found) m.Read = true;
                    return new XElement(E + "systemMessagesSearchResponse", records);
                }
            }
            throw new InvalidOperationException("unknown operation " + operation);
        }
    }

    public class EReceptiAuditLog : EReceptiService
    {
        public override IEnumerable<string> Paths => new[] { "/ePrescription-ws/auditLogQueryService" };

        protected override XElement Answer(string operation, XElement request)
        {
            string Get(string name) => (string)request.Element(E + name);
            IEnumerable<AuditEntry> found;
            switch (operation)
            {
                case "queryAuditLogForPatient":
                    found = Audit.Where(a => a.PatientId == request.Value).ToList();
                    break;
                case "queryAuditLogForBpi":
                    var from = request.Element(E + "datumOd") != null ? DateTime.Parse(Get("datumOd")) : DateTime.MinValue;
                    var to = request.Element(E + "datumDo") != null ? DateTime.Parse(Get("datumDo")).AddDays(1) : DateTime.MaxValue;
                    found = Audit.Where(a => (Get("patientId") == null || a.PatientId == Get("patientId")) &&
                        (Get("bpiInstitucije") == null || a.InstitutionBpi == Get("bpiInstitucije")) &&
                        (Get("bpiIzvajalca") == null || a.PersonBpi == Get("bpiIzvajalca")) && a.Time >= from && a.Time < to).ToList();
                    break;
                default:
                    throw new InvalidOperationException("unknown operation " + operation);
            }
            var reply = new XElement(E + "auditQueryResponse", found.Select(a => new XElement(E + "auditItem",
                new XElement(E + "doctor_pharm_id", a.PersonBpi), new XElement(E + "institution_id", a.InstitutionBpi),
                new XElement(E + "time", a.Time.ToString("s")), new XElement(E + "operation", a.Operation), new XElement(E + "message", a.Message))));
            AddAudit(User.person, User.organization, "QUERY", request.Value, "Revizijska sled");
            return reply;
        }
    }
}
