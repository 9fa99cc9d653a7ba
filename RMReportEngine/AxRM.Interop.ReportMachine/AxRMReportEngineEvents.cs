/*
 * Defines the argument objects for the report engine's COM events and the multicaster that
 * receives those events from COM. Each multicaster method copies the COM arguments into a new
 * event object, passes it to the matching Raise method on its AxRMReportEngine parent, and after
 * that call returns copies the fields that COM passed by reference back into those arguments.
 * Fields that arrive by value are only inputs, so handler changes to them are not returned.
 */
namespace AxRM.Interop.ReportMachine
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Only aReportName, aSaved and aUseDefaultSaveFunction are copied back by the multicaster;
    /// aSaveAs arrives by value, so setting it in a handler changes nothing on the COM side.
    /// </summary>
    public class IRMReportEngineEvents_OnDesignerSaveReportEvent
    {
        public string aReportName;
        public bool aSaveAs;
        public bool aSaved;
        public bool aUseDefaultSaveFunction;

        public IRMReportEngineEvents_OnDesignerSaveReportEvent(string aReportName, bool aSaveAs, bool aSaved, bool aUseDefaultSaveFunction)
        {
            this.aReportName = aReportName;
            this.aSaveAs = aSaveAs;
            this.aSaved = aSaved;
            this.aUseDefaultSaveFunction = aUseDefaultSaveFunction;
        }
    }

    /// <summary>
    /// aFunctionName and aParam are inputs only; a handler returns a result by setting aValue and
    /// reports that it handled the function through aFound, both of which the multicaster copies
    /// back.
    /// </summary>
    public class IRMReportEngineEvents_OnUserFunctionEvent
    {
        public string aFunctionName;
        public object aParam;
        public object aValue;
        public bool aFound;

        public IRMReportEngineEvents_OnUserFunctionEvent(string aFunctionName, object aParam, object aValue, bool aFound)
        {
            this.aFunctionName = aFunctionName;
            this.aParam = aParam;
            this.aValue = aValue;
            this.aFound = aFound;
        }
    }

    /// <summary>
    /// aParValue starts with the value COM passed in, and whatever a handler leaves there is
    /// written back to the control's by-ref argument.
    /// </summary>
    public class IRMReportEngineEvents_OnGetValueEvent
    {
        public string aParName;
        public object aParValue;

        public IRMReportEngineEvents_OnGetValueEvent(string aParName, object aParValue)
        {
            this.aParName = aParName;
            this.aParValue = aParValue;
        }
    }

    /// <summary>
    /// aView and aButton describe the click and are not returned; only aModifed goes back to COM.
    /// </summary>
    public class IRMReportEngineEvents_OnObjectClickEvent
    {
        public RM.Interop.ReportMachine.IRMView aView;
        public RM.Interop.ReportMachine.TxMouseButton aButton;
        public bool aModifed;

        public IRMReportEngineEvents_OnObjectClickEvent(RM.Interop.ReportMachine.IRMView aView, RM.Interop.ReportMachine.TxMouseButton aButton, bool aModifed)
        {
            this.aView = aView;
            this.aButton = aButton;
            this.aModifed = aModifed;
        }
    }

    /// <summary>
    /// A handler can replace aText, and that string is written back to the by-ref text argument
    /// after the handlers run.
    /// </summary>
    public class IRMReportEngineEvents_OnBeforePrintEvent
    {
        public RM.Interop.ReportMachine.IRMView aView;
        public string aText;

        public IRMReportEngineEvents_OnBeforePrintEvent(RM.Interop.ReportMachine.IRMView aView, string aText)
        {
            this.aView = aView;
            this.aText = aText;
        }
    }

    public class IRMReportEngineEvents_OnAfterPrintEvent
    {
        public RM.Interop.ReportMachine.IRMView aView;

        public IRMReportEngineEvents_OnAfterPrintEvent(RM.Interop.ReportMachine.IRMView aView)
        {
            this.aView = aView;
        }
    }

    /// <summary>
    /// aPrintBand is copied back, so a handler setting it changes the by-ref flag the control
    /// receives for this band.
    /// </summary>
    public class IRMReportEngineEvents_OnBeforePrintBandEvent
    {
        public RM.Interop.ReportMachine.IRMBand aBand;
        public bool aPrintBand;

        public IRMReportEngineEvents_OnBeforePrintBandEvent(RM.Interop.ReportMachine.IRMBand aBand, bool aPrintBand)
        {
            this.aBand = aBand;
            this.aPrintBand = aPrintBand;
        }
    }

    public class IRMReportEngineEvents_OnDesignerNewReportEvent
    {
        public string aReportName;

        public IRMReportEngineEvents_OnDesignerNewReportEvent(string aReportName)
        {
            this.aReportName = aReportName;
        }
    }

    /// <summary>
    /// Both aReportName and aOpened are written back to COM after the handlers return.
    /// </summary>
    public class IRMReportEngineEvents_OnDesignerLoadReportEvent
    {
        public string aReportName;
        public bool aOpened;

        public IRMReportEngineEvents_OnDesignerLoadReportEvent(string aReportName, bool aOpened)
        {
            this.aReportName = aReportName;
            this.aOpened = aOpened;
        }
    }

    public class IRMReportEngineEvents_OnAfterExportReportEvent
    {
        public string aFileName;

        public IRMReportEngineEvents_OnAfterExportReportEvent(string aFileName)
        {
            this.aFileName = aFileName;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None exposes the object to COM only through the IRMReportEngineEvents
    /// methods; each method raises on the parent with the parent as sender.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxRMReportEngineEventMulticaster : RM.Interop.ReportMachine.IRMReportEngineEvents
    {
        private AxRMReportEngine parent;

        public AxRMReportEngineEventMulticaster(AxRMReportEngine parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Copies all four values in but writes back only the three by-ref ones, in order name,
        /// saved flag, default-save flag. For example, a handler that sets aSaved = true and
        /// aUseDefaultSaveFunction = false returns exactly those values to COM.
        /// </summary>
        public virtual void OnDesignerSaveReport(ref string aReportName, bool aSaveAs, ref bool aSaved, ref bool aUseDefaultSaveFunction)
        {
            IRMReportEngineEvents_OnDesignerSaveReportEvent e = new IRMReportEngineEvents_OnDesignerSaveReportEvent(aReportName, aSaveAs, aSaved, aUseDefaultSaveFunction);
            this.parent.RaiseOnOnDesignerSaveReport(this.parent, e);
            aReportName = e.aReportName;
            aSaved = e.aSaved;
            aUseDefaultSaveFunction = e.aUseDefaultSaveFunction;
        }

        /// <summary>
        /// If no handler sets aFound, the value COM passed in goes back unchanged, along with the
        /// original aValue.
        /// </summary>
        public virtual void OnUserFunction(string aFunctionName, object aParam, ref object aValue, ref bool aFound)
        {
            IRMReportEngineEvents_OnUserFunctionEvent e = new IRMReportEngineEvents_OnUserFunctionEvent(aFunctionName, aParam, aValue, aFound);
            this.parent.RaiseOnOnUserFunction(this.parent, e);
            aValue = e.aValue;
            aFound = e.aFound;
        }

        public virtual void OnGetValue(string aParName, ref object aParValue)
        {
            IRMReportEngineEvents_OnGetValueEvent e = new IRMReportEngineEvents_OnGetValueEvent(aParName, aParValue);
            this.parent.RaiseOnOnGetValue(this.parent, e);
            aParValue = e.aParValue;
        }

        /// <summary>
        /// Only aModifed is written back; the view and button go to handlers as they are.
        /// </summary>
        public virtual void OnObjectClick(RM.Interop.ReportMachine.IRMView aView, RM.Interop.ReportMachine.TxMouseButton aButton, ref bool aModifed)
        {
            IRMReportEngineEvents_OnObjectClickEvent e = new IRMReportEngineEvents_OnObjectClickEvent(aView, aButton, aModifed);
            this.parent.RaiseOnOnObjectClick(this.parent, e);
            aModifed = e.aModifed;
        }

        public virtual void OnBeforePrint(RM.Interop.ReportMachine.IRMView aView, ref string aText)
        {
            IRMReportEngineEvents_OnBeforePrintEvent e = new IRMReportEngineEvents_OnBeforePrintEvent(aView, aText);
            this.parent.RaiseOnOnBeforePrint(this.parent, e);
            aText = e.aText;
        }

        /// <summary>
        /// Notification only: nothing is copied back, so changes to the event object are ignored.
        /// </summary>
        public virtual void OnAfterPrint(RM.Interop.ReportMachine.IRMView aView)
        {
            IRMReportEngineEvents_OnAfterPrintEvent e = new IRMReportEngineEvents_OnAfterPrintEvent(aView);
            this.parent.RaiseOnOnAfterPrint(this.parent, e);
        }

        public virtual void OnBeforePrintBand(RM.Interop.ReportMachine.IRMBand aBand, ref bool aPrintBand)
        {
            IRMReportEngineEvents_OnBeforePrintBandEvent e = new IRMReportEngineEvents_OnBeforePrintBandEvent(aBand, aPrintBand);
            this.parent.RaiseOnOnBeforePrintBand(this.parent, e);
            aPrintBand = e.aPrintBand;
        }

        /// <summary>
        /// The report name can be replaced by a handler and is written back to the by-ref string.
        /// </summary>
        public virtual void OnDesignerNewReport(ref string aReportName)
        {
            IRMReportEngineEvents_OnDesignerNewReportEvent e = new IRMReportEngineEvents_OnDesignerNewReportEvent(aReportName);
            this.parent.RaiseOnOnDesignerNewReport(this.parent, e);
            aReportName = e.aReportName;
        }

        public virtual void OnDesignerLoadReport(ref string aReportName, ref bool aOpened)
        {
            IRMReportEngineEvents_OnDesignerLoadReportEvent e = new IRMReportEngineEvents_OnDesignerLoadReportEvent(aReportName, aOpened);
            this.parent.RaiseOnOnDesignerLoadReport(this.parent, e);
            aReportName = e.aReportName;
            aOpened = e.aOpened;
        }

        /// <summary>
        /// Carries no data, so a new empty EventArgs is passed each time.
        /// </summary>
        public virtual void OnDesignerAfterLoadReport()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnDesignerAfterLoadReport(this.parent, e);
        }

        /// <summary>
        /// The file name is an input only; COM's argument is by value, so nothing is returned.
        /// </summary>
        public virtual void OnAfterExportReport(string aFileName)
        {
            IRMReportEngineEvents_OnAfterExportReportEvent e = new IRMReportEngineEvents_OnAfterExportReportEvent(aFileName);
            this.parent.RaiseOnOnAfterExportReport(this.parent, e);
        }

        /// <summary>
        /// Carries no data; a fresh EventArgs is passed and nothing is returned to COM.
        /// </summary>
        public virtual void OnBeforePrintReport()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnBeforePrintReport(this.parent, e);
        }
    }
}
