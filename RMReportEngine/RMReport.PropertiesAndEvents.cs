/*
 * Wraps the ReportMachine ActiveX control's report settings, report data and events as
 * designer-visible properties and .NET events on the RMReport component. Most data properties read
 * and write straight through to the control returned by CurReport(). In design mode they return
 * empty values, and setters skip the control until Init has supplied a host form. The option flags
 * are only stored in fields, and SetReportOptions copies them to the control later. Each event
 * keeps the user's handlers in a private delegate field. A private forwarding method is attached
 * to the matching control event at most once, and it relays each call to those handlers.
 */
using System;
using System.ComponentModel;
// Это добавлено для использования в этом объекте AxRMReportEngine
using AxRM.Interop.ReportMachine;
using RM.Interop.ReportMachine;

namespace RMReportEngine {
	// типы событий
	public partial class RMReport : System.ComponentModel.Component {
		/// <summary>
		/// Each delegate mirrors one control event, so user handlers receive the interop event-args
		/// object exactly as the control raised it.
		/// </summary>
		public delegate void TRMOnAfterExportReportEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnAfterExportReportEvent e);
		public delegate void TRMOnAfterPrintEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnAfterPrintEvent e);
		public delegate void TRMOnBeforePrintBandEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnBeforePrintBandEvent e);
		public delegate void TRMOnBeforePrintEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnBeforePrintEvent e);
		/// <summary>
		/// The control's OnBeforePrintReport is a standard EventHandler event, so this delegate
		/// takes plain System.EventArgs instead of an interop args type.
		/// </summary>
		public delegate void TRMOnBeforePrintReportEvent(
		  object sender,
		  System.EventArgs e);
		public delegate void TRMOnGetValueEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnGetValueEvent e);
		/// <summary>
		/// Bound to the control's designer-load arguments; the OnDesignerOpenReport event uses this
		/// type.
		/// </summary>
		public delegate void TRMOnLoadReportEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnDesignerLoadReportEvent e);
		public delegate void TRMOnNewReportEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnDesignerNewReportEvent e);
		public delegate void TRMOnObjectClickEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnObjectClickEvent e);
		public delegate void TRMOnSaveReportEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnDesignerSaveReportEvent e);
		public delegate void TRMOnUserFunctionEvent(
		  object sender,
		  AxRM.Interop.ReportMachine.IRMReportEngineEvents_OnUserFunctionEvent e);

		/// <summary>
		/// This and the other option flags only store a field; SetReportOptions pushes them to the
		/// control before each show, design, print or prepare, so a change takes effect at the next
		/// such call.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(true)]
		public bool ModifyPrepared {
		  get {return FModifyPrepared;}
		  set {FModifyPrepared = value;}
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public bool ShowPrintDialog {
		  get {return FShowPrintDialog;}
		  set {FShowPrintDialog = value;}
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public bool ShowDialogBeforeExport {
		  get {return FShowDialogBeforeExport;}
		  set {FShowDialogBeforeExport = value;}
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public bool ShowFileAfterExport {
		  get {return FShowFileAfterExport;}
		  set {FShowFileAfterExport = value;}
		}

		
		[DefaultValue(true)]
		[Browsable(true)]
		public bool ThreadPrepareReport {
		  get {return FThreadPrepareReport;}
		  set {FThreadPrepareReport = value;}
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public bool ShowProgress {
		  get {return FShowProgress;}
		  set {FShowProgress = value;}
		}

		[Browsable(false)]
		[DefaultValue("")]
		public string ScriptText {
		  // In the designer the control is never created, so the getter returns an empty string
		  // instead of calling CurReport().
		  get {
			if (DesignMode) return "";
			else return CurReport().ScriptText;
		  }
		  // The value is dropped in design mode or before Init has set FForm, because CurReport()
		  // can only create the control once a form exists.
		  set {
			if (!DesignMode && (FForm != null)) 
				CurReport().ScriptText = value;

		  }
		}

		[Browsable(false)]
		[DefaultValue("")]
		public string FileName {
		  // Same design-mode and no-form rules as ScriptText, applied to the report file name held
		  // by the control.
		  get {
			if (DesignMode) return "";
			else return CurReport().FileName;
		  }
		  set {
			if (!DesignMode && (FForm != null)) 
				CurReport().FileName = value;
		  }
		}

		[Browsable(false)]
		[DefaultValue("")]
		public string PrinterName {
		  // Same design-mode and no-form rules as ScriptText, applied to the printer name held by
		  // the control.
		  get {
			if (DesignMode) return "";
			else return CurReport().PrinterName;
		  }
		  set {
			if (!DesignMode && (FForm != null)) 
				CurReport().PrinterName = value;
		  }
		}

		[Browsable(false)]
		public IRMReportInfo ReportInfo {
		  get {
			// Returns null in design mode; otherwise this is the control's own report-info object.
			if (DesignMode) return null;
			else return CurReport().ReportInfo;
		  }
		}

		[Browsable(false)]
		public IRMParser Parser {
		  get {
			// Unlike the properties above, this has no design-mode check and goes straight to
			// CurReport().
			return CurReport().Parser;
		  }
		}

		[DefaultValue(null)]
		[Browsable(false)]
		public byte[] ReportData {
		  get {
			// The control returns the data untyped, so it is cast to a byte array; design mode
			// yields null.
			if ( DesignMode ) return null;
			else
			  return (byte[]) CurReport().ReportData;
			}

		  set {
			// A null value is ignored, so assigning null leaves the control's current report data
			// in place.
			if (!DesignMode && 
				(value != null) && (FForm != null))
				CurReport().ReportData = value;
		  }
		}

		[Browsable(false)]
		public   RM.Interop.ReportMachine.RMReportEngine 
			 GetReportComObject() {
			// Returns the raw COM engine behind the ActiveX wrapper for calls this component does
			// not wrap.
			return (RM.Interop.ReportMachine.RMReportEngine)FReport.GetOcx();
		}

		[Browsable(false)]
		public IRMPreviewOptions PreviewOptions {
		  get {
			// No design-mode check; reads the preview options straight from the control.
			return CurReport().PreviewOptions;
		  }
		}

		/// <summary>
		/// Holds the user handlers; the control never sees them directly, only
		/// MyOnAfterExportReportEvent.
		/// </summary>
		private TRMOnAfterExportReportEvent FOnAfterExportReportEvent;
		public event TRMOnAfterExportReportEvent OnAfterExportReport {
			add {
				// Removing before adding keeps one copy: if handler H is already registered, the
				// list goes from [H] to [] and back to [H] rather than [H, H].
				FOnAfterExportReportEvent -= value; // повторное добавление не удваивает обработчик
				FOnAfterExportReportEvent += value;
				// When the control does not exist yet, only the field is updated; SetReportInfo
				// later re-adds the stored delegate so the forwarder gets attached.
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnAfterExportReport -= new IRMReportEngineEvents_OnAfterExportReportEventHandler(MyOnAfterExportReportEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnAfterExportReport += new IRMReportEngineEvents_OnAfterExportReportEventHandler(MyOnAfterExportReportEvent);
					// В результате добавится только одно событие, без повторной регистрации
				}
			}

			// The forwarder stays on the control while any user handler remains and is detached
			// only when the list becomes null.
			remove {
				FOnAfterExportReportEvent -= value;
				if (FReport != null && FOnAfterExportReportEvent == null) {
					FReport.OnAfterExportReport -= new IRMReportEngineEvents_OnAfterExportReportEventHandler(MyOnAfterExportReportEvent);
				}
			}
		}
		/// <summary>
		/// Called by the control; the null check covers the time between the last removal and the
		/// detach.
		/// </summary>
		private void MyOnAfterExportReportEvent(object sender,
		  IRMReportEngineEvents_OnAfterExportReportEvent e) {
			if (FOnAfterExportReportEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				FOnAfterExportReportEvent(sender, e);

			}
		}
		private TRMOnAfterPrintEvent FOnAfterPrintEvent;
		/// <summary>
		/// Same register-once scheme as OnAfterExportReport, relaying the control's OnAfterPrint.
		/// </summary>
		public event TRMOnAfterPrintEvent OnAfterPrint {
			add {
				FOnAfterPrintEvent -= value; // повторное добавление не удваивает обработчик
				FOnAfterPrintEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnAfterPrint -= new IRMReportEngineEvents_OnAfterPrintEventHandler(MyOnAfterPrintEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnAfterPrint += new IRMReportEngineEvents_OnAfterPrintEventHandler(MyOnAfterPrintEvent);
				}
			}

			remove {
				FOnAfterPrintEvent -= value;
				if (FReport != null && FOnAfterPrintEvent == null) {
					FReport.OnAfterPrint -= new IRMReportEngineEvents_OnAfterPrintEventHandler(MyOnAfterPrintEvent);
				}
			}
		}
		private void MyOnAfterPrintEvent(object sender,
		  IRMReportEngineEvents_OnAfterPrintEvent e) {
			if (FOnAfterPrintEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				FOnAfterPrintEvent(sender, e);

			}
		}
		private TRMOnBeforePrintBandEvent FOnBeforePrintBandEvent;
		/// <summary>
		/// Same register-once scheme, relaying the control's OnBeforePrintBand for each band.
		/// </summary>
		public event TRMOnBeforePrintBandEvent OnBeforePrintBand {
			add {
				FOnBeforePrintBandEvent -= value; // повторное добавление не удваивает обработчик
				FOnBeforePrintBandEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnBeforePrintBand -= new IRMReportEngineEvents_OnBeforePrintBandEventHandler(MyOnBeforePrintBandEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnBeforePrintBand += new IRMReportEngineEvents_OnBeforePrintBandEventHandler(MyOnBeforePrintBandEvent);
				}
			}

			remove {
				FOnBeforePrintBandEvent -= value;
				if (FReport != null && FOnBeforePrintBandEvent == null) {
					FReport.OnBeforePrintBand -= new IRMReportEngineEvents_OnBeforePrintBandEventHandler(MyOnBeforePrintBandEvent);
				}
			}
		}
		private void MyOnBeforePrintBandEvent(object sender,
		  IRMReportEngineEvents_OnBeforePrintBandEvent e) {
			if (FOnBeforePrintBandEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				FOnBeforePrintBandEvent(sender, e);

			}
		}
		private TRMOnBeforePrintEvent FOnBeforePrintEvent;
		/// <summary>
		/// Same register-once scheme, relaying the control's OnBeforePrint.
		/// </summary>
		public event TRMOnBeforePrintEvent OnBeforePrint {
			add {
				FOnBeforePrintEvent -= value; // повторное добавление не удваивает обработчик
				FOnBeforePrintEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnBeforePrint -= new IRMReportEngineEvents_OnBeforePrintEventHandler(MyOnBeforePrintEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnBeforePrint += new IRMReportEngineEvents_OnBeforePrintEventHandler(MyOnBeforePrintEvent);
				}
			}

			remove {
				FOnBeforePrintEvent -= value;
				if (FReport != null && FOnBeforePrintEvent == null) {
					FReport.OnBeforePrint -= new IRMReportEngineEvents_OnBeforePrintEventHandler(MyOnBeforePrintEvent);
				}
			}
		}
		private void MyOnBeforePrintEvent(object sender,
						  IRMReportEngineEvents_OnBeforePrintEvent e) {
			if (FOnBeforePrintEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				FOnBeforePrintEvent(sender, e);

			}
		}




		private TRMOnBeforePrintReportEvent FOnBeforePrintReportEvent;
		/// <summary>
		/// Same register-once scheme, but the control exposes this event as an EventHandler, so the
		/// forwarder is wrapped in EventHandler.
		/// </summary>
		public event TRMOnBeforePrintReportEvent OnBeforePrintReport {
			add {
				FOnBeforePrintReportEvent -= value; // повторное добавление не удваивает обработчик
				FOnBeforePrintReportEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnBeforePrintReport -= new EventHandler(
						MyBeforePrintReportEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnBeforePrintReport += new EventHandler(
						MyBeforePrintReportEvent);
				}
			}

			remove {
				FOnBeforePrintReportEvent -= value;
				if (FReport != null && FOnBeforePrintReportEvent == null) {
					FReport.OnBeforePrintReport -= new EventHandler(
						MyBeforePrintReportEvent);
				}
			}
		}
		private void MyBeforePrintReportEvent(object sender,
						  System.EventArgs e) {
			if (FOnBeforePrintReportEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				FOnBeforePrintReportEvent(sender, e);

			}
		}







		private TRMOnGetValueEvent FOnGetValueEvent;
		/// <summary>
		/// Same register-once scheme, relaying the control's OnGetValue; handlers receive the
		/// control's args object unchanged.
		/// </summary>
		public event TRMOnGetValueEvent OnGetValue {


			add {
				FOnGetValueEvent -= value; // повторное добавление не удваивает обработчик
				FOnGetValueEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnGetValue -= new IRMReportEngineEvents_OnGetValueEventHandler(MyOnGetValueEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnGetValue += new IRMReportEngineEvents_OnGetValueEventHandler(MyOnGetValueEvent);
					// В результате добавится только одно событие, без повторной регистрации
				}
			}

			remove {
				FOnGetValueEvent -= value;
				if (FReport != null && FOnGetValueEvent == null) {
					FReport.OnGetValue -= new IRMReportEngineEvents_OnGetValueEventHandler(MyOnGetValueEvent);
				}
			}
		}
		private void MyOnGetValueEvent(object sender, IRMReportEngineEvents_OnGetValueEvent e) {
			if (FOnGetValueEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				this.FOnGetValueEvent(sender, e);

			}
		}
			



		private TRMOnSaveReportEvent FOnSaveReportEvent;
		/// <summary>
		/// Same register-once scheme, relaying the control's designer-save event.
		/// </summary>
		public event TRMOnSaveReportEvent OnDesignerSaveReport {
			add {
				FOnSaveReportEvent -= value; // повторное добавление не удваивает обработчик
				FOnSaveReportEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnDesignerSaveReport -= new IRMReportEngineEvents_OnDesignerSaveReportEventHandler(MyOnSaveReportEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnDesignerSaveReport += new IRMReportEngineEvents_OnDesignerSaveReportEventHandler(MyOnSaveReportEvent);
				}
			}

			remove {
				FOnSaveReportEvent -= value;
				if (FReport != null && FOnSaveReportEvent == null) {
					FReport.OnDesignerSaveReport -= new IRMReportEngineEvents_OnDesignerSaveReportEventHandler(MyOnSaveReportEvent);
				}
			}
		}
		private void MyOnSaveReportEvent(object sender, IRMReportEngineEvents_OnDesignerSaveReportEvent e) {
			if (FOnSaveReportEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				FOnSaveReportEvent(sender, e);

			}
		}




		private TRMOnNewReportEvent FOnNewReportEvent;
		/// <summary>
		/// Same register-once scheme, relaying the control's designer new-report event.
		/// </summary>
		public event TRMOnNewReportEvent OnDesignerNewReport {
			add {
				FOnNewReportEvent -= value; // повторное добавление не удваивает обработчик
				FOnNewReportEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnDesignerNewReport -= new IRMReportEngineEvents_OnDesignerNewReportEventHandler(MyOnNewReportEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnDesignerNewReport += new IRMReportEngineEvents_OnDesignerNewReportEventHandler(MyOnNewReportEvent);
				}
			}

			remove {
				FOnNewReportEvent -= value;
				if (FReport != null && FOnNewReportEvent == null) {
					FReport.OnDesignerNewReport -= new IRMReportEngineEvents_OnDesignerNewReportEventHandler(MyOnNewReportEvent);
				}
			}
		}
		private void MyOnNewReportEvent(object sender, IRMReportEngineEvents_OnDesignerNewReportEvent e) {
			if (FOnNewReportEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				FOnNewReportEvent(sender, e);

			}
		}



		private TRMOnLoadReportEvent FOnOpenReportEvent;
		/// <summary>
		/// The public name says Open, but the accessors attach to the control's
		/// OnDesignerLoadReport event.
		/// </summary>
		public event TRMOnLoadReportEvent OnDesignerOpenReport {
			add {
				FOnOpenReportEvent -= value; // повторное добавление не удваивает обработчик
				FOnOpenReportEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnDesignerLoadReport -= new IRMReportEngineEvents_OnDesignerLoadReportEventHandler(MyOnOpenReportEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnDesignerLoadReport += new IRMReportEngineEvents_OnDesignerLoadReportEventHandler(MyOnOpenReportEvent);
				}
			}

			remove {
				FOnOpenReportEvent -= value;
				if (FReport != null && FOnOpenReportEvent == null) {
					FReport.OnDesignerLoadReport -= new IRMReportEngineEvents_OnDesignerLoadReportEventHandler(MyOnOpenReportEvent);
				}
			}
		}
		private void MyOnOpenReportEvent(object sender, IRMReportEngineEvents_OnDesignerLoadReportEvent e) {
			if (FOnOpenReportEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				FOnOpenReportEvent(sender, e);
			}
		}





		private TRMOnObjectClickEvent FOnObjectClickEvent;
		/// <summary>
		/// Same register-once scheme, relaying the control's OnObjectClick.
		/// </summary>
		public event TRMOnObjectClickEvent OnObjectClick {
			add {
				FOnObjectClickEvent -= value; // повторное добавление не удваивает обработчик
				FOnObjectClickEvent += value;
				if (FReport != null) {
					// Отцепляем от текущего обработчика
					FReport.OnObjectClick -= new IRMReportEngineEvents_OnObjectClickEventHandler(MyOnObjectClickEvent);
					// Цепляем к нашему
					// Воспользуемся отцеплением в доведомку
					FReport.OnObjectClick += new IRMReportEngineEvents_OnObjectClickEventHandler(MyOnObjectClickEvent);
				}
			}

			remove {
				FOnObjectClickEvent -= value;
				if (FReport != null && FOnObjectClickEvent == null) {
					FReport.OnObjectClick -= new IRMReportEngineEvents_OnObjectClickEventHandler(MyOnObjectClickEvent);
				}
			}
		}
		private void MyOnObjectClickEvent(object sender, IRMReportEngineEvents_OnObjectClickEvent e) {
			if (FOnObjectClickEvent != null) {
				/// Эта порция предоставляет интрфейз обычного сообщения
				FOnObjectClickEvent(sender, e);

			}
		}

	}
}
