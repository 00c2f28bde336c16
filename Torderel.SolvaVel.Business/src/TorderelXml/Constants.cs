/*
 * Fixed version numbers and generator texts, shared as compile-time constants within the assembly.
 */
namespace Torderel.SolvaVel.Business.TorderelXml
{
    static class Constants
    {
        public const string DokumentVersion = "3.0";
        public const string LedgerVersion = "3.0";
        public const string Generator = "Kassen- und Warenerfassung f. Office";
        public const string GeneratorInfo = "TORDEREL eG";
    }
}
