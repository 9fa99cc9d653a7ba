/*
 * Wraps a report preview ActiveX control as a Windows Forms control using the same AxHost pattern
 * as the dataset wrapper. AttachInterfaces casts the created COM object to IRMReportPreviewX and
 * stores it in ocx. CreateSink connects an AxRMReportPreviewXEventMulticaster so the control's
 * exit-button notification reaches handlers of OnBtnExitClick. Properties and ConnectReport
 * forward to ocx and throw InvalidActiveXStateException while it is null.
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

    [AxHost.ClsidAttribute("{804a4193-4894-4f37-9c6b-d03e8140c5ce}"), DesignTimeVisible(true)]
    public class AxRMReportPreviewX : AxHost
    {
        /// <summary>
        /// Set only by AttachInterfaces; CreateSink and every member below depend on it being
        /// non-null.
        /// </summary>
        private RM.Interop.ReportMachine.IRMReportPreviewX ocx;
        private AxRMReportPreviewXEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;
        private EventHandler onOnBtnExitClickEvent;

        public AxRMReportPreviewX() : base("804a4193-4894-4f37-9c6b-d03e8140c5ce")
        {
        }

        /// <summary>
        /// Reads and writes the ActiveX control's own Visible property, separate from the Visible
        /// property inherited from Control. Browsable(false) hides it from the property grid.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0xc9)]
        public virtual bool CtlVisible
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Visible;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Visible = value;
            }
        }

        /// <summary>
        /// Forwarded directly to the COM property; Hidden keeps the designer from serializing it
        /// into code that would run before ocx is set.
        /// </summary>
        [DispId(0xda), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowToolbar
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolbar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowToolbar;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolbar", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowToolbar = value;
            }
        }

        /// <summary>
        /// MethodImplOptions.Synchronized makes each accessor lock on this instance while the
        /// backing delegate is combined or removed.
        /// </summary>
        public event EventHandler OnBtnExitClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnBtnExitClickEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnBtnExitClickEvent -= value;
            }
        }

        /// <summary>
        /// Takes the COM report engine object itself, so callers must pass the interop instance
        /// rather than a Windows Forms wrapper.
        /// </summary>
        public virtual void ConnectReport(RM.Interop.ReportMachine.RMReportEngine aReport)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ConnectReport", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ConnectReport(aReport);
        }

        /// <summary>
        /// Needs ocx from AttachInterfaces. If connecting fails, Debug.Fail reports it only in
        /// debug builds and OnBtnExitClick never fires.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxRMReportPreviewXEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(RM.Interop.ReportMachine.IRMReportPreviewXEvents));
            }
            catch (Exception exception)
            {
                Debug.Fail("Couldn't set up event sink for type AxRM.Interop.ReportMachine.AxRMReportPreviewX");
                Debug.Fail(exception.ToString());
            }
        }

        /// <summary>
        /// If CreateSink never set the cookie, the resulting exception is caught and reported
        /// through Debug.Fail.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception exception)
            {
                Debug.Fail("Couldn't detach sink for type AxRM.Interop.ReportMachine.AxRMReportPreviewX");
                Debug.Fail(exception.ToString());
            }
        }

        /// <summary>
        /// If the cast fails, ocx stays unset, so later member calls throw
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (RM.Interop.ReportMachine.IRMReportPreviewX) this.GetOcx();
            }
            catch (Exception exception)
            {
                Debug.Fail("Couldn't get outside interface of type AxRM.Interop.ReportMachine.AxRMReportPreviewX");
                Debug.Fail(exception.ToString());
            }
        }

        internal void RaiseOnOnBtnExitClick(object sender, EventArgs e)
        {
            if (this.onOnBtnExitClickEvent != null)
            {
                this.onOnBtnExitClickEvent(sender, e);
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxRMReportPreviewXEventMulticaster : RM.Interop.ReportMachine.IRMReportPreviewXEvents
    {
        private AxRMReportPreviewX parent;

        public AxRMReportPreviewXEventMulticaster(AxRMReportPreviewX parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The COM notification carries no data, so a new EventArgs is raised with the wrapper as
        /// sender.
        /// </summary>
        public virtual void OnBtnExitClick()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnBtnExitClick(this.parent, e);
        }
    }
}
