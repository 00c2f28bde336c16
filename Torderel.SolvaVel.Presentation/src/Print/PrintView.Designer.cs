namespace Torderel.SolvaVel.Presentation.Print
{
    partial class PrintView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.osTarget = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
            this.grpReport = new System.Windows.Forms.GroupBox();
            this.osReport = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
            this.pnlDay = new System.Windows.Forms.Panel();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblVon = new System.Windows.Forms.Label();
            this.dtpVon = new System.Windows.Forms.DateTimePicker();
            this.lblBis = new System.Windows.Forms.Label();
            this.dtpBis = new System.Windows.Forms.DateTimePicker();
            this.pnlMonth = new System.Windows.Forms.Panel();
            this.cbMonth = new System.Windows.Forms.ComboBox();
            this.chkOnlyGebucht = new System.Windows.Forms.CheckBox();
            this.osMonthPage = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
            this.lblMonth = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.grpZaehlprotokoll = new System.Windows.Forms.GroupBox();
            this.osZaehlprotokoll = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
            this.cbDay = new System.Windows.Forms.ComboBox();
            this.chkBlanko = new System.Windows.Forms.CheckBox();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.grpReport.SuspendLayout();
            this.pnlDay.SuspendLayout();
            this.pnlMonth.SuspendLayout();
            this.grpZaehlprotokoll.SuspendLayout();
            this.SuspendLayout();
            // osTarget
            this.osTarget.AutoSetCaption = false;
            this.osTarget.Caption = "Ausgabe:";
            this.osTarget.DisplayMember = "Text";
            this.osTarget.Location = new System.Drawing.Point(15, 12);
            this.osTarget.Name = "osTarget";
            this.osTarget.Size = new System.Drawing.Size(470, 85);
            this.osTarget.TabIndex = 0;
            this.osTarget.ValueMember = "Target";
            // grpReport
            this.grpReport.Controls.Add(this.osReport);
            this.grpReport.Controls.Add(this.pnlDay);
            this.grpReport.Controls.Add(this.pnlMonth);
            this.grpReport.Controls.Add(this.lblYear);
            this.grpReport.Location = new System.Drawing.Point(15, 103);
            this.grpReport.Name = "grpReport";
            this.grpReport.Size = new System.Drawing.Size(470, 235);
            this.grpReport.TabIndex = 1;
            this.grpReport.TabStop = false;
            this.grpReport.Text = "Bericht";
            // osReport
            this.osReport.AutoSetCaption = false;
            this.osReport.DisplayMember = "Text";
            this.osReport.Location = new System.Drawing.Point(10, 20);
            this.osReport.Name = "osReport";
            this.osReport.Size = new System.Drawing.Size(450, 70);
            this.osReport.TabIndex = 0;
            this.osReport.ValueMember = "Target";
            // pnlDay
            this.pnlDay.Controls.Add(this.lblDay);
            this.pnlDay.Controls.Add(this.lblVon);
            this.pnlDay.Controls.Add(this.dtpVon);
            this.pnlDay.Controls.Add(this.lblBis);
            this.pnlDay.Controls.Add(this.dtpBis);
            this.pnlDay.Location = new System.Drawing.Point(10, 95);
            this.pnlDay.Name = "pnlDay";
            this.pnlDay.Size = new System.Drawing.Size(450, 130);
            this.pnlDay.TabIndex = 1;
            // lblDay
            this.lblDay.Location = new System.Drawing.Point(0, 0);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(450, 60);
            this.lblDay.TabIndex = 0;
            // lblVon
            this.lblVon.AutoSize = true;
            this.lblVon.Location = new System.Drawing.Point(0, 68);
            this.lblVon.Name = "lblVon";
            this.lblVon.TabIndex = 1;
            this.lblVon.Text = "Von:";
            // dtpVon
            this.dtpVon.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpVon.Location = new System.Drawing.Point(40, 65);
            this.dtpVon.Name = "dtpVon";
            this.dtpVon.Size = new System.Drawing.Size(110, 20);
            this.dtpVon.TabIndex = 2;
            // lblBis
            this.lblBis.AutoSize = true;
            this.lblBis.Location = new System.Drawing.Point(170, 68);
            this.lblBis.Name = "lblBis";
            this.lblBis.TabIndex = 3;
            this.lblBis.Text = "Bis:";
            // dtpBis
            this.dtpBis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBis.Location = new System.Drawing.Point(205, 65);
            this.dtpBis.Name = "dtpBis";
            this.dtpBis.Size = new System.Drawing.Size(110, 20);
            this.dtpBis.TabIndex = 4;
            // pnlMonth
            this.pnlMonth.Controls.Add(this.cbMonth);
            this.pnlMonth.Controls.Add(this.chkOnlyGebucht);
            this.pnlMonth.Controls.Add(this.osMonthPage);
            this.pnlMonth.Controls.Add(this.lblMonth);
            this.pnlMonth.Location = new System.Drawing.Point(10, 95);
            this.pnlMonth.Name = "pnlMonth";
            this.pnlMonth.Size = new System.Drawing.Size(450, 130);
            this.pnlMonth.TabIndex = 2;
            // cbMonth
            this.cbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonth.Location = new System.Drawing.Point(0, 0);
            this.cbMonth.Name = "cbMonth";
            this.cbMonth.Size = new System.Drawing.Size(150, 21);
            this.cbMonth.TabIndex = 0;
            this.cbMonth.SelectedIndexChanged += new System.EventHandler(this.CbMonthSelectedIndexChanged);
            // chkOnlyGebucht
            this.chkOnlyGebucht.AutoSize = true;
            this.chkOnlyGebucht.Location = new System.Drawing.Point(165, 2);
            this.chkOnlyGebucht.Name = "chkOnlyGebucht";
            this.chkOnlyGebucht.TabIndex = 1;
            this.chkOnlyGebucht.Text = "Nur Erfassungsseiten mit Buchungen";
            // osMonthPage
            this.osMonthPage.AutoSetCaption = false;
            this.osMonthPage.DisplayMember = "Text";
            this.osMonthPage.Location = new System.Drawing.Point(0, 28);
            this.osMonthPage.Name = "osMonthPage";
            this.osMonthPage.Size = new System.Drawing.Size(450, 48);
            this.osMonthPage.TabIndex = 2;
            this.osMonthPage.ValueMember = "Target";
            // lblMonth
            this.lblMonth.Location = new System.Drawing.Point(0, 80);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(450, 50);
            this.lblMonth.TabIndex = 3;
            // lblYear
            this.lblYear.Location = new System.Drawing.Point(10, 95);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(450, 40);
            this.lblYear.TabIndex = 3;
            // grpZaehlprotokoll
            this.grpZaehlprotokoll.Controls.Add(this.osZaehlprotokoll);
            this.grpZaehlprotokoll.Controls.Add(this.cbDay);
            this.grpZaehlprotokoll.Controls.Add(this.chkBlanko);
            this.grpZaehlprotokoll.Location = new System.Drawing.Point(15, 103);
            this.grpZaehlprotokoll.Name = "grpZaehlprotokoll";
            this.grpZaehlprotokoll.Size = new System.Drawing.Size(470, 130);
            this.grpZaehlprotokoll.TabIndex = 2;
            this.grpZaehlprotokoll.TabStop = false;
            this.grpZaehlprotokoll.Text = "Zählprotokoll";
            // osZaehlprotokoll
            this.osZaehlprotokoll.AutoSetCaption = false;
            this.osZaehlprotokoll.DisplayMember = "Text";
            this.osZaehlprotokoll.Location = new System.Drawing.Point(10, 20);
            this.osZaehlprotokoll.Name = "osZaehlprotokoll";
            this.osZaehlprotokoll.Size = new System.Drawing.Size(450, 48);
            this.osZaehlprotokoll.TabIndex = 0;
            this.osZaehlprotokoll.ValueMember = "Target";
            // cbDay
            this.cbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDay.FormatString = "dd.MM.yyyy";
            this.cbDay.FormattingEnabled = true;
            this.cbDay.Location = new System.Drawing.Point(30, 72);
            this.cbDay.Name = "cbDay";
            this.cbDay.Size = new System.Drawing.Size(120, 21);
            this.cbDay.TabIndex = 1;
            this.cbDay.SelectedIndexChanged += new System.EventHandler(this.CbDaySelectedIndexChanged);
            // chkBlanko
            this.chkBlanko.AutoSize = true;
            this.chkBlanko.Location = new System.Drawing.Point(30, 100);
            this.chkBlanko.Name = "chkBlanko";
            this.chkBlanko.TabIndex = 2;
            this.chkBlanko.Text = "Leeres Formular drucken (Blankodruck)";
            // btOk
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(325, 350);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "OK";
            this.btOk.Click += new System.EventHandler(this.BtOkClick);
            // btCancel
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(410, 350);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "Abbrechen";
            // PrintView
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(500, 385);
            this.Controls.Add(this.osTarget);
            this.Controls.Add(this.grpReport);
            this.Controls.Add(this.grpZaehlprotokoll);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ausgabe";
            this.Load += new System.EventHandler(this.PrintViewLoad);
            this.grpReport.ResumeLayout(false);
            this.pnlDay.ResumeLayout(false);
            this.pnlDay.PerformLayout();
            this.pnlMonth.ResumeLayout(false);
            this.pnlMonth.PerformLayout();
            this.grpZaehlprotokoll.ResumeLayout(false);
            this.grpZaehlprotokoll.PerformLayout();
            this.ResumeLayout(false);
        }

        private Torderel.Framework.Windows.Controls.ExtendedOptionSet osTarget;
        private System.Windows.Forms.GroupBox grpReport;
        private Torderel.Framework.Windows.Controls.ExtendedOptionSet osReport;
        private System.Windows.Forms.Panel pnlDay;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.Label lblVon;
        private System.Windows.Forms.DateTimePicker dtpVon;
        private System.Windows.Forms.Label lblBis;
        private System.Windows.Forms.DateTimePicker dtpBis;
        private System.Windows.Forms.Panel pnlMonth;
        private System.Windows.Forms.ComboBox cbMonth;
        private System.Windows.Forms.CheckBox chkOnlyGebucht;
        private Torderel.Framework.Windows.Controls.ExtendedOptionSet osMonthPage;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.GroupBox grpZaehlprotokoll;
        private Torderel.Framework.Windows.Controls.ExtendedOptionSet osZaehlprotokoll;
        private System.Windows.Forms.ComboBox cbDay;
        private System.Windows.Forms.CheckBox chkBlanko;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
    }
}
