/*
 * Hosts a ReportMachine ActiveX control inside a Windows Forms component and exposes report
 * loading, running, exporting and page building through it. Call Init first: it stores the owner
 * form, clears any registered datasets and, through SetReportInfo, creates the hidden control
 * lazily via CurReport(). It then pushes the option flags and binds the stored event handlers.
 * Datasets added afterwards are wrapped in RMDataTable objects linked to the control's COM engine
 * and kept in FAryDataSet until ClearDataSets frees them. Show, design, print and prepare each
 * re-apply the option flags first, and most other methods pass straight through to the control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using RM.Interop.ReportMachine;
using AxRM.Interop.ReportMachine;

namespace RMReportEngine {


	public partial class RMReport : System.ComponentModel.Component {
		/// <summary>
		/// Stays null until CurReport() runs with a form set; methods that use it directly rather
		/// than through CurReport() expect Init to have run.
		/// </summary>
		private AxRMReportEngine FReport;         // ReportEngine instance
		private bool FShowProgress;               // "Show progress" mode
		private bool FThreadPrepareReport;        // "Thread preparing" mode
		private bool FShowPrintDialog;            // "Show print dialog" mode
		private bool FModifyPrepared;             // "Modify prepared report" mode
		private bool FShowDialogBeforeExport;     // "Show dialog before export" mode
		private bool FShowFileAfterExport;        // "Show file after export" mode
		/// <summary>
		/// Set by Init; CurReport() needs it because the control must be added to a form's Controls
		/// collection.
		/// </summary>
		private System.Windows.Forms.Form FForm;  // Parent Form
		/// <summary>
		/// Holds every RMDataTable wrapper, detail datasets included, so ClearDataSets can release
		/// them all.
		/// </summary>
		private ArrayList FAryDataSet;  // collection of datasets
		/// <summary>
		/// Only stored here; SetReportOptions passes it to the control's LoadLanguageDll.
		/// </summary>
		private string FLanguageFileName;   // name of language file


		// Вложенный класс 
		public class VarCollection {
			private readonly RMReport lReport;
			 
			internal VarCollection(RMReport aValue) {
				lReport = aValue;
			}
			public object this[string index] 
			{
				get {
					return lReport.CurReport().Get_Variable(index);
				}

				set {
					lReport.CurReport().Set_Variable(index, value);
				}
			}
		}
		/// <summary>
		/// Created once in the constructor and bound to this component.
		/// </summary>
		[Browsable(false)]
		public readonly VarCollection Variables ;

		private TRMOnUserFunctionEvent FOnUserFunctionEvent;
		/// <summary>
		/// Same register-once scheme as the other events, relaying the control's OnUserFunction.
		/// </summary>
		public event TRMOnUserFunctionEvent OnUserFunction {
			add {
				FOnUserFunctionEvent -= value; // повторное добавление не удваивает обработчик
				FOnUserFunctionEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnUserFunction -= new IRMReportEngineEvents_OnUserFunctionEventHandler(MyOnUserFunctionEvent);
					FReport.OnUserFunction += new IRMReportEngineEvents_OnUserFunctionEventHandler(MyOnUserFunctionEvent);
				}
			}

			remove {
				FOnUserFunctionEvent -= value;
				if (FReport != null && FOnUserFunctionEvent == null) {
					FReport.OnUserFunction -= new IRMReportEngineEvents_OnUserFunctionEventHandler(MyOnUserFunctionEvent);
				}
			}
		}
		private void MyOnUserFunctionEvent(object sender, IRMReportEngineEvents_OnUserFunctionEvent e) {
			if (FOnUserFunctionEvent != null) {
				FOnUserFunctionEvent(sender, e);
			}
		}

		/// <summary>
		/// Creates the control on first use once a form is set, adds it to the form and hides it;
		/// without a form it returns whatever FReport holds, possibly null.
		/// </summary>
		private AxRMReportEngine CurReport() {
			// Если вышеозначеного нету
			if ( (FReport == null) && (!(FForm == null)) ) { 
				FReport = new AxRMReportEngine();
				FForm.Controls.Add(FReport);
				FReport.Visible = false;
			}
			return FReport;
		}

		/// <summary>
		/// These defaults match the DefaultValue attributes on the properties.
		/// </summary>
		public RMReport() : base() {
			FReport = null;
			FForm = null;
			FAryDataSet = new ArrayList();
			FShowProgress = true;
			FThreadPrepareReport = true;
			FShowPrintDialog = true;
			FModifyPrepared = false;
			FShowDialogBeforeExport = true;
			FShowFileAfterExport = true;
			FLanguageFileName = "";
			Variables = new VarCollection(this);
		}

		/// <summary>
		/// Frees the dataset COM wrappers first, then removes the control from the host form and
		/// disposes it.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				ClearDataSets();
				if (FReport != null) {
					FForm.Controls.Remove(FReport);
					FReport.Dispose();
					FReport = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each CurReport() call returns the same control once created, so these are sequential
		/// writes to one object.
		/// </summary>
		private void SetReportOptions() {
			CurReport().LoadLanguageDll(FLanguageFileName);
			CurReport().ShowProgress = FShowProgress;
			CurReport().ThreadPrepareReport = FThreadPrepareReport;
			CurReport().ShowPrintDialog = FShowPrintDialog;
			CurReport().ModifyPrepared = FModifyPrepared;
			CurReport().ShowDialogBeforeExport = FShowDialogBeforeExport;
			CurReport().ShowFileAfterExport = FShowFileAfterExport;
		}

		private void SetReportInfo() {
			SetReportOptions();
			// Re-adding each stored delegate through its own event attaches the forwarder now that
			// the control exists. With list L, the accessor does L - L = null, then null + L = L,
			// so the handlers are unchanged. If L is null, the forwarder is still attached and
			// simply does nothing.
			OnUserFunction += FOnUserFunctionEvent;
			OnGetValue += FOnGetValueEvent;
			OnObjectClick += FOnObjectClickEvent;
			OnBeforePrint += FOnBeforePrintEvent;
			OnAfterPrint += FOnAfterPrintEvent;
			OnBeforePrintBand += FOnBeforePrintBandEvent;
			OnAfterExportReport += FOnAfterExportReportEvent;
			OnBeforePrintReport += FOnBeforePrintReportEvent;
			OnDesignerSaveReport += FOnSaveReportEvent;
			OnDesignerNewReport += FOnNewReportEvent;
			OnDesignerOpenReport += FOnOpenReportEvent;
		}

		/// <summary>
		/// Order matters: FForm is set before SetReportInfo, so CurReport() can create the control
		/// before Init and SetHandle use it.
		/// </summary>
		public void Init(Form aOwner, TxRMReportType aReportType) {
			FForm = aOwner;
			ClearDataSets();
			SetReportInfo();
			CurReport().Init(aReportType);
			CurReport().SetHandle((int)aOwner.Handle);
		}

		/// <summary>
		/// Releases each wrapper's COM side, empties the list, then forces a garbage collection.
		/// </summary>
		private void ClearDataSets() {
			int i;
			for (i = 0; i < FAryDataSet.Count; i++)
				((RMDataTable)FAryDataSet[i]).FreeCom();
			FAryDataSet.Clear();
			GC.Collect();

		}

		// Procedures to control ReportMachine
		public void LoadLanguageDll(string aFileName) {
			// Takes effect at the next SetReportOptions, which runs in Init and before show,
			// design, print and prepare.
			FLanguageFileName = aFileName;
		}

		public void SetFieldAlias(string aDatasetName, string aFieldName, string aFieldAlias) {
			CurReport().SetFieldAlias(aDatasetName, aFieldName, aFieldAlias);
		}

		public void AddDataSet(System.Data.DataTable aDataTable, string aDatasetName) {
			// Links the new wrapper to the control's COM engine; this uses FReport directly, so
			// Init must have created the control.
			RMDataTable RMDataSet = new RMDataTable(FForm);
			RMDataSet.Init(aDatasetName, aDataTable);
			RMDataSet.FDataSetX.SetParentReport((RM.Interop.ReportMachine.RMReportEngine)FReport.GetOcx());
			FAryDataSet.Add(RMDataSet);
		}

		public void AddDataSet(System.Data.DataView aDataView, string aDatasetName) {
			RMDataTable RMDataSet = new RMDataTable(FForm);
			RMDataSet.Init(aDatasetName, aDataView);
			RMDataSet.FDataSetX.SetParentReport((RM.Interop.ReportMachine.RMReportEngine)FReport.GetOcx());
			FAryDataSet.Add(RMDataSet);
		}

		/// <summary>
		/// Searches for the first registered dataset whose alias matches aMasterName, ignoring
		/// case. If none matches, nothing is added. The detail goes into the master's child list
		/// and into FAryDataSet, so ClearDataSets frees it too.
		/// </summary>
		public void AddDetailDataSet(System.Data.DataTable aDataTable, string aDatasetName,
			string aMasterName, DataRelation aDataRelation) {
			int i;
			RMDataTable RMMasterDataSet, RMDetailDataSet;
			for (i = 0; i < FAryDataSet.Count; i++) {
				RMMasterDataSet = (RMDataTable)FAryDataSet[i];
				if (string.Compare(aMasterName, RMMasterDataSet.FDataSetX.AliasName, true) == 0) {
					RMDetailDataSet = new RMDataTable(FForm);
					RMDetailDataSet.FIsDetailDataSet = true;
					RMDetailDataSet.Init(aDatasetName, aDataTable);
					RMDetailDataSet.FDataRelation = aDataRelation;
					RMDetailDataSet.FDataSetX.SetParentReport((RM.Interop.ReportMachine.RMReportEngine)FReport.GetOcx());
					RMMasterDataSet.FAryDataSets.Add(RMDetailDataSet);
					FAryDataSet.Add(RMDetailDataSet);
					break;
				}
			}
		}

		public void SetUserInfo(string aUserName, string aPassword) {
			CurReport().SetUserInfo(aUserName, aPassword);
		}

		public void ShowReport() {
			// Options are re-applied so flag changes made since Init reach the control; the same
			// holds for DesignReport, PrintReport and PrepareReport.
			SetReportOptions();
			CurReport().ShowReport();
		}

		public void DesignReport() {
			SetReportOptions();
			CurReport().DesignReport();
		}

		public void PrintReport() {
			SetReportOptions();
			CurReport().PrintReport();
		}

		public bool PrepareReport() {
			SetReportOptions();
			return CurReport().PrepareReport();
		}

		public void LoadFromFile(string aFileName) {
			CurReport().LoadFromFile(aFileName);
		}

		public void SaveToFile(string aFileName) {
			CurReport().SaveToFile(aFileName);
		}

		public void LoadPreparedReportFromFile(string aFileName) {
			CurReport().LoadPreparedReportFromFile(aFileName);
		}

		public void SavePreparedReportToFile(string aFileName) {
			CurReport().SavePreparedReportToFile(aFileName);
		}

		public void LoadReportFromStream(object aStream) {
			CurReport().LoadReportFromStream(aStream);
		}

		public void SaveReportToStream(object aStream) {
			CurReport().SaveReportToStream(aStream);
		}

		public void AddFunction(string aFuncName, string aCategory, string aDescription, string aParams) {
			CurReport().AddFunction(aFuncName, aCategory, aDescription, aParams);
		}

		public void AddVariable(string aVarName, object aVarValue, bool aIsString) {
			CurReport().AddVariable(aVarName, aVarValue, aIsString);
		}

		public void AddGlobalVariable(string aVarName, object aVarValue, bool aIsString) {
			CurReport().AddGlobalVariable(aVarName, aVarValue, aIsString);
		}

		public void ExportToRtf(string aFileName) {
			CurReport().ExportToRtf(aFileName);
		}

		public void ExportToHtml(string aFileName) {
			CurReport().ExportToHtml(aFileName);
		}

		public void ExportToXls(string aFileName, bool aOleMode) {
			CurReport().ExportToXls(aFileName, aOleMode);
		}

		public void ExportToPdf(string aFileName) {
			CurReport().ExportToPdf(aFileName);
		}

		public IRMReportPage/*interface*/ AddReportPage() {
			return CurReport().AddReportPage();
		}

		public IRMGridPage/*interface*/ AddGridPage() {
			return CurReport().AddGridPage();
		}

		public IRMDialogPage/*interface*/ AddDialogPage() {
			return CurReport().AddDialogPage();
		}

		public IRMCellPage/*interface*/ AddCellPage() {
			return CurReport().AddCellPage();
		}

		public void NewReport() {
			CurReport().NewReport();
		}

		public IRMView/*interface*/ FindObject(string aObjectName) {
			return CurReport().FindObject(aObjectName);
		}

		public void DeletePage(int aPageIndex) {
			CurReport().DeletePage(aPageIndex);
		}

		public int PageCount() {
			return CurReport().PageCount;
		}

		public void LoadApplicationIconFromFile(string aFileName) {
			CurReport().LoadApplicationIconFromFile(aFileName);
		}

		/// <summary>
		/// Packs the color with blue in the high byte and red in the low byte: pure red (255,0,0)
		/// gives 255, and pure blue gives 255*65536 = 16711680.
		/// </summary>
		public int ToBorlandColor(Color aColor) {
			return aColor.B * 256 * 256 + aColor.G * 256 + aColor.R;
		}
		/// <summary>
		/// Same result as GetReportComObject: the raw COM engine behind the wrapper.
		/// </summary>
		public RM.Interop.ReportMachine.RMReportEngine GetOcx() {
			return (RM.Interop.ReportMachine.RMReportEngine)FReport.GetOcx();
		}

	} //--> public partial class RMReport : System.ComponentModel.Component {
} //--> namespace RMReportEngine {
