using System;

namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// Longer explanation of an enum member, read into the Opomba fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class ExtendedDescriptionAttribute : Attribute
    {
        public ExtendedDescriptionAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
