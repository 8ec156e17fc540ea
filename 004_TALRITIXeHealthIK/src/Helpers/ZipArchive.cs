/*
 * Opens a zip archive on a file through System.IO.Compression. OpenOnFile chooses the archive mode
 * from the file mode and the access. AddFile turns the method and deflate option into a
 * compression level and returns a ZipFileInfo, and the caller writes the entry's content through
 * its stream. Call Dispose after the writes, because the inner archive owns the file stream.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// A Zip archive on a file: entries are added by name and written through their streams
    /// (System.IO.Compression underneath).
    /// </summary>
    public class ZipArchive : IDisposable
    {
        /// <summary>
        /// Stored means no compression in AddFile, whatever the deflate option is.
        /// </summary>
        public enum CompressionMethodEnum
        {
            Stored,
            Deflated
        }

        /// <summary>
        /// AddFile maps these five options onto three compression levels.
        /// </summary>
        public enum DeflateOptionEnum
        {
            Normal,
            Maximum,
            Fast,
            SuperFast,
            None
        }

        /// <summary>
        /// Built with leaveOpen false, so it owns the FileStream, and disposing it also closes the
        /// file.
        /// </summary>
        private readonly System.IO.Compression.ZipArchive archive;

        private ZipArchive(System.IO.Compression.ZipArchive archive)
        {
            this.archive = archive;
        }

        /// <summary>Opens (or with FileMode.Create makes) the archive file; streaming is not used here.</summary>
        public static ZipArchive OpenOnFile(string path, FileMode mode, FileAccess access, FileShare share, bool streaming)
        {
            var stream = new FileStream(path, mode, access, share);
            // Create or CreateNew always gives Create mode. Otherwise read-only access gives Read
            // and any other access gives Update; for example, Open with ReadWrite gives Update.
            var zipMode = mode == FileMode.Create || mode == FileMode.CreateNew ? ZipArchiveMode.Create
                : access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update;
            // The inner archive takes the stream and keeps it until Dispose.
            return new ZipArchive(new System.IO.Compression.ZipArchive(stream, zipMode, false));
        }

        public ZipFileInfo AddFile(string name, CompressionMethodEnum compressionMethod, DeflateOptionEnum deflateOption)
        {
            // Stored or None is checked first and gives NoCompression. Normal and Maximum both
            // give Optimal, and Fast and SuperFast give Fastest; for example, Stored with Maximum
            // gives NoCompression.
            var level = compressionMethod == CompressionMethodEnum.Stored || deflateOption == DeflateOptionEnum.None ? CompressionLevel.NoCompression
                : deflateOption == DeflateOptionEnum.Normal || deflateOption == DeflateOptionEnum.Maximum ? CompressionLevel.Optimal
                : CompressionLevel.Fastest;
            return new ZipFileInfo(archive.CreateEntry(name, level));
        }

        public static void CopyTo(Stream source, Stream destination)
        {
            // Copies from the source's current position to its end.
            source.CopyTo(destination);
        }

        public void Dispose()
        {
            // For Create and Update archives this writes the central directory, then it closes the
            // file.
            archive.Dispose();
        }

        /// <summary>One entry of the archive.</summary>
        public class ZipFileInfo
        {
            private readonly ZipArchiveEntry entry;

            internal ZipFileInfo(ZipArchiveEntry entry)
            {
                this.entry = entry;
            }

            /// <summary>
            /// The entry path inside the archive, as passed to AddFile.
            /// </summary>
            public string Name => entry.FullName;

            public Stream GetStream(FileMode mode, FileAccess access)
            {
                // The entry's Open returns a stream whose direction follows the archive mode set
                // in OpenOnFile; in Create mode it is write-only.
                return entry.Open();
            }
        }
    }
}
