/*
 * Serializable container of a version id string and an array of KontaktnaTocka. The array is not
 * initialised here, so it is null until assigned.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("01BAE8D1-F8E7-4F1F-8516-9028CAD7CC43")]
    public class KontaktniPodatki : IKontaktniPodatki
    {
        public string KontaktneTockeVerzijaId { get; set; }
        public KontaktnaTocka[] KontaktneTocke { get; set; }
    }
}
