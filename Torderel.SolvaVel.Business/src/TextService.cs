using System;
using System.IO;
using System.Text;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Business
{
    /// <summary>
    /// Text service class with file operations
    /// </summary>
    [Service(typeof(ITextService))]
    [UsedImplicitly]
    public sealed class TextService : ITextService
    {
        /// <summary>
        /// Read file by filename (UTF-8 preferred)
        /// </summary>
        /// <param name="inputFileName">Filename</param>
        /// <returns>Content of the file</returns>
        public string ReadFile(string inputFileName)
        {
            var sb = new StringBuilder(); // Start with empty string
            // The whole file is read once as bytes so the strict UTF-8 check and the 1252 fallback
            // see the same content.
            var rawdata = File.ReadAllBytes(inputFileName); // ReadAllBytes
            var dec = Encoding.UTF8.GetDecoder();
            // Makes invalid UTF-8 throw instead of being replaced with U+FFFD; the exception is
            // what selects the 1252 fallback below.
            dec.Fallback = new DecoderExceptionFallback();
            try
            {
                // Passing flush=true treats a truncated multi-byte sequence at the end of the file
                // as invalid, so it also falls back to 1252.
                var offset = rawdata.Length >= 3 && rawdata[0] == 0xEF && rawdata[1] == 0xBB && rawdata[2] == 0xBF ? 3 : 0;
                var chars = new char[dec.GetCharCount(rawdata, offset, rawdata.Length - offset, true)];
                dec.GetChars(rawdata, offset, rawdata.Length - offset, chars, 0);
                Array.ForEach(chars, c => sb.Append(c));
            }
            catch (DecoderFallbackException)
            {
                // if decode fallback to default codepage
                return File.ReadAllText(inputFileName, Encoding.GetEncoding(1252));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Read all lines (UTF-8 preferred)
        /// </summary>
        /// <param name="inputFileName">Filename</param>
        /// <returns>array of the file-lines</returns>
        public string[] ReadAllLines(string inputFileName)
        {
            var rawdata = File.ReadAllBytes(inputFileName); // ReadAllBytes
            var dec = Encoding.UTF8.GetDecoder();
            dec.Fallback = new DecoderExceptionFallback();
            try
            {
                // The decode here only validates; the decoded chars are discarded and the file is
                // read again for line splitting.
                var chars = new char[dec.GetCharCount(rawdata, 0, rawdata.Length, true)];
                dec.GetChars(rawdata, 0, rawdata.Length, chars, 0);
                // Runs only if the whole file decoded as UTF-8, so reading as UTF-8 here cannot
                // throw a decoding error.
                return File.ReadAllLines(inputFileName, Encoding.UTF8);
            }
            catch (DecoderFallbackException)
            {
                // if decode fallback to default codepage
                return File.ReadAllLines(inputFileName, Encoding.GetEncoding(1252));
            }
        }
    }
}
