namespace Torderel.SolvaVel.Presentation.Export
{
    partial class ExportTargetView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OptAktion = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
            this.actionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.extendedOptionSet1 = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.targetListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.exportControllerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.actionsBindingSource)).BeginInit();
            this.extendedGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportControllerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // OptAktion
            // 
            this.OptAktion.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.exportControllerBindingSource, "SelectedAction", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.OptAktion.DataSource = this.actionsBindingSource;
            this.OptAktion.DisplayMember = "Name";
            this.OptAktion.Location = new System.Drawing.Point(18, 18);
            this.OptAktion.Name = "OptAktion";
            this.OptAktion.Size = new System.Drawing.Size(525, 101);
            this.OptAktion.TabIndex = 3;
            this.OptAktion.ValueMember = "Action";
            // 
            // actionsBindingSource
            // 
            this.actionsBindingSource.DataMember = "Actions";
            this.actionsBindingSource.DataSource = this.exportControllerBindingSource;
            // 
            // extendedGroupBox1
            // 
            this.extendedGroupBox1.AutoSize = true;
            this.extendedGroupBox1.Controls.Add(this.label1);
            this.extendedGroupBox1.Controls.Add(this.extendedOptionSet1);
            this.extendedGroupBox1.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.exportControllerBindingSource, "ExportTargetVisible", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.extendedGroupBox1.Location = new System.Drawing.Point(18, 125);
            this.extendedGroupBox1.Name = "extendedGroupBox1";
            this.extendedGroupBox1.Size = new System.Drawing.Size(536, 121);
            this.extendedGroupBox1.TabIndex = 2;
            this.extendedGroupBox1.Text = "Exportweg";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Export von Belegdaten";
            // 
            // extendedOptionSet1
            // 
            this.extendedOptionSet1.AutoSetCaption = false;
            this.extendedOptionSet1.Caption = "Export von Belegdaten";
            this.extendedOptionSet1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.exportControllerBindingSource, "Target", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.extendedOptionSet1.DataSource = this.targetListBindingSource;
            this.extendedOptionSet1.DisplayMember = "Text";
            this.extendedOptionSet1.Location = new System.Drawing.Point(8, 37);
            this.extendedOptionSet1.Name = "extendedOptionSet1";
            this.extendedOptionSet1.Size = new System.Drawing.Size(525, 81);
            this.extendedOptionSet1.TabIndex = 2;
            this.extendedOptionSet1.ValueMember = "Target";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.OptAktion, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(15);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(668, 345);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // targetListBindingSource
            // 
            this.targetListBindingSource.DataMember = "TargetList";
            this.targetListBindingSource.DataSource = this.exportControllerBindingSource;
            // 
            // exportControllerBindingSource
            // 
            this.exportControllerBindingSource.DataSource = typeof(Torderel.SolvaVel.Presentation.Export.ExportTargetController);
            // 
            // ExportTargetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ExportTargetView";
            this.Size = new System.Drawing.Size(668, 345);
            this.Load += new System.EventHandler(this.ExportTargetViewLoad);
            ((System.ComponentModel.ISupportInitialize)(this.actionsBindingSource)).EndInit();
            this.extendedGroupBox1.ResumeLayout(false);
            this.extendedGroupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportControllerBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Torderel.Framework.Windows.Controls.ExtendedOptionSet OptAktion;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
        private System.Windows.Forms.Label label1;
        private Torderel.Framework.Windows.Controls.ExtendedOptionSet extendedOptionSet1;
        private System.Windows.Forms.BindingSource actionsBindingSource;
        private System.Windows.Forms.BindingSource exportControllerBindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.BindingSource targetListBindingSource;
    }
}
