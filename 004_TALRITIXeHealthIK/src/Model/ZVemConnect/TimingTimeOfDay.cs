/*
 * Serializable wrapper around one TimeOfDay string, used as the Timing of each DosageTimeOfDay;
 * the string is not parsed here.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("83F2117F-7594-4AA4-910B-697E64742FE6")]
    public class TimingTimeOfDay : ITimingTimeOfDay
    {
        public string TimeOfDay { get; set; }
    }
}
