// Stand-in del visualizzatore di Crystal Reports, che fuori da Windows non c'è: un controllo vuoto con le
// proprietà impostate dal designer; nessun report gli viene dato dal codice.
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : UserControl
	{
		public int ActiveViewIndex { get; set; }

		public string SelectionFormula { get; set; }

		public string ViewTimeSelectionFormula { get; set; }
	}
}
