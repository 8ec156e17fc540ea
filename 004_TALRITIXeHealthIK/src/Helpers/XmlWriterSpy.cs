namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Field type of the referral service clients (CosWebServicePublic, CosWebServicePublicV3).
    /// Neither client sets or reads the field, so the class has no members.
    /// </summary>
    public class XmlWriterSpy
    {
    }
}
