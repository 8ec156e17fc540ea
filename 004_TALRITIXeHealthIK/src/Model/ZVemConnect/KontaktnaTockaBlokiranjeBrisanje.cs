/*
 * Serializable pair of an integer Id and a version id string, with a one-line ToString.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0635B551-7FFD-43EF-86A8-F69B6E0C827A")]
    public class KontaktnaTockaBlokiranjeBrisanje : IKontaktnaTockaBlokiranjeBrisanje
    {
        public int Id { get; set; }
        public string KontaktneTockeVerzijaId { get; set; }

        /// <summary>
        /// A null version id prints as (null). Id 5 with a null version id gives
        /// 'KontaktnaTockaBlokiranjeBrisanje = { Id = 5, KontaktneTockeVerzijaId = (null)}'.
        /// </summary>
        public override string ToString()
        {
            return "KontaktnaTockaBlokiranjeBrisanje = { " +
               string.Format("Id = {0}, ", Id) +
               "KontaktneTockeVerzijaId = " + (KontaktneTockeVerzijaId ?? "(null)") +
               "}";
        }
    }
}
