/*
 * Wraps a dataset ActiveX control as a Windows Forms control. AxHost creates the COM object from
 * the class id, AttachInterfaces casts it to IRMDataSetX and keeps it in ocx, and CreateSink
 * connects an AxRMDataSetXEventMulticaster to the control's IRMDataSetXEvents connection point.
 * Properties and methods forward straight to ocx and throw InvalidActiveXStateException until it
 * is set. COM callbacks reach the multicaster, which wraps their arguments in event objects and
 * calls the internal Raise methods, which invoke the handlers subscribed through the public
 * events; values the handlers write into those objects are copied back into the COM by-ref
 * arguments.
 */
namespace AxRM.Interop.ReportMachine
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// The ClsidAttribute and the string passed to the base constructor carry the same class id,
    /// and AxHost uses it to create the COM object.
    /// </summary>
    [AxHost.ClsidAttribute("{a0a918fa-7640-4e84-beaa-7724c673c6a4}"), DesignTimeVisible(true)]
    public class AxRMDataSetX : AxHost
    {
        /// <summary>
        /// Typed view of the underlying COM object, set only by AttachInterfaces; while it is null
        /// every property, method and CreateSink call here has nothing to talk to.
        /// </summary>
        private RM.Interop.ReportMachine.IRMDataSetX ocx;
        /// <summary>
        /// Created together with the cookie in CreateSink; the cookie holds the connection-point
        /// registration that DetachSink later cancels through Disconnect.
        /// </summary>
        private AxRMDataSetXEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegates for the public events, combined and split by the custom add and remove
        /// accessors and invoked only by the matching Raise methods.
        /// </summary>
        private EventHandler onOnInitEvent;
        private EventHandler onOnFirstEvent;
        private EventHandler onOnPriorEvent;
        private EventHandler onOnNextEvent;
        private IRMDataSetXEvents_OnCheckEofEventHandler onOnCheckEofEvent;
        private EventHandler onOnGetFieldListEvent;
        private IRMDataSetXEvents_OnGetFieldValueEventHandler onOnGetFieldValueEvent;
        private IRMDataSetXEvents_OnGetFieldDisplayTextEventHandler onOnGetFieldDisplayTextEvent;

        /// <summary>
        /// No interface or sink is set up here; AxHost creates the COM object later and then calls
        /// AttachInterfaces and CreateSink.
        /// </summary>
        public AxRMDataSetX() : base("a0a918fa-7640-4e84-beaa-7724c673c6a4")
        {
        }

        /// <summary>
        /// The DispId lets AxHost map this wrapper property to the control's dispatch member;
        /// Hidden keeps the Windows Forms designer from writing the value into generated code,
        /// where it would run before ocx exists.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-518)]
        public virtual string Caption
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Caption = value;
            }
        }

        /// <summary>
        /// Same pattern as Caption: throw InvalidActiveXStateException naming the member and the
        /// access kind when ocx is null, otherwise read or write the COM property directly.
        /// </summary>
        [DispId(0xc9), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AliasName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AliasName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AliasName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AliasName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AliasName = value;
            }
        }

        /// <summary>
        /// Passed through unchanged in both directions; this wrapper gives the flag no meaning of
        /// its own.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0xcc)]
        public virtual bool UseInVFP
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseInVFP", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UseInVFP;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseInVFP", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UseInVFP = value;
            }
        }

        /// <summary>
        /// MethodImplOptions.Synchronized makes each accessor lock on this instance, so concurrent
        /// subscribe and unsubscribe calls cannot lose a delegate while it is combined or removed.
        /// </summary>
        public event EventHandler OnInit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnInitEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnInitEvent -= value;
            }
        }

        public event EventHandler OnFirst
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnFirstEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnFirstEvent -= value;
            }
        }

        public event EventHandler OnPrior
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnPriorEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnPriorEvent -= value;
            }
        }

        public event EventHandler OnNext
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnNextEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnNextEvent -= value;
            }
        }

        /// <summary>
        /// Uses a delegate whose argument object has a writable aEof field, so a handler can answer
        /// the control's end-of-data query instead of only being notified.
        /// </summary>
        public event IRMDataSetXEvents_OnCheckEofEventHandler OnCheckEof
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnCheckEofEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnCheckEofEvent -= value;
            }
        }

        public event EventHandler OnGetFieldList
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnGetFieldListEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnGetFieldListEvent -= value;
            }
        }

        public event IRMDataSetXEvents_OnGetFieldValueEventHandler OnGetFieldValue
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnGetFieldValueEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnGetFieldValueEvent -= value;
            }
        }

        public event IRMDataSetXEvents_OnGetFieldDisplayTextEventHandler OnGetFieldDisplayText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnGetFieldDisplayTextEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnGetFieldDisplayTextEvent -= value;
            }
        }

        /// <summary>
        /// Arguments are handed to the COM method as given, with no conversion or null check here;
        /// aFieldName and aFieldAlias are typed object so COM receives them as variants.
        /// </summary>
        public virtual void AddFieldDef(object aFieldName, object aFieldAlias, bool aIsBlobField)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddFieldDef", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddFieldDef(aFieldName, aFieldAlias, aIsBlobField);
        }

        /// <summary>
        /// Forwards to the COM Init; whether that raises OnInit is decided by the control, not by
        /// this wrapper.
        /// </summary>
        public virtual void Init()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Init", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Init();
        }

        /// <summary>
        /// The report argument is the COM report engine object, not an AxHost wrapper, so callers
        /// must pass the interop instance.
        /// </summary>
        public virtual void SetParentReport(RM.Interop.ReportMachine.RMReportEngine aReport)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetParentReport", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetParentReport(aReport);
        }

        /// <summary>
        /// Uses ocx, so it only works after AttachInterfaces has stored the interface. On failure,
        /// Debug.Fail shows an assertion only in debug builds because its calls are compiled out
        /// otherwise; in release builds the failure is silent and no events are raised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxRMDataSetXEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(RM.Interop.ReportMachine.IRMDataSetXEvents));
            }
            catch (Exception exception)
            {
                Debug.Fail("Couldn't set up event sink for type AxRM.Interop.ReportMachine.AxRMDataSetX");
                Debug.Fail(exception.ToString());
            }
        }

        /// <summary>
        /// Disconnect cancels the connection-point subscription made in CreateSink. If CreateSink
        /// never set the cookie, the exception is caught and reported the same way.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception exception)
            {
                Debug.Fail("Couldn't detach sink for type AxRM.Interop.ReportMachine.AxRMDataSetX");
                Debug.Fail(exception.ToString());
            }
        }

        /// <summary>
        /// GetOcx returns the raw COM object and the cast picks the IRMDataSetX interface. If the
        /// cast or the call throws, ocx keeps its old value, so later member calls throw
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (RM.Interop.ReportMachine.IRMDataSetX) this.GetOcx();
            }
            catch (Exception exception)
            {
                Debug.Fail("Couldn't get outside interface of type AxRM.Interop.ReportMachine.AxRMDataSetX");
                Debug.Fail(exception.ToString());
            }
        }

        /// <summary>
        /// Called only by the multicaster; the null check skips the call when nobody is subscribed,
        /// so COM callbacks without handlers do nothing.
        /// </summary>
        internal void RaiseOnOnInit(object sender, EventArgs e)
        {
            if (this.onOnInitEvent != null)
            {
                this.onOnInitEvent(sender, e);
            }
        }

        internal void RaiseOnOnFirst(object sender, EventArgs e)
        {
            if (this.onOnFirstEvent != null)
            {
                this.onOnFirstEvent(sender, e);
            }
        }

        internal void RaiseOnOnPrior(object sender, EventArgs e)
        {
            if (this.onOnPriorEvent != null)
            {
                this.onOnPriorEvent(sender, e);
            }
        }

        internal void RaiseOnOnNext(object sender, EventArgs e)
        {
            if (this.onOnNextEvent != null)
            {
                this.onOnNextEvent(sender, e);
            }
        }

        /// <summary>
        /// All subscribed handlers receive the same event object in turn, so the aEof a later
        /// handler writes overwrites an earlier one. For example, if one handler sets true and the
        /// next sets false, false is what the multicaster hands back to COM.
        /// </summary>
        internal void RaiseOnOnCheckEof(object sender, IRMDataSetXEvents_OnCheckEofEvent e)
        {
            if (this.onOnCheckEofEvent != null)
            {
                this.onOnCheckEofEvent(sender, e);
            }
        }

        internal void RaiseOnOnGetFieldList(object sender, EventArgs e)
        {
            if (this.onOnGetFieldListEvent != null)
            {
                this.onOnGetFieldListEvent(sender, e);
            }
        }

        internal void RaiseOnOnGetFieldValue(object sender, IRMDataSetXEvents_OnGetFieldValueEvent e)
        {
            if (this.onOnGetFieldValueEvent != null)
            {
                this.onOnGetFieldValueEvent(sender, e);
            }
        }

        internal void RaiseOnOnGetFieldDisplayText(object sender, IRMDataSetXEvents_OnGetFieldDisplayTextEvent e)
        {
            if (this.onOnGetFieldDisplayTextEvent != null)
            {
                this.onOnGetFieldDisplayTextEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// aEof is a public field rather than a property so handlers can assign it directly; the
    /// multicaster reads it back after the handlers return.
    /// </summary>
    public class IRMDataSetXEvents_OnCheckEofEvent
    {
        public bool aEof;

        public IRMDataSetXEvents_OnCheckEofEvent(bool aEof)
        {
            this.aEof = aEof;
        }
    }

    /// <summary>
    /// aFieldName is input only. aFieldValue starts as the value COM passed in, and whatever a
    /// handler stores there becomes the field's value returned to the control.
    /// </summary>
    public class IRMDataSetXEvents_OnGetFieldValueEvent
    {
        public string aFieldName;
        public object aFieldValue;

        public IRMDataSetXEvents_OnGetFieldValueEvent(string aFieldName, object aFieldValue)
        {
            this.aFieldName = aFieldName;
            this.aFieldValue = aFieldValue;
        }
    }

    /// <summary>
    /// Same shape as the field-value event; only aFieldValue is copied back, so changing aFieldName
    /// in a handler has no effect on the control.
    /// </summary>
    public class IRMDataSetXEvents_OnGetFieldDisplayTextEvent
    {
        public string aFieldName;
        public object aFieldValue;

        public IRMDataSetXEvents_OnGetFieldDisplayTextEvent(string aFieldName, object aFieldValue)
        {
            this.aFieldName = aFieldName;
            this.aFieldValue = aFieldValue;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None keeps COM interop from generating a class interface, so the object
    /// is exposed to the connection point only through the IRMDataSetXEvents methods it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxRMDataSetXEventMulticaster : RM.Interop.ReportMachine.IRMDataSetXEvents
    {
        private AxRMDataSetX parent;

        /// <summary>
        /// Holds the wrapper whose Raise methods it calls; every notification is raised with that
        /// wrapper, not the multicaster, as sender.
        /// </summary>
        public AxRMDataSetXEventMulticaster(AxRMDataSetX parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Parameterless COM notifications get a fresh EventArgs each time, since there is nothing
        /// to pass or return.
        /// </summary>
        public virtual void OnInit()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnInit(this.parent, e);
        }

        public virtual void OnFirst()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnFirst(this.parent, e);
        }

        public virtual void OnPrior()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnPrior(this.parent, e);
        }

        public virtual void OnNext()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnNext(this.parent, e);
        }

        /// <summary>
        /// The by-ref flag is copied into an event object, handlers may change it, and the result
        /// is written back. For example, COM passes false, a handler sets e.aEof = true, and COM
        /// receives true; with no handlers the value returns unchanged.
        /// </summary>
        public virtual void OnCheckEof(ref bool aEof)
        {
            IRMDataSetXEvents_OnCheckEofEvent e = new IRMDataSetXEvents_OnCheckEofEvent(aEof);
            this.parent.RaiseOnOnCheckEof(this.parent, e);
            aEof = e.aEof;
        }

        public virtual void OnGetFieldList()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnGetFieldList(this.parent, e);
        }

        /// <summary>
        /// Only aFieldValue goes back to COM. If no handler is subscribed, the value COM passed in
        /// is returned as it was.
        /// </summary>
        public virtual void OnGetFieldValue(string aFieldName, ref object aFieldValue)
        {
            IRMDataSetXEvents_OnGetFieldValueEvent e = new IRMDataSetXEvents_OnGetFieldValueEvent(aFieldName, aFieldValue);
            this.parent.RaiseOnOnGetFieldValue(this.parent, e);
            aFieldValue = e.aFieldValue;
        }

        public virtual void OnGetFieldDisplayText(string aFieldName, ref object aFieldValue)
        {
            IRMDataSetXEvents_OnGetFieldDisplayTextEvent e = new IRMDataSetXEvents_OnGetFieldDisplayTextEvent(aFieldName, aFieldValue);
            this.parent.RaiseOnOnGetFieldDisplayText(this.parent, e);
            aFieldValue = e.aFieldValue;
        }
    }

    /// <summary>
    /// Handler types for the events whose argument objects carry by-ref values back to COM; the
    /// report-engine delegates below pair with the event classes declared alongside the
    /// report-engine multicaster.
    /// </summary>
    public delegate void IRMDataSetXEvents_OnCheckEofEventHandler(object sender, IRMDataSetXEvents_OnCheckEofEvent e);

    public delegate void IRMDataSetXEvents_OnGetFieldDisplayTextEventHandler(object sender, IRMDataSetXEvents_OnGetFieldDisplayTextEvent e);

    public delegate void IRMDataSetXEvents_OnGetFieldValueEventHandler(object sender, IRMDataSetXEvents_OnGetFieldValueEvent e);

    public delegate void IRMReportEngineEvents_OnAfterExportReportEventHandler(object sender, IRMReportEngineEvents_OnAfterExportReportEvent e);

    public delegate void IRMReportEngineEvents_OnAfterPrintEventHandler(object sender, IRMReportEngineEvents_OnAfterPrintEvent e);

    public delegate void IRMReportEngineEvents_OnBeforePrintBandEventHandler(object sender, IRMReportEngineEvents_OnBeforePrintBandEvent e);

    public delegate void IRMReportEngineEvents_OnBeforePrintEventHandler(object sender, IRMReportEngineEvents_OnBeforePrintEvent e);

    public delegate void IRMReportEngineEvents_OnDesignerLoadReportEventHandler(object sender, IRMReportEngineEvents_OnDesignerLoadReportEvent e);

    public delegate void IRMReportEngineEvents_OnDesignerNewReportEventHandler(object sender, IRMReportEngineEvents_OnDesignerNewReportEvent e);

    public delegate void IRMReportEngineEvents_OnDesignerSaveReportEventHandler(object sender, IRMReportEngineEvents_OnDesignerSaveReportEvent e);

    public delegate void IRMReportEngineEvents_OnGetValueEventHandler(object sender, IRMReportEngineEvents_OnGetValueEvent e);

    public delegate void IRMReportEngineEvents_OnObjectClickEventHandler(object sender, IRMReportEngineEvents_OnObjectClickEvent e);

    public delegate void IRMReportEngineEvents_OnUserFunctionEventHandler(object sender, IRMReportEngineEvents_OnUserFunctionEvent e);
}
