/*
 * Serializable subtype with a fixed Guid that adds no members, so all its data comes from
 * ZdravstveniDelavec while it also implements IFarmacevt.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("67E12859-D93F-4254-A610-2F13CC6F2269")]
    public class Farmacevt : ZdravstveniDelavec, IFarmacevt
    {
        // brez dodatnih propertyjev
    }
}
