/*
 * Routes callbacks from the ReportMachine COM engine to .NET events on AxRMReportEngine. The
 * engine calls the IRMReportEngineEvents methods of AxRMReportEngineEventMulticaster. Each method
 * packs its arguments into the matching event-argument object, raises the parent's event with the
 * parent as sender, and then copies the fields that the COM signature passes by ref back into
 * those parameters. Handlers therefore change engine-side values by setting fields on the argument
 * object. The delegates give the signature each handler must match.
 */
using ReportMachine = RM.Interop.ReportMachine;
namespace AxReportMachine {
    using System.Drawing.Design;
    
    
    /// <summary>
    /// Only aModifed is written back to the engine after handlers run; changes to aView or aButton
    /// stay on this object.
    /// </summary>
    public class IRMReportEngineEvents_OnObjectClickEvent {

        public ReportMachine.IRMView aView;

        public ReportMachine.TxMouseButton aButton;

        public bool aModifed;

        public IRMReportEngineEvents_OnObjectClickEvent(ReportMachine.IRMView aView, ReportMachine.TxMouseButton aButton, bool aModifed) {
            this.aView = aView;
            this.aButton = aButton;
            this.aModifed = aModifed;
        }
    }
    
    /// <summary>
    /// aText is copied back into the engine's ref string once handlers return, so a handler can
    /// replace it.
    /// </summary>
    public class IRMReportEngineEvents_OnBeforePrintEvent {

        public ReportMachine.IRMView aView;

        public string aText;

        public IRMReportEngineEvents_OnBeforePrintEvent(ReportMachine.IRMView aView, string aText) {
            this.aView = aView;
            this.aText = aText;
        }
    }
    
    /// <summary>
    /// Carries only the view and nothing is written back, so handlers of this event can only
    /// observe.
    /// </summary>
    public class IRMReportEngineEvents_OnAfterPrintEvent {

        public ReportMachine.IRMView aView;

        public IRMReportEngineEvents_OnAfterPrintEvent(ReportMachine.IRMView aView) {
            this.aView = aView;
        }
    }
    
    /// <summary>
    /// aPrintBand is copied back into the engine's ref flag; aBand is not.
    /// </summary>
    public class IRMReportEngineEvents_OnBeforePrintBandEvent {

        public ReportMachine.IRMBand aBand;

        public bool aPrintBand;

        public IRMReportEngineEvents_OnBeforePrintBandEvent(ReportMachine.IRMBand aBand, bool aPrintBand) {
            this.aBand = aBand;
            this.aPrintBand = aPrintBand;
        }
    }
    
    /// <summary>
    /// aSaveAs is passed by value, so setting it in a handler has no effect on the engine. The
    /// other three fields are written back.
    /// </summary>
    public class IRMReportEngineEvents_OnDesignerSaveReportEvent {

        public string aReportName;

        public bool aSaveAs;

        public bool aSaved;

        public bool aUseDefaultSaveFunction;

        public IRMReportEngineEvents_OnDesignerSaveReportEvent(string aReportName, bool aSaveAs, bool aSaved, bool aUseDefaultSaveFunction) {
            this.aReportName = aReportName;
            this.aSaveAs = aSaveAs;
            this.aSaved = aSaved;
            this.aUseDefaultSaveFunction = aUseDefaultSaveFunction;
        }
    }
    
    /// <summary>
    /// aValue and aFound go back to the engine. For example, a handler that recognises
    /// aFunctionName sets aValue to a result and aFound to true.
    /// </summary>
    public class IRMReportEngineEvents_OnUserFunctionEvent {

        public string aFunctionName;

        public object aParam;

        public object aValue;

        public bool aFound;

        public IRMReportEngineEvents_OnUserFunctionEvent(string aFunctionName, object aParam, object aValue, bool aFound) {
            this.aFunctionName = aFunctionName;
            this.aParam = aParam;
            this.aValue = aValue;
            this.aFound = aFound;
        }
    }
    
    /// <summary>
    /// The handler's aParValue replaces the engine's ref value, even if the handler left it
    /// unchanged.
    /// </summary>
    public class IRMReportEngineEvents_OnGetValueEvent {

        public string aParName;

        public object aParValue;

        public IRMReportEngineEvents_OnGetValueEvent(string aParName, object aParValue) {
            this.aParName = aParName;
            this.aParValue = aParValue;
        }
    }
    
    /// <summary>
    /// In every raise below, sender is the AxRMReportEngine passed to the multicaster's
    /// constructor.
    /// </summary>
    public delegate void IRMReportEngineEvents_OnDesignerSaveReportEventHandler(object sender, IRMReportEngineEvents_OnDesignerSaveReportEvent e);
    
    public delegate void IRMReportEngineEvents_OnUserFunctionEventHandler(object sender, IRMReportEngineEvents_OnUserFunctionEvent e);
    
    public delegate void IRMReportEngineEvents_OnGetValueEventHandler(object sender, IRMReportEngineEvents_OnGetValueEvent e);
    
    public delegate void IRMReportEngineEvents_OnObjectClickEventHandler(object sender, IRMReportEngineEvents_OnObjectClickEvent e);
    
    public delegate void IRMReportEngineEvents_OnBeforePrintEventHandler(object sender, IRMReportEngineEvents_OnBeforePrintEvent e);
    
    public delegate void IRMReportEngineEvents_OnAfterPrintEventHandler(object sender, IRMReportEngineEvents_OnAfterPrintEvent e);
    
    public delegate void IRMReportEngineEvents_OnBeforePrintBandEventHandler(object sender, IRMReportEngineEvents_OnBeforePrintBandEvent e);
    
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so COM clients reach
    /// this object only through the interfaces it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxRMReportEngineEventMulticaster : ReportMachine.IRMReportEngineEvents {

        /// <summary>
        /// Every callback dereferences this without a null check, so it must be non-null for any
        /// event to be delivered.
        /// </summary>
        private AxRMReportEngine parent;

        public AxRMReportEngineEventMulticaster(AxRMReportEngine parent) {
            this.parent = parent;
        }

        /// <summary>
        /// The copy-back must follow the raise. For example, the engine passes aSaved false and a
        /// handler sets e.aSaved to true. Only the assignment after RaiseOnOnDesignerSaveReport
        /// returns makes the engine see true.
        /// </summary>
        public virtual void OnDesignerSaveReport(ref string aReportName, bool aSaveAs, ref bool aSaved, ref bool aUseDefaultSaveFunction) {
            IRMReportEngineEvents_OnDesignerSaveReportEvent e = new IRMReportEngineEvents_OnDesignerSaveReportEvent(aReportName, aSaveAs, aSaved, aUseDefaultSaveFunction);
            this.parent.RaiseOnOnDesignerSaveReport(this.parent, e);
            aReportName = e.aReportName;
            aSaved = e.aSaved;
            aUseDefaultSaveFunction = e.aUseDefaultSaveFunction;
        }

        /// <summary>
        /// aParam is copied in but never read back, so only aValue and aFound leave the handler.
        /// </summary>
        public virtual void OnUserFunction(string aFunctionName, object aParam, ref object aValue, ref bool aFound) {
            IRMReportEngineEvents_OnUserFunctionEvent e = new IRMReportEngineEvents_OnUserFunctionEvent(aFunctionName, aParam, aValue, aFound);
            this.parent.RaiseOnOnUserFunction(this.parent, e);
            aValue = e.aValue;
            aFound = e.aFound;
        }

        public virtual void OnGetValue(string aParName, ref object aParValue) {
            IRMReportEngineEvents_OnGetValueEvent e = new IRMReportEngineEvents_OnGetValueEvent(aParName, aParValue);
            this.parent.RaiseOnOnGetValue(this.parent, e);
            aParValue = e.aParValue;
        }

        /// <summary>
        /// The click event uses the same in-out pattern, with aModifed as its only ref parameter.
        /// </summary>
        public virtual void OnObjectClick(ReportMachine.IRMView aView, ReportMachine.TxMouseButton aButton, ref bool aModifed) {
            IRMReportEngineEvents_OnObjectClickEvent e = new IRMReportEngineEvents_OnObjectClickEvent(aView, aButton, aModifed);
            this.parent.RaiseOnOnObjectClick(this.parent, e);
            aModifed = e.aModifed;
        }

        public virtual void OnBeforePrint(ReportMachine.IRMView aView, ref string aText) {
            IRMReportEngineEvents_OnBeforePrintEvent e = new IRMReportEngineEvents_OnBeforePrintEvent(aView, aText);
            this.parent.RaiseOnOnBeforePrint(this.parent, e);
            aText = e.aText;
        }

        /// <summary>
        /// No ref parameters exist here, so nothing follows the raise.
        /// </summary>
        public virtual void OnAfterPrint(ReportMachine.IRMView aView) {
            IRMReportEngineEvents_OnAfterPrintEvent e = new IRMReportEngineEvents_OnAfterPrintEvent(aView);
            this.parent.RaiseOnOnAfterPrint(this.parent, e);
        }

        /// <summary>
        /// If no handler changes e.aPrintBand, the engine gets back the value it passed in.
        /// </summary>
        public virtual void OnBeforePrintBand(ReportMachine.IRMBand aBand, ref bool aPrintBand) {
            IRMReportEngineEvents_OnBeforePrintBandEvent e = new IRMReportEngineEvents_OnBeforePrintBandEvent(aBand, aPrintBand);
            this.parent.RaiseOnOnBeforePrintBand(this.parent, e);
            aPrintBand = e.aPrintBand;
        }

        // The older control does not expose the events below
        public virtual void OnDesignerNewReport(ref string aReportName) {
        }

        /// <summary>
        /// With an empty body, the ref parameters keep the values the engine passed.
        /// </summary>
        public virtual void OnDesignerLoadReport(ref string aReportName, ref bool aOpened) {
        }

        /// <summary>
        /// Nothing is raised, so .NET code is not notified of this callback.
        /// </summary>
        public virtual void OnDesignerAfterLoadReport() {
        }

        /// <summary>
        /// aFileName is ignored.
        /// </summary>
        public virtual void OnAfterExportReport(string aFileName) {
        }

        /// <summary>
        /// Returns at once without raising any event.
        /// </summary>
        public virtual void OnBeforePrintReport() {
        }
    }
}
