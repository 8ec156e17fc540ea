/*
 * Identifies one document by three strings: the home community, the repository and the document
 * id.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6ca00955-50bf-431f-b1e3-8e4e61d23d98")]
    public class SiNCPDocumentHandle: ISiNCPDocumentHandle
    {
        public string HomeCommunityId { get; set; }
        public string RepositoryId { get; set; }
        public string Id { get; set; }

        public override string ToString()
        {
            // Each null part prints as the literal null, so RepositoryId null with Id "5" yields
            // RepositoryId=null, Id=5].
            return "SiNCPDocumentHandle [HomeCommunityId=" + (HomeCommunityId ?? "null") + ", RepositoryId=" + (RepositoryId ?? "null") + ", Id=" + (Id ?? "null") + "]";
        }
    }
}
