namespace Torderel.SolvaVel.Presentation
{
	partial class RwBrowsingView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private global::Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo1;
		private global::Torderel.Framework.Windows.Forms.DeckWorkspace listspace;
		private global::Torderel.Framework.Windows.Controls.ExtendedDropDownButton dropDownFilter;
		private global::Torderel.Framework.Windows.Controls.ExtendedComboBox extendedComboBox1;
		private global::System.Windows.Forms.Panel panel1;
		private global::System.Windows.Forms.Button button2;
		private global::System.Windows.Forms.Button button1;
		private global::System.Windows.Forms.ToolTip toolTip1;
		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private global::Torderel.Framework.Windows.Controls.ExtenderProviders.PresentationProvider presentationProvider1;
		private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;
		private global::Torderel.Framework.Windows.Controls.HelpButton helpButton2;
		
		#region Component Designer generated code
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Torderel.SolvaVel.Presentation.RwBrowsingView));
			this.windowSmartPartInfo1 = new global::Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
			this.button1 = new global::System.Windows.Forms.Button();
			this.button2 = new global::System.Windows.Forms.Button();
			this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
			this.listspace = new global::Torderel.Framework.Windows.Forms.DeckWorkspace();
			this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
			this.dropDownFilter = new global::Torderel.Framework.Windows.Controls.ExtendedDropDownButton();
			this.extendedComboBox1 = new global::Torderel.Framework.Windows.Controls.ExtendedComboBox();
			this.panel1 = new global::System.Windows.Forms.Panel();
			this.toolTip1 = new global::System.Windows.Forms.ToolTip(this.components);
			this.presentationProvider1 = new global::Torderel.Framework.Windows.Controls.ExtenderProviders.PresentationProvider(this.components);
			this.helpButton2 = new global::Torderel.Framework.Windows.Controls.HelpButton();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.presentationProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// windowSmartPartInfo1
			// 
			this.windowSmartPartInfo1.AcceptButton = this.button1;
			this.windowSmartPartInfo1.CancelButton = this.button2;
			this.windowSmartPartInfo1.Description = "";
			this.windowSmartPartInfo1.MaximizeBox = false;
			this.windowSmartPartInfo1.MinimizeBox = false;
			this.windowSmartPartInfo1.Modal = true;
			this.windowSmartPartInfo1.ShowIcon = false;
			this.windowSmartPartInfo1.ShowInTaskbar = false;
			this.windowSmartPartInfo1.Title = "Mandant auswählen";
			this.infoProvider.Items.Add(this.windowSmartPartInfo1);
			//
			// button1
			//
			this.button1.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new global::System.Drawing.Point(0, 10);
			this.button1.Margin = new global::System.Windows.Forms.Padding(0, 10, 0, 0);
			this.button1.Name = "button1";
			this.button1.Size = new global::System.Drawing.Size(80, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//
			// button2
			//
			this.button2.Location = new global::System.Drawing.Point(85, 10);
			this.button2.Margin = new global::System.Windows.Forms.Padding(0, 10, 0, 0);
			this.button2.Name = "button2";
			this.button2.Size = new global::System.Drawing.Size(80, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "Abbrechen";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// listspace
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.listspace, 3);
			this.listspace.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.listspace.Location = new global::System.Drawing.Point(0, 28);
			this.listspace.Margin = new global::System.Windows.Forms.Padding(0);
			this.listspace.Name = "listspace";
			this.listspace.Size = new global::System.Drawing.Size(737, 340);
			this.listspace.TabIndex = 0;
			this.listspace.TabStop = false;
			this.listspace.Text = "deckWorkspace1";
			this.listspace.WorkItem = null;
			this.listspace.WorkspaceManager = null;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.helpButton2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.dropDownFilter, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.extendedComboBox1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.listspace, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 2);
			this.tableLayoutPanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new global::System.Drawing.Point(15, 15);
			this.tableLayoutPanel1.Margin = new global::System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new global::System.Drawing.Size(737, 401);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// dropDownFilter
			// 
			this.dropDownFilter.Location = new global::System.Drawing.Point(0, 0);
			this.dropDownFilter.Margin = new global::System.Windows.Forms.Padding(0, 0, 3, 3);
			this.dropDownFilter.Name = "dropDownFilter";
			this.presentationProvider1.SetPresentationKey(this.dropDownFilter, "Kasse.Filter");
			this.dropDownFilter.Size = new global::System.Drawing.Size(38, 25);
			this.dropDownFilter.SplitStyle = true;
			this.dropDownFilter.TabIndex = 2;
			this.presentationProvider1.SetUseImage(this.dropDownFilter, false);
			this.presentationProvider1.SetUseText(this.dropDownFilter, (false));
			// 
			// extendedComboBox1
			// 
			this.extendedComboBox1.Caption = "Datenpfad:";
			this.extendedComboBox1.CaptionAlign = global::Torderel.Framework.Windows.Controls.CaptionAlignment.North;
			this.extendedComboBox1.CaptionWidth = 60;
			this.tableLayoutPanel1.SetColumnSpan(this.extendedComboBox1, 2);
			this.extendedComboBox1.Location = new global::System.Drawing.Point(44, 0);
			this.extendedComboBox1.Margin = new global::System.Windows.Forms.Padding(3, 0, 3, 5);
			this.extendedComboBox1.Name = "extendedComboBox1";
			this.extendedComboBox1.Size = new global::System.Drawing.Size(370, 23);
			this.extendedComboBox1.TabIndex = 1;
			this.extendedComboBox1.Text = "comboDatenpfad";
			this.extendedComboBox1.SelectedItemChanged += new System.EventHandler(this.ExtendedComboBox1SelectedItemChanged);
			// 
			// panel1
			//
			this.panel1.AutoSize = true;
			this.panel1.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Location = new global::System.Drawing.Point(572, 368);
			this.panel1.Margin = new global::System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new global::System.Drawing.Size(165, 33);
			this.panel1.TabIndex = 3;
			// 
			// helpButton2
			// 
			this.helpButton2.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left);
			this.helpButton2.BackColor = global::System.Drawing.Color.Transparent;
			this.helpButton2.HelpManager = null;
			this.helpButton2.Image = ((global::System.Drawing.Image)(resources.GetObject("helpButton2.Image")));
			this.helpButton2.Location = new global::System.Drawing.Point(0, 378);
			this.helpButton2.Margin = new global::System.Windows.Forms.Padding(0);
			this.helpButton2.Name = "helpButton2";
			this.helpButton2.Size = new global::System.Drawing.Size(24, 23);
			this.helpButton2.TabIndex = 7;
			this.helpButton2.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.helpButton2.UseVisualStyleBackColor = false;
			// 
			// RwBrowsingView
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::System.Drawing.Color.FromArgb(243, 242, 239);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Margin = new global::System.Windows.Forms.Padding(0);
			this.Name = "RwBrowsingView";
			this.Padding = new global::System.Windows.Forms.Padding(15);
			this.Size = new global::System.Drawing.Size(767, 431);
			this.Load += new System.EventHandler(this.RwBrowsingViewLoad);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel1.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.presentationProvider1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
