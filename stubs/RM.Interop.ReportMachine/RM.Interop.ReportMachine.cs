// Stand-in for RM.Interop.ReportMachine, the interop assembly that tlbimp makes from the type
// library of ReportMachine, the ActiveX/COM report engine that this library wraps. The engine is
// a Windows COM server that can't be had here and is not rebuilt: this file only holds its types,
// with the members that the project calls, so that the library builds and its own code runs.
// On Windows the real interop assembly of the installed ReportMachine takes its place.
using System.Runtime.InteropServices;

namespace RM.Interop.ReportMachine
{
    public enum TxRMReportType
    {
        rmrtReport
    }

    public enum TxMouseButton
    {
        mbLeft,
        mbRight,
        mbMiddle
    }

    public interface IRMView { }
    public interface IRMBand { }
    public interface IRMReportPage { }
    public interface IRMGridPage { }
    public interface IRMCellPage { }
    public interface IRMDialogPage { }
    public interface IRMParser { }
    public interface IRMPreviewOptions { }
    public interface IRMSaveReportOptions { }
    public interface IRMReportInfo { }

    /// <summary>
    /// Unlike the interfaces tlbimp makes, this one has no ComImport or Guid attribute. A COM
    /// object therefore can't be cast to it. It only gives the wrapper code members to compile
    /// against.
    /// </summary>
    public interface IRMReportEngine
    {
        string Caption { get; set; }
        bool ModifyPrepared { get; set; }
        bool ShowPrintDialog { get; set; }
        string FileName { get; set; }
        bool ThreadPrepareReport { get; set; }
        bool LoginPrompt { get; set; }
        bool ShowProgress { get; set; }
        IRMPreviewOptions PreviewOptions { get; }
        int PageCount { get; }
        string ScriptText { get; set; }
        IRMParser Parser { get; }
        IRMSaveReportOptions SaveReportOptions { get; }
        object DelphiObject { get; }
        bool ShowDialogBeforeExport { get; set; }
        bool UseInVFP { get; set; }
        string PrinterName { get; set; }
        object ReportData { get; set; }
        IRMReportInfo ReportInfo { get; }
        bool ShowFileAfterExport { get; set; }

        void SetApplicationIcon(object aIconData);
        void SetUserInfo(string aUserName, string aPassword);
        void AddGlobalVariable(string aVarName, object aValue, bool aIsString);
        void LoadLanguageDll(string aFileName);
        void SetFieldAlias(string aDatasetName, string aFieldName, string aAliasName);
        IRMGridPage AddGridPage();
        IRMCellPage AddCellPage();
        void NewReport();
        IRMView FindObject(string aObjectName);
        void DeletePage(int aPageIndex);
        void SetReportFile(string aFileName);
        void LoadPreparedReportFromFile(string aFileName);
        void SavePreparedReportToFile(string aFileName);
        void LoadReportFromStream(object aStream);
        void SaveReportToStream(object aStream);
        void AddFunction(string aFuncName, string aCategory, string aDescription, string aParams);
        object Get_Variable(string aName);
        void Set_Variable(string aName, object value);
        bool PrepareReport();
        void SetDataSetAlias(string aDatasetName, string aAliasName);
        void UseDefaultPreview();
        void LoadApplicationIconFromFile(string aFileName);
        void Init(TxRMReportType aReportType);
        void AddAdoDataSet(string aDatasetName, object aDataSet);
        void ShowReport();
        void DesignReport();
        void AddAdoDataSetRelation(string aMasterName, string aDetailName, string aRelation);
        void AddVariable(string aVarName, object aValue, bool aIsString);
        void PrintReport();
        void ExportToRtf(string aFileName);
        void ExportToXls(string aFileName, bool aOleMode);
        void ExportToHtml(string aFileName);
        void ExportToPdf(string aFileName);
        void AddAdoDatabase(string aConnectionString, string aName);
        void AddXmlDataSet(string aFileName, string aDatasetName, object aIsXmlData);
        void SetHandle(int aHandle);
        void LoadFromFile(string aFileName);
        void SaveToFile(string aFileName);
        IRMReportPage AddReportPage();
        IRMDialogPage AddDialogPage();
    }

    // The engine's coclass interface
    public interface RMReportEngine : IRMReportEngine { }

    public interface IRMReportEngineEvents
    {
        void OnDesignerSaveReport(ref string aReportName, bool aSaveAs, ref bool aSaved, ref bool aUseDefaultSaveFunction);
        void OnUserFunction(string aFunctionName, object aParam, ref object aValue, ref bool aFound);
        void OnGetValue(string aParName, ref object aParValue);
        void OnObjectClick(IRMView aView, TxMouseButton aButton, ref bool aModifed);
        void OnBeforePrint(IRMView aView, ref string aText);
        void OnAfterPrint(IRMView aView);
        void OnBeforePrintBand(IRMBand aBand, ref bool aPrintBand);
        void OnDesignerNewReport(ref string aReportName);
        void OnDesignerLoadReport(ref string aReportName, ref bool aOpened);
        void OnDesignerAfterLoadReport();
        void OnAfterExportReport(string aFileName);
        void OnBeforePrintReport();
    }

    public interface IRMDataSetX
    {
        string Caption { get; set; }
        string AliasName { get; set; }
        bool UseInVFP { get; set; }

        void AddFieldDef(object aFieldName, object aFieldAlias, bool aIsBlobField);
        void Init();
        void SetParentReport(RMReportEngine aReport);
    }

    public interface IRMDataSetXEvents
    {
        void OnInit();
        void OnFirst();
        void OnPrior();
        void OnNext();
        void OnCheckEof(ref bool aEof);
        void OnGetFieldList();
        void OnGetFieldValue(string aFieldName, ref object aFieldValue);
        void OnGetFieldDisplayText(string aFieldName, ref object aFieldValue);
    }

    public interface IRMReportPreviewX
    {
        bool Visible { get; set; }
        bool ShowToolbar { get; set; }

        void ConnectReport(RMReportEngine aReport);
    }

    public interface IRMReportPreviewXEvents
    {
        void OnBtnExitClick();
    }

    // The preview's coclass, which RMReportPreview creates and releases: a COM class with the
    // preview control's CLSID, so that creating it asks COM for the registered control
    [ComImport, Guid("804a4193-4894-4f37-9c6b-d03e8140c5ce")]
    public class RMReportPreviewXClass { }
}
