/*
 * Holds the dialog state for a data import from either a file or an open Excel workbook, and
 * copies the chosen settings into the shared `State` store. `Init` fills the source list. The
 * properties then collect the user's choices, and most setters raise `PropertyChanged` only when
 * the value actually changes. `WriteBack` needs `State` to be set, and it writes the keys common
 * to both sources plus only those for `SelectedSource`. The workbook and sheet setters also push
 * their value into `State` right away, so those two keys can be current before `WriteBack` runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Presentation.Properties;

namespace Torderel.SolvaVel.Presentation
{
	public sealed class ImportDatenController : Controller, INotifyPropertyChanged
	{
		private WorkbooksExcelInstance selectedWorkbooksExcelInstance;
		public event PropertyChangedEventHandler PropertyChanged;
		[NotifyPropertyChangedInvocator]
		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		private string filename;
		private string standardFilename;
		private bool overwrite;
		private WorkbookSheet selectedSheet;

		[InjectionConstructor]
		public ImportDatenController()
		{
			// Capacity 4 is only an initial size; `Init` adds two entries.
			ListSources = new List<ImportSourceKostenstellenTextvorlagen>(4);
		}

		[UsedImplicitly]
		public ImportSourceKostenstellenTextvorlagenTyp SelectedSource { get; set; }

		[UsedImplicitly]
		public bool ExcelImport { get { return SelectedSource == ImportSourceKostenstellenTextvorlagenTyp.ImportExcel; } }

		[UsedImplicitly]
		public bool FileImport { get { return SelectedSource == ImportSourceKostenstellenTextvorlagenTyp.ImportFile; } }

		[StateAttribute("Textvorlagen")]
		[UsedImplicitly]
		public bool IsTextvorlagen { get; set; }

		[UsedImplicitly]
		public List<ImportSourceKostenstellenTextvorlagen> ListSources { get; }

		[UsedImplicitly]
		public WorkbooksExcelInstance SelectedWorkbooksExcelInstance
		{
			get { return selectedWorkbooksExcelInstance; }
			set
			{
				// Returning on an equal value skips both the `State` write and the change
				// notification.
				if (Equals(value, selectedWorkbooksExcelInstance))
					return;
				selectedWorkbooksExcelInstance = value;
				// Before a `State` is attached, the selection is kept only in the field;
				// `WriteBack` stores it later.
				if (State != null)
					State["SelectedWorkbook"] = selectedWorkbooksExcelInstance;
				OnPropertyChanged(nameof(SelectedWorkbooksExcelInstance));
			}
		}

		[UsedImplicitly]
		public WorkbookSheet SelectedSheet
		{
			get { return selectedSheet; }
			set
			{
				if (Equals(value, selectedSheet))
					return;
				selectedSheet = value;
				if (State != null)
					State["SelectedSheet"] = selectedSheet;
			}
		}

		[StateAttribute("OnlySheet")]
		public bool OnlySheet { get; set; }

		[StateAttribute("Row")]
		public int Zeile { get; set; }

		[StateAttribute("Column")]
		public int Spalte { get; set; }

		[StateAttribute("OpenWorkbooks")]
		[UsedImplicitly]
		public List<WorkbooksExcelInstance> OpenWorkbooks { get; set; }

		[UsedImplicitly]
		internal void Init()
		{
			// Each call appends two more entries, so a second call lists every source twice.
			ListSources.Add(new ImportSourceKostenstellenTextvorlagen() { ImportTyp = ImportSourceKostenstellenTextvorlagenTyp.ImportFile, Data = true });
			ListSources.Add(new ImportSourceKostenstellenTextvorlagen() { ImportTyp = ImportSourceKostenstellenTextvorlagenTyp.ImportExcel, Data = true });
		}

		internal string FilenameWithoutPath { get; private set; }
		internal string StandardPath { get; set; }

		/// <summary>
		/// The argument is only tested for null or blank; the name is read from the filename field, so this
		/// must run after the field is assigned.
		/// </summary>
		private void GetFilenameAndPath(string value)
		{
			if (!string.IsNullOrWhiteSpace(value))
			{
				// Reads the `filename` field rather than the argument; the argument only decides
				// whether the name is cleared.
				var info = new FileInfo(filename);
				FilenameWithoutPath = info.Name;
			}
			else
			{
				FilenameWithoutPath = null;
			}
		}

		[State("Filename")]
		public string Filename
		{
			get
			{
				return filename;
			}
			set
			{
				if (filename != value)
				{
					filename = value;
					GetFilenameAndPath(value);
					OnPropertyChanged(nameof(Filename));
				}
			}
		}

		[State("Filename")][UsedImplicitly]
		public string StandardFilename
		{
			get
			{
				return standardFilename;
			}
			set
			{
				// A null value is ignored, so once set, the standard file name cannot be cleared
				// through this setter.
				if (StandardFilename != value && value != null)
				{
					standardFilename = value;
					// For example, "C:\Daten\import.txt" gives `StandardPath` "C:\Daten".
					StandardPath = new FileInfo(standardFilename).DirectoryName;
					// The standard name is only a default; it never replaces a file name the user
					// has already entered.
					if (string.IsNullOrEmpty(Filename))
					{
						Filename = StandardFilename;
					}
				}
			}
		}

		[StateAttribute("Overwrite")]
		[UsedImplicitly]
		public bool Overwrite
		{
			get
			{
				return overwrite;
			}
			set
			{
				if (value == overwrite)
					return;
				overwrite = value;
				OnPropertyChanged(nameof(Overwrite));
			}
		}

		public IMessageManager MessageManager
		{
			get
			{
				// Caches the first non-null lookup; while `WorkItem` is null it returns null and
				// tries again on the next read.
				return messageManager ?? (messageManager = WorkItem?.Services.Get<IMessageManager>(true));
			}
		}

		[UsedImplicitly]
		internal void WriteBack()
		{
			Guard.MemberNotNull(State, nameof(State));
			State["SelectedSource"] = SelectedSource;
			State["OnlySheet"] = OnlySheet;
			State["Overwrite"] = Overwrite;

			// Only the keys for the selected source are written, so keys for the other source keep
			// whatever value they had before.
			switch (SelectedSource)
			{
				case ImportSourceKostenstellenTextvorlagenTyp.ImportFile:
					State["Filename"] = Filename;
					break;
				case ImportSourceKostenstellenTextvorlagenTyp.ImportExcel:
					// Without an explicit selection the first open workbook is used, or null when
					// the list is empty.
					State["SelectedWorkbook"] = SelectedWorkbooksExcelInstance ?? (OpenWorkbooks.Count > 0 ? OpenWorkbooks[0] : null);
					State["Worksheet"] = SelectedSheet;
					State["Row"] = Zeile;
					State["Column"] = Spalte;
					break;
			}
		}

		internal bool CheckFileExport()
		{
			// `File.Exists` returns false for a null or empty name, so no file chosen counts as
			// not found.
			return File.Exists(Filename);
		}

		private IMessageManager messageManager;
	}
}
