using System;

namespace TALRITIX.eHealth.IK.Model.Remote
{
    /// <summary>
    /// Reply of the integration server for a scalar answer (bool, DateTime): the value is carried
    /// boxed in Object.
    /// </summary>
    [Serializable]
    public class Reply
    {
        public object Object { get; set; }
    }
}
