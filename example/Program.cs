/*
 * Runs a Windows Forms program that takes one report file path. When the form loads, it builds a
 * three-row in-memory customer table, passes it and a "Title" variable to an RMReport object, then
 * loads the named file and shows the report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RM.Interop.ReportMachine;
using RMReportEngine;

namespace RMReportExample {
	// Форма, которая показывает отчёт из файла, названного в командной строке
	public class ExampleForm : Form {
		private RMReport FReport;
		private string FReportFileName;

		public ExampleForm(string aReportFileName) {
			FReportFileName = aReportFileName;
			FReport = new RMReport();
			Text = "RMReport example";
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			DataTable table = new DataTable("Customers");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("City", typeof(string));
			table.Rows.Add("Ivanov", "Moscow");
			table.Rows.Add("Petrov", "Kazan");
			table.Rows.Add("Sidorov", "Omsk");

			// The calls run in this order: init with this form, add data and variable, load the
			// file, then show.
			FReport.Init(this, TxRMReportType.rmrtReport);
			FReport.AddDataSet(table, "Customers");
			FReport.AddVariable("Title", "Customers", true);
			FReport.LoadFromFile(FReportFileName);
			FReport.ShowReport();
		}

		[STAThread]
		static void Main(string[] args) {
			// Any argument count other than exactly one, including none, prints usage and exits
			// without opening a window.
			if (args.Length != 1) {
				Console.Error.WriteLine("usage: RMReportExample.exe report.rmf");
				return;
			}
			Application.Run(new ExampleForm(args[0]));
		}
	}
}
