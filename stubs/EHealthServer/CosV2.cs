// Stand-in for the central ordering service (COS), versions 1 and 2 (SOAP namespace
// http://IN2.MedicalOrdering.org/): the same registry as version 3 (Cos.cs). A referral is created
// (the service gives its id and document handle), then signed; answers carry IsSuccessful,
// FailureReason and ErrorCode. Operations with the same request as in version 3 share its code.
// Booking: free slots, recall, reservation and its cancellation (their answers have no IsSuccessful,
// so they fail with a SOAP fault "code - description"), visits on a referral, rescheduled and cancelled.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace EHealthServer
{
    public partial class CosService
    {
        /// <summary>A version 3 answer in the form of versions 1 and 2.</summary>
        static string ToV1(string v3, string root)
        {
            var e = XElement.Parse(v3);
            bool ok = F(e, "SuccessStatus") == "1";
            var error = e.Descendants().FirstOrDefault(d => d.Name.LocalName == "Error");
            e.Elements().Where(c => c.Name.LocalName == "SuccessStatus" || c.Name.LocalName == "ErrorList").Remove();
            e.Name = root;
            e.AddFirst(E("FailureReason", ok ? null : F(error, "Description")), E("IsSuccessful", ok), E("ErrorCode", ok ? null : F(error, "Code")));
            return e.ToString(SaveOptions.DisableFormatting);
        }

        static string V1Fail(string root, string code, string description) =>
            new XElement(root, E("FailureReason", description), E("IsSuccessful", false), E("ErrorCode", Code(code).ToString())).ToString(SaveOptions.DisableFormatting);

        static string V1Ok(string root, params object[] content) =>
            new XElement(root, E("IsSuccessful", true), content).ToString(SaveOptions.DisableFormatting);

        class V1Fault : Exception { public V1Fault(string message) : base(message) { } }

        /// <summary>A version 3 answer; its failure as the fault of versions 1 and 2.</summary>
        static XElement V3Ok(string v3)
        {
            var e = XElement.Parse(v3);
            var error = e.Descendants().FirstOrDefault(d => d.Name.LocalName == "Error");
            if (F(e, "SuccessStatus") != "1") throw new V1Fault(F(error, "Code") + " - " + F(error, "Description"));
            return e;
        }

        string V2(string name, XElement req, Dictionary<string, string> args, ref string referralXml)
        {
            // The ...WithSign operations answer as their plain twins (UpdateReferralResponse, CancelReferralResponse).
            string root = name.Replace("WithSign", "") + "Response";
            string id = F(req, "ReferralUniqueIdentifier");
            Referral r = null;
            if (id != null) referrals.TryGetValue(id, out r);
            string xml;
            args.TryGetValue("referral", out xml);
            var now = DateTime.Now;
            switch (name)
            {
                case "CreateReferral":
                case "UpdateReferral":
                case "UpdateReferralWithSign":
                    {
                        XDocument doc;
                        try { doc = XDocument.Parse(xml); }
                        catch (Exception e) { return V1Fail(root, "COS_InvalidReferral", "The referral document is not XML: " + e.Message); }
                        if (name == "CreateReferral")
                        {
                            r = new Referral { Id = Next(now.ToString("yyyy")), Institution = F(req, "HealthcareProviderIndex"), Created = now, ValidTo = now.Date.AddMonths(12) };
                            r.HandleUniqueId = "2.999.4.1." + r.Id;
                            referrals[r.Id] = r;
                            r.Timeline.Add(D(now) + " ustvarjena (v" + args["version"] + ")");
                            // The document kept (and handed back for signing) carries the id the service gave.
                            var kept = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
                            var details = kept.Descendants().FirstOrDefault(d => d.Name.LocalName == "Specific_details");
                            if (details != null && Leaf(kept, "referral_unique_identifier") == null)
                            {
                                XNamespace oe = "http://schemas.openehr.org/v1";
                                details.AddFirst(new XElement(details.Name.Namespace + "referral_unique_identifier",
                                    new XElement(details.Name.Namespace + "value", new XElement(oe + "value", r.Id))));
                                xml = (kept.Declaration != null ? kept.Declaration.ToString() : "") + kept.ToString(SaveOptions.DisableFormatting);
                            }
                        }
                        else
                        {
                            var docId = Leaf(doc, "referral_unique_identifier");
                            if (docId == null || !referrals.TryGetValue(docId, out r) || !r.Submitted) return V1Fail(root, "COS_ReferralNotFound", "Referral " + docId + " does not exist.");
                            if (r.Status == "6") return V1Fail(root, "COS_ReferralCancelled", "Referral " + r.Id + " is cancelled.");
                            changes.Add(new Change { ReferralId = r.Id, Date = now, Type = "1" });
                            r.Timeline.Add(D(now) + " popravek (" + F(req, "UpdateReason") + ")");
                        }
                        r.Xml = xml;
                        r.PatientZzzs = Leaf(doc, "PATIENT_INSURANCE_IDENTIFIER");
                        r.PatientId = Leaf(doc, "UNIQUE_IDENTIFIER");
                        r.DoctorId = Leaf(doc, "DOC_IDENTIFIER");
                        r.Procedure = Leaf(doc, "medical_procedure_id");
                        r.Diagnosis = Leaf(doc, "referral_reason_code");
                        r.Urgency = UrgencyCode(Leaf(doc, "referral_urgency_type_id"));
                        r.Version++;
                        referralXml = r.Xml;
                        return V1Ok(root, E("ReferralUniqueIdentifier", r.Id), E("XdsDocumentHandleId", r.Id + "." + r.Version),
                            E("XdsDocumentHandleUniqueId", r.HandleUniqueId + "." + r.Version), E("XdsDocumentHandleRepositoryUniqueId", "2.999.4.9"));
                    }
                case "SignDocument":
                    {
                        var handle = F(req, "XdsDocumentHandleUniqueId") ?? "";
                        r = referrals.Values.FirstOrDefault(x => handle.StartsWith(x.HandleUniqueId + "."));
                        if (r == null) return V1Fail(root, "COS_ReferralNotFound", "Document " + handle + " does not exist.");
                        var signature = args.ContainsKey("signedDocument") ? Encoding.UTF8.GetString(Convert.FromBase64String(args["signedDocument"])) : null;
                        if (string.IsNullOrEmpty(signature)) return V1Fail(root, "COS_MissingSignature", "The referral is not signed.");
                        r.Signature = signature;
                        if (!r.Submitted) r.Timeline.Add(D(now) + " izdana, VZS " + r.Procedure + ", nujnost " + r.Urgency);
                        r.Submitted = true;
                        return V1Ok(root);
                    }
                case "CancelReferral":
                case "CancelReferralWithSign":
                    {
                        if (r == null || !r.Submitted) return V1Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                        if (r.Status == "6") return V1Fail(root, "COS_ReferralCancelled", "Referral " + id + " is cancelled.");
                        r.Status = "6";
                        r.Cancelled = now;
                        r.CancelledBy = F(req, "CancelledBy");
                        r.CancelCode = F(req, "CancellationReasonCode");
                        r.CancelDescription = F(req, "CancellationReasonDescription");
                        r.Version++;
                        changes.Add(new Change { ReferralId = r.Id, Date = now, Type = "3", CancelledBy = r.CancelledBy, CancelCode = r.CancelCode, CancelDescription = r.CancelDescription });
                        r.Timeline.Add(D(now) + " razveljavitev (" + r.CancelCode + ") " + r.CancelDescription);
                        if (name == "CancelReferralWithSign") referralXml = r.Xml;
                        return V1Ok(root, E("XdsDocumentHandleId", r.Id + "." + r.Version), E("XdsDocumentHandleUniqueId", r.HandleUniqueId + "." + r.Version), E("XdsDocumentHandleRepositoryUniqueId", "2.999.4.9"));
                    }
                case "GetReferral":
                case "GetReferralList":
                case "GetReferralPdf":
                case "GetReferralTimeline":
                case "UpdateReferralValidity":
                case "GetGuidelineForProcedure":
                case "ReferralTermination":
                case "CreateReferralAttachment":
                case "UpdateReferralAttachment":
                case "DeleteReferralAttachment":
                case "GetReferralAttachment":
                case "GetReferralAttachmentList":
                case "GetAppointment":
                case "GetAppointmentsForPatient":
                case "SubmitCrossborderSlot":
                    return ToV1(V3(name, req, args, ref referralXml), root);
                case "GetAppointmentPDF":
                    return ToV1(V3(name, req, args, ref referralXml), "GetAppointmentPdfResponse");
                case "ReferralTerminationWarning":
                    return ToV1(V3(name, req, args, ref referralXml), "ReferralTerminationWarningResp");
                case "ReferralUsed":
                case "CancelReferralUsage":
                    {
                        if (r == null || !r.Submitted) return V1Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                        r.Status = name == "ReferralUsed" ? "11" : "1";
                        r.Timeline.Add(D(now) + (name == "ReferralUsed" ? " porabljena, VZS " + F(req, "MedicalProcedureCode") : " preklic porabe"));
                        return V1Ok(root);
                    }
                case "GetFreeSlotForProcedure":
                    {
                        var procedure = F(req, "MedicalProcedureCode");
                        if (string.IsNullOrEmpty(procedure)) throw new V1Fault(Code("COS_MissingProcedure") + " - Medical procedure code is missing.");
                        var free = SlotsFor(procedure, F(req, "RegionCode"), F(req, "UrgencyTypeCode"));
                        return new XElement("ArrayOfFreeSlotForProcedureResponse", free.GroupBy(s => s.Facility).Select(g => new XElement("FreeSlotForProcedureResponse",
                            E("MedicalFacilityId", g.Key), E("MedicalFacilityCode", g.Key), E("MedicalFacilityName", g.First().FacilityName), E("MedicalProcedureCode", procedure),
                            E("MedicalProcedureName", procedure), E("RegionCode", g.First().Region), E("UrgencyTypeCode", g.First().Urgency), E("ResponseCode", "01"),
                            E("FirstSlotDate", g.Min(s => s.Date)), E("BlockSlotDate", g.Max(s => s.Date))))).ToString(SaveOptions.DisableFormatting);
                    }
                case "GetPrereservationForProcedure":
                    {
                        var procedure = F(req, "MedicalProcedureCode");
                        var start = FD(req, "StartDate") ?? DateTime.Today;
                        var free = SlotsFor(procedure, null, F(req, "UrgencyTypeCode")).Where(s => s.Facility == F(req, "MedicalFacilityCode") && s.Date >= start);
                        return new XElement("ArrayOfPrereservationResponse", free.Select(s => new XElement("PrereservationResponse", E("HOSIdentifier", s.Hos),
                            E("MedicalFacilityCode", s.Facility), E("MedicalProcedureCode", procedure), E("Name", procedure), E("Description", procedure + " " + s.Date.ToString("g")),
                            E("DateTime", s.Date), E("UrgencyTypeCode", s.Urgency), E("ResponseCode", "01")))).ToString(SaveOptions.DisableFormatting);
                    }
                case "BookReservation":
                    {
                        var booked = V3Ok(V3Appointments("BookReservationCOS", req, r, id));
                        var a = appointments[F(booked, "AppointmentUniqueIdentifier")];
                        return new XElement(root, E("MedicalFacilityCode", a.Facility), E("MedicalProcedureCode", a.Procedure), E("ApointmentUniqueIdentifier", a.Id),
                            E("HOSIdentifier", a.Hos), E("MedicalFacilityNotes", F(booked, "AdditionalNotes")), E("SiteDescription", a.Site)).ToString(SaveOptions.DisableFormatting);
                    }
                case "CancelReservation":
                    V3Ok(V3Appointments("CancelReservationCOS", new XElement(req.Name, req.Elements(), E("AppointmentUniqueIdentifier", F(req, "ApointmentUniqueIdentifier"))), r, id));
                    return new XElement(root, E("CancellationStatus", bool.TrueString)).ToString(SaveOptions.DisableFormatting);
                case "AppointmentCreatedForReferral":
                    return ToV1(V3Appointments("CreateAppointments", new XElement("CreateAppointmentsRequest", E("HealthcareProviderIndex", F(req, "MedicalFacilityCode")),
                        new XElement("NewAppointment", req.Elements(), E("UrgencyType", F(req, "UrgencyTypeCode")))), r, id), root);
                case "AppointmentRescheduled":
                    return ToV1(V3Appointments("UpdateAppointments", new XElement("UpdateAppointmentsRequest",
                        new XElement("AppointmentUpdate", req.Elements(), E("UrgencyType", F(req, "UrgencyTypeCode")))), r, id), root);
                case "CancelAppointmentForReferral":
                    return ToV1(V3Appointments("CancelAppointments", new XElement("CancelAppointmentsRequest", new XElement("CancelAppoitmentDetails", req.Elements())), r, id), root);
                case "PatientAdmittedForReferral":
                case "CancelAdmissionForReferral":
                    {
                        if (r == null || !r.Submitted) return V1Fail(name == "PatientAdmittedForReferral" ? "ReferralAdmissionResponse" : "CancelAdmissionResponse", "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                        r.FirstAdmission = name == "PatientAdmittedForReferral" ? (r.FirstAdmission ?? FD(req, "AdmissionDatetime") ?? now) : (DateTime?)null;
                        r.Timeline.Add(D(now) + " " + name);
                        return V1Ok(name == "PatientAdmittedForReferral" ? "ReferralAdmissionResponse" : "CancelAdmissionResponse");
                    }
            }
            return null;
        }
    }
}
