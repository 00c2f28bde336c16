/*
 * Runs an export started from a workbook or worksheet, from precondition check through wizard to
 * the chosen action. OnRunStarted binds the running context and stops when Mandant or Berater is
 * unset. CallWizard then fills an InputStruct with months and earlier exports and runs the wizard.
 * StartExport dispatches the wizard's result to an export, a reset or an email. Each export target
 * is checked, exported and optionally given a GoBd report. A success message follows, then an
 * optional email, and finally the settings are written back.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Server.Workflow.Steps;
using Torderel.SolvaVel.Server.Workflow.Steps.Export;
using Torderel.SolvaVel.Interface.DataObjects.Export;
using Torderel.Framework.Messages;
using System.IO;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
  [WorkItem(typeof(IExportDaten))]
  [UsedImplicitly]
  public sealed class ExportDatenEntryPointWorkItem : ContextBasedEntrypointBase, IExportDaten
  {
    /// <summary>
    /// Set by the caller; when it is left null, OnRunStarted fills it from the worksheet's parent.
    /// </summary>
    public dynamic Workbook { get; set; }

    public dynamic Worksheet { get; set; }

    protected override void OnRunStarted()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        // Falling back to the sheet's parent lets a caller supply only a worksheet and still get a
        // running context.
        if (Workbook == null)
        {
          Workbook = Worksheet.Parent;
        }
        SetRunningContext(Workbook);

        // GetValueOrDefault turns null into 0, so a missing value and a zero value are treated
        // alike; for example, Mandant null shows the message and no wizard is opened.
        if (
          (Context.MdtStammdaten.Mandant.GetValueOrDefault() == 0) ||
          (Context.MdtStammdaten.Berater.GetValueOrDefault() == 0))
        {
          MessageManager.Show<MessageResult>("KB10073");
          // Returning here leaves Result unset.
          return;
        }
        CallWizard();
      }
    }

    private void CallWizard()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        using (ExportWizardWorkItem wizard = WorkItems.AddNew<ExportWizardWorkItem>())
        {
          // The sheet name comes from the supplied worksheet if there is one, otherwise from the
          // active sheet of Context.Workbook.
          InputStruct exportStruct = new InputStruct()
          {
            SheetName = Worksheet != null ? Worksheet.Name : Context.ExcelLegacyWrapper.GetActiveSheet(Context.Workbook)
          };
          // Runs before Input is assigned so that SelectedMonth and Exports are already filled
          // when the wizard starts.
          ReadMonate(exportStruct);
          exportStruct.Context = Context;
          wizard.Input = exportStruct;

          wizard.Start(null);


          BaseExportOutput ret = wizard.Result;
          // A null wizard result ends the run with nothing exported and Result left unset.
          if (ret != null)
          {
            StartExport(ret);
            // Reached only when StartExport returns without throwing.
            Result = true;
          }
        }
      }
    }

    private void StartExport(BaseExportOutput result)
    {
      using (Tracer.TraceMethod("SolvaVel", this, result))
      {
        // Actions not listed here fall through and do nothing.
        switch (result.Action)
        {
          case ExportAction.Export:
            DoExport(result as ExportOutput);
            break;
          // A redo with SupportGoBd reruns the export, and IsRedo then limits the GoBd report;
          // without SupportGoBd the earlier export is reset instead.
          case ExportAction.RedoExport:
            if (Context.MdtStammdaten.SupportGoBd)
            {
              DoExport(result as ExportOutput);
            }
            else
            {
              Reset(result as ExportOutput);
            }
            break;
          case ExportAction.SendExistingEmail:
            CreateEmail(result);
            break;
        }
      }
    }

    private void CreateEmail(BaseExportOutput result)
    {
      using (Tracer.TraceMethod("SolvaVel", this, result))
      {
        // An ExportOutput first goes through the email form; an EmailOutput skips the form and is
        // sent as it is.
        ExportOutput exportOutput = result as ExportOutput;
        EmailOutput email = result as EmailOutput;
        if (exportOutput != null)
        {
          using (EMailFormWorkItem eMailFormWorkItem = WorkItems.AddNew<EMailFormWorkItem>())
          {
            eMailFormWorkItem.ExportOutput = exportOutput;
            eMailFormWorkItem.Context = Context;
            eMailFormWorkItem.Run();
            email = eMailFormWorkItem.Result;

            // A null form result means no email is sent.
            if (email == null)
            {
              return;
            }
          }
        }
        using (SendEmailWorkItem w = WorkItems.AddNew<SendEmailWorkItem>())
        {
          w.Target = email;
          w.Context = Context;
          w.Run();
        }
      }
    }

    private void Reset(ExportOutput exportOutput)
    {
      using (Tracer.TraceMethod("SolvaVel", this, exportOutput))
      {
        using (ResetExportWorkItem reset = WorkItems.AddNew<ResetExportWorkItem>())
        {
          reset.Export = exportOutput;
          reset.Context = Context;
          reset.Run();
        }
      }
    }

    private void DoExport(ExportOutput result)
    {
      using (Tracer.TraceMethod("SolvaVel", this, result))
      {
        // Every target is processed in turn; one that fails its check or export is only flagged
        // Canceled, and the loop continues.
        foreach (IOutputTarget exportTarget in result.Targets)
        {
          DoExportTarget(result, exportTarget);
        }

        // The success message is chosen once from result.Target and does not depend on the
        // individual targets.
        if (result.Target == ExportTarget.Ascii)
        {
          ShowSuccessMessageAscii(result);
        }
        else if (result.Target == ExportTarget.ExportExcel)
        {
          ShowSuccessMessageExcel(result);
        }
        else
        {
          ShowSuccessMessage(result);
        }

        if (result.CreateEmail)
        {
          CreateEmail(result);
        }

        // Runs even when every target was canceled.
        SaveSettings(result);
      }
    }

    private void DoExportTarget(ExportOutput result, IOutputTarget resultTarget)
    {
      using (Tracer.TraceMethod("SolvaVel", this, result))
      {
        // Any other target type throws, which aborts the remaining targets, the message and the
        // settings.
        ExportOutputTarget item = resultTarget as ExportOutputTarget;
        if (item == null)
        {
          throw new SolvaVelException("Kein gültiges Exportformat " + resultTarget.GetType());
        }
        using (CheckExportWorkItem checkExport = WorkItems.AddNew<CheckExportWorkItem>())
        {
          checkExport.Context = Context;
          checkExport.ExportSettings = result;
          checkExport.Item = item;
          checkExport.Run();
          // A failed check skips the export for this item.
          if (!checkExport.Success)
          {
            item.Canceled = true;
            return;
          }
        }
        Tracer.Verbose("SolvaVel", "DoExport");
        string exportFile;
        using (DoExportWorkItem doExport = WorkItems.AddNew<DoExportWorkItem>())
        {
          doExport.Context = Context;
          doExport.ExportSettings = result;
          doExport.Item = item;
          doExport.Run();

          if (!doExport.Success)
          {
            Tracer.Verbose("SolvaVel", "DoExport cancelt");
            item.Canceled = true;
            return;
          }
          // Kept locally as well, because CreateGoBd needs the file path after the work item is
          // disposed.
          exportFile = doExport.ExportFile;
          item.ExportFile = exportFile;
        }

        // A report is made only with SupportGoBd, a TorderelFormat or TorderelXml target, and
        // either a first run or a redo that asks for a report; for example, IsRedo true with
        // GobdReport false skips it.
        if (Context.MdtStammdaten.SupportGoBd)
        {
          if (result.Target == ExportTarget.TorderelFormat || result.Target == ExportTarget.TorderelXml)
          {
            if (!result.IsRedo || result.GobdReport)
            {
              CreateGoBd(result, item, exportFile);
            }
          }
        }
      }
    }

    private void SaveSettings(ExportOutput result)
    {
      using (Tracer.TraceMethod("SolvaVel", this, result))
      {
        // The ASCII and general target directories both take the same export path.
        Context.WorkbookSettings.ZielVerzeichnisASCII = result.ExportPfad;
        Context.WorkbookSettings.ZielVerzeichnis = result.ExportPfad;
        Context.WorkbookSettings.BerichtUseExportPath = result.UseExportPfad;
        // The report folder follows the same rule as in CreateGoBd and ShowSuccessMessage:
        // ExportPfad when UseExportPfad is set, otherwise AutoBerichtPfad.
        Context.WorkbookSettings.BerichtVerzeichnis = result.UseExportPfad ? result.ExportPfad : result.AutoBerichtPfad;
        using (WriteSettingsWorkItem w = WorkItems.AddNew<WriteSettingsWorkItem>())
        {
          w.Context = Context;
          w.Run();
        }
      }
    }

    private void ShowSuccessMessageExcel(ExportOutput result)
    {
      using (SuccessExcelWorkItem message = WorkItems.AddNew<SuccessExcelWorkItem>())
      {
        message.Targets = result.Targets;
        message.Run();
      }
    }

    private void CreateGoBd(ExportOutput result, ExportOutputTarget exportItem, string exportFile)
    {
      using (CreateGoBdReportWorkItem gobd = WorkItems.AddNew<CreateGoBdReportWorkItem>())
      {
        gobd.Context = Context;
        // The report covers the item's MinDateTime to MaxDateTime range.
        gobd.Gebuchtvon = exportItem.MinDateTime;
        gobd.Gebuchtbis = exportItem.MaxDateTime;
        gobd.Pfad = result.UseExportPfad ? result.ExportPfad : result.AutoBerichtPfad;
        gobd.Datei = exportItem.File;
        gobd.Month = exportItem.SheetName;
        // Two entries: a label chosen by target type, then the exported file's path; any target
        // other than TorderelFormat gets the second label.
        gobd.ExportFile = new[]
        {
          result.Target == ExportTarget.TorderelFormat ? "Export im TORDEREL-Format" : "Export für Unternehmen online",
          exportFile
        };
        gobd.Run();
        // PdfFile is recorded only if the report file actually exists, so a report that wrote
        // nothing leaves the item's PdfFile unchanged.
        if (File.Exists(gobd.PdfFile))
        {
          exportItem.PdfFile = gobd.PdfFile;
        }
      }
    }

    private void ShowSuccessMessageAscii(ExportOutput result)
    {
      using (SuccessAsciiWorkItem message = WorkItems.AddNew<SuccessAsciiWorkItem>())
      {
        message.Targets = result.Targets;
        message.Run();
      }
    }

    private void ShowSuccessMessage(ExportOutput result)
    {
      using (SuccessMessageWorkItem message = WorkItems.AddNew<SuccessMessageWorkItem>())
      {
        message.Targets = result.Targets;
        message.ExportPfad = result.ExportPfad;
        message.SupportsGoBD = Context.MdtStammdaten.SupportGoBd && result.Target != ExportTarget.Ascii;
        // This mirrors the redo rule in DoExportTarget, so the message does not advertise a report
        // that was skipped.
        if (result.IsRedo && !result.GobdReport)
        {
          message.SupportsGoBD = false;
        }
        message.PdfPfad = result.UseExportPfad ? result.ExportPfad : result.AutoBerichtPfad;
        message.Run();
      }
    }

    private void ReadMonate(InputStruct exportStruct)
    {
      using (Tracer.TraceMethod("SolvaVel", this, exportStruct))
      {
        using (ReadMonthsForExport w = WorkItems.AddNew<ReadMonthsForExport>())
        {
          // The struct's Monate collection is handed to the reader as it is.
          w.Months = exportStruct.Monate;
          w.Context = Context;
          w.Run();
          exportStruct.SelectedMonth = w.SelectedMonth;
          // A null list becomes an empty one, so the wizard never receives null for Exports.
          exportStruct.Exports = w.ListExports ?? new List<RedoExport>();
        }
      }
    }
  }
}
