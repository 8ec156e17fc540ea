using System;
using System.Reflection;
using TALRITIX.eHealth.IK.Documents.Creators.eRecepti;
using TALRITIX.eHealth.IK.Documents.eRecepti;
using TALRITIX.eHealth.IK.Documents.Readers.eRecepti;
using TALRITIX.eHealth.IK.Model.External.Messages.SiNCP;

namespace TALRITIX.eHealth.IK.Documents
{
    /// <summary>
    /// Creates the readers and creators of prescription and dispensation documents (national and
    /// cross-border format) with the lookup and templates of the document version. Their
    /// constructors are protected, so they are created here through reflection.
    /// </summary>
    internal static class DocumentFactoryRecepti
    {
        private const int Version = 1;

        internal static XmlReaderBase CreateReader(string xml)
        {
            return Create<XmlReader>(xml, new DocumentLookup(Version));
        }

        internal static XmlReaderBase CreateReader(string xml, MetadataType[] prescriptionMetadata)
        {
            return Create<XmlReader>(xml, prescriptionMetadata, new DocumentLookup(Version));
        }

        internal static XmlReaderSincpBase CreateReaderSincp(string xml, SincpResponseEPrescriptionDocument documentMetadata)
        {
            return Create<XmlReaderSincpVer1>(xml, documentMetadata, new DocumentLookupSincp(Version));
        }

        internal static XmlCreatorBase CreateCreator()
        {
            var lookup = new DocumentLookup(Version);
            return Create<XmlCreator>(lookup, new DocumentTemplates(lookup, Version));
        }

        internal static XmlCreatorSincpBase CreateCreatorSincp()
        {
            return Create<XmlCreatorSincpVer1>(new DocumentTemplatesSincp(new DocumentLookupSincp(Version), Version));
        }

        private static T Create<T>(params object[] args)
        {
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic, null, args, null);
        }
    }
}
