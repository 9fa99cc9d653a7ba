/*
 * Hosts a registered ActiveX report engine as a Windows Forms control and exposes its COM
 * interface as ordinary .NET members. AttachInterfaces casts the control returned by GetOcx into
 * the ocx field. Every property and method then forwards its call to that field. Until the cast
 * succeeds, each member throws AxHost.InvalidActiveXStateException instead. CreateSink connects an
 * event multicaster to the control's event interface, and DetachSink disconnects it. The internal
 * Raise methods turn incoming notifications into the public .NET events.
 */
using ReportMachine = RM.Interop.ReportMachine;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxReportMachine
{
	/// <summary>
	/// DesignTimeVisible lets the control appear in the designer toolbox. ClsidAttribute carries
	/// the COM class id, which the constructor below repeats without braces; keep the two strings
	/// identical so that both refer to the same control.
	/// </summary>
	[DesignTimeVisible(true), AxHost.ClsidAttribute("{030650b4-9016-4268-a823-e4c8e9a59261}")]
	public class AxRMReportEngine : AxHost
	{
		/// <summary>
		/// Typed COM interface of the hosted control. It stays null until AttachInterfaces
		/// succeeds, and every property getter, setter and method tests it before forwarding.
		/// </summary>
		ReportMachine.IRMReportEngine ocx;
		/// <summary>
		/// Sink object created in CreateSink with a reference back to this wrapper. Notifications
		/// coming from the control reach the public events through it.
		/// </summary>
		AxRMReportEngineEventMulticaster eventMulticaster;
		/// <summary>
		/// Connection to the control's event source. It stays null if CreateSink never ran or
		/// failed, a case DetachSink tolerates through its catch.
		/// </summary>
		AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Passes the class id to AxHost, which creates the ActiveX control from it when the handle
		/// is made. Nothing is set up here, so ocx stays null until AxHost calls AttachInterfaces.
		/// </summary>
		public AxRMReportEngine() : base("030650b4-9016-4268-a823-e4c8e9a59261")
		{
		}

		#region Properties

		/// <summary>
		/// Hidden serialization keeps the designer from writing this value into generated code,
		/// where reading it before the control exists would throw. Browsable(false) also hides it
		/// from the property grid.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(-518),
			Browsable(false)
		]
		public virtual string Caption
		{
			// Reads through to the control on each access; no value is cached in this wrapper.
			// Before attachment, it throws with PropertyGet, so the exception names the failed
			// kind of access.
			get
			{
				if (ocx != null) return ocx.Caption; 
				throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			// Writes go straight to the control. When ocx is null the value is not stored
			// anywhere, and the setter throws with PropertySet.
			set
			{
				if (ocx != null) ocx.Caption = value; 
				else throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		/// <summary>
		/// Unlike Caption, this has no Browsable(false), so it shows in the property grid. Hidden
		/// serialization still keeps it out of generated designer code.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(206)
		]
		public virtual bool ModifyPrepared
		{
			get
			{
				if (ocx != null) return ocx.ModifyPrepared; 
				throw new AxHost.InvalidActiveXStateException("ModifyPrepared", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.ModifyPrepared = value; 
				else throw new AxHost.InvalidActiveXStateException("ModifyPrepared", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		/// <summary>
		/// Same forward-or-throw pattern with a bool value; the control receives the value
		/// unchanged.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(210)
		]
		public virtual bool ShowPrintDialog
		{
			get
			{
				if (ocx != null) return ocx.ShowPrintDialog; 
				throw new AxHost.InvalidActiveXStateException("ShowPrintDialog", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.ShowPrintDialog = value; 
				else throw new AxHost.InvalidActiveXStateException("ShowPrintDialog", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		/// <summary>
		/// The string passes to the control unchanged; any check on the path happens inside the
		/// control, not here.
		/// </summary>
		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(213)
		]
		public virtual string FileName
		{
			get
			{
				if (ocx != null) return ocx.FileName; 
				throw new AxHost.InvalidActiveXStateException("FileName", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.FileName = value; 
				else throw new AxHost.InvalidActiveXStateException("FileName", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		/// <summary>
		/// Only the flag is relayed here; how the control uses it during preparation is decided
		/// entirely by the control.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(214)
		]
		public virtual bool ThreadPrepareReport
		{
			get
			{
				if (ocx != null) return ocx.ThreadPrepareReport; 
				throw new AxHost.InvalidActiveXStateException("ThreadPrepareReport", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.ThreadPrepareReport = value; 
				else throw new AxHost.InvalidActiveXStateException("ThreadPrepareReport", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(220)
		]
		public virtual bool LoginPrompt
		{
			get
			{
				if (ocx != null) return ocx.LoginPrompt; 
				throw new AxHost.InvalidActiveXStateException("LoginPrompt", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.LoginPrompt = value; 
				else throw new AxHost.InvalidActiveXStateException("LoginPrompt", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(233)
		]
		public virtual bool ShowProgress
		{
			get
			{
				if (ocx != null) return ocx.ShowProgress; 
				throw new AxHost.InvalidActiveXStateException("ShowProgress", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.ShowProgress = value; 
				else throw new AxHost.InvalidActiveXStateException("ShowProgress", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		/// <summary>
		/// Read-only, so the options object cannot be replaced from .NET. The getter returns the
		/// interface obtained from ocx and throws like the others before attachment.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(224), Browsable(false)]
		public virtual ReportMachine.IRMPreviewOptions PreviewOptions
		{
			get
			{
				if (ocx != null) return ocx.PreviewOptions; 
				throw new AxHost.InvalidActiveXStateException("PreviewOptions", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
		}

		/// <summary>
		/// Read-only count supplied by the control on each read; this wrapper does no counting of
		/// its own.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(228),
			Browsable(false)
		]
		public virtual int PageCount
		{
			get
			{
				if (ocx != null) return ocx.PageCount; 
				throw new AxHost.InvalidActiveXStateException("PageCount", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
		}

		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(237)
		]
		public virtual string ScriptText
		{
			get
			{
				if (ocx != null) return ocx.ScriptText; 
				throw new AxHost.InvalidActiveXStateException("ScriptText", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.ScriptText = value; 
				else throw new AxHost.InvalidActiveXStateException("ScriptText", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		/// <summary>
		/// Read-only. It returns the control's parser interface as obtained from ocx, without
		/// wrapping it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(240)]
		public virtual ReportMachine.IRMParser Parser
		{
			get
			{
				if (ocx != null) return ocx.Parser; 
				throw new AxHost.InvalidActiveXStateException("Parser", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
		}

		/// <summary>
		/// Read-only accessor for the save options interface, following the same null check as
		/// every other getter.
		/// </summary>
		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(243)
		]
		public virtual ReportMachine.IRMSaveReportOptions SaveReportOptions
		{
			get
			{
				if (ocx != null) return ocx.SaveReportOptions; 
				throw new AxHost.InvalidActiveXStateException("SaveReportOptions", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
		}

		/// <summary>
		/// Typed as plain object, so callers receive whatever the COM call hands back and must cast
		/// it themselves.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(244)]
		public virtual object DelphiObject
		{
			get
			{
				if (ocx != null) return ocx.DelphiObject; 
				throw new AxHost.InvalidActiveXStateException("DelphiObject", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
		}

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(246)
		]
		public virtual bool ShowDialogBeforeExport
		{
			get
			{
				if (ocx != null) return ocx.ShowDialogBeforeExport; 
				throw new AxHost.InvalidActiveXStateException("ShowDialogBeforeExport", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.ShowDialogBeforeExport = value; 
				else throw new AxHost.InvalidActiveXStateException("ShowDialogBeforeExport", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		/// <summary>
		/// Hidden from both the grid and designer serialization; otherwise it is a plain bool
		/// pass-through.
		/// </summary>
		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(248)
		]
		public virtual bool UseInVFP
		{
			get
			{
				if (ocx != null) return ocx.UseInVFP; 
				throw new AxHost.InvalidActiveXStateException("UseInVFP", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.UseInVFP = value; 
				else throw new AxHost.InvalidActiveXStateException("UseInVFP", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		/// <summary>
		/// The printer name is relayed as given; the wrapper keeps no record of it.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DispId(252),
			Browsable(false)
		]
		public virtual string PrinterName
		{
			get
			{
				if (ocx != null) return ocx.PrinterName; 
				throw new AxHost.InvalidActiveXStateException("PrinterName", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.PrinterName = value; 
				else throw new AxHost.InvalidActiveXStateException("PrinterName", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}

		/// <summary>
		/// Typed Object in both directions; the value crosses to and from the control unchanged.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(242)]
		public virtual Object ReportData
		{
			get
			{
				if (ocx != null) return ocx.ReportData; 
				throw new AxHost.InvalidActiveXStateException("ReportData", AxHost.ActiveXInvokeKind.PropertyGet); 
			}
			set
			{
				if (ocx != null) ocx.ReportData = value; 
				else throw new AxHost.InvalidActiveXStateException("ReportData", AxHost.ActiveXInvokeKind.PropertySet); 
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Every method from here on repeats one rule: call the control if ocx is set, otherwise
		/// throw with MethodInvoke. Arguments and return values pass through unchanged.
		/// </summary>
		public virtual void SetApplicationIcon(object aIconData)
		{
			if (ocx != null) ocx.SetApplicationIcon(aIconData); 
			else throw new AxHost.InvalidActiveXStateException("SetApplicationIcon", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void SetUserInfo(string aUserName, string aPassword)
		{
			if (ocx != null) ocx.SetUserInfo(aUserName, aPassword); 
			else throw new AxHost.InvalidActiveXStateException("SetUserInfo", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// Returns the new page's interface straight from the control; the wrapper keeps no list of
		/// pages.
		/// </summary>
		public virtual ReportMachine.IRMGridPage AddGridPage()
		{
			if (ocx != null)
			{
				return ocx.AddGridPage();
			} 
			throw new AxHost.InvalidActiveXStateException("AddGridPage", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual ReportMachine.IRMCellPage AddCellPage()
		{
			if (ocx != null)
			{
				return ocx.AddCellPage();
			} 
			throw new AxHost.InvalidActiveXStateException("AddCellPage", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void NewReport()
		{
			if (ocx != null) ocx.NewReport(); 
			else throw new AxHost.InvalidActiveXStateException("NewReport", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// Returns whatever the control yields for the name; this wrapper adds no lookup and no
		/// handling for a missing name.
		/// </summary>
		public virtual ReportMachine.IRMView FindObject(string aObjectName)
		{
			if (ocx != null)
			{
				return ocx.FindObject(aObjectName);
			} 
			throw new AxHost.InvalidActiveXStateException("FindObject", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// The index goes to the control as is; any range check happens on the control side.
		/// </summary>
		public virtual void DeletePage(int aPageIndex)
		{
			if (ocx != null) ocx.DeletePage(aPageIndex); 
			else throw new AxHost.InvalidActiveXStateException("DeletePage", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void SetReportFile(string aFileName)
		{
			if (ocx != null) ocx.SetReportFile(aFileName); 
			else throw new AxHost.InvalidActiveXStateException("SetReportFile", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void LoadPreparedReportFromFile(string aFileName)
		{
			if (ocx != null) ocx.LoadPreparedReportFromFile(aFileName); 
			else throw new AxHost.InvalidActiveXStateException("LoadPreparedReportFromFile", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void SavePreparedReportToFile(string aFileName)
		{
			if (ocx != null) ocx.SavePreparedReportToFile(aFileName); 
			else throw new AxHost.InvalidActiveXStateException("SavePreparedReportToFile", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// Takes the stream as object, so the caller must supply something the control's COM method
		/// accepts.
		/// </summary>
		public virtual void LoadReportFromStream(object aStream)
		{
			if (ocx != null) ocx.LoadReportFromStream(aStream); 
			else throw new AxHost.InvalidActiveXStateException("LoadReportFromStream", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void SaveReportToStream(object aStream)
		{
			if (ocx != null) ocx.SaveReportToStream(aStream); 
			else throw new AxHost.InvalidActiveXStateException("SaveReportToStream", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void AddFunction(string aFuncName, string aCategory, string aDescription, string aParams)
		{
			if (ocx != null) ocx.AddFunction(aFuncName, aCategory, aDescription, aParams); 
			else throw new AxHost.InvalidActiveXStateException("AddFunction", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// Reads a named variable through the control; it pairs with Set_Variable below, and both
		/// forward the name unchanged.
		/// </summary>
		public virtual object Get_Variable(string aName)
		{
			if (ocx != null)
			{
				return ocx.Get_Variable(aName);
			} 
			throw new AxHost.InvalidActiveXStateException("Get_Variable", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// Writes the value under the given name in the control. No local copy is kept, so
		/// Get_Variable always asks the control.
		/// </summary>
		public virtual void Set_Variable(string aName, object value)
		{
			if (ocx != null) ocx.Set_Variable(aName, value); 
			else throw new AxHost.InvalidActiveXStateException("Set_Variable", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// The bool result comes directly from the control's PrepareReport; this wrapper neither
		/// checks nor records it.
		/// </summary>
		public virtual bool PrepareReport()
		{
			if (ocx != null)
			{
				return ocx.PrepareReport();
			} 
			throw new AxHost.InvalidActiveXStateException("PrepareReport", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void SetDataSetAlias(string aDatasetName, string aAliasName)
		{
			if (ocx != null) ocx.SetDataSetAlias(aDatasetName, aAliasName); 
			else throw new AxHost.InvalidActiveXStateException("SetDataSetAlias", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void UseDefaultPreview()
		{
			if (ocx != null) ocx.UseDefaultPreview(); 
			else throw new AxHost.InvalidActiveXStateException("UseDefaultPreview", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void LoadApplicationIconFromFile(string aFileName)
		{
			if (ocx != null) ocx.LoadApplicationIconFromFile(aFileName); 
			else throw new AxHost.InvalidActiveXStateException("LoadApplicationIconFromFile", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// Forwards the report type enum value from the interop assembly without translation.
		/// </summary>
		public virtual void Init(ReportMachine.TxRMReportType aReportType)
		{
			if (ocx != null) ocx.Init(aReportType); 
			else throw new AxHost.InvalidActiveXStateException("Init", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// The data set is passed as object, as the COM signature requires, under the name the
		/// caller gives.
		/// </summary>
		public virtual void AddAdoDataSet(string aDatasetName, object aDataSet)
		{
			if (ocx != null) ocx.AddAdoDataSet(aDatasetName, aDataSet); 
			else throw new AxHost.InvalidActiveXStateException("AddAdoDataSet", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void ShowReport()
		{
			if (ocx != null) ocx.ShowReport(); 
			else throw new AxHost.InvalidActiveXStateException("ShowReport", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void DesignReport()
		{
			if (ocx != null) ocx.DesignReport(); 
			else throw new AxHost.InvalidActiveXStateException("DesignReport", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void AddAdoDataSetRelation(string aMasterName, string aDetailName, string aRelation)
		{
			if (ocx != null) ocx.AddAdoDataSetRelation(aMasterName, aDetailName, aRelation); 
			else throw new AxHost.InvalidActiveXStateException("AddAdoDataSetRelation", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// The aIsString flag is passed along with the value; the wrapper does not inspect the
		/// value's type.
		/// </summary>
		public virtual void AddVariable(string aVarName, object aValue, bool aIsString)
		{
			if (ocx != null) ocx.AddVariable(aVarName, aValue, aIsString); 
			else throw new AxHost.InvalidActiveXStateException("AddVariable", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void PrintReport()
		{
			if (ocx != null) ocx.PrintReport(); 
			else throw new AxHost.InvalidActiveXStateException("PrintReport", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void ExportToRtf(string aFileName)
		{
			if (ocx != null) ocx.ExportToRtf(aFileName); 
			else throw new AxHost.InvalidActiveXStateException("ExportToRtf", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// Both the file name and aOleMode go to the control unchanged.
		/// </summary>
		public virtual void ExportToXls(string aFileName, bool aOleMode)
		{
			if (ocx != null) ocx.ExportToXls(aFileName, aOleMode); 
			else throw new AxHost.InvalidActiveXStateException("ExportToXls", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void ExportToHtml(string aFileName)
		{
			if (ocx != null) ocx.ExportToHtml(aFileName); 
			else throw new AxHost.InvalidActiveXStateException("ExportToHtml", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void ExportToPdf(string aFileName)
		{
			if (ocx != null) ocx.ExportToPdf(aFileName); 
			else throw new AxHost.InvalidActiveXStateException("ExportToPdf", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void AddAdoDatabase(string aConnectionString, string aName)
		{
			if (ocx != null) ocx.AddAdoDatabase(aConnectionString, aName); 
			else throw new AxHost.InvalidActiveXStateException("AddAdoDatabase", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// aIsXmlData is typed object, matching the COM signature, and is not interpreted here.
		/// </summary>
		public virtual void AddXmlDataSet(string aFileName, string aDatasetName, object aIsXmlData)
		{
			if (ocx != null) ocx.AddXmlDataSet(aFileName, aDatasetName, aIsXmlData); 
			else throw new AxHost.InvalidActiveXStateException("AddXmlDataSet", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// The handle is passed as a 32-bit int, exactly as the interface declares it.
		/// </summary>
		public virtual void SetHandle(int aHandle)
		{
			if (ocx != null) ocx.SetHandle(aHandle); 
			else throw new AxHost.InvalidActiveXStateException("SetHandle", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void LoadFromFile(string aFileName)
		{
			if (ocx != null) ocx.LoadFromFile(aFileName); 
			else throw new AxHost.InvalidActiveXStateException("LoadFromFile", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual void SaveToFile(string aFileName)
		{
			if (ocx != null) ocx.SaveToFile(aFileName); 
			else throw new AxHost.InvalidActiveXStateException("SaveToFile", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		/// <summary>
		/// Returns the new report page interface from the control, like the other Add*Page methods.
		/// </summary>
		public virtual ReportMachine.IRMReportPage AddReportPage()
		{
			if (ocx != null)
			{
				return ocx.AddReportPage();
			} 
			throw new AxHost.InvalidActiveXStateException("AddReportPage", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}

		public virtual ReportMachine.IRMDialogPage AddDialogPage()
		{
			if (ocx != null)
			{
				return ocx.AddDialogPage();
			} 
			throw new AxHost.InvalidActiveXStateException("AddDialogPage", AxHost.ActiveXInvokeKind.MethodInvoke); 
		}
		#endregion

		#region EventMulticaster
		/// <summary>
		/// AxHost calls this to connect events, so ocx must already be set by AttachInterfaces. Any
		/// exception from the constructor, such as a null ocx or a missing connection point, is
		/// caught. No sink is then connected and the control's notifications never reach the public
		/// events.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxRMReportEngineEventMulticaster(this);
				// The sink is registered against IRMReportEngineEvents; the multicaster has to
				// implement that interface for the connection to succeed.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(ReportMachine.IRMReportEngineEvents));
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Disconnects the sink that CreateSink registered. If cookie is null because CreateSink
		/// failed, the resulting exception is caught here.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception) {}
		}

		/// <summary>
		/// AxHost calls this once the control exists. A failed cast is swallowed, leaving ocx null,
		/// so every member keeps throwing InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (ReportMachine.IRMReportEngine) GetOcx();
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Standard .NET events, null until something subscribes; each is fired only through its
		/// matching internal Raise method below.
		/// </summary>
		public event IRMReportEngineEvents_OnDesignerSaveReportEventHandler OnDesignerSaveReport;
		public event IRMReportEngineEvents_OnUserFunctionEventHandler OnUserFunction;
		public event IRMReportEngineEvents_OnGetValueEventHandler OnGetValue;
		public event IRMReportEngineEvents_OnObjectClickEventHandler OnObjectClick;
		public event IRMReportEngineEvents_OnBeforePrintEventHandler OnBeforePrint;
		public event IRMReportEngineEvents_OnAfterPrintEventHandler OnAfterPrint;
		public event IRMReportEngineEvents_OnBeforePrintBandEventHandler OnBeforePrintBand;

		/// <summary>
		/// Internal, so only code in this assembly can fire the event. With no subscribers, the
		/// null check makes the call do nothing.
		/// </summary>
		internal void RaiseOnOnDesignerSaveReport(object sender, IRMReportEngineEvents_OnDesignerSaveReportEvent e)
		{
			if (OnDesignerSaveReport != null) OnDesignerSaveReport(sender, e); 
		}

		internal void RaiseOnOnUserFunction(object sender, IRMReportEngineEvents_OnUserFunctionEvent e)
		{
			if (OnUserFunction != null) OnUserFunction(sender, e); 
		}

		/// <summary>
		/// Passes the sender and the event object unchanged to every subscribed handler in
		/// subscription order.
		/// </summary>
		internal void RaiseOnOnGetValue(object sender, IRMReportEngineEvents_OnGetValueEvent e)
		{
			if (OnGetValue != null) OnGetValue(sender, e); 
		}

		internal void RaiseOnOnObjectClick(object sender, IRMReportEngineEvents_OnObjectClickEvent e)
		{
			if (OnObjectClick != null) OnObjectClick(sender, e); 
		}

		/// <summary>
		/// Same null-checked dispatch as the other Raise methods, for OnBeforePrint.
		/// </summary>
		internal void RaiseOnOnBeforePrint(object sender, IRMReportEngineEvents_OnBeforePrintEvent e)
		{
			if (OnBeforePrint != null) OnBeforePrint(sender, e); 
		}

		internal void RaiseOnOnAfterPrint(object sender, IRMReportEngineEvents_OnAfterPrintEvent e)
		{
			if (OnAfterPrint != null) OnAfterPrint(sender, e); 
		}

		/// <summary>
		/// Last of the dispatch methods; like the rest, it adds no logic beyond the subscriber
		/// check.
		/// </summary>
		internal void RaiseOnOnBeforePrintBand(object sender, IRMReportEngineEvents_OnBeforePrintBandEvent e)
		{
			if (OnBeforePrintBand != null) OnBeforePrintBand(sender, e); 
		}
		#endregion
	}
}
