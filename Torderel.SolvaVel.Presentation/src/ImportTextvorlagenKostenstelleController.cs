/*
 * Holds the dialog state for importing Textvorlagen or Kostenstellen from a file, an Excel
 * workbook or, when available, the Rechnungswesen interface. `Init` builds the source list and the
 * account-type list, using `IsTextvorlagen` and the injected service to decide whether the third
 * source appears. Excel column numbers and account ranges are edited through properties that raise
 * `PropertyChanged` only on a real change, and the `Enabled` flags derive from `IsTextvorlagen`
 * and `IsKasse`. The `Check` methods validate the inputs. `WriteBack` then copies the common keys
 * and those for `SelectedSource` into `State`, which must be set.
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
	public sealed class ImportTextvorlagenKostenstelleController : Controller, INotifyPropertyChanged
	{
		/// <summary>
		/// Used only in `Init`, to decide whether the Rechnungswesen source is offered.
		/// </summary>
		private readonly IRechnungswesenService environmentService;
		public event PropertyChangedEventHandler PropertyChanged;
		[NotifyPropertyChangedInvocator]
		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Backing fields for the notifying properties below; each setter compares with its field
		/// first.
		/// </summary>
		private int importFirstRow;
		private long kontenplanBis1;
		private long kontenplanVon;
		private WorkbooksExcelInstance selectedWorkbooksExcelInstance;
		private int? spalteGegenkonto;
		private int? spalteKonto;
		private int? spalteKost1;
		private int? spalteKost2;
		private int? spalteText;
		private int? spalteWarenart;
		private string filename;
		private string standardFilename;
		private bool overwrite;
		private bool writeColumnsBack;
		private WorkbookSheet selectedSheet;
		/// <summary>
		/// This field is mirrored into `State` under "SelectedWorkbook" but raises no notification,
		/// whereas `selectedWorkbooksExcelInstance` notifies but is never written to `State`.
		/// </summary>
		private WorkbooksExcelInstance selecteWorkbooksExcelInstance;

		[InjectionConstructor]
		public ImportTextvorlagenKostenstelleController([ServiceDependency] IRechnungswesenService environmentService)
		{
			this.environmentService = environmentService;
			ListSources = new List<ImportSourceKostenstellenTextvorlagen>(4);
		}

		[StateAttribute("BisPerson")]
		[UsedImplicitly]
		public long BisPerson { get; set; }

		[StateAttribute("BisSachkonto")]
		[UsedImplicitly]
		public long BisSachkonto { get; set; }

		[UsedImplicitly]
		public bool ExcelImport { get { return SelectedSource == ImportSourceKostenstellenTextvorlagenTyp.ImportExcel; } }

		[UsedImplicitly]
		public bool FileImport { get { return SelectedSource == ImportSourceKostenstellenTextvorlagenTyp.ImportFile; } }

		[StateAttribute("ImportFirstRow")]
		[UsedImplicitly]
		public int ImportFirstRow
		{
			get
			{
				return importFirstRow;
			}
			set
			{
				if (value == importFirstRow)
					return;
				importFirstRow = value;
				OnPropertyChanged(nameof(ImportFirstRow));
			}
		}

		[StateAttribute("Textvorlagen")]
		[UsedImplicitly]
		public bool IsTextvorlagen { get; set; }

		[StateAttribute("IsKasse")]
		[UsedImplicitly]
		public bool IsKasse { get; set; }

		[UsedImplicitly]
		public List<KontentypItem> Konten { get; set; }

		[State("Bis")][System.ComponentModel.DisplayName("Konto bis")]
		[UsedImplicitly]
		public long KontenplanBis
		{
			get
			{
				return kontenplanBis1;
			}
			set
			{
				if (value == kontenplanBis1)
					return;
				kontenplanBis1 = value;
				OnPropertyChanged(nameof(KontenplanBis));
			}
		}

		[StateAttribute("Von")][UsedImplicitly]
		[System.ComponentModel.DisplayName("Konto von")]
		public long KontenplanVon
		{
			get
			{
				return kontenplanVon;
			}
			set
			{
				if (value == kontenplanVon)
					return;
				kontenplanVon = value;
				OnPropertyChanged(nameof(KontenplanVon));
			}
		}

		[UsedImplicitly]
		public List<ImportSourceKostenstellenTextvorlagen> ListSources { get; }

		[StateAttribute("OpenWorkbooks")]
		[UsedImplicitly]
		public List<WorkbooksExcelInstance> OpenWorkbooks { get; set; }

		[UsedImplicitly]
		public string PatternBis
		{
			get
			{
				// For `Sachkonten` the Sachkonto pattern is used, otherwise the Personenkonto
				// pattern, so `Alle` gives the Personenkonto pattern here.
				return SelectedKontentyp == KontoTyp.Sachkonten ? PatternSachkonto : PatternPersonenenkonto;
			}
		}

		[StateAttribute("PatternPerson")]
		[UsedImplicitly]
		public string PatternPersonenenkonto { get; set; }

		[StateAttribute("PatternSachkonto")]
		[UsedImplicitly]
		public string PatternSachkonto { get; set; }

		[UsedImplicitly]
		public string PatternVon
		{
			get
			{
				// This is the mirror of `PatternBis`: for `Alle`, `Von` uses the Sachkonto pattern
				// while `Bis` uses the Personenkonto pattern.
				return SelectedKontentyp == KontoTyp.Personenkonten ? PatternPersonenenkonto : PatternSachkonto;
			}
		}

		[UsedImplicitly]
		public bool ReweImport { get { return SelectedSource == ImportSourceKostenstellenTextvorlagenTyp.ImportRechnungswesen; } }

		[UsedImplicitly]
		public KontoTyp SelectedKontentyp { get; set; }

		[UsedImplicitly]
		public WorkbooksExcelInstance SelecteWorkbooksExcelInstance
		{
			get { return selecteWorkbooksExcelInstance; }
			set
			{
				// The value goes to `State` at once when present, and no `PropertyChanged` is
				// raised.
				if (Equals(value, selecteWorkbooksExcelInstance))
					return;
				selecteWorkbooksExcelInstance = value;
				if (State != null)
					State["SelectedWorkbook"] = selecteWorkbooksExcelInstance;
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

		[UsedImplicitly]
		public ImportSourceKostenstellenTextvorlagenTyp SelectedSource { get; set; }

		[UsedImplicitly]
		public WorkbooksExcelInstance SelectedWorkbooksExcelInstance
		{
			get { return selectedWorkbooksExcelInstance; }
			set
			{
				// Notifies bindings but never touches `State`.
				if (Equals(value, selectedWorkbooksExcelInstance))
					return;
				selectedWorkbooksExcelInstance = value;
				OnPropertyChanged(nameof(SelectedWorkbooksExcelInstance));
			}
		}

		[StateAttribute("SpalteGegenkonto")]
		[UsedImplicitly]
		public int? SpalteGegenkonto
		{
			get
			{
				return spalteGegenkonto;
			}
			set
			{
				// Lifted comparison: null equals null, but null and 0 differ, so clearing a column
				// from 0 raises a change.
				if (value == spalteGegenkonto)
					return;
				spalteGegenkonto = value;
				OnPropertyChanged(nameof(SpalteGegenkonto));
			}
		}

		[UsedImplicitly]
		public bool SpalteGegenkontoEnabled { get { return IsTextvorlagen; } }

		[StateAttribute("SpalteKonto")]
		[UsedImplicitly]
		public int? SpalteKonto
		{
			get
			{
				return spalteKonto;
			}
			set
			{
				if (spalteKonto != value)
				{
					spalteKonto = value;
					OnPropertyChanged(nameof(SpalteKonto));
				}
			}
		}

		/// <summary>
		/// Disabled only when both `IsTextvorlagen` and `IsKasse` are true.
		/// </summary>
		[UsedImplicitly]
		public bool SpalteKontoEnabled { get { return !IsTextvorlagen || !IsKasse; } }

		[StateAttribute("SpalteKost1")]
		[UsedImplicitly]
		public int? SpalteKost1
		{
			get
			{
				return spalteKost1;
			}
			set
			{
				if (value == spalteKost1)
					return;
				spalteKost1 = value;
				OnPropertyChanged(nameof(SpalteKost1));
			}
		}

		[UsedImplicitly]
		public bool SpalteKost1Enabled { get { return IsTextvorlagen; } }

		[StateAttribute("SpalteKost2")]
		[UsedImplicitly]
		public int? SpalteKost2
		{
			get
			{
				return spalteKost2;
			}
			set
			{
				if (value == spalteKost2)
					return;
				spalteKost2 = value;
				OnPropertyChanged(nameof(SpalteKost2));
			}
		}

		[UsedImplicitly]
		public bool SpalteKost2Enabled { get { return IsTextvorlagen; } }

		[StateAttribute("SpalteText")]
		[UsedImplicitly]
		public int? SpalteText
		{
			get
			{
				return spalteText;
			}
			set
			{
				if (value == spalteText)
					return;
				spalteText = value;
				OnPropertyChanged(nameof(SpalteText));
			}
		}

		[UsedImplicitly]
		public bool SpalteTextEnabled { get { return true; } }

		[StateAttribute("SpalteWarenart")]
		[UsedImplicitly]
		public int? SpalteWarenart
		{
			get
			{
				return spalteWarenart;
			}
			set
			{
				if (value == spalteWarenart)
					return;
				spalteWarenart = value;
				OnPropertyChanged(nameof(SpalteWarenart));
			}
		}

		/// <summary>
		/// Enabled only for Textvorlagen outside the Kasse case.
		/// </summary>
		[UsedImplicitly]
		public bool SpalteWarenartEnabled { get { return IsTextvorlagen && !IsKasse; } }

		[StateAttribute("VonPerson")]
		[UsedImplicitly]
		public long VonPerson { get; set; }

		[StateAttribute("VonSachkonto")]
		[UsedImplicitly]
		public long VonSachkonto { get; set; }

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

		[StateAttribute("WriteColumnsBack")]
		[UsedImplicitly]
		public bool WriteColumnsBack
		{
			get
			{
				return writeColumnsBack;
			}
			set
			{
				if (value == writeColumnsBack)
					return;
				writeColumnsBack = value;
				OnPropertyChanged(nameof(WriteColumnsBack));
			}
		}

		[UsedImplicitly]
		internal void Init()
		{
			ListSources.Add(new ImportSourceKostenstellenTextvorlagen() { ImportTyp = ImportSourceKostenstellenTextvorlagenTyp.ImportFile });
			ListSources.Add(new ImportSourceKostenstellenTextvorlagen() { ImportTyp = ImportSourceKostenstellenTextvorlagenTyp.ImportExcel });

			// The third source is offered only for Textvorlagen, so `IsTextvorlagen` must already
			// be set from `State` before `Init` runs.
			if (IsTextvorlagen && environmentService.ExistsInterface(WorkItem))
				ListSources.Add(new ImportSourceKostenstellenTextvorlagen() { ImportTyp = ImportSourceKostenstellenTextvorlagenTyp.ImportRechnungswesen });

			// `Alle` comes first; `WriteBack` maps it to both Sachkonten and Personenkonten.
			Konten = new List<KontentypItem>
					 {
						new KontentypItem {Typ=KontoTyp.Alle},
						new KontentypItem {Typ=KontoTyp.Sachkonten },
						new KontentypItem {Typ=KontoTyp.Personenkonten}
					 };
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
				// A null value is ignored, and an existing file name is never replaced by the
				// default.
				if (StandardFilename != value && value != null)
				{
					standardFilename = value;
					StandardPath = new FileInfo(standardFilename).DirectoryName;
					if (string.IsNullOrEmpty(Filename))
					{
						Filename = StandardFilename;
					}
				}
			}
		}
		public IMessageManager MessageManager
		{
			get
			{
				// Caches the first non-null lookup; while `WorkItem` is null it returns null and
				// retries on the next read.
				return messageManager ?? (messageManager = WorkItem?.Services.Get<IMessageManager>(true));
			}
		}

		[UsedImplicitly]
		internal void WriteBack()
		{
			Guard.MemberNotNull(State, nameof(State));
			State["SelectedSource"] = SelectedSource;
			State["Overwrite"] = Overwrite;

			// Only the selected source's keys are written; column and range values for the other
			// sources stay as they were in `State`.
			switch (SelectedSource)
			{
				case ImportSourceKostenstellenTextvorlagenTyp.ImportFile:
					State["Filename"] = Filename;
					break;
				case ImportSourceKostenstellenTextvorlagenTyp.ImportExcel:
					State["ImportFirstRow"] = ImportFirstRow;
					State["SpalteKonto"] = SpalteKonto;
					State["SpalteGegenkonto"] = SpalteGegenkonto;
					State["SpalteKost1"] = SpalteKost1;
					State["SpalteKost2"] = SpalteKost2;
					State["SpalteText"] = SpalteText;
					State["SpalteWarenart"] = SpalteWarenart;
					State["WriteColumnsBack"] = WriteColumnsBack;
					break;
				case ImportSourceKostenstellenTextvorlagenTyp.ImportRechnungswesen:
					State["KontoVon"] = KontenplanVon;
					State["KontoBis"] = KontenplanBis;
					// Each flag is true unless the other type alone is selected, so `Alle` sets
					// both to true.
					State["Sachkonten"] = SelectedKontentyp != KontoTyp.Personenkonten;
					State["Personenkonten"] = SelectedKontentyp != KontoTyp.Sachkonten;
					break;
			}
		}

		internal bool CheckFileExport()
		{
			return File.Exists(Filename);
		}

		internal bool CheckColumns()
		{
			// True when at least one of the five listed columns is above zero; `SpalteText` is not
			// counted, so text alone (e.g. `SpalteText` 3, the rest null) gives false.
			return ((SpalteKonto ?? 0) > 0 || (SpalteGegenkonto ?? 0) > 0 || (SpalteKost1 ?? 0) > 0 || (SpalteKost2 ?? 0) > 0 || (SpalteWarenart ?? 0) > 0);
		}

		internal bool CheckStartRow()
		{
			// The first row is 1-based; 0 or below fails.
			return ImportFirstRow > 0;
		}

		internal bool CheckKontoVon()
		{
			return KontenplanVon > 0;
		}

		internal bool CheckKontoBis()
		{
			return KontenplanBis > 0;
		}

		internal bool BisGreaterVon()
		{
			// Strict comparison, so an equal Von and Bis (e.g. 1000 and 1000) fails.
			return KontenplanBis > KontenplanVon;
		}

		internal bool CheckBereiche()
		{
			 // `Personenkonten` checks only the lower bound against `VonPerson` and `Sachkonten`
			 // only the upper bound against `BisSachkonto`. For example, `KontenplanBis` 99999
			 // with `BisSachkonto` 9999 fails. `Alle` always passes.
			 switch(SelectedKontentyp)
			{
				case KontoTyp.Personenkonten:
					return KontenplanVon >= VonPerson;
				case KontoTyp.Sachkonten:
					return KontenplanBis <= BisSachkonto;
				default: return true;
			}
	    }
		private IMessageManager messageManager;
	}
}
