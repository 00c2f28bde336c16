/*
 * Writes either one value or a '#'-separated text row into the worksheet that holds Range.
 * CheckTextRangeWorkItem validates the range first. The worksheet is Range.Parent, and its Parent
 * becomes the running context. Data is either split into a Kasse or Ware text object, chosen by
 * IsKasse, or kept as a single value. The resulting WriteTextParams go to WriteTextWorkItem.
 * Result reports the outcome, and the worksheet and workbook references are always released
 * through ExcelAccessService once the try block is entered.
 */
namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    using System;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.WorkItemModel;
    using Torderel.SolvaVel.Interface;
    using Torderel.SolvaVel.Interface.DataObjects;
    using Torderel.SolvaVel.Server.Workflow.Steps.ImportText;

    [WorkItem(typeof(ITextWriteWorkItem))]
    [UsedImplicitly]
    public sealed class TextWriteEntryPointWorkItem : ContextBasedEntrypointBase, ITextWriteWorkItem
    {
        /// <summary>
        /// Set only by SplitData, so it stays null when WriteSingleValue is true.
        /// </summary>
        object rowObject;

        /// <summary>
        /// Set only when WriteSingleValue is true, so otherwise it stays null.
        /// </summary>
        string singleValue;

        public int Column { get; set; }

        public string Data { get; set; }

        public object Range { get; set; }

        public bool Successfully { get; set; }

        public string WorksheetName { get; set; }

        public bool WriteSingleValue { get; set; }

        dynamic Worksheet { get; set; }

        protected override void OnRunStarted()
        {
            using (var checkTextRangeWorkItem = WorkItems.AddNew<CheckTextRangeWorkItem>())
            {
                checkTextRangeWorkItem.Range = this.Range;
                checkTextRangeWorkItem.Run();
                this.Result = checkTextRangeWorkItem.Successfully;
                // On a failed check Result is already false and the method returns before the try
                // block. Nothing is looked up, so nothing is released.
                if (!checkTextRangeWorkItem.Successfully)
                {
                    return;
                }
            }

            try
            {
                // SetRunningContext must run before SplitData, because SplitData reads
                // Context.MdtStammdaten.
                this.Worksheet = ((dynamic)this.Range).Parent;
                this.WorksheetName = this.Worksheet.Name;
                this.SetRunningContext(this.Worksheet.Parent);

                if (!this.WriteSingleValue)
                {
                    this.SplitData();
                }
                else
                {
                    this.singleValue = this.Data;
                }

                // Column is used for both Column and ColumnRange, and Row comes from the range
                // itself.
                var writeTextParameters = new WriteTextParams()
                                              {
                                                  Column = this.Column,
                                                  ColumnRange = this.Column,
                                                  Row = ((dynamic)this.Range).Row,
                                                  RowValue = rowObject,
                                                  SingleValue = this.singleValue,
                                                  WriteSingleValue = this.WriteSingleValue,
                                                  WorksheetName = this.WorksheetName
                                              };

                using (var writeTextWorkItem = WorkItems.AddNew<WriteTextWorkItem>())
                {
                    writeTextWorkItem.WriteTextParameters = writeTextParameters;
                    writeTextWorkItem.Context = this.Context;
                    writeTextWorkItem.Run();
                }

                // Result becomes true only after WriteTextWorkItem.Run returns without throwing.
                this.Result = true;
            }
            catch (Exception exc)
            {
                // Any failure in lookup, splitting or writing is traced and shown, and it ends
                // with Result false.
                Tracer.Error("SolvaVel", exc);
                ExceptionInfo.ShowException(this, exc);
                this.Result = false;
            }
            finally
            {
                // The null check covers a failure before Worksheet was assigned. The finally block
                // runs on both success and failure.
                if (this.Worksheet != null)
                {
                    ExcelAccessService.Release(this.Worksheet);
                }

                if (this.Context.Workbook != null)
                {
                    ExcelAccessService.Release(this.Context.Workbook);
                }
            }
        }

        /// <summary>
        /// Null or empty input yields an empty string and never reaches Decode64.
        /// </summary>
        string Decode(string stringToDecode)
        {
            if (string.IsNullOrEmpty(stringToDecode))
            {
                return string.Empty;
            }

            return EnvironmentService.Decode64(stringToDecode);
        }

        /// <summary>
        /// Empty segments are skipped, so their index gets no SetValue call. Indices 0 to 2 are
        /// stored as they are, and later ones are decoded. For example, "A#B##X" sets index 0 to
        /// "A" and index 1 to "B", skips index 2, and passes "X" through Decode for index 3.
        /// </summary>
        void SplitData()
        {
            var split = this.Data.Split('#');

            if (this.Context.MdtStammdaten.IsKasse)
            {
                var obj = new TextvorlagenKasseObject();

                for (int index = 0; index < split.Length; index++)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(split[index]))
                        {
                            continue;
                        }

                        var value = index > 2 ? this.Decode(split[index]) : split[index];
                        obj.SetValue(index, value);
                    }
                    catch (FormatException)
                    {
                        obj.SetValue(index, split[index]);
                    }
                }

                this.rowObject = obj;
            }
            else
            {
                var obj = new TextvorlagenWareObject();

                for (int index = 0; index < split.Length; index++)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(split[index]))
                        {
                            continue;
                        }

                        var value = index > 2 ? this.Decode(split[index]) : split[index];
                        obj.SetValue(index, value);
                    }
                    catch (FormatException)
                    {
                        obj.SetValue(index, split[index]);
                    }
                }

                this.rowObject = obj;
            }
        }
    }
}
