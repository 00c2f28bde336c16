/*
 * Collects report rows from sheet ranges and returns them as arrays. SetData takes parallel 2-D
 * ranges (dates, raw data and optional status columns) that may start at any lower bound. It keeps
 * rows dated from StartDate to EndDate and adds the amounts of earlier rows to Saldo. StartDate,
 * EndDate, SollColumn and HabenColumn must be set first. Repeated SetData calls append rows and
 * keep adding to Saldo. Sort orders rows by date and LdfNr, and GetData, GetDates and GetStates
 * return zero-based arrays, throwing when no rows were collected.
 */
using System;
using System.Collections.Generic;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Steps.Export;
using Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Report
{
    internal sealed class ReportData
    {
        public ReportData()
        {
            Rows = new List<Row>();
        }

        public DateTime EndDate { private get; set; }

        public int HabenColumn { private get; set; }

        private List<Row> Rows { get; }

        public double Saldo { get; set; }

        public int SollColumn { private get; set; }

        public DateTime StartDate { private get; set; }

        public int CountRows => Rows.Count;

        public HeaderFooterStruct PrintSettings { get; set; }

        public bool NoData { get; set; }
        
        /// <summary>
        /// Takes the date from the last column of each row. A double is read as an OLE Automation
        /// date and a DateTime is kept as it is; anything else, such as empty cells or text,
        /// becomes DateTime.MinValue.
        /// </summary>
        private List<DateTimeRow> FillDates(object[,] dataDates)
        {
            int dsc = dataDates.GetUpperBound(1); // Datensätze in Spalte 1
            int anz = dataDates.GetLength(0); // Anzahl Zeilen
            var allItems = new List<DateTimeRow>(anz);
            for (int i = dataDates.GetLowerBound(0); i <= dataDates.GetUpperBound(0); i++)
            {
                object obj = dataDates[i, dsc];
                DateTime cd = DateTime.MinValue;
                
                if (obj is double d)
                {
                    // DateTime aus der OA-Zahl erstellen
                    cd = DateTime.FromOADate(d);
                }
                else if (obj is DateTime dateTime)
                {
                    cd = dateTime;
                }

                // Row is stored relative to the lower bound, so with a lower bound of 1 the first
                // array row becomes 0.
                allItems.Add(new DateTimeRow(i - dataDates.GetLowerBound(0), cd));
            }

            return allItems;
        }

        /// <summary>
        /// Copies each row's Data into a zero-based array. With lfdNeuVergeben, column spalteLfdNr
        /// is renumbered 1, 2, 3 in the current row order, so calling Sort first numbers the rows
        /// by date.
        /// </summary>
        public object[,] GetData(bool lfdNeuVergeben, int spalteLfdNr)
        {
            if (Rows.Count == 0)
            {
                throw new SolvaVelException("Keine Daten vorhanden!");
            }

            var newData = new object[Rows.Count, Rows[0].Data.Length];
            for (int i = 0; i < Rows.Count; i++)
            {
                Row row = Rows[i];
                int length = row.Data.Length;
                for (int j = 0; j < length; j++)
                {
                    if (lfdNeuVergeben && j == spalteLfdNr)
                    {
                        newData[i, j] = i + 1;
                    }
                    else
                    {
                        newData[i, j] = row.Data[j];
                    }
                }
            }

            return newData;
        }

        public object[,] GetDates()
        {
            if (Rows.Count == 0)
            {
                throw new SolvaVelException("Keine Daten vorhanden!");
            }

            var newData = new object[Rows.Count, 1];
            for (int i = 0; i < Rows.Count; i++)
            {
                Row row = Rows[i];
                newData[i, 0] = row.Date;
            }
            
            return newData;
        }

        /// <summary>
        /// Returns one column holding StatusDeleted or StatusImported for each row, chosen by
        /// statusdeleted.
        /// </summary>
        public object[,] GetStates(bool statusdeleted)
        {
            if (Rows.Count == 0)
            {
                throw new SolvaVelException("Keine Daten vorhanden!");
            }

            var newData = new object[Rows.Count, 1];
            for (int i = 0; i < Rows.Count; i++)
            {
                Row row = Rows[i];
                newData[i, 0] = statusdeleted ? row.StatusDeleted : row.StatusImported;
            }

            return newData;
        }

        public void SetData(object[,] statusDeleted, object[,] statusImported, object[,] rawData, object[,] datesOnObjects)
        {
            // A null range only sets NoData and leaves Rows and Saldo as they were; NoData
            // reflects the most recent call.
            if (rawData == null)
            {
                NoData = true;
                return;
            }

            NoData = false;

            List<DateTimeRow> allItems = FillDates(datesOnObjects);
            // Saldo is computed from all rows before filtering, because it needs the rows dated
            // before StartDate.
            CalculateSaldo(allItems, rawData);

            // Both bounds are inclusive, and undated rows (MinValue) drop out unless StartDate is
            // MinValue.
            List<DateTimeRow> insideDate = allItems.FindAll(item => item.Date >= StartDate && item.Date <= EndDate);

            int dataLowerBound = rawData.GetLowerBound(1);
            int dataUpperBound = rawData.GetUpperBound(1);
            var tmpRows = new List<Row>(insideDate.Count);

            foreach (DateTimeRow dtr in insideDate)
            {
                var r = new Row { Date = dtr.Date };
                if (statusDeleted != null)
                {
                    // dtr.Row is relative, so each array's own lower bound is added back; the
                    // first column of the status range is used.
                    r.StatusDeleted = statusDeleted[dtr.Row + statusDeleted.GetLowerBound(0), statusDeleted.GetLowerBound(1)];
                }

                if (statusImported != null)
                {
                    r.StatusImported = statusImported[dtr.Row + statusImported.GetLowerBound(0), statusImported.GetLowerBound(1)];
                }

                // Copies the full row of rawData into a zero-based array.
                var item = new object[rawData.GetLength(1)];
                var idx = 0;
                
                for (int j = dataLowerBound; j <= dataUpperBound; j++)
                {
                    item[idx] = rawData[dtr.Row + rawData.GetLowerBound(0), j];
                    idx++;
                }

                try
                {
                    // The first column is the LdfNr: an empty cell gives 0, a number such as 3.0
                    // gives 3, and unparsable text falls to the catch and gives 0.
                    r.LdfNr = Convert.ToInt32(item[0]);
                }
                catch (FormatException)
                {
                    r.LdfNr = 0;
                }
                r.Data = item;
                tmpRows.Add(r);
            }

            if (tmpRows.Count > 0)
            {
                Rows.AddRange(tmpRows);
            }
        }

        public void Sort()
        {
            // Sorts by date, then LdfNr, using DateTimeRowComparer.
            Rows.Sort(new DateTimeRowComparer());
        }

        /// <summary>
        /// Only dated rows before StartDate count. A numeric Soll value is added, rounded to two
        /// decimals, and Haben is subtracted only when Soll is not a number: Soll 100 adds 100, an
        /// empty Soll with Haben 40 subtracts 40.
        /// </summary>
        private void CalculateSaldo(List<DateTimeRow> dates, object[,] rawData)
        {
            if (rawData == null)
            {
                return;
            }

            List<DateTimeRow> insideDate = dates.FindAll(item => item.Date < StartDate && item.Date > DateTime.MinValue);
            foreach (DateTimeRow dtr in insideDate)
            {
                // SollColumn and HabenColumn are used as absolute indexes into rawData's second
                // dimension.
                object soll = rawData[dtr.Row + rawData.GetLowerBound(0), SollColumn];
                if (soll is double d)
                {
                    Saldo += Math.Round(d, 2);
                }
                else
                {
                    object haben = rawData[dtr.Row + rawData.GetLowerBound(0), HabenColumn];
                    if (haben is double d2)
                    {
                        Saldo -= Math.Round(d2, 2);
                    }
                }
            }
        }
    }
}
