/*
 * Serializable set of four string identifiers, kept together as PodatkiOkz.DocumentIdentifier. No
 * format checks are made, so any value, null included, is accepted.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("ED441820-8A8C-4897-874C-F3F7F46E5727")]
    public class DocumentIdentifier : IDocumentIdentifier
    {
        public string Id { get; set; }

        public string UniqueId { get; set; }

        public string RepositoryUniqueId { get; set; }

        public string HomeCommunityId { get; set; }
    }
}
