/*
 * A user control filled by one deck workspace docked inside its 15-pixel padding; once loaded, it
 * passes itself to the injected help manager to attach help.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Forms;

namespace Torderel.SolvaVel.Presentation.Export {
  [SmartPart("SummaryView")]
  public class SummaryView : UserControl {
    /// <summary>
    /// Comes from the constructor's ServiceDependency parameter and is used only in the Load
    /// handler.
    /// </summary>
    private readonly IHelpManager helpManager;
    private IContainer components;
    private DeckWorkspace Summary;

    #region Constructor / Destructor
    public
    SummaryView( [ServiceDependency]IHelpManager helpManager) {

      this.helpManager = helpManager;

      InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
      // InitializeComponent never assigns components, so it stays null here and only base disposal
      // runs.
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region View Event handlers

    private void SummaryViewLoad(object sender, EventArgs e) {
      helpManager.AttachHelp(this);
    }
    #endregion

    #region Component Designer generated code

    private void InitializeComponent() {
      this.Summary = new DeckWorkspace();
      this.SuspendLayout();
      // 
      // Summary
      // 
      this.Summary.Dock = DockStyle.Fill;
      this.Summary.Location = new Point(15, 15);
      this.Summary.Name = "Summary";
      this.Summary.Size = new Size(646, 364);
      this.Summary.TabIndex = 0;
      this.Summary.TabStop = false;
      this.Summary.Text = "deckWorkspace1";
      this.Summary.WorkItem = null;
      this.Summary.WorkspaceManager = null;
      // 
      // SummaryView
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.Summary);
      this.Name = "SummaryView";
      this.Padding = new Padding(15);
      this.Size = new Size(676, 394);
      this.Load += new EventHandler(this.SummaryViewLoad);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
