/*
 * Wraps the V3 booking service adapter for cross-border slot submission, lists of appointments for
 * automatic closure or reordering, and creating, closing and listing tasks. Each public method
 * builds a request from the configured API key and, for most calls, the provider indexes from
 * configuration and from the security scheme's institution. It serializes the request and sends it
 * through cosServiceAdapterV3. The call goes through Execution.ExecuteAndHandleErrors with three
 * delegates: one that builds and sends the request, a handler that takes the returned result and
 * the reply object, and SecurityPrecondition(60). Each handler deserializes the response, throws
 * ENarocanjeV3Izjema with the parsed error list unless the status is Success, and maps any
 * returned data onto the reply.
 */
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External.Messages.V3;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System;
using System.Linq;
using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using StateType = TALRITIX.eHealth.IK.Model.External.Messages.StateType;
using SlotStatusType = TALRITIX.eHealth.IK.Model.External.Messages.SlotStatusType;
using SubmitCrossborderSlotRequest = TALRITIX.eHealth.IK.Model.External.Messages.SubmitCrossborderSlotRequest;

namespace TALRITIX.eHealth.IK.IKServer
{
	public partial class OperationsENARV3 : IOperationsENARv3
	{
		/// <summary>
		/// Validates the cross-border slot locally and then submits it to the remote service. The
		/// returned reply gets no data from this method's handler.
		/// </summary>
		public Odgovor OddajCezmejniTermin(Model.Napotnice.CezmejniTermin cezmejniTermin)
		{
			Log.Info("Entering method...");

			// These checks throw before ExecuteAndHandleErrors is entered, so they bypass its
			// error handling. A null slot, an undetermined status, or a null or empty service-code
			// list each stop the call.
			if (cezmejniTermin == null)
				throw new ENarocanjeIzjema("Podatki o čezmejnem terminu morajo biti podani.");

			if (cezmejniTermin.Status == S40CezmejniTerminStatus.NiDoloceno)
				throw new ENarocanjeIzjema("Status čezmejnega termina mora biti določen.");

			if (cezmejniTermin.SifreStoritev == null || cezmejniTermin.SifreStoritev.Count() < 1)
				throw new ENarocanjeIzjema("Šifre storitev čezmejnega termina morajo biti podane.");

			return Execution.ExecuteAndHandleErrors(
				() =>
				{
					// When Drzava is NiDoloceno, StateForSpecified is false, which marks the
					// country as unset. A country whose XML value does not parse to a StateType
					// falls back to IT. The slot status is mapped through its XML value onto the
					// SlotStatusType member with the matching XmlEnum attribute.
					var request = new SubmitCrossborderSlotRequest
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
						AppointmentUniqueIdentifier = cezmejniTermin.IdTermina,
						AppointmentDate = cezmejniTermin.Datum,
						MedicalProcedures = cezmejniTermin.SifreStoritev?.Select(sifraStoritve => sifraStoritve).ToArray(),
						StateFor = cezmejniTermin.Drzava.GetXmlValue().EnumTryParseByStringValue(StateType.IT),
						StateForSpecified = cezmejniTermin.Drzava != S41CezmejniTerminDrzava.NiDoloceno,
						AppointmentResourceName = cezmejniTermin.DelovisceNaziv,
                        AppointmentResourceDescription = cezmejniTermin.DelovisceOpis,
						SlotStatus = cezmejniTermin.Status.GetXmlValue().GetXmlEnumAttributeValue<SlotStatusType>(),
						AdditionalNotes = cezmejniTermin.Opombe,
						LocationDescription = cezmejniTermin.LokacijaOpis,
					};

					// Unlike the other adapter calls in this class, no RequestCreator.Version
					// argument is passed here.
					return cosServiceAdapterV3.SubmitCrossborderSlot(request.Serialize());
				},
				(result, odgovor) =>
				{
					// A null result skips both deserialization and the status check, so nothing is
					// thrown here.
					if (result != null)
					{
						var invocationResult = result.ToString().Deserialize<SubmitCrossborderSlotResponse>();
						// SuccessStatus is turned into its XmlEnum attribute text and parsed as an
						// integer string into SuccessStatusCode. Text that fails to parse becomes
						// Unknown, so any status other than Success throws, including an
						// unreadable one.
						if (SuccessStatusCode.Success != invocationResult.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
							throw new ENarocanjeV3Izjema("OddajCezmejniTermin NAPAKA!", invocationResult.ErrorList.ParseCosV3Errors());
					}
				},
				() => SecurityPrecondition(60));
		}

		/// <summary>
		/// Asks for the appointments that are candidates for automatic closure at the current
		/// institution. The method takes no filter arguments.
		/// </summary>
		public VrniSeznamTerminovZaAvtomatskiZakljucekOdgovor VrniSeznamTerminovZaAvtomatskiZakljucek()
		{
			Log.Info("Entering method...");

			return Execution.ExecuteAndHandleErrors(
				() =>
				{
					var request = new GetAEUCandidatesRequest
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
					};

					return cosServiceAdapterV3.GetAEUCandidates(RequestCreator.Version, request.Serialize());
				},
				(result, odg) =>
				{
					if (result != null)
					{
						var invocationResult = result.ToString().Deserialize<GetAEUCandidatesResponse>();
						if (SuccessStatusCode.Success != invocationResult.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
							throw new ENarocanjeV3Izjema("VrniSeznamTerminovZaAvtomatskiZakljucek NAPAKA!",
								invocationResult.ErrorList.ParseCosV3Errors());

						// A null or empty candidate list leaves SeznamTerminov untouched. Each
						// linked appointment id is wrapped in its own object, so linked ids A and
						// B give two AvtomatskiZakljucekPovezanTermin with TerminId A and B. A
						// missing or empty linked list yields null rather than an empty array.
						if (invocationResult.AEUCandidatesAppointmentsList != null && invocationResult.AEUCandidatesAppointmentsList.Any())
						{
							odg.SeznamTerminov = invocationResult.AEUCandidatesAppointmentsList.Select(
								termin => new AvtomatskiZakljucekTermin
								{
									NapotnicaId = termin.ReferralUniqueIdentifier,
									TerminId = termin.AppointmentUniqueIdentifier,
									TerminDatumPoteka = termin.AppointmentExpirationDate,
									PovezaniTermini = termin.LinkedAppointmentsList != null && termin.LinkedAppointmentsList.Any() ?
										termin.LinkedAppointmentsList.Select(linkedAppointment => new AvtomatskiZakljucekPovezanTermin
										{
											TerminId = linkedAppointment
										}).ToArray()
										: null,
									PacientZzzsId = termin.PatientInsuranceIdentifier,
									PacientId = termin.PatientUniqueIdentifier,
									TerminDatum = termin.DateConfirmed,
									TerminDatumKreiranja = termin.DateCreated,
									Vzs = termin.MedicalProcedureCode,
								}).ToArray();
						}
					}
				},
				() => SecurityPrecondition(60));
		}

		/// <summary>
		/// Looks up appointments that could be reordered, filtered by the service code vzs and the
		/// appointment id terminId. Both values go into the request unchecked, so null is sent as
		/// given.
		/// </summary>
		public VrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor VrniSeznamTerminovKandidatovZaPrenarocanje(string vzs, string terminId)
		{
			Log.Info("Entering method...");

			return Execution.ExecuteAndHandleErrors(
				() =>
				{
					var request = new GetAppointmentsForReorderingRequest
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
						MedicalProcedureCode = vzs,
						AppointmentUniqueIdentifier = terminId,
					};

					return cosServiceAdapterV3.GetAppointmentsForReordering(RequestCreator.Version, request.Serialize());
				},
				(result, odg) =>
				{
					if (result != null)
					{
						var invocationResult = result.ToString().Deserialize<GetAppointmentsForReorderingResponse>();
						if (SuccessStatusCode.Success != invocationResult.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
							throw new ENarocanjeV3Izjema("VrniSeznamTerminovKandidatovZaPrenarocanje NAPAKA!",
								invocationResult.ErrorList.ParseCosV3Errors());

						// A null or empty result leaves SeznamTerminov untouched. The reordering
						// coefficient is converted with Convert.ToDecimal for the reply.
						if (invocationResult.ReorderingAppointments != null && invocationResult.ReorderingAppointments.Any())
						{
							odg.SeznamTerminov = invocationResult.ReorderingAppointments.Select(
								termin => new KandidatZaPrenarocanjeTermin
								{
									TerminId = termin.AppointmentUniqueIdentifier,
									TerminDatumKreiranja = termin.EntryDate,
									TerminDatum = termin.AppointmentDate,
									PacientZzzsId = termin.PatientInsuranceIdentifier,
									KoeficientZaPrenarocanje = Convert.ToDecimal(termin.ReorderingCoefficient),
									NapotnicaId = termin.ReferralUniqueIdentifier
								}).ToArray();
						}
					}
				},
				() => SecurityPrecondition(60));
		}

		/// <summary>
		/// Creates a task tied to a referral and a patient, and returns the new task's identifier
		/// in OpraviloId.
		/// </summary>
		public NovoOpraviloV3Odgovor NovoOpravilo(string napotnicaId, string pacientZzzsId, S42TipOpravila opraviloTip,
			string opraviloOpis, string posiljateljEmail, NullableBoolean zdravnikSpecialist)
		{
			Log.Info("Entering method...");
			// The raw arguments are logged as one object array before any request is built.
			Log.Info(new object[] { napotnicaId, pacientZzzsId, opraviloTip, opraviloOpis, posiljateljEmail, zdravnikSpecialist });

			return Execution.ExecuteAndHandleErrors(
				() =>
				{
					// A request type of NiDoloceno sends default(TaskType). Any other type is
					// resolved through its XML value, or an empty string if it has none, to the
					// TaskType with that XmlEnum attribute. This request has no Specified flag for
					// the type. A null zdravnikSpecialist sends false with IsSpecialistSpecified
					// false.
					var request = new CreateTaskRequest
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
						ReferralUniqueIdentifier = napotnicaId,
						PatientInsuranceIdentifier = pacientZzzsId,
						RequestType = opraviloTip != S42TipOpravila.NiDoloceno ? (opraviloTip.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute<TaskType>() : default(TaskType),
						RequestDescription = opraviloOpis,
						Email = posiljateljEmail,
						IsSpecialist = zdravnikSpecialist?.Vrednost ?? false,
						IsSpecialistSpecified = zdravnikSpecialist != null
					};

					return cosServiceAdapterV3.CreateTask(RequestCreator.Version, request.Serialize());
				},
				(result, odg) =>
				{
					if (result != null)
					{
						var invocationResult = result.ToString().Deserialize<CreateTaskResponse>();
						if (SuccessStatusCode.Success != invocationResult.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
							throw new ENarocanjeV3Izjema("NovoOpravilo NAPAKA!", invocationResult.ErrorList.ParseCosV3Errors());

						// The identifier is set only after the status check passes, and only when
						// a result came back.
						odg.OpraviloId = invocationResult.TaskUniqueIdentifier;
					}
				},
				() => SecurityPrecondition(60));
		}

		/// <summary>
		/// Closes a task by its identifier. The request carries only the API key and the task id,
		/// with no provider indexes.
		/// </summary>
		public Odgovor ZakljuciOpravilo(string opraviloId)
		{
			Log.Info("Entering method...");
			// The task id is logged before the request is built.
			Log.Info(new object[] { opraviloId });

			return Execution.ExecuteAndHandleErrors(
				() =>
				{
					var request = new CloseTaskRequest
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						TaskUniqueIdentifier = opraviloId
					};

					return cosServiceAdapterV3.CloseTask(RequestCreator.Version, request.Serialize());
				},
				(result, odg) =>
				{
					if (result != null)
					{
						var invocationResult = result.ToString().Deserialize<CloseTaskResponse>();
						if (SuccessStatusCode.Success != invocationResult.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
							throw new ENarocanjeV3Izjema("ZakljuciOpravilo NAPAKA!", invocationResult.ErrorList.ParseCosV3Errors());
					}
				},
				() => SecurityPrecondition(60));
		}

		/// <summary>
		/// Lists tasks for the institution. Every argument acts as an optional filter.
		/// </summary>
		public VrniSeznamOpravilV3Odgovor VrniSeznamOpravil(string napotnicaId, S42TipOpravila opraviloTip, S44StatusOpravila opraviloStatus,
			NullableDateTime datumOd, NullableDateTime datumDo, string opraviloId, NullableBoolean zdravnikSpecialist)
		{
			Log.Info("Entering method...");
			// The enum filters are logged through ToString, so NiDoloceno appears by name.
			Log.Info(new object[] { napotnicaId, opraviloTip.ToString(), opraviloStatus.ToString(), datumOd, datumDo, opraviloId, zdravnikSpecialist });

			return Execution.ExecuteAndHandleErrors(
				() =>
				{
					// Each optional filter is paired with a Specified flag. Undetermined enums and
					// null dates or booleans send a default value with the flag false. For
					// example, a null datumOd gives DateFrom default(DateTime) with
					// DateFromSpecified false, while a supplied datumDo sends its value with
					// DateToSpecified true. The string filters napotnicaId and opraviloId have no
					// flag and are sent as given.
					var request = new GetTaskListRequest
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
						ReferralUniqueIdentifier = napotnicaId,
						RequestType = opraviloTip != S42TipOpravila.NiDoloceno ? (opraviloTip.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute<TaskType>() : default(TaskType),
						RequestTypeSpecified = opraviloTip != S42TipOpravila.NiDoloceno,
						TaskStatus = opraviloStatus != S44StatusOpravila.NiDoloceno ? (opraviloStatus.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute<TaskStatusType>() : default(TaskStatusType),
						TaskStatusSpecified = opraviloStatus != S44StatusOpravila.NiDoloceno,
						DateFrom = datumOd?.Vrednost ?? default(DateTime),
						DateFromSpecified = datumOd != null,
						DateTo = datumDo?.Vrednost ?? default(DateTime),
						DateToSpecified = datumDo != null,
						TaskUniqueIdentifier = opraviloId,
						IsSpecialist = zdravnikSpecialist?.Vrednost ?? false,
						IsSpecialistSpecified = zdravnikSpecialist != null,
					};

					return cosServiceAdapterV3.GetTasksList(RequestCreator.Version, request.Serialize());
				},
				(result, odg) =>
				{
					if (result != null)
					{
						var invocationResult = result.ToString().Deserialize<GetTaskListResponse>();
						if (SuccessStatusCode.Success != invocationResult.SuccessStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
							throw new ENarocanjeV3Izjema("VrniSeznamOpravil NAPAKA!", invocationResult.ErrorList.ParseCosV3Errors());

						// A null or empty task list leaves Opravila untouched. Type and status are
						// read back as integer text from their XmlEnum attributes, and values that
						// do not parse become NiDoloceno. A task with no messages gets null for
						// Sporocila rather than an empty array.
						if (invocationResult.TasksList != null && invocationResult.TasksList.Any())
						{
							odg.Opravila = invocationResult.TasksList.Select(
								opravilo => new Opravilo
								{
									Id = opravilo.TaskUniqueIdentifier,
									Datum = opravilo.DateCreated,
									Tip = opravilo.RequestType.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(S42TipOpravila.NiDoloceno),
									Status = opravilo.TaskStatus.GetXmlEnumAttribute().EnumTryParseByIntegerStringValue(S44StatusOpravila.NiDoloceno),
									NapotnicaId = opravilo.ReferralUniqueIdentifier,
									PacientZzzsId = opravilo.PatientInsuranceIdentifier,
									Sporocila = opravilo.MessageList != null && opravilo.MessageList.Any()
										? opravilo.MessageList.Select(message => new OpraviloSporocilo
										{
											PosiljateljBpi = message.SenderBpi,
											Sporocilo = message.Message,
											Datum = message.MessageDate
										}).ToArray()
										: null
								}).ToArray();
						}
					}
				},
				() => SecurityPrecondition(60));
		}
	}
}
