/*
 * Checks that every wrapper here throws AxHost.InvalidActiveXStateException while it has no
 * ActiveX instance: both engine controls, the data set control and the preview control. Each is
 * checked for a method call, a property read and a property write.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace RMReportEngine.Tests
{
    public class NoActiveXInstanceTests
    {
        /// <summary>
        /// Assert.Throws wants exactly this exception type, so a subclass or any other exception
        /// fails the test.
        /// </summary>
        private static void Refused(Action call)
        {
            Assert.Throws<AxHost.InvalidActiveXStateException>(call);
        }

        [Fact]
        public void EachWrapperRefusesCallsWithoutAnInstance()
        {
            AxRM.Interop.ReportMachine.AxRMReportEngine engine = new AxRM.Interop.ReportMachine.AxRMReportEngine();
            Refused(() => engine.ShowReport());
            Refused(() => { int n = engine.PageCount; });
            Refused(() => engine.ShowFileAfterExport = true);

            // The AxReportMachine namespace holds a second engine wrapper, checked the same way.
            AxReportMachine.AxRMReportEngine older = new AxReportMachine.AxRMReportEngine();
            Refused(() => older.LoadFromFile("a.rmf"));
            Refused(() => { string s = older.FileName; });
            Refused(() => older.ScriptText = "");

            AxRM.Interop.ReportMachine.AxRMDataSetX dataSet = new AxRM.Interop.ReportMachine.AxRMDataSetX();
            Refused(() => dataSet.AddFieldDef("Name", "Name", false));
            Refused(() => { string s = dataSet.AliasName; });
            Refused(() => dataSet.AliasName = "Customers");

            AxRM.Interop.ReportMachine.AxRMReportPreviewX preview = new AxRM.Interop.ReportMachine.AxRMReportPreviewX();
            Refused(() => preview.ConnectReport(null));
            Refused(() => { bool b = preview.ShowToolbar; });
            // CtlVisible is the name the AxHost wrapper gives the control's own Visible property.
            // Setting it also needs the instance.
            Refused(() => preview.CtlVisible = true);
        }
    }
}
