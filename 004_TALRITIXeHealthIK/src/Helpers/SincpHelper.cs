/*
 * Validates and deserializes responses from the SiNCP service, turning error payloads into
 * SincpIzjema exceptions. Each Parse method first calls CheckSincpServiceResponse, which rejects
 * blank text and, when the text is a JSON object, reads it as a generic response and throws if it
 * has an error shape. Only after that check is the text deserialized into the requested type. The
 * submit checks accept two status URNs as given and send any other text through the same check
 * before throwing. Shared constant strings for statuses, codes and document identifiers are also
 * kept here.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TALRITIX.eHealth.IK.Model.External.Messages.SiNCP;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.SincpHelper;

namespace TALRITIX.eHealth.IK.Helpers {
  internal class SincpHelper {
    private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// These status URNs are matched ordinally by the submit checks, so the response must equal
    /// them exactly, including case and with no surrounding whitespace.
    /// </summary>
    internal static readonly string SUCCESS = "urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Success";
    internal static readonly string PARTIAL_SUCCESS = "urn:ihe:iti:2007:ResponseStatusType:PartialSuccess";
    internal static readonly string FAILURE = "urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Failure";

    internal static readonly string SUBSTITUTION_GENERIC = "G";
    internal static readonly string SUBSTITUTION_NONE = "N";
    internal static readonly string GENDER_UNKNOWN = "UNKNOWN";
    internal static readonly string EDISPENSATION = "EDISPENSATION";
    internal static readonly string EDISPENSATION_DISCARD = "EDISPENSATION_DISCARD";

    internal static readonly string slSI = "sl-SI";
    internal static readonly string slSiHomeCommunityId = "urn:oid:2.16.17.710.822.1000.990.1";
    internal static readonly string slSiRepositoryId = "2.16.840.1.113883.3.711.2.1.4.6.921233";
    internal static readonly string slSiDispensationDocumentOid = "2.16.840.1.113883.3.711.3.3";
    internal static readonly string DispensationDocumentTemplateIdRoot = "1.3.6.1.4.1.12559.11.10.1.3.1.1.2";
    internal static readonly string DispensationDocumentCodeCodeLoinc = "60593-1";
    internal static readonly string DispensationDocumentCodeDisplayName = "eDispensation";
    internal static readonly string DispensationDiscardDocumentTemplateIdRoot = "1.3.6.1.4.1.12559.11.10.1.3.1.1.2-DISCARD";
    internal static readonly string DispensationDiscardDocumentCodeCodeLoinc = "DISCARD-60593-1";
    internal static readonly string DispensationDiscardDocumentCodeDisplayName = "eDispensation Discard";
    internal static readonly string eDispensation_Discard = "eDispensation Discard";

    /// <summary>
    /// Null, empty and whitespace-only text are rejected before any parsing, and every check in the
    /// class starts with this test.
    /// </summary>
    public static void CheckResponse(string response) {
      if (string.IsNullOrWhiteSpace(response)) {
        throw new SincpIzjema("Spletna storitev SiNCP ni vrnila zahtevane podatke.", "SincpInternal");
      }
    }

    public static void CheckSincpServiceResponse(string response) {
      CheckResponse(response);

      // Check JSON (Error)
      JToken json = null;
      // A parse failure is only logged, so text that is not JSON passes this method without
      // throwing.
      try {
        json = JToken.Parse(response);
      } catch (Exception e) {
        Log.Warn("Error converting SiNCP response (" + response + ") to JSON", e);
      }
      // Only objects are inspected for an error shape; arrays and scalar values skip the error
      // checks entirely.
      if (json != null && json.Type == JTokenType.Object) {
        // The lambda lets both catch clauses raise the same exception.
        Action throwException = () => throw new SincpIzjema("Napaka pri branju odgovora iz spletne storitve SiNCP.", "SincpInternal");
        SincpResponseGeneric sincpResponse = null;
        try {
          sincpResponse = JsonConvert.DeserializeObject<SincpResponseGeneric>(response);
        } catch (JsonReaderException) {
          throwException();
        } catch (JsonSerializationException) {
          throwException();
        }
        if (sincpResponse == null) {
          throw new SincpIzjema("Napaka pri preverjanju odgovora iz spletne storitve SiNCP.", "SincpInternal");
        } else if (!string.IsNullOrWhiteSpace(sincpResponse.message) && !string.IsNullOrWhiteSpace(sincpResponse.timestamp)) {
          throw new SincpIzjema(sincpResponse.message, null, sincpResponse.detail);
        } else if (!string.IsNullOrWhiteSpace(sincpResponse.error)) {
          throw new SincpIzjema(sincpResponse.error, sincpResponse.status, sincpResponse.detail);
        }
      }
    }

    public static SincpResponseHello ParseSincpServiceResponseHello(string response) {
      CheckSincpServiceResponse(response);
      return JsonConvert.DeserializeObject<SincpResponseHello>(response);
    }

    public static SincpResponseSearchMaskPatient ParseSincpServiceResponseSearchMaskPatient(string response) {
      CheckSincpServiceResponse(response);
      return JsonConvert.DeserializeObject<SincpResponseSearchMaskPatient>(response);
    }

      /// <summary>
      /// The expected reply is a JSON array, which the check passes without reading it as an error
      /// object.
      /// </summary>
      public static List<SincpResponsePatientSearch> ParseSincpServiceResponsePatientSearch(string response) {
        CheckSincpServiceResponse(response);
        return JsonConvert.DeserializeObject<List<SincpResponsePatientSearch>>(response);
      }

      public static List<SincpResponseEPrescriptionsSearch> ParseSincpServiceResponseEPrescriptionsSearch(string response) {
      CheckSincpServiceResponse(response);
      return JsonConvert.DeserializeObject<List<SincpResponseEPrescriptionsSearch>>(response);
    }

    public static SincpResponseEPrescriptionDocument ParseSincpServiceResponseEPrescriptionDocument(string response) {
      CheckSincpServiceResponse(response);
      return JsonConvert.DeserializeObject<SincpResponseEPrescriptionDocument>(response);
    }

    /// <summary>
    /// An exact status URN returns at once. Any other text first goes through the general check,
    /// which throws the service's own error for a JSON error object; otherwise the raw response
    /// becomes the exception message.
    /// </summary>
    public static void CheckSincpServiceResponseSubmitEDispensation(string response) {
      if (PARTIAL_SUCCESS.Equals(response, StringComparison.Ordinal)
          || SUCCESS.Equals(response, StringComparison.Ordinal)) {
        return;
      } else {
        CheckSincpServiceResponse(response);
        throw new SincpIzjema(response);
      }
    }

    /// <summary>
    /// This follows the same acceptance rule as the eDispensation submission check above.
    /// </summary>
    public static void CheckSincpServiceResponseSubmitEDispensationDiscard(string response) {
      if (PARTIAL_SUCCESS.Equals(response, StringComparison.Ordinal)
          || SUCCESS.Equals(response, StringComparison.Ordinal)) {
        return;
      } else {
        CheckSincpServiceResponse(response);
        throw new SincpIzjema(response);
      }
    }
  }
}
