using System;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

namespace LanneNor
{
	public partial class frmMain : Form
	{
		public frmMain()
		{
			InitializeComponent();
		}

		private void frmMain_Load(object sender, EventArgs e)
		{
			Common.AccessConn dal = new Common.AccessConn(@"D:\Progetti\Briravex\DotNet\LanneNor\LanneNor\LanneNor.mdb");
			StringBuilder sb = new StringBuilder(string.Empty);

			// Creazione di una tabella qualsiasi
			sb.Length = 0;
			sb.AppendFormat("CREATE TABLE Customer (CustomerID CHAR(4) not null, CustomerName VARCHAR(25) not null, Address VARCHAR(25), BalanceDue DECIMAL) ");
			dal.Execute(sb);
			
			// Aggiunta colonna alla tabella
			sb.Length = 0;
			sb.AppendFormat("ALTER TABLE Customer ADD ColonnaAggiuntiva2 DECIMAL(19,6) ");
			dal.Execute(sb);
			
			// Aggiunta di una chiave primaria
			sb.Length = 0;
			sb.AppendFormat("ALTER TABLE Customer ADD CONSTRAINT [PK_Customer] PRIMARY KEY (CustomerID, CustomerName) ");
			dal.Execute(sb);
			
			// Aggiunta di un indice
			sb.Length = 0;
			sb.AppendFormat("CREATE UNIQUE INDEX Customer_index ON Customer (CustomerID, CustomerName) ");
			dal.Execute(sb);

			dal.Close();
		}
	}
}
