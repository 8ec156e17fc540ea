// Stand-in for the iTextSharp 5 members of iTextSharp.text.pdf.security that iTextSharp.LGPLv2.Core
// (the served successor, used for everything else) lacks or names otherwise; each hands on to it.
using iTextSharp.text.pdf;

namespace iTextSharp.text.pdf.security
{
    /// <summary>iText 5's name of the time-stamp authority client: LGPLv2.Core's ITsaClient.</summary>
    public interface ITSAClient : ITsaClient
    {
    }

    /// <summary>iText 5's names of the CMS flavours: LGPLv2.Core's CryptoStandard.Cms and .Cades.</summary>
    public static class CryptoStandardNames
    {
        extension(CryptoStandard)
        {
            public static CryptoStandard CMS => CryptoStandard.Cms;

            public static CryptoStandard CADES => CryptoStandard.Cades;
        }
    }
}
