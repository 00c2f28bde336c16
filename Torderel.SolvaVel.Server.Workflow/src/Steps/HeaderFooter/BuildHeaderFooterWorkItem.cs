/*
 * Writes the six header and footer sections of a worksheet's page setup from a pattern whose
 * tokens are filled in for that sheet. OnRunStarted finds the sheet named by Sheet and lets
 * HeaderFooterSheet expand the pattern. It rejects the run with a message when the three header
 * texts together, or the three footer texts together, exceed MaxHeaderfooter. Otherwise it
 * activates the sheet and rewrites only the sections whose text differs. Context,
 * HeaderFooterStruct and Sheet must be set before the run, and Success reports the outcome.
 */
using System;
using System.Runtime.CompilerServices;
using Torderel.SolvaVel.Interface;

using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter
{
  public class BuildHeaderFooterWorkItem : UIWorkItem
  {
    private const int MaxHeaderfooter = 248; // eigentlich 255, ein bisschen Sicherheitsabstand.

    public RunningContext Context { get; set; }

    public HeaderFooterStruct HeaderFooterStruct { get; set; }

    public string Sheet { get; set; }

    public bool Success { get; set; }

    protected override void OnRunStarted()
    {
      using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(Sheet, Context.Workbook))
      {
        HeaderFooterSheet headerFooterSheet = new HeaderFooterSheet(Context, HeaderFooterStruct, sheet);
        var hfs = headerFooterSheet;

        // Both totals are checked before the page setup is touched, so a rejected run changes
        // nothing there and leaves Success false. With header sections of 100, 100 and 49
        // characters the total is 249, which is above 248, so message KB30192 is shown; the using
        // block still disposes the sheet on the early return.
        int lenFooter = hfs.FooterCenter.Length + hfs.FooterLeft.Length + hfs.FooterRight.Length;
        if (hfs.HeaderCenter.Length + hfs.HeaderLeft.Length + hfs.HeaderRight.Length > MaxHeaderfooter)
        {
          Services.Get<IMessageManager>(true).Show<MessageResult>("KB30192");
          Success = false;
          return;
        }

        if (lenFooter > MaxHeaderfooter)
        {
          Services.Get<IMessageManager>(true).Show<MessageResult>("KB30194");
          Success = false;
          return;
        }

        sheet.Activate();
        
        using (IPageSetupWrapper pageSetup = sheet.GetPageSetup())
        {
          bool changed = false;
          bool centerChanged = false;
          bool rightChanged = false;

          // Each differing section is first blanked, and new text goes in only after all three
          // blanks are done; a section that already matches is not written at all.
          if (!string.Equals(pageSetup.LeftHeader, hfs.HeaderLeft))
          {
            changed = true;
            pageSetup.LeftHeader = "";
          }
          if (!string.Equals(pageSetup.RightHeader, hfs.HeaderRight))
          {
            rightChanged = true;
            pageSetup.RightHeader = "";
          }
          if (!string.Equals(pageSetup.CenterHeader, hfs.HeaderCenter))
          {
            centerChanged = true;
            pageSetup.CenterHeader = "";
          }

          if (changed)
          {
            pageSetup.LeftHeader = hfs.HeaderLeft;
            // The flags are reset because the footer pass below reuses them; left set, an
            // unchanged footer section would be blanked and rewritten.
            changed = false;
          }
          if (rightChanged)
          {
            pageSetup.RightHeader = hfs.HeaderRight;
            rightChanged = false;
          }
          if (centerChanged)
          {
            pageSetup.CenterHeader = hfs.HeaderCenter;
            centerChanged = false;
          }
          if (!string.Equals(pageSetup.LeftFooter, hfs.FooterLeft))
          {
            changed = true;
            pageSetup.LeftFooter = "";
          }
          if (!string.Equals(pageSetup.RightFooter, hfs.FooterRight))
          {
            rightChanged = true;
            pageSetup.RightFooter = "";
          }
          if (!string.Equals(pageSetup.CenterFooter, hfs.FooterCenter))
          {
            centerChanged = true;
            pageSetup.CenterFooter = "";
          }
          if (changed)
            pageSetup.LeftFooter = hfs.FooterLeft;
          if (rightChanged)
            pageSetup.RightFooter = hfs.FooterRight;
          if (centerChanged)
            pageSetup.CenterFooter = hfs.FooterCenter;
        }

      }
      // Reached only when neither length check returned early.
      Success = true;
    }
  }
}
