/*
 * Runs a remote service call inside one shared error handler and turns its result or its failure
 * into an Odgovor response that carries a status and a list of Sporocilo messages. The generic
 * ExecuteAndHandleErrors creates the response and then runs an optional precondition, the call and
 * a completion callback, in that order. It then adds any warnings carried by a CDAWrapper result.
 * Each known exception family has its own mapping to status, text and code, and is logged
 * afterwards. The dynamic overload takes the response type from its caller's return type and calls
 * the generic form through reflection. Helpers turn SOAP fault codes and fault XML into messages,
 * and IsAuthorizedClient checks the public key of the calling assembly.
 */
using log4net;
using TALRITIX.eHealth.IK.Model.Enum;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;
using System.Xml;
using Izjeme = TALRITIX.eHealth.IK.Model.Izjeme;

namespace TALRITIX.eHealth.IK.Helpers
{
	/// <summary>
	/// Consolidate try-catch blocks arownd WCF / SOAP webservice calls.
	/// </summary>
	internal class Execution
	{
		private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		public static readonly Stopwatch ConnectionStopwatch = new Stopwatch();

		/// <summary>
		/// Uppercase hex without separators, compared in IsAuthorizedClient against the start of
		/// the caller's public key written in the same form.
		/// </summary>
		private static readonly string IKReceptiTestPublicKeyToken =
			"002400000480000094000000060200000024000052534131000400000100010009aa3960fe3ca96bb6bc9c8470733fb079c3ae410cb55ad39807d14c91a423c9b6876c0e56fd92fc4a39b712a486c1f823005f9244cc1d94b0ccd28be72f52fe586063cd49d459f33b189ea7de63957509e215550722b2e092eb76f6350675e592c688ff1bfd422a88dff4126746288178b204af774d49829f0a29f29976af9b";

		/// <summary>
		/// Returns the response in every case it reaches the return; failures from preCondition,
		/// akcija, onComplete or warning merging are turned into Status and SeznamSporocil and
		/// logged, never rethrown.
		/// </summary>
		internal static TOdgovor ExecuteAndHandleErrors<TOdgovor>(Func<object> akcija, Action<object, TOdgovor> onComplete, Action preCondition = null) where TOdgovor : Model.Odgovor
		{
			// Created before the try block, so a type without a usable parameterless constructor
			// throws straight to the caller instead of being turned into a response.
			TOdgovor odgovor = Activator.CreateInstance(typeof(TOdgovor)) as TOdgovor;

			try
			{
				if (odgovor == null)
				{
					throw new ArgumentException($"Napačen tip izhodnega parametra (odgovor) za izvedbo operacije.");
				}

				if (preCondition != null)
				{
					preCondition();
				}
				// Runs only after preCondition returns; an exception from preCondition skips the
				// call entirely and lands in the catch blocks below.
				var actionResult = akcija();

				// Byte array results are left out of the debug log; any other non-null result is
				// logged as it is.
				if (actionResult != null && actionResult.GetType() != typeof(byte[]))
				{
					Log.Debug(actionResult);
				}

				// Set before onComplete so the callback sees OK and may lower it;
				// AddErrorsAndWarnings runs last and can then replace OK with Opozorilo or Napaka.
				odgovor.Status = S11StatusOperacije.OK;
				onComplete(actionResult, odgovor);

				AddErrorsAndWarnings(actionResult, odgovor);
			}
			#region Handling exceptions
			catch (Izjeme.KomunikacijskaIzjema komunikacijskaIzjema)
			{
				odgovor.Status = S11StatusOperacije.Napaka;
				odgovor.SeznamSporocil = new[]
				{
					new Model.Sporocilo
					{
						Status = Model.Enum.S11StatusOperacije.Napaka,
						Opis = komunikacijskaIzjema.Message?.Trim(),
						Id = komunikacijskaIzjema.EntityId
					}
				};

				komunikacijskaIzjema.LogExceptionDetails(Log);
			}
			catch (Izjeme.ENarocanjeIzjema eNarocanjeIzjema)
			{
				// IsWarning alone chooses between Opozorilo and Napaka; the message copies that
				// status along with the exception's code and entity id.
				odgovor.Status = eNarocanjeIzjema.IsWarning ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka;
				odgovor.SeznamSporocil = new[]
				{
					new Model.Sporocilo
					{
						Status = odgovor.Status,
						Opis = eNarocanjeIzjema.Message?.Trim(),
						Id = eNarocanjeIzjema.EntityId,
                        Sifra = eNarocanjeIzjema.Code
                    }
				};

				eNarocanjeIzjema.LogExceptionDetails(Log);
			}
			catch (Izjeme.ENarocanjeV3Izjema eNarocanjeIzjema)
			{
				odgovor.Status = eNarocanjeIzjema.IsWarning ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka;

				// When the service returned a list of errors, each entry becomes its own message
				// sharing the overall status; otherwise one message is built from the exception
				// text with no id or code.
				if (eNarocanjeIzjema.Errors != null && eNarocanjeIzjema.Errors.Length > 0)
				{
					odgovor.SeznamSporocil = eNarocanjeIzjema.Errors.Select(e =>
						new Model.Sporocilo
						{
							Status = odgovor.Status,
							Opis = e.Desc,
							Id = e.IdTermina,
							Sifra = e.Code?.ToString(),
						}).ToArray();
				}
				else
				{
					odgovor.SeznamSporocil = new[]
					{
					new Model.Sporocilo
					{
						Status = odgovor.Status,
						Opis = eNarocanjeIzjema.Message?.Trim(),
						Id = null,
						Sifra = null
					}
				};
				}

				eNarocanjeIzjema.LogExceptionDetails(Log);
			}
			catch (Izjeme.InterakcijskaIzjema interakcijskaIzjema)
			{
				// The Opozorilo flag sets both the response and message status, and is also passed
				// to the logger.
				odgovor.Status = interakcijskaIzjema.Opozorilo ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka;
				odgovor.SeznamSporocil = new[]
				{
					new Model.Sporocilo
					{
						Status = interakcijskaIzjema.Opozorilo ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka,
						Opis = interakcijskaIzjema.Message?.Trim(),
						Id = interakcijskaIzjema.EntityId,
						Sifra = interakcijskaIzjema.Code
					}
				};

				interakcijskaIzjema.LogExceptionDetails(Log, interakcijskaIzjema.Opozorilo);
			}
			catch (Izjeme.EReceptiIzjema eReceptiIzjema)
			{
				// Uses the same test as AddErrorsAndWarnings, so when this branch is taken that
				// method always sets the status and appends the W and E entries after any messages
				// already present.
				if (eReceptiIzjema.Warnings != null && eReceptiIzjema.Warnings.Any(w => w.faulttype == WarningTypeFaulttype.W || w.faulttype == WarningTypeFaulttype.E))
				{
					// Opozorila vrnemo kot sporočila
					AddErrorsAndWarnings(eReceptiIzjema.Warnings, odgovor);
				}
				else
				{
					odgovor.Status = eReceptiIzjema.IsWarning ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka;
					odgovor.SeznamSporocil = new[]
					{
					new Model.Sporocilo
					{
						Status = odgovor.Status,
						Opis = eReceptiIzjema.Message?.Trim(),
						Id = eReceptiIzjema.EntityId,
						Sifra = eReceptiIzjema.Code
					}
				};
				}

				eReceptiIzjema.LogExceptionDetails(Log);
			}
			catch (Izjeme.VlogaIzjema vlaogaIzjema)
			{
				// The code "SignatureCanceled" is reported as a warning; every other code counts
				// as an error.
				odgovor.Status = vlaogaIzjema.Code == "SignatureCanceled" ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka;
				odgovor.SeznamSporocil = new[]
				{
					new Model.Sporocilo
					{
						Status = odgovor.Status,
						Opis = vlaogaIzjema.Message?.Trim(),
						Id = vlaogaIzjema.EntityId,
						Sifra = vlaogaIzjema.Code
					}
				};

				vlaogaIzjema.LogExceptionDetails(Log);
			}
			catch (Izjeme.SincpIzjema sincpIzjema)
			{
				#region     Don't remove this region!

				// SincpIzjema ima vedno StatusCode, ta pa je lahko SincpInternal, ki pomeni internalno napako v delovanju SiNCP storitve
				// V tem primeru je v polju Message pogosto kaj zmedenega, npr. It was not possible to find any factories for type System.IO.Stream.
				// Zato za tisto napako sporoču rajši enostavno napako. 
				var UnknownSiNCPErrorPrefix = "Neznana napaka iz spletne storitve SiNCP";
				// Example: StatusCode "X1" and Message " bad " give "Napaka iz spletne storitve
				// SiNCP: (X1) bad"; a blank message with StatusCode "SincpInternal" keeps the
				// unknown-error text ending in a period.
				var SiNCPErrorPrefix = "Napaka iz spletne storitve SiNCP";
				var combinedDesc = $"{UnknownSiNCPErrorPrefix}.";

				// Če je v Sincp izjemi nek message, ki NI in/al pa statusCode ki NI SincpInternal,. sestavi tudi to v sporočilo
				if (!string.IsNullOrWhiteSpace(sincpIzjema.Message))
				{
					if (!string.IsNullOrWhiteSpace(sincpIzjema.StatusCode) && sincpIzjema.StatusCode != "SincpInternal")
					{
						combinedDesc = $"{SiNCPErrorPrefix}: ({sincpIzjema.StatusCode.Trim()}) {sincpIzjema.Message.Trim()}";
					}
					else
					{
						combinedDesc = $"{SiNCPErrorPrefix}: {sincpIzjema.Message.Trim()}";
					}
				}
				else if (!string.IsNullOrWhiteSpace(sincpIzjema.StatusCode) && sincpIzjema.StatusCode != "SincpInternal")
				{
					combinedDesc = $"{SiNCPErrorPrefix}: {sincpIzjema.StatusCode.Trim()}";
				}

				#endregion

				odgovor.Status = S11StatusOperacije.Napaka;

				odgovor.SeznamSporocil = new[]
				{
					new Model.Sporocilo
					{
						// No Id is set here, and Sifra stays null when the status code is blank or
						// "SincpInternal", matching the cases where the code is left out of the
						// text.
						Status = odgovor.Status,
						Opis = combinedDesc,
						Sifra = !string.IsNullOrWhiteSpace(sincpIzjema.StatusCode) && sincpIzjema.StatusCode != "SincpInternal" ? sincpIzjema.StatusCode : null
					}
				};

				sincpIzjema.LogExceptionDetails(Log);
			}
			catch (Izjeme.SloadoIzjema sloadoIzjema)
			{
				#region     Don't remove this region!

				// SloadoIzjema ima vedno StatusCode, ta pa je lahko SloadoInternal, ki pomeni internalno napako v delovanju Sloado storitve
				// V tem primeru je v polju Message pogosto kaj zmedenega, npr. It was not possible to find any factories for type System.IO.Stream.
				// Zato za tisto napako sporoču rajši enostavno napako. 
				var UnknownSloadoErrorPrefix = "Neznana napaka iz spletne storitve SLOADO";
				var SloadoErrorPrefix = "Napaka iz spletne storitve SLOADO";
				var combinedDesc = $"{UnknownSloadoErrorPrefix}.";

				// Če je v Sloado izjemi nek message, ki NI in/al pa statusCode ki NI SloadoInternal,. sestavi tudi to v sporočilo
				if (!string.IsNullOrWhiteSpace(sloadoIzjema.Message))
				{
					if (!string.IsNullOrWhiteSpace(sloadoIzjema.StatusCode) && sloadoIzjema.StatusCode != "SloadoInternal")
					{
						combinedDesc = $"{SloadoErrorPrefix}: ({sloadoIzjema.StatusCode.Trim()}) {sloadoIzjema.Message.Trim()}";
					}
					else
					{
						combinedDesc = $"{SloadoErrorPrefix}: {sloadoIzjema.Message.Trim()}";
					}
				}
				else if (!string.IsNullOrWhiteSpace(sloadoIzjema.StatusCode) && sloadoIzjema.StatusCode != "SloadoInternal")
				{
					combinedDesc = $"{SloadoErrorPrefix}: {sloadoIzjema.StatusCode.Trim()}";
				}

				#endregion

				odgovor.Status = S11StatusOperacije.Napaka;

				odgovor.SeznamSporocil = new[]
				{
					new Model.Sporocilo
					{
						Status = odgovor.Status,
						Opis = combinedDesc,
						Sifra = !string.IsNullOrWhiteSpace(sloadoIzjema.StatusCode) && sloadoIzjema.StatusCode != "SloadoInternal" ? sloadoIzjema.StatusCode : null,
						SeznamPodrobnostiNapake = !string.IsNullOrWhiteSpace(sloadoIzjema.Detail) ? sloadoIzjema.GetExceptionDetailsList().ToArray() : null
					}
				};

				sloadoIzjema.LogExceptionDetails(Log);
			}
			catch (Izjeme.ZVemConnectIzjema zvemConnectIzjema)
				{
					// The overall status follows IsWarning, but in the loop below each message
					// takes its own status from the entry's Type, so the two can differ.
					odgovor.Status = zvemConnectIzjema.IsWarning ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka;

					if (zvemConnectIzjema.Errors != null && zvemConnectIzjema.Errors.Length > 0)
					{
					// Entries whose Type equals TYPE_ERROR become Napaka; every other Type becomes
					// Opozorilo.
					odgovor.SeznamSporocil = zvemConnectIzjema.Errors.Select(e =>
						new Model.Sporocilo
						{
							Status = e.Type == Izjeme.ZVemConnectIzjema.TYPE_ERROR ? S11StatusOperacije.Napaka : S11StatusOperacije.Opozorilo,
							Opis = e.Message?.Trim(),
							Id = null,
							Sifra = e.Code
						}).ToArray();
				}
					else
					{
						// Without an error list, the exception's ErrorCode, not a per-entry code,
						// becomes the message code.
						odgovor.SeznamSporocil = new[]
						{
					new Model.Sporocilo
					{
						Status = odgovor.Status,
						Opis = zvemConnectIzjema.Message?.Trim(),
						Id = null,
						Sifra = zvemConnectIzjema.ErrorCode
					}
				};
					}

					zvemConnectIzjema.LogExceptionDetails(Log);
				}
				catch (Izjeme.SplosnaIzjema splosnaIzjema)
				{
				odgovor.Status = splosnaIzjema.Code == "SignatureCanceled" ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka;

				odgovor.SeznamSporocil = new[]
				{
					new Model.Sporocilo
					{
						Status = odgovor.Status,
						Opis = splosnaIzjema.Message?.Trim(),
						Id = splosnaIzjema.EntityId,
						Sifra = splosnaIzjema.Code
					}
				};

				splosnaIzjema.LogExceptionDetails(Log);
				}
				catch (SoapException sex)
				{
					if (odgovor != null)
					{
						// ExtractSoapFault returns null when the fault detail cannot be read, and
						// that case falls through to the generic server error branch, the same as
						// an empty list.
						var warnings = ExtractSoapFault(sex.Detail);
						if (warnings != null && warnings.Count > 0)
						{
							// One E entry makes the whole response an error; a list with no E
							// entries, whatever their type, gives Opozorilo.
							odgovor.Status = warnings.Any(w => w.faulttype == WarningTypeFaulttype.E)
								? S11StatusOperacije.Napaka
								: S11StatusOperacije.Opozorilo;
							odgovor.SeznamSporocil = warnings.Select(w =>
								new Model.Sporocilo
								{
									Status = w.faulttype == WarningTypeFaulttype.E
										? S11StatusOperacije.Napaka
										: S11StatusOperacije.Opozorilo,
									Opis = w.faultstring?.Trim(),
									Sifra = MapServerFaultCode(w.faultcode),
									Id = w.medicineid != null
										? w.medicineid.ToString()
										: null
								}).ToArray();
						}
						else
						{
							odgovor.Status = S11StatusOperacije.Napaka;
							var exceptionStatus = GetCOSExceptionCode(sex);
							var exceptionCode = Execution.ConvertCOSExceptionCodeToIKCode(exceptionStatus);
							// Example: Message "0 - fail" and no detail text give "Napaka v
							// zalednem sistemu (0 - fail)"; with code "0" the final text becomes
							// "Napaka v zalednem sistemu (0 - fail) - Neznana napaka na strežniku.
							// Preverite dnevnik napak." and Sifra becomes "COS_GeneralError".
							var serverErrorDetails =
								$"Napaka v zalednem sistemu{(!string.IsNullOrWhiteSpace(sex.Message) ? (" (" + sex.Message + ")") : "")}{(!string.IsNullOrWhiteSpace(sex.Detail?.InnerText) ? (" (" + sex.Detail.InnerText?.Trim() + ")") : "")}";

							var exceptionMessage = Execution.GetCOSExceptionMessage(sex)?.Trim();
							string exceptionDetail = string.Empty;

							exceptionDetail = $"{serverErrorDetails}" +
											  $"{(!string.IsNullOrWhiteSpace(exceptionMessage) ? " - " + exceptionMessage : "")}." +
											  $" Preverite dnevnik napak.";

							odgovor.SeznamSporocil = new[]
							{
						new Model.Sporocilo
						{
							Status = S11StatusOperacije.Napaka,
							Sifra = exceptionCode,
							Opis = exceptionDetail?.Trim(),
							SeznamPodrobnostiNapake = sex.GetExceptionDetailsList().ToArray()
						}
					};
						}
					}

					sex.LogExceptionDetails(Log);
				}
				catch (Exception ex)
				{
					// The message wraps the exception text in an internal-error sentence and
					// attaches the exception detail list for the caller.
					if (odgovor != null)
					{
						odgovor.Status = S11StatusOperacije.Napaka;
						odgovor.SeznamSporocil = new[]
						{
					new Model.Sporocilo
					{
						Status = S11StatusOperacije.Napaka,
						Opis = $"Notranja napaka IK ({ex.Message?.Trim()}). Preverite dnevnik napak.",
						SeznamPodrobnostiNapake = ex.GetExceptionDetailsList().ToArray()
					}
				};
					}

				ex.LogExceptionDetails(Log);
				}
			#endregion

			return odgovor;
		}

		/// <summary>
		/// Form for callers that give no type argument and leave the types of the lambda parameters
		/// to the compiler: the response is the calling method's return type (Odgovor when that is
		/// not a response type), and processor sees it as dynamic. finishingAction takes the place
		/// of preCondition, as in every typed call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static dynamic ExecuteAndHandleErrors(Func<object> executor, Action<object, dynamic> processor, Action finishingAction = null)
		{
			// Frame 1 is the method that called this overload, and NoInlining keeps this frame on
			// the stack so that offset stays right. A constructor or other non-MethodInfo caller
			// gives null, and a return type that is not an Odgovor subtype also falls back to
			// Odgovor.
			var tipOdgovora = (new StackFrame(1, false).GetMethod() as MethodInfo)?.ReturnType;
			if (tipOdgovora == null || !typeof(Model.Odgovor).IsAssignableFrom(tipOdgovora))
			{
				tipOdgovora = typeof(Model.Odgovor);
			}

			// The helper is private and static, hence the binding flags and the null target;
			// MakeGenericMethod closes it over the type found above.
			return typeof(Execution).GetMethod(nameof(ExecuteAndHandleErrorsDynamic), BindingFlags.NonPublic | BindingFlags.Static)
				.MakeGenericMethod(tipOdgovora)
				.Invoke(null, new object[] { executor, processor, finishingAction });
		}

		/// <summary>
		/// Wraps the untyped processor in a typed callback so the generic handler can be reused
		/// unchanged; the response reaches processor as dynamic.
		/// </summary>
		private static TOdgovor ExecuteAndHandleErrorsDynamic<TOdgovor>(Func<object> executor, Action<object, dynamic> processor, Action finishingAction) where TOdgovor : Model.Odgovor
		{
			return ExecuteAndHandleErrors<TOdgovor>(executor, (result, odgovor) => processor(result, odgovor), finishingAction);
		}

		/// <summary>
		/// Gives Slovenian text only for the codes listed; null, unparsed or unlisted codes such as
		/// "3004" yield an empty string, even where ConvertCOSExceptionCodeToIKCode has a name for
		/// them.
		/// </summary>
		internal static string GetCOSExceptionMessage(SoapException ex)
		{
			var code = GetCOSExceptionCode(ex);
			if (code != null)
			{
				switch (code)
				{
					case "0":
						return "Neznana napaka na strežniku";
					case "1":
						return "Komunikacijska napaka na strežniku.";
					case "1001":
						return "XML zahteva na strežnik ni pravilno oblikovana.";
					case "1002":
						return "Storitev na strežniku ni na voljo.";
					case "2":
						return "Napaka pri validaciji podatkov.";
					case "2001":
						return "Zahtevano polje je prazno.";
					case "2002":
						return "Oblika vhodnega podatka je napačna.";
					case "3":
						return "Napaka, povezana z omejitvijo izbrane zdravstvene storitve.";
					case "3001":
						return "Zdravstvena storitev se izvaja samo na pacientih določenega spola.";
					case "3002":
						return "Zdravstvena storitev se izvaja samo za določene diagnoze.";
					case "3003":
						return "Pacient je premlad ali prestar za izbrano zdravstveno storitev.";
				}
			}
			return string.Empty;
		}

		internal static string GetCOSExceptionCode(SoapException ex)
		{
			// Example: "2001 - Zahtevano polje" splits into "2001 " and " Zahtevano polje", giving
			// "2001". Only the first segment is used, so extra dashes later in the text do not
			// matter.
			var splitMessage = ex?.Message?.Trim().Split(new[] { '-' });
			// A message with no dash yields one segment and so returns null, which callers treat
			// as having no code.
			if (splitMessage != null && splitMessage.Length > 1)
			{
				return splitMessage[0].TrimEnd(' ');
			}

			return null;
		}

    /// <summary>
    /// Turns a COS code into a symbolic IK code; null or empty gives null, and an unknown code such
    /// as "9999" is returned unchanged.
    /// </summary>
    internal static string ConvertCOSExceptionCodeToIKCode(string cosCode)
    {
      if (string.IsNullOrEmpty(cosCode))
        return null;

      switch (cosCode)
      {
        case "0":
          return "COS_GeneralError";
        case "0008":
          return "COS_PermissionError";
        case "1":
          return "COS_CommunicationError";
        case "1001":
          return "COS_XMLSchemaError";
        case "1002":
          return "COS_CommunicationServiceNotAvailable";
        case "1003":
          return "COS_IHCommunicationServiceNotAvailable";
        case "2":
          return "COS_DataValidationError";
        case "2001":
          return "COS_RequiredFieldEmpty";
        case "2002":
          return "COS_DataFormatError";
        case "3":
          return "COS_MedicalDataValidationError";
        case "3001":
          return "COS_GenderRestriction";
        case "3002":
          return "COS_DiagnosisRestriction";
        case "3003":
          return "COS_AgeRestriction";
				case "3004":
					return "COS_EOrderingNotAllowed";
				case "3005":
					return "COS_EOrderingUrgencyCodeNotAllowed";
				case "3006":
					return "COS_MedicalProcedureNotActive";
				case "3007":
					return "COS_InvalidReferralStatus";
				case "3008":
					return "COS_InvalidAppointmentStatus";
				case "3009":
					return "COS_InvalidAppointmentMedicalFacility";
				case "3010":
					return "COS_EOrderingAfterFirstRealisationNotAllowed";
				default:
          return cosCode;
      }
    }

    /// <summary>
    /// Only two server codes are renamed; any other value, null included, is returned as it is.
    /// </summary>
    internal static string MapServerFaultCode(string faultCode)
		{
			switch(faultCode)
			{
				case "DATA_27":
					return "DocumentAlreadyRevoked";
				case "DATA_22":
					return "RevokeNotAllowed";
			}
			return faultCode;
		}

		/// <summary>
		/// Only a CDAWrapper result carries warnings; any other result type leaves the response
		/// unchanged.
		/// </summary>
		private static void AddErrorsAndWarnings(object actionResult, Model.Odgovor odgovor)
		{
			if (actionResult is CDAWrapper)
			{
				AddErrorsAndWarnings((actionResult as CDAWrapper).warning, odgovor);
			}
		}

		private static void AddErrorsAndWarnings(WarningType[] warnings, Model.Odgovor odgovor)
		{
			// Entries of types other than W and E are ignored, and a list holding only such
			// entries changes nothing.
			if (warnings != null && warnings.Any(w => w.faulttype == WarningTypeFaulttype.W || w.faulttype == WarningTypeFaulttype.E))
			{
				// Example: entries [W, E] set Napaka and append the E message before the W
				// message, both after the messages already in the response.
				odgovor.Status = warnings.Any(warning => warning.faulttype == WarningTypeFaulttype.E) ? S11StatusOperacije.Napaka : S11StatusOperacije.Opozorilo;
				var elements = odgovor.SeznamSporocil.ToList();
				foreach (var warning in warnings.Where(warning => warning.faulttype == WarningTypeFaulttype.E))
				{
					elements.Add(new Model.Sporocilo
					{
						Id = warning.medicineid != null ? warning.medicineid.ToString() : null,
						Opis = warning.faultstring?.Trim(),
						Sifra = warning.faultcode,
						Status = S11StatusOperacije.Napaka
					});
				}

				foreach (var warning in warnings.Where(warning => warning.faulttype == WarningTypeFaulttype.W))
				{
					elements.Add(new Model.Sporocilo
					{
						Id = warning.medicineid != null ? warning.medicineid.ToString() : null,
						Opis = warning.faultstring?.Trim(),
						Sifra = warning.faultcode,
						Status = S11StatusOperacije.Opozorilo
					});
				}

				odgovor.SeznamSporocil = elements.ToArray();
			}
		}

		#region Support methods
		internal static List<WarningType> ExtractSoapFault(XmlNode faultDetailNode)
		{
			var warnings = new List<WarningType>();
			try
			{
				// The prefix must be bound in a namespace manager built on the owning document's
				// name table, or the prefixed XPath queries below cannot resolve.
				XmlNamespaceManager ns = new XmlNamespaceManager(faultDetailNode.OwnerDocument.NameTable);
				ns.AddNamespace("f", "http://www.mz.gov.si/eprescription");

				// The path starts with "/" and so is evaluated from the root of the owning
				// document, not relative to the node passed in.
				XmlNodeList warningNodeList = faultDetailNode.SelectNodes("/f:fault/f:Warning", ns);
				if (warningNodeList != null)
				{
					foreach (var o in warningNodeList)
					{
						XmlNode n = o as XmlNode;
						if (n != null)
						{
							// faultcode and faulttype must both be present; a missing node or an
							// unknown faulttype name throws here and the whole call returns null,
							// dropping any entries already parsed.
							string faultcode = n.SelectSingleNode("f:faultcode", ns).InnerText;
							WarningTypeFaulttype faulttype = (WarningTypeFaulttype)Enum.Parse(typeof(WarningTypeFaulttype), n.SelectSingleNode("f:faulttype", ns).InnerText);
							// faultstring and medicineid are optional and stay null when their
							// nodes are absent.
							string faultstring = n.SelectSingleNode("f:faultstring", ns)?.InnerText;
							string medicineid = n.SelectSingleNode("f:medicineid", ns)?.InnerText;
							warnings.Add(new WarningType() { faultcode = faultcode, faultstring = faultstring, faulttype = faulttype, medicineid = medicineid });
						}
					}
				}
				return warnings;
			}
			catch (Exception)
			{
				// Any failure, including a null detail node, is reported as null rather than as an
				// empty list.
				return null;
			}
		}

    internal static bool IsAuthorizedClient()
    {
      // Returns the assembly of the method that called IsAuthorizedClient, not the assembly of
      // this class.
      Assembly callingAssembly = Assembly.GetCallingAssembly();

      if (callingAssembly == null || callingAssembly.GetName() == null)
      {
        Log.Warn("No caller assembly / assembly name.");
        return false;
      }

      // An assembly without a strong name has no public key, so it is rejected before any
      // comparison is made.
      byte[] publicKey = callingAssembly.GetName().GetPublicKey();
      if (publicKey == null || publicKey.Length == 0)
      {
        Log.Warn("Caller is not a strong-named assembly.");
        return false;
      }

      // The key is turned into uppercase hex without dashes so it has the same form as the stored
      // constant; the prefix test then ignores case.
      string publicKeyHex = BitConverter.ToString(publicKey).Replace("-", "").ToUpper();
      if (publicKeyHex.StartsWith(IKReceptiTestPublicKeyToken, StringComparison.OrdinalIgnoreCase))
      {
        Log.Debug("Caller is authorized (matches strong name).");
        return true;
      }
      else
      {
        // The full caller key is written to the debug log, so a rejected key can be compared with
        // the stored value.
        Log.Debug("Caller is not authorized. Public Key: " + publicKeyHex);
        return false;
      }
    }

    #endregion
  }
}
