/*
 * Serializable holder of a value, a minimum and a maximum, all NullableDecimal, plus a TimePeriod
 * string that nothing here parses.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("780E252E-046B-4847-A11E-58AFC55F5EF3")]
    public class ActivitiesPerTimePeriodData : IActivitiesPerTimePeriodData
    {
        public NullableDecimal ActivitiesPerTimePeriod { get; set; }

        /// <summary>
        /// Nothing here checks that the minimum, the maximum and the exact value fit together.
        /// </summary>
        public NullableDecimal MinActivitiesPerTimePeriod { get; set; }

        public NullableDecimal MaxActivitiesPerTimePeriod { get; set; }

        public string TimePeriod { get; set; }
    }
}
