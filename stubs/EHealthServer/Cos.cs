// Stand-in for the central ordering service (COS) of e-referrals: version 3 (SOAP namespace
// http://IN2.Ordering.org/, operations take an int version and an XML request string and answer an
// XML string carrying SuccessStatus and ErrorList) and versions 1/2 (namespace
// http://IN2.MedicalOrdering.org/, CosV2.cs). Both answer at /cos/ (UrlNapotnice of the
// configuration). The registry keeps referrals (id, version, XML, signature, status, urgency,
// validity), attachments, appointments with admissions and realisations, tasks with messages,
// free slots with reservations and a timeline per referral; PDFs are made from the stored data.
// With ReturnSignature in the security header, GetReferral's document carries its stored signature.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace EHealthServer
{
    public partial class CosService : Service
    {
        public const string NsV3 = "http://IN2.Ordering.org/";

        public override IEnumerable<string> Paths => new[] { "/cos/" };

        class Referral
        {
            public string Id, OldId, Xml, Signature, Status = "1", Urgency, PatientZzzs, PatientId, DoctorId, Procedure, Diagnosis, Institution;
            public string CancelledBy, CancelCode, CancelDescription, UrgencyReason, DocumentType = "0", HandleUniqueId;
            public int Version;
            public bool Submitted;
            public DateTime Created, ValidTo;
            public DateTime? FirstAdmission, Cancelled;
            public readonly List<string> Timeline = new List<string>();
        }

        class Change { public string ReferralId, Type, OldUrgency, NewUrgency, CancelledBy, CancelCode, CancelDescription; public DateTime Date; }

        class Attachment { public string ReferralId, HandleId, UniqueId, RepositoryId, Title, ClassCode, TypeCode; public byte[] Content; public DateTime Created; public bool Deleted; }

        class Appointment
        {
            public string Id, ReferralId, Hos, Facility, FacilityName, Procedure, PatientZzzs, PatientId, PatientName, Urgency = "2", Status = "CONF", Notes, Site, ResponseCode = "01";
            public string CancelledBy, CancelCode, CancelDescription;
            public DateTime Date, Created;
            public DateTime? Admitted, Realised, CancelledAt;
            public bool ControlExam;
        }

        class TaskItem { public string Id, ReferralId, PatientZzzs, Type, Status = "1", Description; public DateTime Created; public readonly List<string[]> Messages = new List<string[]>(); }

        class Slot { public string Hos, Facility, FacilityName, Procedure, Region, Urgency; public DateTime Date; public string ReservedAppointment; }

        /// <summary>
        /// These in-memory collections and the counter are the whole registry. Everything is lost
        /// when the process ends, and numbering starts again from one, whereas the central service
        /// keeps its referrals.
        /// </summary>
        readonly Dictionary<string, Referral> referrals = new Dictionary<string, Referral>();
        readonly List<Change> changes = new List<Change>();
        readonly List<Attachment> attachments = new List<Attachment>();
        readonly Dictionary<string, Appointment> appointments = new Dictionary<string, Appointment>();
        readonly Dictionary<string, TaskItem> tasks = new Dictionary<string, TaskItem>();
        readonly List<Slot> slots = new List<Slot>();
        int counter;
        bool returnSignature;

        string Next(string prefix) => prefix + (++counter).ToString("D6");

        static string D(DateTime d) => d.ToString("yyyy-MM-ddTHH:mm:ss");

        /// <summary>Urgency code of a referral document (openEHR term) as the service's urgency number.</summary>
        static string UrgencyCode(string term) =>
            term == "at0137" ? "1" : term == "at0.0.44" ? "2" : term == "at0.0.45" ? "3" : term == "at0.0.62" ? "4" : term;

        static string F(XElement e, string name) => e?.Elements().FirstOrDefault(c => c.Name.LocalName == name)?.Value;

        static DateTime? FD(XElement e, string name) { var v = F(e, name); return string.IsNullOrEmpty(v) ? (DateTime?)null : DateTime.Parse(v); }

        /// <summary>Text of the first element with this local name in an openEHR referral, down to its first leaf.</summary>
        static string Leaf(XDocument doc, string name)
        {
            var e = doc?.Descendants().FirstOrDefault(d => d.Name.LocalName == name);
            while (e != null && e.HasElements) e = e.Elements().FirstOrDefault(c => c.Name.LocalName == "value" || c.Name.LocalName == "defining_code" || c.Name.LocalName == "code_string") ?? e.Elements().First();
            return e?.Value;
        }

        public override void Handle(Exchange x)
        {
            var op = Soap.Operation(x);
            var args = op.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            string request;
            args.TryGetValue("request", out request);
            var req = string.IsNullOrEmpty(request) ? null : XElement.Parse(request);
            returnSignature = ERecepti.Caller(Soap.Envelope(x)).returnSignature;
            string referralXml = null;
            string result;
            try { result = op.Name.NamespaceName == NsV3 ? V3(op.Name.LocalName, req, args, ref referralXml) : V2(op.Name.LocalName, req, args, ref referralXml); }
            catch (V1Fault f) { Soap.Fault(x, "Client", f.Message); return; }
            if (result == null)
            {
                Soap.Fault(x, "Client", "Unknown operation " + op.Name.LocalName);
                return;
            }
            XNamespace ns = op.Name.NamespaceName;
            Soap.Reply(x, new XElement(ns + (op.Name.LocalName + "Response"),
                new XElement(ns + (op.Name.LocalName + "Result"), result),
                referralXml != null ? new XElement(ns + "referralXml", referralXml) : null));
        }

        static string Ok(string root, params object[] content) =>
            new XElement(root, new XElement("SuccessStatus", "1"), content).ToString(SaveOptions.DisableFormatting);

        /// <summary>Numeric error codes of the answers (Error.Code is a number).</summary>
        static readonly string[] Codes =
        {
            "COS_ReferralNotFound", "COS_DuplicateReferral", "COS_ReferralCancelled", "COS_MissingSignature", "COS_MissingReferral", "COS_InvalidReferral",
            "COS_InvalidValidity", "COS_MissingProcedure", "COS_AttachmentNotFound", "COS_AppointmentNotFound", "COS_SlotNotFound", "COS_SlotTaken",
            "COS_NotAdmitted", "COS_NotRealised", "COS_TaskNotFound", "COS_TaskClosed", "COS_MissingAppointment",
        };

        static int Code(string name) => 1001 + Array.IndexOf(Codes, name);

        static string Fail(string root, string code, string description) =>
            new XElement(root, new XElement("SuccessStatus", "2"),
                new XElement("ErrorList", new XElement("Error", new XElement("Code", Code(code)), new XElement("Description", description)))).ToString(SaveOptions.DisableFormatting);

        static XElement E(string name, object value) => value == null ? null : new XElement(name, value is DateTime ? D((DateTime)value) : value is bool ? ((bool)value ? "true" : "false") : value);

        string V3(string name, XElement req, Dictionary<string, string> args, ref string referralXml)
        {
            string root = name + "Response";
            string id = F(req, "ReferralUniqueIdentifier");
            Referral r = null;
            if (id != null) referrals.TryGetValue(id, out r);
            switch (name)
            {
                case "GetNewReferralId":
                    {
                        var n = new Referral { Id = Next(DateTime.Now.ToString("yyyy")), OldId = string.IsNullOrEmpty(id) ? null : id, Institution = F(req, "HealthcareProviderIndex") };
                        n.HandleUniqueId = "2.999.4.1." + n.Id;
                        referrals[n.Id] = n;
                        return Ok("GetNewReferralIdResponse", E("ReferralUniqueIdentifier", n.Id), E("XdsDocumentHandleUniqueId", n.HandleUniqueId));
                    }
                case "GetGuidelineForProcedure":
                    {
                        var code = F(req, "MedicalProcedureCode");
                        if (string.IsNullOrEmpty(code)) return Fail(root, "COS_MissingProcedure", "Medical procedure code is missing.");
                        return Ok(root, E("GuidelineId", "SM-" + code), E("GuidelineText", "Guideline for procedure " + code + ": referral needs the reason for treatment and recent findings."));
                    }
                case "SubmitReferral":
                    return Submit(req, r, id, args);
                case "GetReferral":
                    if (r == null || !r.Submitted) return Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                    // ReturnSignature in the security header: the stored signature element inside the document, before the root's end tag.
                    referralXml = returnSignature && r.Signature != null
                        ? r.Xml.Insert(r.Xml.LastIndexOf("</"), XElement.Parse(r.Signature, LoadOptions.PreserveWhitespace).ToString(SaveOptions.DisableFormatting)) : r.Xml;
                    return Ok(root, ReferralFields(r).ToArray());
                case "GetReferralList":
                    {
                        var zzzs = F(req, "PatientInsuranceIdentifier");
                        var doc = F(req, "RequestorDocIdentifier");
                        var from = FD(req, "DatetimeFrom");
                        var to = FD(req, "DatetimeTo");
                        var statuses = req.Elements().Where(e => e.Name.LocalName == "Statuses").SelectMany(e => e.Elements()).Select(e => e.Value).ToList();
                        var list = referrals.Values.Where(x => x.Submitted
                            && (string.IsNullOrEmpty(zzzs) || x.PatientZzzs == zzzs)
                            && (string.IsNullOrEmpty(doc) || x.DoctorId == doc)
                            && (from == null || x.Created >= from) && (to == null || x.Created <= to)
                            && (statuses.Count == 0 || statuses.Contains(x.Status)));
                        return Ok(root, new XElement("Referrals", list.Select(x => new XElement("ReferralSummary",
                            E("ReferralUniqueIdentifier", x.Id), E("OldReferralUniqueIdentifier", x.OldId), E("PatientUniqueIdentifier", x.PatientId),
                            E("PatientInsuranceIdentifier", x.PatientZzzs), E("RequestorDocIdentifier", x.DoctorId), E("ReferralCreationDatetime", x.Created),
                            E("ReferralStatusCode", x.Status), E("MedicalDiagnosis", x.Diagnosis), E("MedicalProcedure", x.Procedure),
                            E("DateValidTo", x.ValidTo), E("UrgencyType", x.Urgency), E("UrgencyTypeCode", x.Urgency), E("CancelReferralCode", x.CancelCode),
                            E("CancelReferralDescription", x.CancelDescription), E("CancelledBy", x.CancelledBy), E("CancellationDateTime", x.Cancelled),
                            E("DocumentTypeCode", x.DocumentType), E("ReasonForChangingUrgencyType", x.UrgencyReason)))));
                    }
                case "GetReferralPdf":
                    if (r == null || !r.Submitted) return Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                    return Ok(root, E("ReferralUniqueIdentifier", r.Id), E("Referral", Convert.ToBase64String(Pdf("Napotnica " + r.Id, ReferralLines(r)))));
                case "GetReferralTimeline":
                    if (r == null || !r.Submitted) return Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                    return Ok(root, E("ReferralUniqueIdentifier", r.Id), E("ReferralTimeline", string.Join("\n", r.Timeline)));
                case "GetReferralChanges":
                    {
                        var zzzs = F(req, "PatientInsuranceIdentifier");
                        var type = F(req, "ChangeType");
                        var from = FD(req, "DateFrom");
                        var to = FD(req, "DateTo");
                        var list = changes.Where(c => (string.IsNullOrEmpty(id) || c.ReferralId == id)
                            && (string.IsNullOrEmpty(zzzs) || referrals[c.ReferralId].PatientZzzs == zzzs)
                            && (string.IsNullOrEmpty(type) || c.Type == type) && (from == null || c.Date >= from) && (to == null || c.Date <= to));
                        return Ok(root, new XElement("ReferralChanges", list.Select(c => new XElement("ReferralChange",
                            E("ReferralUniqueIdentifier", c.ReferralId), E("DateChange", c.Date), E("ChangeType", c.Type),
                            E("OldUrgencyType", c.OldUrgency), E("NewUrgencyType", c.NewUrgency), E("CancelledBy", c.CancelledBy),
                            E("CancellationReferralReasonType", c.CancelCode), E("CancelReferralDescription", c.CancelDescription)))));
                    }
                case "UpdateReferralValidity":
                    {
                        if (r == null || !r.Submitted) return Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                        int days;
                        if (!int.TryParse(F(req, "ReferralValidityDuration"), out days) || days <= 0) return Fail(root, "COS_InvalidValidity", "Validity must be a positive number of days.");
                        r.ValidTo = r.Created.Date.AddDays(days);
                        r.Timeline.Add(D(DateTime.Now) + " veljavnost do " + r.ValidTo.ToString("yyyy-MM-dd"));
                        return Ok(root);
                    }
                case "UpdateUrgencyTypeCode":
                    {
                        if (r == null || !r.Submitted) return Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                        var urgency = F(req, "NewUrgencyType");
                        changes.Add(new Change { ReferralId = r.Id, Date = DateTime.Now, Type = "4", OldUrgency = r.Urgency, NewUrgency = urgency });
                        r.Timeline.Add(D(DateTime.Now) + " stopnja nujnosti " + r.Urgency + " -> " + urgency);
                        r.Urgency = urgency;
                        r.UrgencyReason = F(req, "ReasonForChangingUrgencyType");
                        return Ok(root);
                    }
                case "ReferralTerminationWarning":
                case "ReferralTermination":
                    {
                        if (r == null || !r.Submitted) return Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                        var open = appointments.Values.Where(a => a.ReferralId == r.Id && a.Status == "CONF").ToList();
                        var info = open.Count == 0 ? null : new XElement("InfoList", new XElement("Info",
                            E("Description", name == "ReferralTermination" ? "Cancelled appointments of the referral." : "The referral has open appointments that termination cancels."),
                            new XElement("ReferralUniqueIdentifier", r.Id), open.Select(a => new XElement("AppointmentUniqueIdentifier", a.Id))));
                        if (name == "ReferralTermination")
                        {
                            foreach (var a in open) { a.Status = "CANC"; a.CancelledAt = DateTime.Now; }
                            r.Status = "11";
                            r.Timeline.Add(D(DateTime.Now) + " prekinitev napotnice");
                        }
                        return Ok(root, info);
                    }
                case "CreateReferralAttachment":
                case "UpdateReferralAttachment":
                    {
                        if (r == null || !r.Submitted) return Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                        bool update = name == "UpdateReferralAttachment";
                        if (update)
                        {
                            var old = attachments.FirstOrDefault(a => !a.Deleted && a.UniqueId == F(req, "OldAttachmentHandleUniqueId"));
                            if (old == null) return Fail(root, "COS_AttachmentNotFound", "Attachment does not exist.");
                            old.Deleted = true;
                        }
                        string p = update ? "New" : "";
                        var content = F(req, p + "AttachmentContent");
                        var at = new Attachment
                        {
                            ReferralId = r.Id, HandleId = Next("A"), RepositoryId = "2.999.4.9", Title = F(req, p + "DocumentTitle"),
                            ClassCode = F(req, p + "MetadataClassCode"), TypeCode = F(req, p + "MetadataTypeCode"),
                            Content = string.IsNullOrEmpty(content) ? new byte[0] : Convert.FromBase64String(content),
                            Created = FD(req, p + "CreationDateTime") ?? DateTime.Now
                        };
                        at.UniqueId = "2.999.4.2." + at.HandleId;
                        attachments.Add(at);
                        r.Timeline.Add(D(DateTime.Now) + (update ? " popravek priloge " : " priloga ") + at.Title);
                        return Ok(root, E("XdsDocumentHandleId", at.HandleId), E("XdsDocumentHandleUniqueId", at.UniqueId), E("XdsDocumentHandleRepositoryUniqueId", at.RepositoryId));
                    }
                case "DeleteReferralAttachment":
                    {
                        var at = attachments.FirstOrDefault(a => !a.Deleted && a.ReferralId == id && a.UniqueId == F(req, "AttachmentHandleUniqueId"));
                        if (at == null) return Fail(root, "COS_AttachmentNotFound", "Attachment does not exist.");
                        at.Deleted = true;
                        return Ok(root);
                    }
                case "GetReferralAttachment":
                    {
                        var at = attachments.FirstOrDefault(a => !a.Deleted && a.ReferralId == id && a.UniqueId == F(req, "HandleUniqueId"));
                        if (at == null) return Fail(root, "COS_AttachmentNotFound", "Attachment does not exist.");
                        return Ok(root, E("Content", Convert.ToBase64String(at.Content)), E("Type", at.TypeCode), E("Title", at.Title));
                    }
                case "GetReferralAttachmentList":
                    return Ok(root, new XElement("Attachments", attachments.Where(a => !a.Deleted && a.ReferralId == id).Select(a => new XElement("Attachment",
                        E("Title", a.Title), E("CreationDateTime", a.Created), E("MetadataClassCode", a.ClassCode), E("MetadataTypeCode", a.TypeCode),
                        E("ReferralUniqueIdentifier", a.ReferralId), E("HandleId", a.HandleId), E("HandleUniqueId", a.UniqueId), E("HandleRepositoryUniqueId", a.RepositoryId)))));
                default:
                    return V3Appointments(name, req, r, id);
            }
        }

        string Submit(XElement req, Referral r, string id, Dictionary<string, string> args)
        {
            const string root = "SubmitReferralResponse";
            string action = F(req, "Action");
            string xml;
            args.TryGetValue("referral", out xml);
            string signature = null;
            if (args.ContainsKey("signature") && !string.IsNullOrEmpty(args["signature"]))
                signature = Encoding.UTF8.GetString(Convert.FromBase64String(args["signature"]));
            if (r == null) return Fail(root, "COS_ReferralNotFound", "Referral id " + id + " was not issued by the service.");
            if (string.IsNullOrEmpty(signature)) return Fail(root, "COS_MissingSignature", "The referral is not signed.");
            if (action == "1" && r.Submitted) return Fail(root, "COS_DuplicateReferral", "Referral " + id + " was already submitted.");
            if (action != "1" && !r.Submitted) return Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
            if (action != "1" && r.Status == "6") return Fail(root, "COS_ReferralCancelled", "Referral " + id + " is cancelled.");
            var now = DateTime.Now;
            if (action == "3")
            {
                r.Status = "6";
                r.Cancelled = now;
                r.CancelledBy = F(req, "CancelledBy");
                r.CancelCode = F(req, "CancellationReasonCode");
                r.CancelDescription = F(req, "CancellationReasonDescription");
                changes.Add(new Change { ReferralId = r.Id, Date = now, Type = "3", CancelledBy = r.CancelledBy, CancelCode = r.CancelCode, CancelDescription = r.CancelDescription });
                r.Timeline.Add(D(now) + " razveljavitev (" + r.CancelCode + ") " + r.CancelDescription);
            }
            else
            {
                if (string.IsNullOrEmpty(xml)) return Fail(root, "COS_MissingReferral", "The referral document is missing.");
                XDocument doc;
                try { doc = XDocument.Parse(xml); }
                catch (Exception e) { return Fail(root, "COS_InvalidReferral", "The referral document is not XML: " + e.Message); }
                r.Xml = xml;
                r.PatientZzzs = Leaf(doc, "PATIENT_INSURANCE_IDENTIFIER");
                r.PatientId = Leaf(doc, "UNIQUE_IDENTIFIER");
                r.DoctorId = Leaf(doc, "DOC_IDENTIFIER");
                r.Procedure = Leaf(doc, "medical_procedure_id");
                r.Diagnosis = Leaf(doc, "referral_reason_code") ?? Leaf(doc, "reason_of_treatment");
                var urgency = UrgencyCode(Leaf(doc, "referral_urgency_type_id"));
                if (action == "2" && urgency != r.Urgency)
                    changes.Add(new Change { ReferralId = r.Id, Date = now, Type = "4", OldUrgency = r.Urgency, NewUrgency = urgency });
                r.Urgency = urgency;
                r.DocumentType = F(req, "DocumentType") ?? "0";
                r.UrgencyReason = F(req, "ReasonForChangingUrgencyType");
                if (action == "1")
                {
                    r.Created = now;
                    r.ValidTo = now.Date.AddMonths(12);
                    r.Submitted = true;
                    r.Timeline.Add(D(now) + " izdana, VZS " + r.Procedure + ", nujnost " + r.Urgency);
                }
                else
                {
                    changes.Add(new Change { ReferralId = r.Id, Date = now, Type = "1" });
                    r.Timeline.Add(D(now) + " popravek (" + F(req, "UpdateReason") + ")");
                }
            }
            r.Signature = signature;
            r.Version++;
            return Ok(root, E("ReferralUniqueIdentifier", r.Id), E("ReferralCreationDatetime", r.Created),
                E("XdsDocumentHandleId", r.Id + "." + r.Version), E("XdsDocumentHandleUniqueId", r.HandleUniqueId + "." + r.Version), E("XdsDocumentHandleRepositoryUniqueId", "2.999.4.9"));
        }

        IEnumerable<XElement> ReferralFields(Referral r)
        {
            yield return E("FirstAdmissionDate", r.FirstAdmission);
            yield return E("DateValidTo", r.ValidTo);
            yield return E("LatestMedicalProcedure", r.Procedure);
            yield return E("ReferralStatusCode", r.Status);
            yield return E("CancelReferralCode", r.CancelCode);
            yield return E("CancelReferralDescription", r.CancelDescription);
            yield return E("CancelledBy", r.CancelledBy);
            yield return E("OldReferralUniqueIdentifier", r.OldId);
            yield return E("DocumentTypeCode", r.DocumentType);
            yield return E("UrgencyType", r.Urgency);
            yield return E("ReasonForChangingUrgencyType", r.UrgencyReason);
        }

        static string[] ReferralLines(Referral r) => new[]
        {
            "Napotnica: " + r.Id + " (verzija " + r.Version + ")", "Pacient ZZZS: " + r.PatientZzzs, "Zdravnik: " + r.DoctorId,
            "VZS: " + r.Procedure, "Nujnost: " + r.Urgency, "Status: " + r.Status, "Izdana: " + D(r.Created), "Velja do: " + r.ValidTo.ToString("yyyy-MM-dd"),
        };

        /// <summary>A one-page PDF with the given lines in Helvetica.</summary>
        public static byte[] Pdf(string title, IEnumerable<string> lines)
        {
            var text = new StringBuilder("BT /F1 12 Tf 50 800 Td 14 TL");
            foreach (var l in new[] { title, "" }.Concat(lines))
                text.Append(" (" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '");
            text.Append(" ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + Encoding.GetEncoding(1252).GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            var enc = Encoding.GetEncoding(1252);
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(enc.GetByteCount(pdf.ToString()));
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = enc.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
            foreach (var o in offsets) pdf.Append(o.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return enc.GetBytes(pdf.ToString());
        }
    }
}
