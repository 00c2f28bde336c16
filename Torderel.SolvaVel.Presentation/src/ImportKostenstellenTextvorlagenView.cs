/*
 * Lets the user pick an import source, either a file, an open workbook or an account range, and
 * checks that source before the import runs. Every control is bound to one
 * ImportTextvorlagenKostenstelleController. The Controller property must be set before Load,
 * because the Load handler calls Init and then hands the controller's lists to the binding sources
 * and option sets. Choosing a source switches which group box is visible, using the controller's
 * FileImport, ExcelImport and ReweImport flags. On import, Check tests only the active source; a
 * failed check keeps the dialog open, otherwise the controller writes back and the form closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
  /// <summary>
  /// Form zur Durchführung des Datenimports. Dient auch zum Anstossen der Import.
  /// </summary>
  [SmartPart("ImportKostenstellenTextvorlagenView")]
  public sealed partial class ImportKostenstellenTextvorlagenView : Form
  {
    #region init+dipose

    /// <summary>
    /// Konstruktor
    /// </summary>
    public ImportKostenstellenTextvorlagenView()
    {
      // The bindings built here start out against the controller type only; they get a real object
      // when the Load handler assigns the binding source's DataSource.
      InitializeComponent();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gibt den Controller an.
    /// </summary>
    [CreateNew, UsedImplicitly]
    public ImportTextvorlagenKostenstelleController Controller { get; set; }

    #endregion

    #region events

    /// <summary>
    /// "Tabellenblatt" einstellen
    /// </summary>
    void CobSheetsSelectedItemChanged(object sender, EventArgs e)
    {
      WorkbookSheet sheet = cobSheets.SelectedItem as WorkbookSheet;
      Controller.SelectedSheet = sheet;
    }

    /// <summary>
    /// "Arbeitsmappe" einstellen
    /// </summary>
    void CobWorkbooksSelectedItemChanged(object sender, EventArgs e)
    {
      WorkbooksExcelInstance wi = cobWorkbooks.SelectedItem as WorkbooksExcelInstance;
      // A null selection still clears the controller's workbook. The sheet list is replaced only
      // when a workbook is chosen, so otherwise the previous sheets stay listed.
      Controller.SelecteWorkbooksExcelInstance = wi;

      if (wi != null)
      {
        cobSheets.DataSource = wi.Sheets;
      }
    }

    /// <summary>
    /// Importquelle geändert
    /// </summary>
    void ExtendedOptionSet1SelectedItemChanged(object sender, EventArgs e)
    {
      // The direct cast assumes the option set's ValueMember yields this type; any other value
      // throws here.
      ImportSourceKostenstellenTextvorlagenTyp value = (ImportSourceKostenstellenTextvorlagenTyp)extendedOptionSet1.SelectedValue;

      Controller.SelectedSource = value;
      // Each group box follows the controller flag that was read after SelectedSource was set, so
      // the flags must already reflect the new source.
      ext0.Visible = Controller.FileImport;
      ext1.Visible = Controller.ExcelImport;
      ext2.Visible = Controller.ReweImport;

      chkWriteBack.Enabled = Controller.ExcelImport;

      // Runs once, while tabExcel is still visible. It swaps the column table for the notice and
      // nothing in this form brings the table back.
      if (Controller.ExcelImport && Controller.OpenWorkbooks.Count == 0 && tabExcel.Visible)
      {
        tabExcel.Visible = false;
        labelNoOpenWorkbook.Visible = true;
      }
    }

    /// <summary>
    /// Kontentyp geändert.
    /// </summary>
    void ExtendedOptionSet2SelectedItemChanged(object sender, EventArgs e)
    {
      object val = extendedOptionSet2.SelectedValue;
      // Ignores selections made before Konten is bound or whose value is not a KontoTyp.
      if (val == null || val.GetType() != typeof(KontoTyp))
      {
        return;
      }

      KontoTyp value = (KontoTyp)extendedOptionSet2.SelectedValue;

      this.Controller.SelectedKontentyp = value;

      // Input length follows the pattern; for example, a five-character pattern limits the field
      // to five characters.
      txtKontenplanVon.FormatString = Controller.PatternVon;
      txtKontenplanVon.MaxLength = Controller.PatternVon.Length;
      txtKontenplanBis.FormatString = Controller.PatternBis;
      txtKontenplanBis.MaxLength = Controller.PatternBis.Length;

      // Both bounds are reset first, so a KontoTyp not handled by the switch leaves both at 0.
      Controller.KontenplanVon = 0;
      Controller.KontenplanBis = 0;
        
      switch (this.Controller.SelectedKontentyp)
      {
        // Alle spans from the lowest Sachkonto bound up to the highest Personenkonto bound.
        case KontoTyp.Alle:
          Controller.KontenplanVon = Controller.VonSachkonto;
          Controller.KontenplanBis = Controller.BisPerson;
          break;
        case KontoTyp.Personenkonten:
          Controller.KontenplanVon = Controller.VonPerson;
          Controller.KontenplanBis = Controller.BisPerson;
          break;
        case KontoTyp.Sachkonten:
          Controller.KontenplanVon = Controller.VonSachkonto;
          Controller.KontenplanBis = Controller.BisSachkonto;
          break;
      }
    }

    /// <summary>
    /// Form geladen
    /// </summary>
    void ImportKostenstellenTextvorlagenViewLoad(object sender, EventArgs e)
    {
      // Init runs before any binding so the controller's lists exist when they are handed to the
      // controls.
      Controller.Init();
      this.BringToFront();

      this.importTextvorlagenKostenstelleControllerBindingSource.DataSource = this.Controller;
      this.openWorkbooksBindingSource.DataSource = this.Controller.OpenWorkbooks;

      // The handler is attached before DataSource and SelectedIndex are set, so selecting index 0
      // below fires it and sets the initial box visibility.
      this.extendedOptionSet1.SelectedItemChanged += this.ExtendedOptionSet1SelectedItemChanged;
      this.extendedOptionSet1.DataSource = this.Controller.ListSources;
      this.extendedOptionSet1.DisplayMember = "Text";
      this.extendedOptionSet1.ValueMember = "ImportTyp";


      this.kontenBindingSource.DataSource = this.Controller.Konten;

      this.extendedOptionSet2.SelectedItemChanged += this.ExtendedOptionSet2SelectedItemChanged;
      this.extendedOptionSet2.SelectedIndex = 0; // wegen Event

      // With no sources nothing is selected, and all three source boxes stay hidden as the
      // designer left them.
      if (this.Controller.ListSources.Count > 0)
      {
        this.extendedOptionSet1.SelectedIndex = 0;
      }

      // When OpenWorkbooks is null the lifted comparison is false, so the block is skipped.
      if (this.Controller.OpenWorkbooks?.Count > 0)
      {
        cobSheets.DataSource = this.Controller.OpenWorkbooks[0].Sheets;
        cobSheets.DisplayMember = "Name";
      }

      Controller.CheckFileExport();
    }

    /// <summary>
    /// Import durchführen
    /// </summary>
    void BtImportClick(object sender, EventArgs e)
    {
      if (!Check())
      {
        // btImport carries DialogResult OK, which would close the dialog; resetting it to None
        // keeps the form open after a failed check.
        this.DialogResult = DialogResult.None;
        return;
      }

      // WriteBack is reached only after every check for the active source has passed.
      Controller.WriteBack();
      this.Close();
    }

    /// <summary>
    /// Prüfungen durchführen
    /// </summary>
    private bool Check()
    {
      // Importdatei?
      if (this.Controller.FileImport)
      {
        // Prüfen, ob eine entsprechende Datei im Pfad (Filename) existiert?
        if (!Controller.CheckFileExport())
        {
          // The branches run in order file, workbook, account range, and only the first active one
          // is checked; if no flag is set, Check returns true.
          this.Controller.MessageManager.Show(this.Controller.WorkItem, "KB10020", this.Controller.Filename);
          return false;
        }
      }
      else if (this.Controller.ExcelImport)
      {
        if (!Controller.CheckColumns())
        {
          Controller.MessageManager.Show(this.Controller.WorkItem, "KB10024");
          return false;
        }
        if (!Controller.CheckStartRow())
        {
          Controller.MessageManager.Show(this.Controller.WorkItem, "KB10025");
          return false;
        }
      }
      else if (this.Controller.ReweImport)
      {
        // Short-circuit evaluation: CheckKontoBis runs only when CheckKontoVon passed, and both
        // failures share one message.
        if (!Controller.CheckKontoVon() || !Controller.CheckKontoBis())
        {
          this.Controller.MessageManager.Show(this.Controller.WorkItem, "KB10021", "Kontenbereiche müssen größer als 0 sein.");
          return false;
        }
        // The range order is tested only after both bounds passed their own checks, so the
        // messages come in a fixed order.
        if (!Controller.BisGreaterVon())
        {
          this.Controller.MessageManager.Show(this.Controller.WorkItem, "KB10021", "Das 'Konto von' muss kleiner sein als das 'Konto bis'.");
          return false;
        }
        if (!Controller.CheckBereiche())
        {
          this.Controller.MessageManager.Show(this.Controller.WorkItem, "KB10021", "Kontenbereiche passen nicht zu der Definition Sachkonto/Personenkonto.");
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Datei ermitteln
    /// </summary>
    void BtBrowseClick(object sender, EventArgs e)
    {
      string filename = this.Controller.Filename;

      if (!String.IsNullOrWhiteSpace(filename))
      {
        // The FileInfo is used only for the dialog's starting folder.
        var fileInfo = new FileInfo(filename);

        if (Directory.Exists(this.Controller.FilenameWithoutPath))
        {
          this.openFileDialog1.FileName = this.Controller.FilenameWithoutPath;
        }
        else
        {
          this.openFileDialog1.FileName = String.Empty;
        }
        this.openFileDialog1.InitialDirectory = fileInfo.DirectoryName;
      }
      else
      {
        this.openFileDialog1.FileName = "";
        // Without a current file name, the dialog opens in the controller's StandardPath.
        this.openFileDialog1.InitialDirectory = this.Controller.StandardPath;
      }

      this.openFileDialog1.Filter = "Textdateien (*.csv; *.txt)|*.csv;*.txt";
      // With CheckFileExists set, the dialog returns OK only for a file that exists.
      this.openFileDialog1.CheckFileExists = true;

      DialogResult dialogResult = this.openFileDialog1.ShowDialog(this);
      if (dialogResult == DialogResult.OK)
      {
        this.Controller.Filename = this.openFileDialog1.FileName;
      }
    }

    /// <summary>
    /// Schließen
    /// </summary>
    void BtCancelClick(object sender, EventArgs e)
    {
      this.Close();
    }

    void TxtFilepathValidated(object sender, EventArgs e)
    {
    }

    void TxtFilepathValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // An empty string clears the error mark. e.Cancel is never set, so focus can leave the field
      // even when the check fails.
      errorProvider1.SetError(this.txtFilepath, Controller.CheckFileExport() ? "" : "Datei existiert nicht.");
    }

    void TxtRowStartValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Like the file check, this only marks the field; the blocking test happens again in Check.
      errorProvider1.SetError(this.txtRowStart, Controller.CheckStartRow() ? "" : "Geben Sie eine gültige Zeilennummer für die erste Importzeile an.");
    }

    void TxtSpalteKontoValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    void txtKontenplanVon_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The mark clears again as soon as CheckKontoVon passes on a later validation.
      errorProvider1.SetError(this.txtKontenplanVon, Controller.CheckKontoVon() ? "" : "Das 'Konto von' muss größer als 0 sein.");
    }

    void txtKontenplanBis_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      errorProvider1.SetError(this.txtKontenplanBis, Controller.CheckKontoBis() ? "" : "Das 'Konto bis' muss größer als 0 sein.");
    }
    #endregion



    #region Dispose

    protected override void Dispose(bool disposing)
    {
      // Disposing the container also disposes the binding sources and error provider that the
      // designer created with it.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion
  }
}
