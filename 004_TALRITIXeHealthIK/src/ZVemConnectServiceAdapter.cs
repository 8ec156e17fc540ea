using System;
using System.Diagnostics;
using System.Reflection;
using log4net;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Services;
using TALRITIX.eHealth.IK.Services.REST;

namespace TALRITIX.eHealth.IK
{

  public class ZVemConnectServiceAdapter : BaseServiceAdapter<ZVemConnectService>, IZVemConnectService, ISecurityHeader<SecurityTokenJwt>, IConnectionInitializer, IDisposable
  {
    private readonly Stopwatch stopwatch;
    private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    public ZVemConnectServiceAdapter(IVarnostnaShemaJwt varnostnaShemaJwt)
    {
      var clientKey = Assembly.GetExecutingAssembly().GetName().Version.ToString();
      // ws is a field of the base adapter; the client receives the JWT scheme passed in.
      ws = new ZVemConnectService(varnostnaShemaJwt)
      {
        Url = IKConfig.Konfiguracija.KonfiguracijaZVemConnect.BaseUrlZVemConnect,
        UserAgent = string.Format("IK/{0}", clientKey)
      };
      this.stopwatch = new Stopwatch();

      // IKConfig's event is static, so it keeps this adapter referenced until Dispose
      // unsubscribes.
      IKConfig.OnConfigurationChanged += OnConfigurationChanged;
    }

    public void Dispose()
    {
      IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
    }

    public SecurityTokenJwt SecurityTokenHeader
    {
      // Read from the client on each access, so it always reflects the client's current header.
      get { return ws.SecurityTokenHeader; }
    }

    public string Echo(string ping)
    {
      Log.Info("Calling zVem Connect service operation...");
      // Arguments, request payloads included, are written only at Debug level.
      Log.Debug(new object[] { ping });
      return ws.Echo(ping);
    }

    public string GetMedicationOkzApproved(string patientZzzsId)
    {
      Log.Info("Calling zVem Connect service operation...");
      Log.Debug(new object[] { patientZzzsId });
      return ws.GetMedicationOkzApproved(patientZzzsId);
    }

    public string GetAllPatientContacts(string patientZzzsId, string contactPointType, string contactPointStatus)
    {
      Log.Info("Calling zVem Connect service operation...");
      Log.Debug(new object[] { patientZzzsId, contactPointType, contactPointStatus });
      return ws.GetAllPatientContacts(patientZzzsId, contactPointType, contactPointStatus);
    }

    public string GetActivePatientContacts(string patientZzzsId, string contactPointType)
    {
      Log.Info("Calling zVem Connect service operation...");
      Log.Debug(new object[] { patientZzzsId, contactPointType });
      return ws.GetActivePatientContacts(patientZzzsId, contactPointType);
    }

    public string AddPatientContact(string patientZzzsId, string addPatientContactRequest)
    {
      Log.Info("Calling zVem Connect service operation...");
      Log.Debug(new object[] { patientZzzsId, addPatientContactRequest });
      return ws.AddPatientContact(patientZzzsId, addPatientContactRequest);
    }

    public string UpdatePatientContact(string patientZzzsId, string updatePatientContactRequest)
    {
      Log.Info("Calling zVem Connect service operation...");
      Log.Debug(new object[] { patientZzzsId, updatePatientContactRequest });
      return ws.UpdatePatientContact(patientZzzsId, updatePatientContactRequest);
    }

    public string DeletePatientContact(string patientZzzsId, string deletePatientContactRequest)
    {
      Log.Info("Calling zVem Connect service operation...");
      Log.Debug(new object[] { patientZzzsId, deletePatientContactRequest });
      return ws.DeletePatientContact(patientZzzsId, deletePatientContactRequest);
    }

    private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
    {
      // A null configuration, a missing zVem Connect section or an empty URL leaves the current
      // URL in place; only a non-empty value replaces it.
      if (konfiguracija != null &&
          konfiguracija.KonfiguracijaZVemConnect != null &&
          !string.IsNullOrEmpty(konfiguracija.KonfiguracijaZVemConnect.BaseUrlZVemConnect))
      {
        this.ws.Url = konfiguracija.KonfiguracijaZVemConnect.BaseUrlZVemConnect;
      }
    }
  }

}
