namespace LanneNor
{
	partial class frmImportCSV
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
			this.btnSelezionaFile = new System.Windows.Forms.Button();
			this.lblStato = new System.Windows.Forms.Label();
			this.pbFile = new System.Windows.Forms.ProgressBar();
			this.pbTotale = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// btnSelezionaFile
			// 
			this.btnSelezionaFile.Location = new System.Drawing.Point(12, 12);
			this.btnSelezionaFile.Name = "btnSelezionaFile";
			this.btnSelezionaFile.Size = new System.Drawing.Size(160, 23);
			this.btnSelezionaFile.TabIndex = 0;
			this.btnSelezionaFile.Text = "&Seleziona file CSV...";
			this.btnSelezionaFile.UseVisualStyleBackColor = true;
			this.btnSelezionaFile.Click += new System.EventHandler(this.btnSelezionaFile_Click);
			// 
			// lblStato
			// 
			this.lblStato.AutoSize = true;
			this.lblStato.Location = new System.Drawing.Point(12, 48);
			this.lblStato.Name = "lblStato";
			this.lblStato.Size = new System.Drawing.Size(0, 13);
			this.lblStato.TabIndex = 1;
			// 
			// pbFile
			// 
			this.pbFile.Location = new System.Drawing.Point(12, 70);
			this.pbFile.Name = "pbFile";
			this.pbFile.Size = new System.Drawing.Size(410, 23);
			this.pbFile.TabIndex = 2;
			// 
			// pbTotale
			// 
			this.pbTotale.Location = new System.Drawing.Point(12, 102);
			this.pbTotale.Name = "pbTotale";
			this.pbTotale.Size = new System.Drawing.Size(410, 23);
			this.pbTotale.TabIndex = 3;
			// 
			// frmImportCSV
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 141);
			this.Controls.Add(this.pbTotale);
			this.Controls.Add(this.pbFile);
			this.Controls.Add(this.lblStato);
			this.Controls.Add(this.btnSelezionaFile);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportCSV";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Importa CSV";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Button btnSelezionaFile;
		private System.Windows.Forms.Label lblStato;
		private System.Windows.Forms.ProgressBar pbFile;
		private System.Windows.Forms.ProgressBar pbTotale;
	}
}
