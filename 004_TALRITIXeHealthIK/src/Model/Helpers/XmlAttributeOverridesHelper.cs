/*
 * Collects XmlSerializer attribute overrides per type and member. From them it can build an
 * XmlAttributeOverrides object and a text key that lists each overridden type and member name. The
 * key holds only the names, not the attribute contents.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Model.Helpers
{
    class XmlAttributeOverridesHelper
    {
        /// <summary>
        /// The outer key is the type and the inner key is the member name. Calling Add again for
        /// the same pair replaces the earlier attributes, so each pair appears only once.
        /// </summary>
        Dictionary<Type, Dictionary<string, XmlAttributes>> _attrOverrides;

        public XmlAttributeOverridesHelper()
        {
            _attrOverrides = new Dictionary<Type, Dictionary<string, XmlAttributes>>();
        }

        /// <summary>
        /// A null type throws ArgumentException. A null member name makes the inner Dictionary
        /// indexer throw ArgumentNullException.
        /// </summary>
        public void Add( Type type, string member, XmlAttributes attributes )
        {
            if( type == null ) throw new ArgumentException( "Tip mora biti definiran", "type" );
            
            Dictionary<string, XmlAttributes> memberAttrs = null;
            if( !_attrOverrides.TryGetValue( type, out memberAttrs ) )
            {
                memberAttrs = new Dictionary<string, XmlAttributes>();
                _attrOverrides[type] = memberAttrs;
            }

            memberAttrs[member] = attributes;
        }

        /// <summary>
        /// Writes one line per type and member as "AssemblyQualifiedName|member", in dictionary
        /// enumeration order. An empty helper gives an empty string.
        /// </summary>
        public object GetXmlSerializerKey()
        {
            StringBuilder key = new StringBuilder();
            foreach( KeyValuePair<Type, Dictionary<string, XmlAttributes>> entries in _attrOverrides )
            {
                foreach( KeyValuePair<string, XmlAttributes> entry in entries.Value )
                {
                    key.AppendLine( entries.Key.AssemblyQualifiedName + "|" + entry.Key );
                }
            }

            return key.ToString();
        }

        /// <summary>
        /// Copies every stored type, member and attributes entry into a new XmlAttributeOverrides
        /// object on each call.
        /// </summary>
        public XmlAttributeOverrides GetXmlAttributeOverrides()
        {
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            foreach( KeyValuePair<Type, Dictionary<string, XmlAttributes>> entries in _attrOverrides )
            {
                foreach( KeyValuePair<string, XmlAttributes> entry in entries.Value )
                {
                    overrides.Add( entries.Key, entry.Key, entry.Value );
                }
            }

            return overrides;
        }
    }
}
