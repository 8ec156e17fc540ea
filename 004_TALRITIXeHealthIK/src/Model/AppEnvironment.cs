/*
 * Value type pairing an Application and its integer version with an Environment, hidden from COM.
 */
using System.Runtime.InteropServices; 

namespace TALRITIX.eHealth.IK.Model
{
    [ComVisible(false)]
    public struct AppEnvironment
    {
        public Application Application { get; set; }
        public int ApplicationVersion { get; set; }
        public Environment Environment { get; set; }
    }
}
