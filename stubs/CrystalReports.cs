// Stand-in for the Crystal Reports engine and viewer, a report engine that can't be had here.
// ReportDocument keeps the table the program hands it; the viewer shows that table in a grid,
// so the rows that would be printed can be seen. The .rpt layout named in Load is not read.
using System.Data;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
	public class ReportDocument
	{
		public string FileName;
		public DataTable DataSource;

		public void Load(string filename)
		{
			FileName=filename;
		}

		public void SetDataSource(DataTable dataTable)
		{
			DataSource=dataTable;
		}

		public void Close()
		{
			FileName=null;
			DataSource=null;
		}
	}
}

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : DataGrid
	{
		public int ActiveViewIndex;
		public string SelectionFormula;
		public string ViewTimeSelectionFormula;
		object reportSource;

		public object ReportSource
		{
			get { return reportSource; }
			set
			{
				reportSource=value;
				ReadOnly=true;
				DataTable table=((CrystalDecisions.CrystalReports.Engine.ReportDocument)value).DataSource;
				// No new row: Mono's grid edits it on focus and fails when the report is empty.
				table.DefaultView.AllowNew=false;
				DataSource=table;
			}
		}
	}
}
