namespace Torderel.SolvaVel.Interface.Export
{
    /// <summary>
    /// Export in the TORDEREL format (EXTF file), built set by set: CreateTempSet, SetField for
    /// each field, WriteTempSet; the short results are 0 on success.
    /// </summary>
    public interface ITorderelFormatExport : IExport
    {
        short Cancel();

        ExportReturnValues CreateTempSet(string setKind);

        short GetStatus(out int SetsOK, out int SetsTried, out string DestFile);

        short ResetTempSet();

        short SetField(FieldNames fieldname, string Wert, out int Fehler);

        short SetField(string fieldname, string Wert, out int Fehler);

        short WriteTempSet(out int Fehler);
    }
}
