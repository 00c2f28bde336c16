// Replacement of the accounting service (IRW) Torderel.Irw.SystemComponents.ServiceProvider.Interface: a connection
// opened on an XML context and a data adapter that answers XML commands from the data file Torderel.Irw.Daten.xml
// beside this assembly (data paths, clients with their fiscal years, chart of accounts, business partners).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Torderel.Irw.SystemComponents.ServiceProvider.Interface
{
    public interface IServiceConnection : IDisposable
    {
        string ErrorInfo { get; }
        ConnectionState State { get; }
        void Open(string context);
    }

    public interface IServiceDataAdapter
    {
        void Open(string command, IServiceConnection connection);
        int Fill(DataTable table);
        void Close();
    }

    public static class ServiceProviderFactory
    {
        public static object GetObject(Type type)
        {
            if (type == typeof(IServiceConnection))
            {
                return new ServiceConnection();
            }
            if (type == typeof(IServiceDataAdapter))
            {
                return new ServiceDataAdapter();
            }
            throw new ArgumentException("Kein Dienst für " + type);
        }
    }

    internal sealed class ServiceConnection : IServiceConnection
    {
        internal static readonly XElement Data = XElement.Load(
            Path.Combine(Path.GetDirectoryName(typeof(ServiceConnection).Assembly.Location), "Torderel.Irw.Daten.xml"));

        public string ErrorInfo { get; internal set; }
        public ConnectionState State { get; private set; } = ConnectionState.Closed;

        // What the context selects: a data path, and in it a client (consultant and client number) and fiscal year.
        internal XElement Datenpfad { get; private set; }
        internal XElement Mandant { get; private set; }
        internal XElement Wirtschaftsjahr { get; private set; }

        public void Open(string context)
        {
            XElement ctx = XElement.Parse(context).Element("Context");
            string pfad = (string)ctx?.Element("DataPath");
            string berater = (string)ctx?.Element("Consultant");
            string mandant = (string)ctx?.Element("Client");
            string wjBegin = (string)ctx?.Element("WjBegin");
            State = ConnectionState.Open;
            if (string.IsNullOrEmpty(pfad))
            {
                return;
            }
            Datenpfad = Data.Elements("Datenpfad").FirstOrDefault(d => (string)d.Attribute("Pfad") == pfad);
            if (Datenpfad == null)
            {
                ErrorInfo = $"Der Datenpfad {pfad} ist nicht vorhanden.";
                return;
            }
            if (string.IsNullOrEmpty(berater))
            {
                return;
            }
            Mandant = Datenpfad.Elements("Mandant").FirstOrDefault(m => (string)m.Attribute("BeraterNr") == berater && (string)m.Attribute("MandantenNr") == mandant);
            Wirtschaftsjahr = Mandant?.Elements("Wirtschaftsjahr").FirstOrDefault(w => (string)w.Attribute("Beginn") == wjBegin);
            if (Wirtschaftsjahr == null)
            {
                ErrorInfo = $"Der Mandant {berater}/{mandant} mit Wirtschaftsjahr ab {wjBegin} ist im Datenpfad {pfad} nicht vorhanden.";
            }
        }

        public void Dispose()
        {
            State = ConnectionState.Closed;
        }
    }

    internal sealed class ServiceDataAdapter : IServiceDataAdapter
    {
        private static readonly Dictionary<string, Type> ColumnTypes = new Dictionary<string, Type>
        {
            { "Datenpfad", typeof(string) }, { "BeraterNr", typeof(int) }, { "MandantenNr", typeof(int) },
            { "Name", typeof(string) }, { "WjBeginn", typeof(int) }, { "WjEnde", typeof(int) },
            { "LaengeSachKtoNr", typeof(short) }, { "Basiswaehrung", typeof(string) }, { "KontoNr", typeof(int) },
            { "KontoNrArt", typeof(string) }, { "Beschriftung", typeof(string) }, { "KontoBezeichnungKurz", typeof(string) },
        };

        private List<string> columns;
        private List<Dictionary<string, object>> rows;

        public void Open(string command, IServiceConnection connection)
        {
            var conn = (ServiceConnection)connection;
            XElement service = XElement.Parse(command).Element("Command")?.Element("Service");
            string name = (string)service?.Attribute("Name");
            XElement range = service?.Descendants("RangeProperty").FirstOrDefault(p => (string)p.Attribute("Name") == "Konto");
            int von = (int?)range?.Attribute("From") ?? 0;
            int bis = (int?)range?.Attribute("To") ?? int.MaxValue;
            int validDate = (int?)service?.Descendants("SetProperty").FirstOrDefault(p => (string)p.Attribute("Name") == "ValidDate")?.Attribute("Value") ?? 0;
            switch (name)
            {
                case "Environment":
                    rows = ServiceConnection.Data.Elements("Datenpfad").Select(d => Row("Datenpfad", (string)d.Attribute("Pfad"))).ToList();
                    break;
                case "Verwalti" when conn.Datenpfad != null:
                    rows = (from m in conn.Datenpfad.Elements("Mandant")
                            from w in m.Elements("Wirtschaftsjahr")
                            select Row("BeraterNr", (int)m.Attribute("BeraterNr"), "MandantenNr", (int)m.Attribute("MandantenNr"),
                                "Name", (string)m.Attribute("Name"), "WjBeginn", (int)w.Attribute("Beginn"), "WjEnde", (int)w.Attribute("Ende"),
                                "LaengeSachKtoNr", (short)(int)m.Attribute("LaengeSachKtoNr"), "Basiswaehrung", (string)m.Attribute("Basiswaehrung"))).ToList();
                    break;
                case "KontoInformation" when conn.Wirtschaftsjahr != null:
                    // The chart of accounts the client uses; an account counts from its GueltigAb date (yyyymmdd) on.
                    XElement kontenrahmen = ServiceConnection.Data.Elements("Kontenrahmen")
                        .First(k => (string)k.Attribute("Id") == (string)conn.Mandant.Attribute("Kontenrahmen"));
                    rows = kontenrahmen.Elements("Konto").Where(k => ((int?)k.Attribute("GueltigAb") ?? 0) <= validDate)
                        .Select(k => Row("KontoNr", KontoNr(conn, k), "KontoNrArt", "Sachkonto", "Beschriftung", (string)k.Attribute("Beschriftung")))
                        .ToList();
                    break;
                case "Geschaeftspartner" when conn.Wirtschaftsjahr != null:
                    rows = conn.Mandant.Elements("Geschaeftspartner")
                        .Select(k => Row("KontoNr", KontoNr(conn, k), "Name", (string)k.Attribute("Name"), "KontoBezeichnungKurz", (string)k.Attribute("Kurz")))
                        .ToList();
                    break;
                default:
                    conn.ErrorInfo = $"Der Dienst {name} ist in diesem Kontext nicht verfügbar.";
                    rows = new List<Dictionary<string, object>>();
                    break;
            }
            if (range != null)
            {
                rows = rows.Where(r => (int)r["KontoNr"] >= von && (int)r["KontoNr"] <= bis).ToList();
            }
            columns = service?.Element("ColumnList")?.Elements("Column").Select(c => c.Value).ToList()
                      ?? rows.FirstOrDefault()?.Keys.ToList() ?? new List<string>();
            foreach (string unknown in columns.Where(c => !ColumnTypes.ContainsKey(c)))
            {
                conn.ErrorInfo = $"Die Spalte {unknown} ist unbekannt.";
            }
        }

        public int Fill(DataTable table)
        {
            foreach (string column in columns.Where(ColumnTypes.ContainsKey))
            {
                table.Columns.Add(column, ColumnTypes[column]);
            }
            foreach (Dictionary<string, object> row in rows)
            {
                table.Rows.Add(table.Columns.Cast<DataColumn>().Select(c => row.TryGetValue(c.ColumnName, out object v) ? v : null).ToArray());
            }
            return rows.Count;
        }

        public void Close()
        {
            rows = null;
        }

        // The service's account number: the account filled up with zeros to eight places for the client's account length.
        private static int KontoNr(ServiceConnection conn, XElement konto) =>
            (int)konto.Attribute("Nr") * (int)Math.Pow(10, 8 - (int)conn.Mandant.Attribute("LaengeSachKtoNr"));

        private static Dictionary<string, object> Row(params object[] values)
        {
            var row = new Dictionary<string, object>();
            for (int i = 0; i < values.Length; i += 2)
            {
                row[(string)values[i]] = values[i + 1];
            }
            return row;
        }
    }
}
