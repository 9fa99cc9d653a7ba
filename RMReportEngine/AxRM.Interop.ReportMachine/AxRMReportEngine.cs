/*
 * Wraps an ActiveX report component in a Windows Forms control so that managed code can set its
 * properties, call its methods and subscribe to its events. The AxHost base creates the COM object
 * from the class id handed to the constructor and then calls AttachInterfaces, which stores the
 * typed COM interface in ocx. Every public property and method forwards to that field, and each
 * one throws InvalidActiveXStateException while the field is still null. CreateSink connects an
 * event multicaster to the control's event connection point, and DetachSink later disconnects it
 * through the stored cookie. The internal Raise methods pass an event's sender and arguments to
 * any delegates subscribed to the matching public event, and do nothing when there are none.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;
using AxHost = System.Windows.Forms.AxHost;

namespace AxRM.Interop.ReportMachine
{
    /// <summary>
    /// DesignTimeVisible lets the designer place the wrapper on a form. The ClsidAttribute carries
    /// the same class id that the constructor passes to AxHost, so both routes to the COM class
    /// agree; if one is changed, the other must be changed with it.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{030650b4-9016-4268-a823-e4c8e9a59261}")]
    public class AxRMReportEngine : AxHost
    {
        /// <summary>
        /// Typed interface to the hosted COM object. It is null until AxHost calls
        /// AttachInterfaces, and it stays null if the cast there fails; every forwarding member
        /// checks it before use.
        /// </summary>
        private RM.Interop.ReportMachine.IRMReportEngine ocx;
        /// <summary>
        /// Event sink created in CreateSink and bound to this wrapper. It is the object the
        /// connection point cookie registers with the COM control, so the control's event calls
        /// arrive here.
        /// </summary>
        private AxRMReportEngineEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection handle returned by ConnectionPointCookie. DetachSink needs it to unhook the
        /// sink, and it stays null if CreateSink failed before the assignment.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Passes the same class id as the attribute, written without braces. AxHost uses it to
        /// create the COM object, so no interface is available to the members below until AxHost
        /// has created that object.
        /// </summary>
        public AxRMReportEngine()
            : base("030650b4-9016-4268-a823-e4c8e9a59261")
        {
        }

        /// <summary>
        /// DispId ties the property to the member id on the control's dispatch interface. Hidden
        /// keeps the designer from writing the value into generated form code, and Browsable(false)
        /// keeps it out of the property grid, so the designer neither lists nor serializes it.
        /// </summary>
        [DispId(-518)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual string Caption
        {
            get
            {
                // Reading before the control exists fails with an exception that names the
                // property and gives PropertyGet as the access kind, rather than a bare
                // NullReferenceException. The same guard is repeated in every member below.
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Caption;
            }
            set
            {
                // The setter reports PropertySet as the kind, so the exception shows callers which
                // direction of access was attempted.
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertySet);
                }
                ocx.Caption = value;
            }
        }
        /// <summary>
        /// This property has no Browsable(false), unlike Caption, so it is listed in the property
        /// grid, but Hidden still keeps it out of the code the designer writes.
        /// </summary>
        [DispId(206)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ModifyPrepared
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ModifyPrepared", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ModifyPrepared;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ModifyPrepared", ActiveXInvokeKind.PropertySet);
                }
                ocx.ModifyPrepared = value;
            }
        }
        /// <summary>
        /// The wrapper keeps no copy of this flag. Reads go straight to the COM object, so the
        /// getter reflects whatever the control holds at that moment.
        /// </summary>
        [DispId(210)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowPrintDialog
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowPrintDialog", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowPrintDialog;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowPrintDialog", ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowPrintDialog = value;
            }
        }
        /// <summary>
        /// The string is passed across unchanged. Any checking of the path happens inside the
        /// control, not in this wrapper.
        /// </summary>
        [DispId(213)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string FileName
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FileName", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FileName;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FileName", ActiveXInvokeKind.PropertySet);
                }
                ocx.FileName = value;
            }
        }
        [DispId(214)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ThreadPrepareReport
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ThreadPrepareReport", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ThreadPrepareReport;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ThreadPrepareReport", ActiveXInvokeKind.PropertySet);
                }
                ocx.ThreadPrepareReport = value;
            }
        }
        [DispId(220)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool LoginPrompt
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("LoginPrompt", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.LoginPrompt;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("LoginPrompt", ActiveXInvokeKind.PropertySet);
                }
                ocx.LoginPrompt = value;
            }
        }
        [DispId(233)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowProgress
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowProgress", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowProgress;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowProgress", ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowProgress = value;
            }
        }
        /// <summary>
        /// Getter only. Callers change preview settings through the returned COM interface instead
        /// of assigning a new object, and the wrapper adds no handling of its own for the value the
        /// control returns.
        /// </summary>
        [DispId(224)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual RM.Interop.ReportMachine.IRMPreviewOptions PreviewOptions
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PreviewOptions", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PreviewOptions;
            }
        }
        /// <summary>
        /// Read-only count reported by the control. The wrapper neither caches nor checks it, so
        /// each read is a new call across the COM boundary.
        /// </summary>
        [DispId(228)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual int PageCount
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PageCount", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PageCount;
            }
        }
        [DispId(237)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual string ScriptText
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScriptText", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ScriptText;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScriptText", ActiveXInvokeKind.PropertySet);
                }
                ocx.ScriptText = value;
            }
        }
        /// <summary>
        /// Returns the control's parser object as a COM interface; there is no setter, so callers
        /// can only work with the instance the control provides.
        /// </summary>
        [DispId(240)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual RM.Interop.ReportMachine.IRMParser Parser
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Parser", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Parser;
            }
        }
        [DispId(243)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual RM.Interop.ReportMachine.IRMSaveReportOptions SaveReportOptions
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SaveReportOptions", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SaveReportOptions;
            }
        }
        /// <summary>
        /// Exposed only as object, so callers must cast the result themselves; the wrapper passes
        /// on whatever the control returns.
        /// </summary>
        [DispId(244)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual object DelphiObject
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DelphiObject", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DelphiObject;
            }
        }
        [DispId(246)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowDialogBeforeExport
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowDialogBeforeExport", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowDialogBeforeExport;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowDialogBeforeExport", ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowDialogBeforeExport = value;
            }
        }
        [DispId(248)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool UseInVFP
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseInVFP", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UseInVFP;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseInVFP", ActiveXInvokeKind.PropertySet);
                }
                ocx.UseInVFP = value;
            }
        }
        /// <summary>
        /// This property is browsable and so appears in the property grid, yet Hidden keeps it out
        /// of generated code. The value is read from and written to the live control only.
        /// </summary>
        [DispId(252)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string PrinterName
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PrinterName", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PrinterName;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PrinterName", ActiveXInvokeKind.PropertySet);
                }
                ocx.PrinterName = value;
            }
        }
        /// <summary>
        /// Typed as object in both directions, so any conversion of the assigned value happens in
        /// the interop layer and not in this wrapper.
        /// </summary>
        [DispId(242)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual object ReportData
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReportData", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ReportData;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReportData", ActiveXInvokeKind.PropertySet);
                }
                ocx.ReportData = value;
            }
        }
        /// <summary>
        /// Read-only; the returned interface comes straight from the control with no wrapping.
        /// </summary>
        [DispId(254)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual RM.Interop.ReportMachine.IRMReportInfo ReportInfo
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReportInfo", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ReportInfo;
            }
        }
        [DispId(256)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowFileAfterExport
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowFileAfterExport", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowFileAfterExport;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowFileAfterExport", ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowFileAfterExport = value;
            }
        }

        /// <summary>
        /// Events the control raises, re-exposed as ordinary .NET events. Each field is null while
        /// nobody subscribes, which is why every Raise method below checks for null before
        /// invoking.
        /// </summary>
        public event IRMReportEngineEvents_OnDesignerSaveReportEventHandler OnDesignerSaveReport;
        public event IRMReportEngineEvents_OnUserFunctionEventHandler OnUserFunction;
        public event IRMReportEngineEvents_OnGetValueEventHandler OnGetValue;
        public event IRMReportEngineEvents_OnObjectClickEventHandler OnObjectClick;
        public event IRMReportEngineEvents_OnBeforePrintEventHandler OnBeforePrint;
        public event IRMReportEngineEvents_OnAfterPrintEventHandler OnAfterPrint;
        public event IRMReportEngineEvents_OnBeforePrintBandEventHandler OnBeforePrintBand;
        public event IRMReportEngineEvents_OnDesignerNewReportEventHandler OnDesignerNewReport;
        public event IRMReportEngineEvents_OnDesignerLoadReportEventHandler OnDesignerLoadReport;
        /// <summary>
        /// Two events use the plain EventHandler type, so they carry only EventArgs and no
        /// event-specific data.
        /// </summary>
        public event EventHandler OnDesignerAfterLoadReport;
        public event IRMReportEngineEvents_OnAfterExportReportEventHandler OnAfterExportReport;
        public event EventHandler OnBeforePrintReport;

        /// <summary>
        /// aIconData is object, so the wrapper does no type checking; the control alone decides
        /// what it accepts.
        /// </summary>
        public virtual void SetApplicationIcon(object aIconData)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetApplicationIcon", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetApplicationIcon(aIconData);
        }

        /// <summary>
        /// Both strings are forwarded as given, and nothing is stored in the wrapper.
        /// </summary>
        public virtual void SetUserInfo(string aUserName, string aPassword)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetUserInfo", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetUserInfo(aUserName, aPassword);
        }

        /// <summary>
        /// aIsString travels with the value. The wrapper neither inspects aValue nor converts it to
        /// match the flag.
        /// </summary>
        public virtual void AddGlobalVariable(string aVarName, object aValue, bool aIsString)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddGlobalVariable", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddGlobalVariable(aVarName, aValue, aIsString);
        }

        public virtual void LoadLanguageDll(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadLanguageDll", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.LoadLanguageDll(aFileName);
        }

        public virtual void SetFieldAlias(string aDatasetName, string aFieldName, string aAliasName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetFieldAlias", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetFieldAlias(aDatasetName, aFieldName, aAliasName);
        }

        /// <summary>
        /// Returns the new page as a COM interface obtained directly from the control; the wrapper
        /// adds no object of its own around it.
        /// </summary>
        public virtual RM.Interop.ReportMachine.IRMGridPage AddGridPage()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddGridPage", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.AddGridPage();
        }

        public virtual RM.Interop.ReportMachine.IRMCellPage AddCellPage()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddCellPage", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.AddCellPage();
        }

        public virtual void NewReport()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("NewReport", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.NewReport();
        }

        /// <summary>
        /// The wrapper adds no handling for a name that is not found, so that case is decided
        /// entirely by the control's FindObject.
        /// </summary>
        public virtual RM.Interop.ReportMachine.IRMView FindObject(string aObjectName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FindObject", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.FindObject(aObjectName);
        }

        /// <summary>
        /// The index goes to the control unchecked; no bounds test happens here.
        /// </summary>
        public virtual void DeletePage(int aPageIndex)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DeletePage", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DeletePage(aPageIndex);
        }

        public virtual void SetReportFile(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetReportFile", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetReportFile(aFileName);
        }

        /// <summary>
        /// Loading and saving prepared output are separate calls, and the wrapper keeps no record
        /// of which file was used.
        /// </summary>
        public virtual void LoadPreparedReportFromFile(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadPreparedReportFromFile", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.LoadPreparedReportFromFile(aFileName);
        }

        public virtual void SavePreparedReportToFile(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SavePreparedReportToFile", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SavePreparedReportToFile(aFileName);
        }

        /// <summary>
        /// The stream is typed object, so it must be something the control can use through COM; the
        /// wrapper hands it over as is.
        /// </summary>
        public virtual void LoadReportFromStream(object aStream)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadReportFromStream", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.LoadReportFromStream(aStream);
        }

        public virtual void SaveReportToStream(object aStream)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveReportToStream", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SaveReportToStream(aStream);
        }

        /// <summary>
        /// All four strings go to the control unchanged. aParams is a single string, not a list, so
        /// any parsing of it happens inside the control.
        /// </summary>
        public virtual void AddFunction(string aFuncName, string aCategory, string aDescription, string aParams)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddFunction", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddFunction(aFuncName, aCategory, aDescription, aParams);
        }

        /// <summary>
        /// Get_Variable and Set_Variable form a pair of plain methods rather than an indexed
        /// property; both forward the name unchanged.
        /// </summary>
        public virtual object Get_Variable(string aName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Get_Variable", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.Get_Variable(aName);
        }

        public virtual void Set_Variable(string aName, object value)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Set_Variable", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Set_Variable(aName, value);
        }

        /// <summary>
        /// Returns the control's bool result directly. The wrapper does not turn false into an
        /// exception, so callers must check the value.
        /// </summary>
        public virtual bool PrepareReport()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PrepareReport", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.PrepareReport();
        }

        public virtual void SetDataSetAlias(string aDatasetName, string aAliasName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetDataSetAlias", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetDataSetAlias(aDatasetName, aAliasName);
        }

        public virtual void UseDefaultPreview()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UseDefaultPreview", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.UseDefaultPreview();
        }

        public virtual void LoadApplicationIconFromFile(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadApplicationIconFromFile", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.LoadApplicationIconFromFile(aFileName);
        }

        /// <summary>
        /// The report type is an enum from the interop assembly and is passed through unchanged.
        /// </summary>
        public virtual void Init(RM.Interop.ReportMachine.TxRMReportType aReportType)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Init", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Init(aReportType);
        }

        /// <summary>
        /// aDataSet is object, so any value reaches the control untouched; the wrapper performs no
        /// type check.
        /// </summary>
        public virtual void AddAdoDataSet(string aDatasetName, object aDataSet)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddAdoDataSet", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddAdoDataSet(aDatasetName, aDataSet);
        }

        public virtual void ShowReport()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowReport", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ShowReport();
        }

        public virtual void DesignReport()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DesignReport", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DesignReport();
        }

        public virtual void AddAdoDataSetRelation(string aMasterName, string aDetailName, string aRelation)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddAdoDataSetRelation", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddAdoDataSetRelation(aMasterName, aDetailName, aRelation);
        }

        public virtual void AddVariable(string aVarName, object aValue, bool aIsString)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddVariable", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddVariable(aVarName, aValue, aIsString);
        }

        public virtual void PrintReport()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PrintReport", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.PrintReport();
        }

        public virtual void ExportToRtf(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportToRtf", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExportToRtf(aFileName);
        }

        /// <summary>
        /// aOleMode is forwarded alongside the file name; this wrapper attaches no meaning to it.
        /// </summary>
        public virtual void ExportToXls(string aFileName, bool aOleMode)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportToXls", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExportToXls(aFileName, aOleMode);
        }

        public virtual void ExportToHtml(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportToHtml", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExportToHtml(aFileName);
        }

        public virtual void ExportToPdf(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportToPdf", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExportToPdf(aFileName);
        }

        /// <summary>
        /// The connection string is forwarded verbatim; the wrapper does not parse or alter it.
        /// </summary>
        public virtual void AddAdoDatabase(string aConnectionString, string aName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddAdoDatabase", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddAdoDatabase(aConnectionString, aName);
        }

        /// <summary>
        /// aIsXmlData is typed object rather than bool, so whatever is passed is marshalled as
        /// given and interpreted by the control.
        /// </summary>
        public virtual void AddXmlDataSet(string aFileName, string aDatasetName, object aIsXmlData)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddXmlDataSet", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddXmlDataSet(aFileName, aDatasetName, aIsXmlData);
        }

        /// <summary>
        /// The handle is an int and is forwarded as is; converting from another handle type is left
        /// to the caller.
        /// </summary>
        public virtual void SetHandle(int aHandle)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetHandle", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetHandle(aHandle);
        }

        public virtual void LoadFromFile(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadFromFile", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.LoadFromFile(aFileName);
        }

        public virtual void SaveToFile(string aFileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveToFile", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SaveToFile(aFileName);
        }

        /// <summary>
        /// Like the other Add...Page methods, this returns the control's new page interface with no
        /// wrapping.
        /// </summary>
        public virtual RM.Interop.ReportMachine.IRMReportPage AddReportPage()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddReportPage", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.AddReportPage();
        }

        public virtual RM.Interop.ReportMachine.IRMDialogPage AddDialogPage()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddDialogPage", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.AddDialogPage();
        }

        /// <summary>
        /// AxHost calls this override to wire up events. The multicaster is given this wrapper, and
        /// the ConnectionPointCookie registers it with the control's connection point for the
        /// events interface. Any exception is caught; Debug.Fail reports it only in debug builds,
        /// and otherwise the wrapper carries on with no sink connected.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // Created first so the cookie can hand it to the control. If this succeeds but the
                // connection fails, eventMulticaster is set while cookie stays null.
                eventMulticaster = new AxRMReportEngineEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(
                    ocx, eventMulticaster, typeof(RM.Interop.ReportMachine.IRMReportEngineEvents));
            }
            catch (Exception e)
            {
                Debug.Fail("Couldn't create sink for RM.Interop.ReportMachine.IRMReportEngine or one of its base interfaces: " + e.ToString());
            }
        }

        /// <summary>
        /// Undoes CreateSink by disconnecting through the stored cookie. If CreateSink failed,
        /// cookie is null, and the resulting exception is caught and reported the same way, so
        /// teardown continues.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception e)
            {
                Debug.Fail("Couldn't detach sink for RM.Interop.ReportMachine.IRMReportEngine or one of its base interfaces: " + e.ToString());
            }
        }

        /// <summary>
        /// AxHost calls this once it has the COM object. GetOcx returns that object, and the cast
        /// selects the typed interface used by all forwarding members. If the object does not
        /// implement the interface, the cast throws, the failure is only reported through
        /// Debug.Fail, and ocx is not assigned, so later calls to members that check ocx throw
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (RM.Interop.ReportMachine.IRMReportEngine)this.GetOcx();
            }
            catch (Exception e)
            {
                Debug.Fail("Couldn't get interface RM.Interop.ReportMachine.IRMReportEngine: " + e.ToString());
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can raise the event; nothing in this class calls
        /// these methods. Copying the event to a local before the null test means a subscriber
        /// removed on another thread between the test and the call cannot cause a
        /// NullReferenceException. The sender is forwarded as received, so it is not necessarily
        /// this wrapper.
        /// </summary>
        internal void RaiseOnOnDesignerSaveReport(
            object sender, 
            IRMReportEngineEvents_OnDesignerSaveReportEvent e)
        {
            IRMReportEngineEvents_OnDesignerSaveReportEventHandler handler = this.OnDesignerSaveReport;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Same copy-then-invoke pattern. Subscribed handlers run in subscription order on the
        /// calling thread, and an exception from one stops the rest and propagates to the caller.
        /// </summary>
        internal void RaiseOnOnUserFunction(
            object sender, 
            IRMReportEngineEvents_OnUserFunctionEvent e)
        {
            IRMReportEngineEvents_OnUserFunctionEventHandler handler = this.OnUserFunction;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Handlers receive the same e object, so anything they write into it is visible to the
        /// caller once this returns, as far as the event type allows writes.
        /// </summary>
        internal void RaiseOnOnGetValue(
            object sender, 
            IRMReportEngineEvents_OnGetValueEvent e)
        {
            IRMReportEngineEvents_OnGetValueEventHandler handler = this.OnGetValue;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached; the event object is simply dropped.
        /// </summary>
        internal void RaiseOnOnObjectClick(
            object sender, 
            IRMReportEngineEvents_OnObjectClickEvent e)
        {
            IRMReportEngineEvents_OnObjectClickEventHandler handler = this.OnObjectClick;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// The delegate list is read once, so handlers added during this call do not run until the
        /// next raise.
        /// </summary>
        internal void RaiseOnOnBeforePrint(
            object sender, 
            IRMReportEngineEvents_OnBeforePrintEvent e)
        {
            IRMReportEngineEvents_OnBeforePrintEventHandler handler = this.OnBeforePrint;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        internal void RaiseOnOnAfterPrint(
            object sender, 
            IRMReportEngineEvents_OnAfterPrintEvent e)
        {
            IRMReportEngineEvents_OnAfterPrintEventHandler handler = this.OnAfterPrint;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Same pattern; there is no try/catch here, so handler exceptions go straight back to
        /// whoever raised the event.
        /// </summary>
        internal void RaiseOnOnBeforePrintBand(
            object sender, 
            IRMReportEngineEvents_OnBeforePrintBandEvent e)
        {
            IRMReportEngineEvents_OnBeforePrintBandEventHandler handler = this.OnBeforePrintBand;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        internal void RaiseOnOnDesignerNewReport(
            object sender, 
            IRMReportEngineEvents_OnDesignerNewReportEvent e)
        {
            IRMReportEngineEvents_OnDesignerNewReportEventHandler handler = this.OnDesignerNewReport;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        internal void RaiseOnOnDesignerLoadReport(
            object sender, 
            IRMReportEngineEvents_OnDesignerLoadReportEvent e)
        {
            IRMReportEngineEvents_OnDesignerLoadReportEventHandler handler = this.OnDesignerLoadReport;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// EventHandler-typed, so e is plain EventArgs. The method passes e on as received and does
        /// not substitute EventArgs.Empty for null.
        /// </summary>
        internal void RaiseOnOnDesignerAfterLoadReport(object sender, EventArgs e)
        {
            EventHandler handler = this.OnDesignerAfterLoadReport;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        internal void RaiseOnOnAfterExportReport(
            object sender, 
            IRMReportEngineEvents_OnAfterExportReportEvent e)
        {
            IRMReportEngineEvents_OnAfterExportReportEventHandler handler = this.OnAfterExportReport;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Same as the method above for the other EventHandler-typed event; sender and e are
        /// forwarded untouched.
        /// </summary>
        internal void RaiseOnOnBeforePrintReport(object sender, EventArgs e)
        {
            EventHandler handler = this.OnBeforePrintReport;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
