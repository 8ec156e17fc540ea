/*
 * Serializable pair of NullableDateTime start and end values, used as MedicationItem.OrderDetails;
 * nothing here checks that the start comes before the end.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5B45E7A8-8BDE-4BBC-8ECC-15924EACB9D6")]
    public class DateStartEnd : IDateStartEnd
    {
        public NullableDateTime StartDate { get; set; }

        public NullableDateTime EndDate { get; set; }
    }
}
