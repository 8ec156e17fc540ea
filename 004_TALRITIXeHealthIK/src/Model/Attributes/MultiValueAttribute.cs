using System;
using System.Collections.Generic;

namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// Base of the multi-value attributes placed on enum members; Value is set as an array.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public abstract class MultiValueAttribute : Attribute, IMultiValueAttribute
    {
        public string[] Value { get; set; }

        public IReadOnlyList<string> Values
        {
            get { return Value ?? new string[0]; }
        }

        public bool HasValues
        {
            get { return Value != null && Value.Length > 0; }
        }

        public string FirstValue
        {
            get { return HasValues ? Value[0] : null; }
        }
    }
}
