// Stand-in for the central ordering service (COS), version 3: appointments, admissions,
// realisations, free slots and reservations, tasks with messages, cross-border slots (see Cos.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace EHealthServer
{
    public partial class CosService
    {
        /// <summary>Free slots of a procedure: two providers, offered two and three weeks ahead, kept once made.</summary>
        List<Slot> SlotsFor(string procedure, string region, string urgency)
        {
            var found = slots.Where(s => s.Procedure == procedure && (string.IsNullOrEmpty(region) || s.Region == region)).ToList();
            if (found.Count == 0)
            {
                int i = 0;
                foreach (var f in new[] { new[] { "10001", "Zdravstveni dom Test" }, new[] { "10002", "Bolnisnica Test" } })
                    for (int week = 2; week <= 3; week++)
                        found.Add(new Slot { Hos = "HOS-" + procedure + "-" + (++i), Facility = f[0], FacilityName = f[1], Procedure = procedure, Region = string.IsNullOrEmpty(region) ? "1" : region, Urgency = urgency ?? "2", Date = DateTime.Today.AddDays(7 * week).AddHours(8 + i) });
                slots.AddRange(found);
            }
            return found.Where(s => s.ReservedAppointment == null).ToList();
        }

        XElement AppointmentXml(string element, Appointment a) => new XElement(element,
            E("AppointmentUniqueIdentifier", a.Id), E("ReferralUniqueIdentifier", a.ReferralId), E("HOSIdentifier", a.Hos),
            E("HealthcareProviderIndex", a.Facility), E("MedicalFacilityName", a.FacilityName), E("MedicalFacilityNotes", a.Notes), E("SiteDescription", a.Site),
            E("PatientUniqueIdentifier", a.PatientId), E("PatientInsuranceIdentifier", a.PatientZzzs), E("PatientNameAndSurname", a.PatientName),
            E("ResponseCode", a.ResponseCode), E("AppointmentStatus", a.Status), E("AppointmentDateTime", a.Date), E("MedicalProcedureCode", a.Procedure),
            E("UrgencyType", a.Urgency), E("ControlExam", a.ControlExam), E("WantsSpecificDoctor", false), E("WasInformedOfOthers", false),
            E("CancelledBy", a.CancelledBy), E("CancellationReasonCode", a.CancelCode), E("CancellationReasonDescription", a.CancelDescription),
            E("CancellationDateTime", a.CancelledAt), E("RealisationDateTime", a.Realised));

        string V3Appointments(string name, XElement req, Referral r, string id)
        {
            string root = name + "Response";
            string terminId = F(req, "AppointmentUniqueIdentifier");
            Appointment a = null;
            if (terminId != null) appointments.TryGetValue(terminId, out a);
            switch (name)
            {
                case "GetFreeSlotForProcedureCOS":
                    {
                        var procedure = F(req, "MedicalProcedureCode");
                        if (string.IsNullOrEmpty(procedure)) return Fail(root, "COS_MissingProcedure", "Medical procedure code is missing.");
                        var free = SlotsFor(procedure, F(req, "RegionCode"), F(req, "UrgencyTypeCode"));
                        return Ok("GetFreeSlotsForProcedureResponseCOS", new XElement("FreeSlotsForProcedureList", new XElement("FreeSlotsForProcedure",
                            free.GroupBy(s => s.Facility).Select(g => new XElement("FreeSlotForProcedure",
                                E("MedicalFacilityCode", g.Key), E("MedicalFacilityName", g.First().FacilityName), E("MedicalProcedureCode", procedure), E("RegionCode", g.First().Region),
                                new XElement("UrgencyCodeList", new XElement("UrgencyCode", E("Urgency", g.First().Urgency), E("FirstSlotDate", g.Min(s => s.Date)), E("BlockSlotSize", g.Count().ToString()), E("ResponseCode", "01"))))))));
                    }
                case "GetPrereservationForProcedureCOS":
                    {
                        var procedure = F(req, "MedicalProcedureCode");
                        var facility = F(req, "MedicalFacilityCode");
                        var start = FD(req, "StartDate") ?? DateTime.Today;
                        var free = SlotsFor(procedure, null, F(req, "UrgencyType")).Where(s => s.Facility == facility && s.Date >= start);
                        return Ok("GetPrereservationsForProcedureResponseCOS", new XElement("PrereservationsList", new XElement("Prereservations",
                            free.Select(s => new XElement("Prereservation", E("HOSIdentifier", s.Hos), E("Name", s.FacilityName), E("Description", procedure + " " + s.Date.ToString("g")),
                                E("DateTime", s.Date), E("UrgencyType", s.Urgency), E("ResponseCode", "01"))))));
                    }
                case "BookReservationCOS":
                    {
                        var slot = slots.FirstOrDefault(s => s.Hos == F(req, "HOSIdentifier"));
                        if (slot == null) return Fail("BookReservationResponseCOS", "COS_SlotNotFound", "Slot " + F(req, "HOSIdentifier") + " does not exist.");
                        if (slot.ReservedAppointment != null) return Fail("BookReservationResponseCOS", "COS_SlotTaken", "Slot " + slot.Hos + " is already reserved.");
                        var n = new Appointment
                        {
                            Id = Next("T"), ReferralId = id, Hos = slot.Hos, Facility = slot.Facility, FacilityName = slot.FacilityName, Procedure = slot.Procedure,
                            PatientZzzs = F(req, "PatientInsuranceIdentifier"), PatientId = F(req, "PatientUniqueIdentifier"), PatientName = F(req, "PatientName") + " " + F(req, "PatientSurname"),
                            Urgency = F(req, "UrgencyType") ?? slot.Urgency, Date = slot.Date, Created = DateTime.Now, Site = "Ambulanta 1, " + slot.FacilityName
                        };
                        slot.ReservedAppointment = n.Id;
                        appointments[n.Id] = n;
                        if (r != null) r.Timeline.Add(D(DateTime.Now) + " rezervacija termina " + n.Id + " za " + D(n.Date));
                        return Ok("BookReservationResponseCOS", E("AppointmentUniqueIdentifier", n.Id), E("HOSIdentifier", n.Hos), E("AdditionalNotes", "Pridite 15 minut prej."), E("LocationDescription", n.Site));
                    }
                case "CancelReservationCOS":
                    {
                        if (a == null || a.Status == "CANC") return Fail("CancelReservationResponseCOS", "COS_AppointmentNotFound", "Appointment " + terminId + " does not exist.");
                        Cancel(a, null, F(req, "CancellationReasonCode"), F(req, "CancellationReasonDescription"));
                        return Ok("CancelReservationResponseCOS");
                    }
                case "CreateAppointments":
                    {
                        var list = req.Descendants().Where(e => e.Name.LocalName == "NewAppointment").ToList();
                        foreach (var n in list)
                            if (!referrals.ContainsKey(F(n, "ReferralUniqueIdentifier") ?? "")) return Fail(root, "COS_ReferralNotFound", "Referral " + F(n, "ReferralUniqueIdentifier") + " does not exist.");
                        foreach (var n in list)
                        {
                            var ap = new Appointment
                            {
                                Id = F(n, "AppointmentUniqueIdentifier"), ReferralId = F(n, "ReferralUniqueIdentifier"), Hos = F(n, "HOSIdentifier"), Facility = F(req, "HealthcareProviderIndex"),
                                Procedure = F(n, "MedicalProcedureCode"), PatientZzzs = F(n, "PatientInsuranceIdentifier"), PatientId = F(n, "PatientUniqueIdentifier"),
                                PatientName = F(n, "PatientName") + " " + F(n, "PatientSurname"), Urgency = F(n, "UrgencyType"), Date = FD(n, "AppointmentDate") ?? DateTime.Today,
                                Notes = F(n, "MedicalFacilityNotes"), Site = F(n, "SiteDescription"), ResponseCode = F(n, "ResponseCode") ?? "01", ControlExam = F(n, "ControlExam") == "true", Created = DateTime.Now
                            };
                            appointments[ap.Id] = ap;
                            var rr = referrals[ap.ReferralId];
                            if (rr.Status == "1") rr.Status = "2";
                            rr.Timeline.Add(D(DateTime.Now) + " termin " + ap.Id + " " + D(ap.Date));
                        }
                        return Ok(root);
                    }
                case "UpdateAppointments":
                    {
                        var list = req.Descendants().Where(e => e.Name.LocalName == "AppointmentUpdate").ToList();
                        foreach (var u in list)
                            if (!appointments.ContainsKey(F(u, "AppointmentUniqueIdentifier") ?? "")) return Fail(root, "COS_AppointmentNotFound", "Appointment " + F(u, "AppointmentUniqueIdentifier") + " does not exist.");
                        foreach (var u in list)
                        {
                            var ap = appointments[F(u, "AppointmentUniqueIdentifier")];
                            ap.Date = FD(u, "NewAppointmentDate") ?? ap.Date;
                            ap.ReferralId = F(u, "NewReferralUniqueIdentifier") ?? ap.ReferralId;
                            ap.Notes = F(u, "MedicalFacilityNotes") ?? ap.Notes;
                            ap.Site = F(u, "SiteDescription") ?? ap.Site;
                            ap.Urgency = F(u, "UrgencyType") ?? ap.Urgency;
                            Referral rr;
                            if (referrals.TryGetValue(ap.ReferralId, out rr)) rr.Timeline.Add(D(DateTime.Now) + " sprememba termina " + ap.Id + " na " + D(ap.Date));
                        }
                        return Ok(root);
                    }
                case "CancelAppointments":
                    {
                        var list = req.Descendants().Where(e => e.Name.LocalName == "CancelAppoitmentDetails").ToList();
                        var errors = list.Where(c => !appointments.ContainsKey(F(c, "AppointmentUniqueIdentifier") ?? "")).ToList();
                        if (errors.Count > 0)
                            return new XElement(root, new XElement("SuccessStatus", "2"), new XElement("ErrorList", errors.Select(c => new XElement("Error",
                                E("Code", Code("COS_AppointmentNotFound")), E("Description", "Appointment does not exist."), E("AppointmentUniqueIdentifier", F(c, "AppointmentUniqueIdentifier")))))).ToString(SaveOptions.DisableFormatting);
                        foreach (var c in list) Cancel(appointments[F(c, "AppointmentUniqueIdentifier")], F(c, "CancelledBy"), F(c, "CancellationReasonCode"), F(c, "CancellationReasonDescription"));
                        return Ok(root);
                    }
                case "CreateAdmission":
                case "CancelAdmission":
                case "AppointmentRealisation":
                case "CancelAppointmentRealisation":
                    {
                        if (a == null || a.ReferralId != id) return Fail(root, "COS_AppointmentNotFound", "Appointment " + terminId + " of referral " + id + " does not exist.");
                        var now = DateTime.Now;
                        if (name == "CreateAdmission")
                        {
                            a.Admitted = FD(req, "AdmissionDatetime") ?? now;
                            a.Status = "INPR";
                            if (r != null && r.FirstAdmission == null) r.FirstAdmission = a.Admitted;
                        }
                        else if (name == "CancelAdmission")
                        {
                            if (a.Admitted == null) return Fail(root, "COS_NotAdmitted", "The patient was not admitted on appointment " + a.Id + ".");
                            a.Admitted = null;
                            a.Status = "CONF";
                        }
                        else if (name == "AppointmentRealisation")
                        {
                            a.Realised = FD(req, "RealisationDateTime") ?? now;
                            a.Status = "DONE";
                            if (r != null && F(req, "ControlNotNeeded") == "true") r.Status = "11";
                        }
                        else
                        {
                            if (a.Realised == null) return Fail(root, "COS_NotRealised", "Appointment " + a.Id + " was not realised.");
                            a.Realised = null;
                            a.Status = a.Admitted != null ? "INPR" : "CONF";
                        }
                        if (r != null) r.Timeline.Add(D(now) + " " + name + " " + a.Id);
                        return Ok(root);
                    }
                case "GetAppointment":
                    if (a == null) return Fail(root, "COS_AppointmentNotFound", "Appointment " + terminId + " does not exist.");
                    return Ok(root, AppointmentXml("Appointment", a));
                case "GetAppointmentsForPatient":
                    {
                        var zzzs = F(req, "PatientInsuranceIdentifier");
                        var status = F(req, "AppointmentStatus");
                        var procedure = F(req, "MedicalProcedureCode");
                        var from = FD(req, "DateFrom");
                        var to = FD(req, "DateTo");
                        var list = appointments.Values.Where(x => x.PatientZzzs == zzzs && (string.IsNullOrEmpty(id) || x.ReferralId == id)
                            && (string.IsNullOrEmpty(procedure) || x.Procedure == procedure) && (string.IsNullOrEmpty(status) || x.Status == status)
                            && (from == null || x.Date >= from) && (to == null || x.Date <= to));
                        return Ok(root, new XElement("Appointments", list.Select(x => AppointmentXml("AppointmentSummary", x))));
                    }
                case "GetAppointmentPDF":
                    if (a == null) return Fail("GetAppointmentPdfResponse", "COS_AppointmentNotFound", "Appointment " + terminId + " does not exist.");
                    return Ok("GetAppointmentPdfResponse", E("AppointmentUniqueIdentifier", a.Id), E("Appointment", Convert.ToBase64String(Pdf("Termin " + a.Id, new[]
                    {
                        "Napotnica: " + a.ReferralId, "Izvajalec: " + a.Facility + " " + a.FacilityName, "VZS: " + a.Procedure, "Datum: " + D(a.Date), "Status: " + a.Status, "Lokacija: " + a.Site
                    }))));
                case "GetAEUCandidates":
                    {
                        var list = appointments.Values.Where(x => x.Status == "CONF" && x.Facility == F(req, "HealthcareProviderIndex") && x.Date < DateTime.Now);
                        return Ok(root, new XElement("AEUCandidatesAppointmentsList", list.Select(x => new XElement("AEUCandidate",
                            E("ReferralUniqueIdentifier", x.ReferralId), E("AppointmentUniqueIdentifier", x.Id), E("AppointmentExpirationDate", x.Date.AddDays(35)),
                            new XElement("LinkedAppointmentsList", appointments.Values.Where(o => o != x && o.ReferralId == x.ReferralId).Select(o => new XElement("AppointmentUniqueIdentifier", o.Id))),
                            E("PatientInsuranceIdentifier", x.PatientZzzs), E("PatientUniqueIdentifier", x.PatientId), E("DateConfirmed", x.Date), E("DateCreated", x.Created), E("MedicalProcedureCode", x.Procedure)))));
                    }
                case "GetAppointmentsForReordering":
                    {
                        if (a == null) return Fail(root, "COS_AppointmentNotFound", "Appointment " + terminId + " does not exist.");
                        var procedure = F(req, "MedicalProcedureCode") ?? a.Procedure;
                        var list = appointments.Values.Where(x => x != a && x.Status == "CONF" && x.Procedure == procedure && x.Date > a.Date).OrderBy(x => x.Date);
                        return Ok(root, new XElement("ReorderingAppointments", list.Select(x => new XElement("ReorderingAppointment",
                            E("AppointmentUniqueIdentifier", x.Id), E("ReferralUniqueIdentifier", x.ReferralId), E("PatientInsuranceIdentifier", x.PatientZzzs),
                            E("EntryDate", x.Created), E("AppointmentDate", x.Date), E("ReorderingCoefficient", Math.Round((x.Date - a.Date).TotalDays / 7.0, 2).ToString(System.Globalization.CultureInfo.InvariantCulture))))));
                    }
                case "CreateTask":
                    {
                        if (r == null || !r.Submitted) return Fail(root, "COS_ReferralNotFound", "Referral " + id + " does not exist.");
                        var t = new TaskItem { Id = Next("O"), ReferralId = r.Id, PatientZzzs = F(req, "PatientInsuranceIdentifier") ?? r.PatientZzzs, Type = F(req, "RequestType"), Description = F(req, "RequestDescription"), Created = DateTime.Now };
                        t.Messages.Add(new[] { F(req, "HealthcareProviderIndex"), t.Description, D(t.Created) });
                        tasks[t.Id] = t;
                        r.Timeline.Add(D(t.Created) + " opravilo " + t.Id);
                        return Ok(root, E("TaskUniqueIdentifier", t.Id));
                    }
                case "CloseTask":
                case "SendMessage":
                    {
                        TaskItem t;
                        if (!tasks.TryGetValue(F(req, "TaskUniqueIdentifier") ?? "", out t)) return Fail(root, "COS_TaskNotFound", "Task " + F(req, "TaskUniqueIdentifier") + " does not exist.");
                        if (t.Status == "2") return Fail(root, "COS_TaskClosed", "Task " + t.Id + " is closed.");
                        if (name == "CloseTask") t.Status = "2";
                        else t.Messages.Add(new[] { F(req, "HealthcareProviderIndex"), F(req, "Message"), D(DateTime.Now) });
                        return Ok(root);
                    }
                case "GetTasksList":
                    {
                        var type = F(req, "RequestType");
                        var status = F(req, "TaskStatus");
                        var task = F(req, "TaskUniqueIdentifier");
                        var from = FD(req, "DateFrom");
                        var to = FD(req, "DateTo");
                        var list = tasks.Values.Where(t => (string.IsNullOrEmpty(id) || t.ReferralId == id) && (string.IsNullOrEmpty(task) || t.Id == task)
                            && (string.IsNullOrEmpty(type) || t.Type == type) && (string.IsNullOrEmpty(status) || t.Status == status) && (from == null || t.Created >= from) && (to == null || t.Created <= to));
                        return Ok("GetTaskListResponse", new XElement("TasksList", list.Select(t => new XElement("Task",
                            E("TaskUniqueIdentifier", t.Id), E("ReferralUniqueIdentifier", t.ReferralId), E("PatientInsuranceIdentifier", t.PatientZzzs), E("DateCreated", t.Created),
                            E("RequestType", t.Type), E("TaskStatus", t.Status),
                            new XElement("MessageList", t.Messages.Select(m => new XElement("Message", E("SenderBpi", m[0]), E("Message", m[1]), E("MessageDate", m[2]))))))));
                    }
                case "SubmitCrossborderSlot":
                    {
                        if (string.IsNullOrEmpty(terminId)) return Fail(root, "COS_MissingAppointment", "Appointment id is missing.");
                        var procedures = req.Descendants().Where(e => e.Parent != null && e.Parent.Name.LocalName == "MedicalProcedures").Select(e => e.Value).ToList();
                        var ap = new Appointment { Id = terminId, Procedure = string.Join(",", procedures), Date = FD(req, "AppointmentDate") ?? DateTime.Today, Facility = F(req, "HealthcareProviderIndex"), FacilityName = F(req, "AppointmentResourceName"), Site = F(req, "LocationDescription"), Notes = F(req, "AdditionalNotes"), Status = F(req, "SlotStatus") == "2" ? "CANC" : "CONF", Created = DateTime.Now };
                        appointments[ap.Id] = ap;
                        return Ok(root);
                    }
            }
            return null;
        }

        void Cancel(Appointment a, string by, string code, string description)
        {
            a.Status = "CANC";
            a.CancelledAt = DateTime.Now;
            a.CancelledBy = by;
            a.CancelCode = code;
            a.CancelDescription = description;
            var slot = slots.FirstOrDefault(s => s.ReservedAppointment == a.Id);
            if (slot != null) slot.ReservedAppointment = null;
            Referral r;
            if (a.ReferralId != null && referrals.TryGetValue(a.ReferralId, out r)) r.Timeline.Add(D(DateTime.Now) + " odpoved termina " + a.Id);
        }

    }
}
