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
		}
	}
}
