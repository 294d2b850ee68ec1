namespace LanneNor
{
	partial class frmMain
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nuovoDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.caricaDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.databaseRecentiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.databaseRecente1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.databaseRecente2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.databaseRecente3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.databaseRecente4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.importaCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.esciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDbCorrente = new System.Windows.Forms.Label();
			this.chkReloadDb = new System.Windows.Forms.CheckBox();
			this.crView = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.mnuMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.mnuMain.Location = new System.Drawing.Point(0, 0);
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size(654, 24);
			this.mnuMain.TabIndex = 1;
			this.mnuMain.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuovoDatabaseToolStripMenuItem,
            this.caricaDatabaseToolStripMenuItem,
            this.databaseRecentiToolStripMenuItem,
            this.toolStripSeparator1,
            this.importaCSVToolStripMenuItem,
            this.toolStripSeparator2,
            this.esciToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// nuovoDatabaseToolStripMenuItem
			// 
			this.nuovoDatabaseToolStripMenuItem.Name = "nuovoDatabaseToolStripMenuItem";
			this.nuovoDatabaseToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.nuovoDatabaseToolStripMenuItem.Text = "&Nuovo database";
			this.nuovoDatabaseToolStripMenuItem.Click += new System.EventHandler(this.nuovoDatabaseToolStripMenuItem_Click);
			// 
			// caricaDatabaseToolStripMenuItem
			// 
			this.caricaDatabaseToolStripMenuItem.Name = "caricaDatabaseToolStripMenuItem";
			this.caricaDatabaseToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.caricaDatabaseToolStripMenuItem.Text = "&Carica database...";
			this.caricaDatabaseToolStripMenuItem.Click += new System.EventHandler(this.caricaDatabaseToolStripMenuItem_Click);
			// 
			// databaseRecentiToolStripMenuItem
			// 
			this.databaseRecentiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseRecente1ToolStripMenuItem,
            this.databaseRecente2ToolStripMenuItem,
            this.databaseRecente3ToolStripMenuItem,
            this.databaseRecente4ToolStripMenuItem});
			this.databaseRecentiToolStripMenuItem.Name = "databaseRecentiToolStripMenuItem";
			this.databaseRecentiToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.databaseRecentiToolStripMenuItem.Text = "Database recenti";
			// 
			// databaseRecente1ToolStripMenuItem
			// 
			this.databaseRecente1ToolStripMenuItem.Name = "databaseRecente1ToolStripMenuItem";
			this.databaseRecente1ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.databaseRecente1ToolStripMenuItem.Text = "Database recente 1";
			this.databaseRecente1ToolStripMenuItem.Click += new System.EventHandler(this.databaseRecenteToolStripMenuItem_Click);
			// 
			// databaseRecente2ToolStripMenuItem
			// 
			this.databaseRecente2ToolStripMenuItem.Name = "databaseRecente2ToolStripMenuItem";
			this.databaseRecente2ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.databaseRecente2ToolStripMenuItem.Text = "Database recente 2";
			this.databaseRecente2ToolStripMenuItem.Click += new System.EventHandler(this.databaseRecenteToolStripMenuItem_Click);
			// 
			// databaseRecente3ToolStripMenuItem
			// 
			this.databaseRecente3ToolStripMenuItem.Name = "databaseRecente3ToolStripMenuItem";
			this.databaseRecente3ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.databaseRecente3ToolStripMenuItem.Text = "Database recente 3";
			this.databaseRecente3ToolStripMenuItem.Click += new System.EventHandler(this.databaseRecenteToolStripMenuItem_Click);
			// 
			// databaseRecente4ToolStripMenuItem
			// 
			this.databaseRecente4ToolStripMenuItem.Name = "databaseRecente4ToolStripMenuItem";
			this.databaseRecente4ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.databaseRecente4ToolStripMenuItem.Text = "Database recente 4";
			this.databaseRecente4ToolStripMenuItem.Click += new System.EventHandler(this.databaseRecenteToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(172, 6);
			// 
			// importaCSVToolStripMenuItem
			// 
			this.importaCSVToolStripMenuItem.Name = "importaCSVToolStripMenuItem";
			this.importaCSVToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.importaCSVToolStripMenuItem.Text = "&Importa CSV...";
			this.importaCSVToolStripMenuItem.Click += new System.EventHandler(this.importaCSVToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(172, 6);
			// 
			// esciToolStripMenuItem
			// 
			this.esciToolStripMenuItem.Name = "esciToolStripMenuItem";
			this.esciToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.esciToolStripMenuItem.Text = "&Esci";
			this.esciToolStripMenuItem.Click += new System.EventHandler(this.esciToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(98, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Database corrente:";
			// 
			// lblDbCorrente
			// 
			this.lblDbCorrente.AutoSize = true;
			this.lblDbCorrente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbCorrente.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.lblDbCorrente.Location = new System.Drawing.Point(116, 36);
			this.lblDbCorrente.Name = "lblDbCorrente";
			this.lblDbCorrente.Size = new System.Drawing.Size(84, 13);
			this.lblDbCorrente.TabIndex = 3;
			this.lblDbCorrente.Text = "lblDbCorrente";
			// 
			// chkReloadDb
			// 
			this.chkReloadDb.AutoSize = true;
			this.chkReloadDb.Location = new System.Drawing.Point(15, 65);
			this.chkReloadDb.Name = "chkReloadDb";
			this.chkReloadDb.Size = new System.Drawing.Size(201, 17);
			this.chkReloadDb.TabIndex = 4;
			this.chkReloadDb.Text = "Ricarica questo Db al prossimo avvio";
			this.chkReloadDb.UseVisualStyleBackColor = true;
			// 
			// crView
			// 
			this.crView.ActiveViewIndex = -1;
			this.crView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.crView.Location = new System.Drawing.Point(12, 98);
			this.crView.Name = "crView";
			this.crView.SelectionFormula = "";
			this.crView.Size = new System.Drawing.Size(601, 356);
			this.crView.TabIndex = 5;
			this.crView.ViewTimeSelectionFormula = "";
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(654, 475);
			this.Controls.Add(this.crView);
			this.Controls.Add(this.chkReloadDb);
			this.Controls.Add(this.lblDbCorrente);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mnuMain);
			this.MainMenuStrip = this.mnuMain;
			this.Name = "frmMain";
			this.Text = "Briravex LanneNor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nuovoDatabaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem caricaDatabaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem importaCSVToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem esciToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem databaseRecentiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem databaseRecente1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem databaseRecente2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem databaseRecente3ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem databaseRecente4ToolStripMenuItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblDbCorrente;
		private System.Windows.Forms.CheckBox chkReloadDb;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crView;
    }
}
