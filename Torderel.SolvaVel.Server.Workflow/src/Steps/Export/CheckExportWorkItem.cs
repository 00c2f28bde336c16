/*
 * Checks a pending export before it is written. DoWork reads the workbook sheet into an object
 * array, with one read method per export target, and stores balances, dates, row lines and cleaned
 * data on Item. For the two Torderel targets it then runs one row check per row, and each check
 * writes flags into the shared Stati. AfterWork turns those flags and the rows' errors and
 * warnings into Success, shows a message dialog the user can decline, and finally checks the
 * export folder's access rules. Stati is created only in DoWork, so AfterWork expects DoWork to
 * have run first.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Security.AccessControl;
	using System.Security.Permissions;
	using System.Security.Principal;
	using System.Text;
	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.PresentationModel;
	using Torderel.Framework.PresentationModel.SmartParts;
	using Torderel.Framework.WorkItemModel;
	using Torderel.SolvaVel.Interface;
	using Torderel.SolvaVel.Interface.DataObjects;
	using Torderel.SolvaVel.Interface.DataObjects.Export;
	using Torderel.SolvaVel.Server.Workflow.Base;
	using Torderel.Framework.Messages;

    [UsedImplicitly]
	internal sealed class CheckExportWorkItem : ProgressServerWorkflowWorkItem
	{
	    public ExportOutput ExportSettings { get; set; }

	    public ExportOutputTarget Item { get; set; }

	    /// <summary>
	    /// A new instance replaces this at each DoWork, and every row work item writes into that
	    /// same object.
	    /// </summary>
	    public ExportStati Stati { get; set; }

	    /// <summary>
	    /// Set only in AfterWork and CheckPathAccess; the path check can turn a true back to false.
	    /// </summary>
	    public bool Success { get; set; }

	    protected override void AfterWork()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				List<ExportError> lList = new System.Collections.Generic.List<ExportError>();

				if (Context.MdtStammdaten.IsKasse)
				{
					if (Stati.StatusText)
					{
						// For a Kasse workbook, a set StatusText flag ends here. There is no
						// dialog and no path check, and Success keeps whatever value it held
						// before.
						return;
					}
				}
				else
				{
					// For other workbooks, any of these three flags fails the check at once,
					// before any row messages are looked at.
					if (Stati.StatusBezahltAm || Stati.StatusNameUndOrt || Stati.StatusWarenart)
					{
						Success = false;
						return;
					}
				}

				if (Item.Rows != null)
				{
					foreach (RowExport rx in Item.Rows)
					{
						// A row's warnings are collected only when it has no errors, so a row with
						// two errors and one warning adds two entries.
						if (rx.Errors.Count > 0)
						{
							foreach (ExportError ee in rx.Errors)
							{
								lList.Add(ee);
							}
						}
						else if (rx.Warnings.Count > 0)
						{
							foreach (ExportError ew in rx.Warnings)
							{
								lList.Add(ew);
							}
						}
					}
				}

				if (lList.Count > 0)
				{
					// The list is placed in State before the form is created and shown; if the
					// dialog returns false, the export fails.
					State["ListErrors"] = lList;
					var f = Services.Get<ISmartPartManager>(true).AddNewSmartPart(Guid.NewGuid().ToString(), "ExportMessageForm", this);
					if (!Services.Get<IFormProvider>(true).ShowDialog(((IWindow)f).PlatformObject, this))
					{
						Success = false;
						return;
					}
				}

				// Success is set before the path check, so CheckPathAccess can only turn it to
				// false.
				Success = true;

				CheckPathAccess();
			}
		}

		protected override void DoWork()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				// Check Missing Items

				Stati = new ExportStati();

				SetCaption("Lese Daten");
				ExportSettings.SetColumns( Context );

			    Object[,] lRawData = null;
				// Any target not listed here leaves lRawData null and ends in the exception below.
				switch (ExportSettings.Target)
				{
					case ExportTarget.TorderelFormat:
					case ExportTarget.TorderelXml:
						lRawData = TakeData();
						break;
					case ExportTarget.Ascii:
						lRawData = TakeDataAscii();
						break;
					case ExportTarget.ExportExcel:
						lRawData = TakeDataExcel();
						break;
				}
				if (lRawData == null)
				{
					throw new SolvaVelException("Keine Daten geholt");
				}

				SetCaption("Überprüfe Werte");
				CheckDates(lRawData);
				return;
			}
		}

		private void CheckPathAccess()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
                // Check if Attribute PathProtected
                try
			    {
                    // Without an export path the check is skipped, and Success stays as AfterWork
                    // set it.
                    if(ExportSettings?.ExportPfad != null)
                    {
                        var ds = Directory.GetAccessControl(ExportSettings.ExportPfad);
                        // AreAccessRulesProtected is true when the folder does not inherit access
                        // rules from its parent. Such a folder is reported and fails the export
                        // even though its access rules could be read.
                        if (ds.AreAccessRulesProtected)
                        {
                            Tracer.Error("SolvaVel", String.Format("Der Zugriff auf den Pfad {0} wurde verweigert.", ExportSettings.ExportPfad));
                            Services.Get<IMessageManager>(true).Show<MessageResult>("KB10074", String.Format("Der Zugriff auf den Pfad {0} wurde verweigert.", ExportSettings.ExportPfad));
                            Success = false;
                        }
                    }
				}
                catch (UnauthorizedAccessException ex)
                {
					// Each of the three caught exceptions is logged, shown with the same message
					// code and fails the export; any other exception propagates.
					Tracer.Error("SolvaVel", ex);
		         	Services.Get<IMessageManager>(true).Show<MessageResult>("KB10074", ex.Message);
					Success = false;
				}
                catch (DirectoryNotFoundException ex)
                {
					Tracer.Error("SolvaVel", ex);
                    Services.Get<IMessageManager>(true).Show<MessageResult>("KB10074", ex.Message);
					Success = false;
				}
                catch (InvalidOperationException ex)
                {
					Tracer.Error("SolvaVel", ex);
                    Services.Get<IMessageManager>(true).Show<MessageResult>("KB10074", ex.Message);
					Success = false;
				}
			}
		}

		/// <summary>
		/// ASCII and Excel rows (read without the export columns) are not checked row by row here;
		/// every other target runs one CheckExportRowWorkItem per row of rawData, all sharing the
		/// same Stati object, so flags that any row sets are what AfterWork reads.
		/// </summary>
		private void CheckDates(Object[,] rawData)
		{
			if (ExportSettings.Target == ExportTarget.Ascii || ExportSettings.Target == ExportTarget.ExportExcel)
			{
				return;
			}

			// Row indexes follow rawData's own bounds, and each row work item is disposed right
			// after its Run.
			for (int i = rawData.GetLowerBound(0); i <= rawData.GetUpperBound(0); i++)
			{
				using (CheckExportRowWorkItem wi = WorkItems.AddNew<CheckExportRowWorkItem>())
				{
					wi.RawData = rawData;
					wi.Context = Context;
					wi.ExportSettings = ExportSettings;
					wi.Item = Item;
					wi.Row = i;
					wi.Stati = Stati;
					wi.Run();
				}
			}
		}

		private String RemoveCrlf(Object o)
		{
			if (o == null)
			{
				return "";
			}

			String s = o.ToString();
			// The \r\n pair is replaced first so it becomes one space, not two: "a\r\nb" gives "a
			// b".
			return s.Replace("\r\n"," ").Replace("\n"," ").Replace("\r"," ");
		}

		private Object[,] TakeData()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				Object[,] lData;

				using (ISheetWrapper ws = Context.ExcelLegacyWrapper.FindSheet(Item.SheetName, Context.Workbook))
				{
					// UnprotectSheet returns whether the sheet was protected, so protection is
					// restored below only if it was set at the start.
					Boolean lIsProtected = ws.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);

					// Read Balance Start
					if (Context.MdtStammdaten.IsKasse || ExportSettings.Target == ExportTarget.Ascii)
					{
						// DoWork sends the Ascii target to TakeDataAscii, so here only the Kasse
						// case leads to reading the balances.
						Tracer.Write(Torderel.Framework.Diagnostics.Level.Warning, "SolvaVel", "GetBestand");
						Item.Anfangsbestand = ws.GetValue(Context.Constants.ROW_HD_SALDO, Context.Constants.COL_HD_SALDO);
						Item.EndBestand = ws.GetValue(Context.Constants.ROW_HD_SALDO, Context.Constants.COL_HD_SALDOEND);
					}

					Tracer.Write(Torderel.Framework.Diagnostics.Level.Warning, "SolvaVel", "GetRawData");
					// The read starts at the first booking row, with no header row, and spans
					// COL_BS_START to COL_AW_END.
					lData = ws.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_BS_START, Context.Constants.COL_AW_END);

                    Tracer.Write(Torderel.Framework.Diagnostics.Level.Warning, "SolvaVel", "GetExportDatesColumn");
                    Item.ExportDatesColumn = ws.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DAT_EXPORTED, Context.Constants.COL_AW_DAT_EXPORTED);
                    if (Item.ExportDatesColumn == null)
					{
						// SHEET CORRUPT!
						throw new SolvaVelException("Can't read ExportDatesColumn");
					}

                    Tracer.Write(Torderel.Framework.Diagnostics.Level.Warning, "SolvaVel", "ExportStatusColumn");
                    Item.ExportStatusColumn = ws.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_EXPORTSTATUS, Context.Constants.COL_AW_EXPORTSTATUS);

					if (lIsProtected)
					{
						ws.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
					}

				}

				if (lData == null)
				{
					throw new SolvaVelException("Keine Daten im Sheet gefunden");
				}

				return lData;
			}
		}

		private Object[,] TakeDataAscii()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				Object[,] lData;

				using (ISheetWrapper ws = Context.ExcelLegacyWrapper.FindSheet(Item.SheetName, Context.Workbook))
				{
					Boolean lIsProtected = ws.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);

					// Read Balance Start
					if (Context.MdtStammdaten.IsKasse || ExportSettings.Target == ExportTarget.Ascii)
					{
						Item.Anfangsbestand = ws.GetValue(Context.Constants.ROW_HD_SALDO, Context.Constants.COL_HD_SALDO);
						Item.EndBestand = ws.GetValue(Context.Constants.ROW_HD_SALDO, Context.Constants.COL_HD_SALDOEND);
						// A missing running number reads as 0.
						Item.LfdNr = Convert.ToInt32(ws.GetValue(Context.Constants.ROW_HD_LFD, Context.Constants.COL_HD_LFD) ?? 0);
					}

					// The read starts one row above ROW_BS_START, so the array's first row is the
					// header. The loop treats only later rows as bookings.
					lData = ws.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START - 1, Context.Constants.COL_BS_START, Context.Constants.COL_ANZAUSWERT + Context.Constants.COL_OFFSET);

					if (lIsProtected)
					{
						ws.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
					}
				} // Worksheet destroyed

				if (lData == null)
				{
					throw new SolvaVelException("Keine Daten im Sheet gefunden");
				}

				Int32 i1 = lData.GetLowerBound(1);
				Int32 i2 = lData.GetUpperBound(1);
				for (Int32 i = lData.GetLowerBound(0); i <= lData.GetUpperBound(0); i++)
				{
					RowExport lRowExport = new RowExport { Row = i };
					// The header row skips the deleted filter and the key derivation but is still
					// written as a line.
					if (i > lData.GetLowerBound(0))
					{
						if (Context.MdtStammdaten.SupportGoBd)
						{
							// The sheet column becomes an array index by counting COL_BS_START as
							// 1. Rows in status 1 or 2 are dropped entirely: they are neither
							// written nor counted.
							Int32 status = Convert.ToInt32(lData[i, Context.Constants.COL_AW_DELETED_STATUS - Context.Constants.COL_BS_START + 1] ?? 0);
							if (status == 1 || status == 2) // em.deleted + em.zrichanged
							{
								continue;
							}
						}

						if( Context.WorkbookSettings.BUmitGegenkonto )
						{
							if (ExportSettings.SpalteGegenkonto != null)
							{
								// SpalteGegenkonto is an offset from the array's first column.
								String k = ConvertKonto(lData[i, ExportSettings.SpalteGegenkonto.Value + i1]);
								// An account longer than KtoLaenge + 1 digits carries a key
								// prefix. If KtoLaenge is null, this comparison is false and
								// nothing is split.
								if (k.Length > Context.MdtStammdaten.KtoLaenge + 1)
								{
									String lKonto = k;
									// Keeps the last KtoLaenge + 1 digits, so KtoLaenge 4 and
									// "3112345" give "12345". The second ConvertKonto also drops
									// any leading zeros.
									k = ConvertKonto(lKonto.Substring(lKonto.Length - ((Context.MdtStammdaten.KtoLaenge ?? 4) + 1)));
									lData[i, ExportSettings.SpalteGegenkonto.Value + i1] = k;

									// Add automatic key
									if (String.IsNullOrEmpty((lData[i, (ExportSettings.SpalteBSchluessel ?? 0) + i1] ?? "").ToString() +
															 (lData[i, (ExportSettings.SpalteUSchluessel ?? 0) + i1] ?? "").ToString()))
									{
										// Keys are derived only when both key cells are empty. A
										// prefix of "31" sets B key "3" and U key "1". A
										// one-character prefix "9" sets no B key and U key "9". A
										// prefix ending in 0 sets no U key.
										String lu = lKonto.Substring(0, lKonto.Length - ((Context.MdtStammdaten.KtoLaenge ?? 4) + 1));
										if (lu.Length > 1)
										{
											lData[i, (ExportSettings.SpalteBSchluessel ?? 0) + i1] = lu.ToString(CultureInfo.CurrentCulture).Substring(0, 1);
										}

										String sk = lu.ToString(CultureInfo.CurrentCulture).Substring(lu.Length - 1, 1);
										if (sk != "0")
										{
											lData[i, (ExportSettings.SpalteUSchluessel ?? 0) + i1] = sk;
										}
									}
								}
							}
						}
					}

					// Every written line, header included, is one string of the selected cells,
					// each followed by ";". Cells stay in array column order, and ValidAscii gets
					// j + 1.
					Object[] lLine = new Object[1];
					StringBuilder lStringBuilder = new StringBuilder();
					for (Int32 j = i1; j <= i2; j++)
					{
						if (ValidAscii(j + 1))
						{
							lStringBuilder.Append( RemoveCrlf(lData[i, j]) + ";");
						}
					}

					lLine[0] = lStringBuilder.ToString();
					lRowExport.Data = lLine;
					Item.Rows.Add(lRowExport);

					if (i > lData.GetLowerBound(0))
					{
						// CountAll counts only written booking rows, not the header or dropped
						// rows.
						Item.CountAll++;
					}
				}

				// The returned array still holds the header and the dropped rows; CheckDates
				// ignores it for this target.
				return lData;
			}
		}

        /// <summary>
        /// Normalizes an account cell to digits. Null, or text that is not an integer, gives an
        /// empty string. Spaces are removed before parsing, so "1 234" gives "1234", and parsing
        /// drops leading zeros, so "0815" gives "815". A Double is returned through its own
        /// ToString without parsing.
        /// </summary>
        [NotNull]
		private String ConvertKonto(Object o)
		{
			if (o == null)
			{
				return String.Empty;
			}

			if (o is Double)
			{
				return o.ToString();
			}

			Object e = o.ToString().Replace(" ", "");
		    long k;
			if (Int64.TryParse((String) e, out k))
			{
				return k.ToString();
			}
			else
			{
				return String.Empty;
			}
		}

		private Object[,] TakeDataExcel()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				Object[,] lData;
				Object[,] lDatesData;
				Object[,] lDataClean;

				using (ISheetWrapper ws = Context.ExcelLegacyWrapper.FindSheet(Item.SheetName, Context.Workbook))
				{
					Boolean lIsProtected = ws.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);

					// All three reads start at the header row, so their row indexes line up and
					// the header comes first.
					lData = ws.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START - 1, Context.Constants.COL_BS_START, Context.Constants.COL_BS_ENDE);
					lDatesData = ws.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START - 1, Context.Constants.COL_AW_DATUM, Context.Constants.COL_AW_DATUM);
					Object[,] lDeletedState = ws.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START - 1, Context.Constants.COL_AW_DELETED_STATUS, Context.Constants.COL_AW_DELETED_STATUS);

					// The header is always kept. A booking row is kept unless its deleted state is
					// 1 or 2, and a missing state counts as 0.
					List<Int32> lValidItems = new List<Int32> {lData.GetLowerBound(0)}; // adding header
					for (Int32 i = lDeletedState.GetLowerBound(0) + 1; i <= lDeletedState.GetUpperBound(0); i++)
					{
						Int32 d = Convert.ToInt32(lDeletedState[i, lDeletedState.GetLowerBound(1)] ?? 0);
						if (d != 1 && d != 2)
						{
							lValidItems.Add(i);
						}
					}

					// The clean arrays are zero-based and packed. With rows 1 to 4, where 1 is the
					// header and row 3 has state 2, rows 1, 2 and 4 become clean rows 0, 1 and 2.
					lDataClean = new Object[lValidItems.Count, lData.GetLength(1)];
					Object[,] lDatesDataClean = new Object[lValidItems.Count,1];

					Int32 j1 = lData.GetLowerBound(1);
					for (Int32 i = lData.GetLowerBound(0); i <= lData.GetUpperBound(0); i++)
					{
						if (lValidItems.Contains(i))
						{
							Int32 ii = lValidItems.IndexOf(i);
							lDatesDataClean[ii,0] = lDatesData[i,lDatesData.GetLowerBound(1)];

							for (Int32 j = lData.GetLowerBound(1); j <= lData.GetUpperBound(1); j++)
							{
								// Every data cell passes through RemoveCrlf, so the clean data
								// holds only strings, with empty strings for empty cells; the
								// dates are copied as read.
								lDataClean[ii, j - j1] = RemoveCrlf(lData[i, j]);
							}
						}
					}

					if (lIsProtected)
					{
						ws.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
					}

					// Dates and RawData hold the same packed rows, so their indexes match.
					Item.Dates = lDatesDataClean;
				}

				Item.RawData = lDataClean;
				return lDataClean;
			}
		}

		/// <summary>
		/// Returns true only when i equals one of the listed sheet column constants. The order of
		/// the checks has no effect, and any other column is left out of the ASCII line.
		/// </summary>
		private Boolean ValidAscii(Int32 i)
		{
			SheetConstants sc = Context.Constants;
			if (i == sc.COL_BS_LFDNR)
			{
				return true;
			}

			if (i == sc.COL_BS_NAMEORT)
			{
				return true;
			}

			if (i == sc.COL_BS_WARENART)
			{
				return true;
			}

			if (i == sc.COL_BS_SOLL)
			{
				return true;
			}

			if (i == sc.COL_BS_HABEN)
			{
				return true;
			}

			if (i == sc.COL_BS_B)
			{
				return true;
			}

			if (i == sc.COL_BS_U)
			{
				return true;
			}

			if (i == sc.COL_BS_GEGENKTO)
			{
				return true;
			}

			if (i == sc.COL_BS_BELEG1)
			{
				return true;
			}

			if (i == sc.COL_BS_BELEG2)
			{
				return true;
			}

			if (i == sc.COL_BS_DATUM)
			{
				return true;
			}

			if (i == sc.COL_BS_KONTO)
			{
				return true;
			}

			if (i == sc.COL_BS_KOST1)
			{
				return true;
			}

			if (i == sc.COL_BS_KOST2)
			{
				return true;
			}

			if (i == sc.COL_BS_KOSTMENGE)
			{
				return true;
			}

			if (i == sc.COL_BS_SKONTO)
			{
				return true;
			}

			if (i == sc.COL_BS_TEXT)
			{
				return true;
			}

			if (i == sc.COL_BS_UST)
			{
				return true;
			}

			if (i == sc.COL_BS_BEZAHLT)
			{
				return true;
			}

			if (i == sc.COL_AW_DAT_CREATED)
			{
				return true;
			}

			if (i == sc.COL_AW_DAT_CHANGED)
			{
				return true;
			}

			if (i == sc.COL_AW_DAT_CHECKED)
			{
				return true;
			}

			if (i == sc.COL_AW_DAT_EXPORTED)
			{
				return true;
			}

			if (i == sc.COL_AW_CRC32)
			{
				return true;
			}

			if (i == sc.COL_AW_LFDNR)
			{
				return true;
			}

			return false;
		}
	}
}
