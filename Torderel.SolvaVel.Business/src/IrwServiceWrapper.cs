/*
 * Reads accounting data through short-lived IrwContext instances, one per request or per data
 * path. Each targeted read builds a context string, opens a context, runs one command and copies
 * the context's Status into Error. ReadList first asks an empty context for the list of data
 * paths. It then opens each path in turn and turns its client rows into RechnungswesenResult
 * objects, skipping any path that fails.
 */
namespace Torderel.SolvaVel.Business
{
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PresentationModel;
    using Torderel.SolvaVel.Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    internal sealed class IrwServiceWrapper
    {
        /// <summary>
        /// Holds the context Status of the last read; ReadDatenpfade resets it to empty first, so
        /// an empty or null value means no problem was reported.
        /// </summary>
        public string Error { get; set; }

        public DataTable ReadKontenplan(int berater, int mandant, string datenpfad, int wjbeginn, int von, int bis, int wjEnde)
        {
            using (IrwContext context = new IrwContext(this.GetContext(berater, mandant, datenpfad, wjbeginn)))
            {
                // The account template takes von and bis as {0} and {1}, the account range, and
                // wjEnde as {2}, the ValidDate value.
                DataTable data = context.GetData(string.Format(this.GetKontenplan(), von, bis, wjEnde));
                this.Error = context.Status;
                return data;
            }
        }

        public IList<RechnungswesenResult> ReadList(UIWorkItem workItem)
        {
            List<RechnungswesenResult> results = new List<RechnungswesenResult>();
            IEnumerable<string> datenpfade = this.ReadDatenpfade();
            // Null means the environment query returned no table. An unusable empty context gives
            // an empty list instead, and both cases end with no results.
            if (datenpfade == null)
            {
                return results;
            }
            foreach (string str in datenpfade)
            {
                // Each data path is tried on its own: a failing context, a null table or any
                // traced exception only drops that path's clients.
                try
                {
                    using (IrwContext context = new IrwContext(string.Format(CultureInfo.CurrentCulture, Irw.ContextDatenpfad, str)))
                    {
                        if (!string.IsNullOrWhiteSpace(context.Status))
                        {
                            continue;
                        }
                        DataTable data = context.GetData(Irw.Verwalti);
                        if (data == null)
                        {
                            continue;
                        }
                        string datenpfad1 = str;
                        IEnumerable<RechnungswesenResult> enumerable = this.GetConsultantClients(data, datenpfad1);
                        // Materialising here runs the deferred query inside the try. A row whose
                        // WjBeginn or WjEnde cannot be read as int therefore lands in the catch,
                        // and that path is skipped.
                        IList<RechnungswesenResult> list = enumerable as IList<RechnungswesenResult> ?? enumerable.ToList();
                        if (list.Any<RechnungswesenResult>())
                        {
                            results.AddRange(list);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Tracer.Error("SolvaVel", exception);
                }
            }
            return results;
        }

        internal DataTable ReadGeschaeftspartner(int berater, int mandant, string datenpfad, int wjbeginn, int von, int bis)
        {
            using (IrwContext context = new IrwContext(this.GetContext(berater, mandant, datenpfad, wjbeginn)))
            {
                DataTable data = context.GetData(string.Format(Irw.Geschaeftspartner, von, bis));
                this.Error = context.Status;
                return data;
            }
        }

        private DateTime ConvertToDateTime(int field)
        {
            // The int is read as decimal digits YYYYMMDD: field / 10000 is the year, the next two
            // digits the month and the last two the day. A combination outside DateTime's range
            // throws.
            return new DateTime(field / 0x2710, (field % 0x2710) / 100, (field % 0x2710) % 100);
        }

        private IEnumerable<RechnungswesenResult> GetConsultantClients(DataTable dataTable, string datenpfad1)
        {
            // Rows are sorted newest fiscal-year start first; missing consultant, client or
            // account-length values become 0.
            return (from item in dataTable.AsEnumerable() orderby item.Field<int>("WjBeginn") descending select new RechnungswesenResult { Berater = item.Field<int?>("BeraterNr") ?? 0, Mandant = item.Field<int?>("MandantenNr") ?? 0, Sachkontenlaenge = item.Field<short?>("LaengeSachKtoNr") ?? 0, Name = item.Field<string>("Name"), Datenpfad = datenpfad1, WjBeginn = this.ConvertToDateTime(item.Field<int>("WjBeginn")), WjEnde = this.ConvertToDateTime(item.Field<int>("WjEnde")), Waehrung = item.Field<string>("Basiswaehrung") });
        }

        private string GetContext(int berater, int mandant, string datenpfad, int wjbeginn)
        {
            // Placeholders are filled in order: data path, consultant, client, fiscal-year start.
            return string.Format("<ServiceProvider><Context><DataPath>{0}</DataPath><Consultant>{1}</Consultant><Client>{2}</Client><WjBegin>{3}</WjBegin></Context></ServiceProvider>", datenpfad, berater, mandant, wjbeginn);
        }

        private string GetKontenplan()
        {
            return "<?xml version=\"1.0\" encoding=\"utf-16\"?><ServiceProvider><Command><Service Name=\"KontoInformation\" Methode=\"GetReader\"><ColumnList Name=\"KontoInformationList\"><Column>KontoNr</Column><Column>KontoNrArt</Column><Column>Beschriftung</Column></ColumnList><ParameterList><Parameter Name=\"KontenParams\"><ListProperty Name=\"BelegKategorie\" Value=\"10;50\" /><SetProperty Name=\"Filter.Kontenbereich\"/><SetProperty Name=\"BaseFilter.Beschriftet\" /><SetProperty Name=\"Field.KontoNrArt\" /><SetProperty Name=\"Field.Beschriftung\" /><RangeProperty Name=\"Konto\" From=\"{0}\" To=\"{1}\"/><SetProperty Name=\"ValidDate\" Value=\"{2}\" /></Parameter></ParameterList></Service></Command></ServiceProvider>";
        }

        private IEnumerable<string> ReadDatenpfade()
        {
            this.Error = string.Empty;
            using (IrwContext context = new IrwContext(Irw.EmptyContext))
            {
                if (!string.IsNullOrWhiteSpace(context.Status))
                {
                    return new List<string>();
                }
                DataTable data = context.GetData(Irw.Environment);
                if (data == null)
                {
                    this.Error = context.Status;
                    return null;
                }
                // The first column of every row is taken as one data path.
                List<string> list = (from row in data.Rows.Cast<DataRow>() select row[0].ToString()).ToList<string>();
                this.Error = context.Status;
                return list;
            }
        }
    }
}
