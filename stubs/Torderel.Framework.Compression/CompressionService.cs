// Replacement of the compression plug-in Torderel.Framework.Compression: packs a folder or a list of files into a
// zip file, handing on to System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Torderel.Framework.PlugInModel;

namespace Torderel.Framework.Compression
{
    public interface ICompressionService
    {
        void CompressFolder(string folder, string zipFile);
        void CompressFiles(IEnumerable<string> files, string zipFile);
    }

    // An existing zip file of the same name is replaced.
    [Service(typeof(ICompressionService))]
    public sealed class CompressionService : ICompressionService
    {
        public void CompressFolder(string folder, string zipFile)
        {
            File.Delete(zipFile);
            ZipFile.CreateFromDirectory(folder, zipFile);
        }

        public void CompressFiles(IEnumerable<string> files, string zipFile)
        {
            File.Delete(zipFile);
            using (ZipArchive zip = ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                foreach (string file in files)
                {
                    zip.CreateEntryFromFile(file, Path.GetFileName(file));
                }
            }
        }
    }
}
