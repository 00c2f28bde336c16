/*
 * Maps properties of business objects to and from worksheet cells by reflection. The type's
 * SortSettingsAttribute decides the path: a sort settings block is read or saved through the sort
 * methods, and otherwise rows are matched by key. Row lookups are built from the whole sheet
 * array: key text in the StartColumn cell maps to its row index, and the value sits one column to
 * the right. Both save paths read the full sheet, change cells in memory and write the whole array
 * back with FillSheetData.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using DataObjects = Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.ExcelAccess
{
#region ExcelObjectLayer

	internal sealed class ExcelObjectLayer : IExcelObjectLayer
	{
		#region CreateBusinessObject

		/// <summary>
		/// Returns null when the constructor throws, which arrives wrapped in
		/// TargetInvocationException. It also returns null when the created type does not implement
		/// IExcelBusinessObject; in that case no sheet is read. Other exceptions, such as a missing
		/// parameterless constructor, propagate.
		/// </summary>
		public IExcelBusinessObject CreateBusinessObject(Type businessType, IExcelUtilities excel)
		{
			using (Tracer.TraceMethod("SolvaVel", this, businessType, excel))
			{
				try
				{
					IExcelBusinessObject excelBusinessObject = Activator.CreateInstance(businessType) as IExcelBusinessObject;
					if (excelBusinessObject != null)
					{
						DataObjects.SortSettingsAttribute sortsettingAttribute = this.ReadSortSettingAttribute(businessType);
						if (sortsettingAttribute != null)
							this.ReadSortSettings(sortsettingAttribute, excelBusinessObject, excel);
						else
							this.ReadSettings(excelBusinessObject, excel);
					}

					return excelBusinessObject;
				}
				catch (TargetInvocationException)
				{
					return null;
				}
			}
		}

		#endregion

		#region SaveBuisinessObject

		/// <summary>
		/// A null object is ignored. On the sort path, an object that is not IExcelBusinessObject
		/// reaches SaveSortSettings as null.
		/// </summary>
		public void SaveBusinessObject(object businessObject, IExcelUtilities toolReader)
		{
			using (Tracer.TraceMethod("SolvaVel", this, businessObject, toolReader))
			{
				if (businessObject != null)
				{
					DataObjects.SortSettingsAttribute sortsettingAttribute = this.ReadSortSettingAttribute(businessObject.GetType());
					if (sortsettingAttribute != null)
						this.SaveSortSettings(sortsettingAttribute, businessObject as IExcelBusinessObject, toolReader);
					else
						this.SaveSettings(businessObject, toolReader);
				}
			}
		}

		#endregion

		#region UtilityMethods

		#region FilledSortSettings

		/// <summary>
		/// Builds a map from trimmed sort key to row, using only rows below the marker row.
		/// </summary>
		private static Dictionary<string, int> FilledSortSettings(object[,] data, int startColumn)
		{
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			int lb0 = data.GetLowerBound(0);

			// This column is offset from 1, not from the array's column lower bound, so it matches
			// the key column read below only when that lower bound is 1.
			int searchColumn = 1 + startColumn;
			// Walks down from the first row until a cell one column right of the start column
			// holds both ">" and "Sortierung"; that marker row begins the sort block. Returns an
			// empty dictionary when the last row is reached without a marker, so callers then see
			// no sort entries at all.
			while (data[lb0, searchColumn] == null || (!data[lb0, searchColumn].ToString().Contains(">") ||
				!data[lb0, searchColumn].ToString().Contains("Sortierung")))
			{
				lb0++;
				if (lb0 >= data.GetUpperBound(0))
					return dictionary;
			}

			// The upper bound is inclusive here, so the last row of the sheet data is also picked
			// up as a sort entry, as it is as a setting in GetFilledSettings.
			for (int i = lb0 + 1; i <= data.GetUpperBound(0); i++)
			{
				string str = (data[i, data.GetLowerBound(1) + startColumn] ?? "").ToString().Trim();
				// Skips blank cells, rows starting with ">" and header rows starting with
				// "Bezeichnung". On duplicates the first row wins; "Kunde" in rows 5 and 7 maps to
				// 5.
				if (!string.IsNullOrEmpty(str) && !str.StartsWith(">") && !str.StartsWith("Bezeichnung") && !dictionary.ContainsKey(str))
					dictionary.Add(str, i);
			}

			return dictionary;
		}

		#endregion

		#region GetFilledSettings

		/// <summary>
		/// Scans every row of the key column, with no marker and no "Bezeichnung" filter, so
		/// headers become keys too. For a repeated key, the first row is kept.
		/// </summary>
		private static Dictionary<string, int> GetFilledSettings(object[,] data, int startColumn)
		{
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			int cl = data.GetLowerBound(1) + startColumn;
			for (int i = data.GetLowerBound(0); i <= data.GetUpperBound(0); i++)
			{
				string str = (data[i, cl] ?? "").ToString().Trim();
				if (!string.IsNullOrEmpty(str) && !str.StartsWith(">") && !dictionary.ContainsKey(str))
					dictionary.Add(str, i);
			}

			return dictionary;
		}

		#endregion

		#region GetPropertyName

		/// <summary>
		/// The first ExcelFieldAttribute's KeyName replaces the property name only when it is
		/// non-empty.
		/// </summary>
		private static string GetPropertyName(PropertyInfo propertyInfo)
		{
			string name = propertyInfo.Name;
			object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(DataObjects.ExcelFieldAttribute), true);
			if (customAttributes.Length != 0)
			{
				DataObjects.ExcelFieldAttribute excelFieldAttribute = customAttributes[0] as DataObjects.ExcelFieldAttribute;
				if (!string.IsNullOrEmpty(excelFieldAttribute?.KeyName))
					name = excelFieldAttribute.KeyName;
			}
			return name;
		}

		#endregion

		#region ReadSettings

		private void ReadSettings(object excelBusinessObject, IExcelUtilities excel)
		{
			using (Tracer.TraceMethod("SolvaVel", this, excelBusinessObject, excel))
			{
				try
				{
					PropertyInfo[] properties = excelBusinessObject.GetType().GetProperties();
					DataObjects.ExcelSheetAttribute sheetName = this.ReadSheetName(excelBusinessObject.GetType());
					object[,] data = excel.ReadSheetData(sheetName.Sheet, false);
					Dictionary<string, int> filledSettings = GetFilledSettings(data, sheetName.StartColumn);

					foreach (PropertyInfo propertyInfo in properties)
					{
						string name = propertyInfo.Name;
						// The plain property name has priority, and KeyName is the fallback.
						if (!filledSettings.ContainsKey(name))
						{
							name = GetPropertyName(propertyInfo);
						}
						// Properties of type SortSetting are never filled from plain rows.
						if (filledSettings.ContainsKey(name) && 
							propertyInfo.PropertyType != typeof(DataObjects.SortSetting))
						{
							object obj = data[filledSettings[name],
								data.GetLowerBound(1) + sheetName.StartColumn + 1];
							// An empty (null) cell leaves the property at its current value.
							if (obj != null)
							{
								// Empty text sets a double to 0 and a double? to null. For any
								// other non-string type the property stays unchanged.
								if (obj is string && !(propertyInfo.PropertyType == typeof(string)) && string.IsNullOrEmpty(obj.ToString()))
								{
									if (propertyInfo.PropertyType == typeof(double))
										propertyInfo.SetValue(excelBusinessObject, 0);
									else if (propertyInfo.PropertyType == typeof(double?))
										propertyInfo.SetValue(excelBusinessObject, null);
								}
								else if (propertyInfo.PropertyType == typeof(long?))
								{
									propertyInfo.SetValue(excelBusinessObject,
										Convert.ChangeType(obj, typeof(long)), null);
								}
								else if (propertyInfo.PropertyType == typeof(int?))
								{
									propertyInfo.SetValue(excelBusinessObject,
										Convert.ChangeType(obj, typeof(int)), null);
								}
								else if (propertyInfo.PropertyType == typeof(DateTime?))
								{
									propertyInfo.SetValue(excelBusinessObject,
										Convert.ChangeType(obj, typeof(DateTime)), null);
								}
								else if (propertyInfo.PropertyType == typeof(decimal?))
								{
									propertyInfo.SetValue(excelBusinessObject,
										Convert.ChangeType(obj, typeof(decimal)), null);
								}
								else if (propertyInfo.PropertyType == typeof(bool?))
								{
									propertyInfo.SetValue(excelBusinessObject,
										Convert.ChangeType(obj, typeof(bool)), null);
								}
								else
								{
									propertyInfo.SetValue(excelBusinessObject,
										Convert.ChangeType(obj, propertyInfo.PropertyType), null);
								}
							}
						}
					}
				}
				catch (Exception exception)
				{
					Tracer.ErrorException("SolvaVel", exception);
					// The exception is logged and then rethrown unchanged, so callers still see
					// the failure.
					throw;
				}
			}
		}

		#endregion

		#region ReadSheetName

		/// <summary>
		/// Returns null when the attribute is absent or appears more than once. Only exactly one
		/// match counts.
		/// </summary>
		private DataObjects.ExcelSheetAttribute ReadSheetName(Type type)
		{
			using (Tracer.TraceMethod("SolvaVel", this, type))
			{
				object[] customAttributes = type.GetCustomAttributes(typeof(DataObjects.ExcelSheetAttribute), true);
				if (customAttributes.Length == 1)
					return (DataObjects.ExcelSheetAttribute)customAttributes[0];
				return null;
			}
		}

		#endregion

		#region ReadSortSettingAttribute

		private DataObjects.SortSettingsAttribute ReadSortSettingAttribute(Type type)
		{
			using (Tracer.TraceMethod("SolvaVel", this, type))
			{
				object[] customAttributes = type.GetCustomAttributes(typeof(DataObjects.SortSettingsAttribute), true);
				if (customAttributes.Length == 1)
					return customAttributes[0] as DataObjects.SortSettingsAttribute;
				return null;
			}
		}

		#endregion

		#region ReadSortSettings

		/// <summary>
		/// Appends one SortSetting per key in the configured range, in range order, to the existing
		/// List. Keys from the range are not trimmed, but the dictionary keys are, so a range entry
		/// with surrounding spaces finds no row.
		/// </summary>
		private void ReadSortSettings(DataObjects.SortSettingsAttribute sortsetting, IExcelBusinessObject businessObject, IExcelUtilities excel)
		{
			using (Tracer.TraceMethod("SolvaVel", this, sortsetting, businessObject, excel))
			{
				object[,] data = excel.ReadSheetData(sortsetting.Sheet, false);
				object[,] names = excel.ReadRangeData(sortsetting.Sheet, sortsetting.Range);
				Dictionary<string, int> filledSortSettings = FilledSortSettings(data, sortsetting.StartColumn);

				DataObjects.SortSettings settings = businessObject as DataObjects.SortSettings;
				// The sheet and range have already been read by this point, but nothing is added
				// for objects that are not SortSettings.
				if (settings == null)
					return;

				for (int i = names.GetLowerBound(0); i <= names.GetUpperBound(0); i++)
				{
					string key = (names[i, names.GetLowerBound(1)] ?? "").ToString();
					if (filledSortSettings.ContainsKey(key))
					{
						DataObjects.SortSetting setting = new DataObjects.SortSetting();

						// The columns after the key hold, in order: Spalte (+1), Zusatzspalte
						// (+2), DataOption (+3) and AlphaNum (+4). An empty numeric cell converts
						// "0" to 0.
						int startCol = data.GetLowerBound(1) + sortsetting.StartColumn;
						setting.Name = (data[filledSortSettings[key], startCol] ?? "").ToString();
						setting.Spalte = Convert.ToInt32(data[filledSortSettings[key], startCol + 1] ?? "0");
						setting.Zusatzspalte = (data[filledSortSettings[key], startCol + 2] ?? "").ToString();
						setting.DataOption = Convert.ToInt32(data[filledSortSettings[key], startCol + 3] ?? "0");

						int alphaNum;
						// AlphaNum is assigned only when the cell parses as an int; otherwise it
						// keeps its default.
						if (int.TryParse((data[filledSortSettings[key], startCol + 4] ?? "0").ToString(), out alphaNum))
							setting.AlphaNum = alphaNum;

						settings.List.Add(setting);
					}
				}
			}
		}

		#endregion

		#region SaveSortSettings

		private void SaveSortSettings(DataObjects.SortSettingsAttribute sortsetting, IExcelBusinessObject businessObject, IExcelUtilities excel)
		{
			DataObjects.ExcelSheetAttribute attribute = this.ReadSheetName(businessObject.GetType());
			// The sheet is read with true here, while reading uses false. The data is then written
			// back to the sheet named by the ExcelSheet attribute, which is the sort settings attribute
			// itself.
			object[,] data = excel.ReadSheetData(sortsetting.Sheet, true);
			object[,] names = excel.ReadRangeData(sortsetting.Sheet, sortsetting.Range);
			Dictionary<string, int> filledSortSettings = FilledSortSettings(data, sortsetting.StartColumn);
			DataObjects.SortSettings settings = businessObject as DataObjects.SortSettings;
			if (settings == null)
				return;

			// Only DataOption, at the key column + 3, is written back. Every other cell in the
			// array keeps the value just read.
			for (int i = names.GetLowerBound(0); i <= names.GetUpperBound(0); i++)
			{
				string str = (names[i, names.GetLowerBound(1)] ?? "").ToString();
				if (filledSortSettings.ContainsKey(str))
				{
					// The setting is matched by exact Name equality against the untrimmed range
					// key.
					DataObjects.SortSetting setting = settings.List.Find((item) => { return item.Name == str; });
					int col = data.GetLowerBound(1) + sortsetting.StartColumn;
					data[filledSortSettings[str], col + 3] = setting.DataOption;
				}
			}
			excel.FillSheetData(attribute.Sheet, data);
		}

		#endregion

		#region SaveSettings

		private void SaveSettings(object businessObject, IExcelUtilities excel)
		{
			using (Tracer.TraceMethod("SolvaVel", this, businessObject, excel))
			{
				DataObjects.ExcelSheetAttribute sheetName = this.ReadSheetName(businessObject.GetType());
				object[,] data = excel.ReadSheetData(sheetName.Sheet, true);

				Dictionary<string, int> filledSettings = GetFilledSettings(data, sheetName.StartColumn);
				PropertyInfo[] properties = businessObject.GetType().GetProperties();

				int startColumn = sheetName.StartColumn;

				foreach (PropertyInfo propertyInfo in properties)
				{
					string name = propertyInfo.Name;
					// A property whose ExcelFieldAttribute is marked IsReadOnly is never written.
					// KeyName is used only when the property name itself is not a key in the
					// sheet.
					object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(DataObjects.ExcelFieldAttribute), true);
					if (customAttributes.Length != 0)
					{
						DataObjects.ExcelFieldAttribute excelFieldAttribute = customAttributes[0] as DataObjects.ExcelFieldAttribute;
						if (excelFieldAttribute == null || excelFieldAttribute.IsReadOnly) { continue; }
						if (!filledSettings.ContainsKey(name)) { name = GetPropertyName(propertyInfo); }
					}

					if (filledSettings.ContainsKey(name) && propertyInfo.PropertyType != typeof(DataObjects.SortSetting))
					{
						// Reading and writing go to the same cell, one column to the right of the
						// key cell.
						object obj = propertyInfo.GetValue(businessObject);

						int indexInput = filledSettings[name];
						int indexValue = data.GetLowerBound(1) + 1 + startColumn;

						if (obj != null)
						{
							data[indexInput, indexValue] = obj;
						}
						else
						{
							// A null property value clears the cell to an empty string, which on
							// reading sets a double to 0.
							data[indexInput, indexValue] = string.Empty;
						}
					}
				}
				// Every cell of the array is written back, including cells this method did not
				// change.
				excel.FillSheetData(sheetName.Sheet, data);
			}
		}

		#endregion

		#endregion
	}

#endregion
}
