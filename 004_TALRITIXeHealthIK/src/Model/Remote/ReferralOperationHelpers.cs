using System;

namespace TALRITIX.eHealth.IK.Model.Remote
{
    // Results OperationsENAR hands from the COS call to its response handler.

    /// <summary>
    /// Rezultat klica COS (createReferral): odgovor storitve in vrnjena napotnica.
    /// </summary>
    [Serializable]
    public class createReferralOperationHelper
    {
        public string referralResult { get; set; }
        public string referralXML { get; set; }
    }

    /// <summary>
    /// Rezultat klica COS (updateReferral): odgovor storitve in vrnjena napotnica.
    /// </summary>
    [Serializable]
    public class updateReferralOperationHelper
    {
        public string referralResult { get; set; }
        public string referralXML { get; set; }
    }

    /// <summary>
    /// Rezultat klica COS (updateReferralWithSign): odgovor storitve in vrnjena napotnica.
    /// </summary>
    [Serializable]
    public class updateReferralWithSignOperationHelper
    {
        public string referralResult { get; set; }
        public string referralXML { get; set; }
    }

    /// <summary>
    /// Rezultat klica COS (cancelReferralWithSign): odgovor storitve in vrnjena napotnica.
    /// </summary>
    [Serializable]
    public class cancelReferralWithSignOperationHelper
    {
        public string referralResult { get; set; }
        public string referralXML { get; set; }
    }
}
