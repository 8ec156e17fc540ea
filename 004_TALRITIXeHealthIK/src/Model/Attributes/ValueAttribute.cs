using System;

namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// Base of the single-value attributes placed on enum members; ExtensionMethods reads Value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public abstract class ValueAttribute : Attribute, IValueAttribute
    {
        protected ValueAttribute()
        {
        }

        protected ValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }
}
