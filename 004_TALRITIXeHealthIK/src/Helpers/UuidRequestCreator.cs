/*
 * Keeps documents as byte arrays in a static, lock-guarded map keyed by uri text, and answers web
 * requests for those uris from it. AddToStream copies a stream into the map and ClearAll empties
 * it. Create returns a request that looks up its uri only when GetResponse is called, so a
 * document must be added before the response is asked for.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Serves documents registered under a uuid reference (DigSigHelper.uuidSignatureReferencePrefix
    /// + document id), so that SignedXml can digest a detached signature's document through
    /// WebRequest. Registered with WebRequest.RegisterPrefix; the store is shared by the process.
    /// </summary>
    public class UuidRequestCreator : IWebRequestCreate
    {
        /// <summary>
        /// Keys ignore case, so "UUID:x" and "uuid:x" name one document. Adding an existing key
        /// replaces its bytes.
        /// </summary>
        private static readonly Dictionary<string, byte[]> documents = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        public static void AddToStream(string uri, Stream content)
        {
            using (var buffer = new MemoryStream())
            {
                // Copies from the stream's current position to its end; the caller still owns the
                // stream. Only the map write below is under the lock.
                content.CopyTo(buffer);
                lock (documents)
                {
                    documents[uri] = buffer.ToArray();
                }
            }
        }

        public static void ClearAll()
        {
            lock (documents)
            {
                documents.Clear();
            }
        }

        public WebRequest Create(Uri uri)
        {
            return new UuidWebRequest(uri);
        }

        private class UuidWebRequest : WebRequest
        {
            private readonly Uri uri;

            public UuidWebRequest(Uri uri)
            {
                this.uri = uri;
            }

            public override Uri RequestUri => uri;

            public override ICredentials Credentials { get; set; }

            public override WebResponse GetResponse()
            {
                byte[] content;
                lock (documents)
                {
                    // Looks up the uri's text exactly as given (OriginalString), not a normalized
                    // form.
                    if (!documents.TryGetValue(uri.OriginalString, out content))
                    {
                        throw new WebException("Document " + uri.OriginalString + " is not registered.", WebExceptionStatus.ProtocolError);
                    }
                }

                return new UuidWebResponse(uri, content);
            }
        }

        private class UuidWebResponse : WebResponse
        {
            private readonly Uri uri;
            private readonly byte[] content;

            public UuidWebResponse(Uri uri, byte[] content)
            {
                this.uri = uri;
                this.content = content;
            }

            public override Uri ResponseUri => uri;

            public override long ContentLength => content.Length;

            public override string ContentType => "text/xml";

            /// <summary>
            /// Each call wraps the same bytes in a new read-only stream, so the content can be read
            /// more than once.
            /// </summary>
            public override Stream GetResponseStream() => new MemoryStream(content, false);
        }
    }
}
