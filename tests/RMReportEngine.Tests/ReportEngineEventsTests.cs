/*
 * Plays the engine against the AxRM.Interop.ReportMachine engine wrapper by calling the wrapper's
 * event multicaster through the IRMReportEngineEvents sink. Each test attaches handlers to the
 * wrapper's .NET events and calls the matching sink methods with ref variables. It then asserts
 * that the handlers' writes come back in those variables, or, for the notification events, that
 * the handlers ran in call order. The last test attaches nothing and checks that every ref value
 * returns as passed. xUnit makes a new instance for each test, so every test starts with a fresh
 * engine, a fresh sink and no handlers left from another test.
 */
using System;
using System.Collections.Generic;
using AxRM.Interop.ReportMachine;
using RM.Interop.ReportMachine;
using Xunit;

namespace RMReportEngine.Tests
{
    // The engine calls back through the event multicaster, as it does once its sink is connected
    public class ReportEngineEventsTests
    {
        /// <summary>
        /// This wrapper never gets an ActiveX instance; raising its events through the sink works
        /// without one.
        /// </summary>
        private readonly AxRMReportEngine engine = new AxRMReportEngine();
        private readonly IRMReportEngineEvents sink;

        public ReportEngineEventsTests()
        {
            sink = new AxRMReportEngineEventMulticaster(engine);
        }

        [Fact]
        public void ValueEventsHandBackWhatTheHandlerSets()
        {
            engine.OnUserFunction += (s, e) =>
            {
                Assert.Same(engine, s);
                Assert.Equal("Tax", e.aFunctionName);
                Assert.Equal(100, e.aParam);
                // aParam holds a boxed int, so it is unboxed before doubling: 100 gives 200.
                e.aValue = (int)e.aParam * 2;
                e.aFound = true;
            };
            engine.OnGetValue += (s, e) => e.aParValue = e.aParName + "=1";
            object value = null;
            bool found = false;
            sink.OnUserFunction("Tax", 100, ref value, ref found);
            Assert.Equal(200, value);
            Assert.True(found);
            object parValue = null;
            sink.OnGetValue("Total", ref parValue);
            Assert.Equal("Total=1", parValue);
        }

        [Fact]
        public void PrintEventsHandBackTextFlagAndModified()
        {
            IRMView view = new View();
            IRMBand band = new Band();
            // "page 1" comes back upper-cased as "PAGE 1".
            engine.OnBeforePrint += (s, e) => { Assert.Same(view, e.aView); e.aText = e.aText.ToUpper(); };
            engine.OnBeforePrintBand += (s, e) => { Assert.Same(band, e.aBand); e.aPrintBand = false; };
            // aModifed becomes true only for the right button, which is what the call passes.
            engine.OnObjectClick += (s, e) => e.aModifed = e.aButton == TxMouseButton.mbRight;
            string text = "page 1";
            sink.OnBeforePrint(view, ref text);
            Assert.Equal("PAGE 1", text);
            bool printBand = true;
            sink.OnBeforePrintBand(band, ref printBand);
            Assert.False(printBand);
            bool modified = false;
            sink.OnObjectClick(view, TxMouseButton.mbRight, ref modified);
            Assert.True(modified);
        }

        [Fact]
        public void DesignerEventsHandBackNameAndFlags()
        {
            engine.OnDesignerSaveReport += (s, e) =>
            {
                // The call passes true, so this assert shows the by-value aSaveAs flag reaches the
                // handler unchanged.
                Assert.True(e.aSaveAs);
                e.aReportName = "saved.rmf";
                e.aSaved = true;
                e.aUseDefaultSaveFunction = false;
            };
            engine.OnDesignerNewReport += (s, e) => e.aReportName = "new.rmf";
            engine.OnDesignerLoadReport += (s, e) => { e.aReportName = "opened.rmf"; e.aOpened = true; };
            string name = "a.rmf";
            bool saved = false, useDefault = true;
            sink.OnDesignerSaveReport(ref name, true, ref saved, ref useDefault);
            Assert.Equal(new object[] { "saved.rmf", true, false }, new object[] { name, saved, useDefault });
            // name holds "saved.rmf" at this point; the new-report handler replaces it.
            sink.OnDesignerNewReport(ref name);
            Assert.Equal("new.rmf", name);
            bool opened = false;
            sink.OnDesignerLoadReport(ref name, ref opened);
            Assert.Equal("opened.rmf", name);
            Assert.True(opened);
        }

        [Fact]
        public void NotificationsArrive()
        {
            List<string> arrived = new List<string>();
            IRMView view = new View();
            engine.OnAfterPrint += (s, e) => { Assert.Same(view, e.aView); arrived.Add("AfterPrint"); };
            engine.OnDesignerAfterLoadReport += (s, e) => arrived.Add("AfterLoad");
            engine.OnAfterExportReport += (s, e) => arrived.Add("Export " + e.aFileName);
            engine.OnBeforePrintReport += (s, e) => arrived.Add("BeforePrintReport");
            sink.OnAfterPrint(view);
            sink.OnDesignerAfterLoadReport();
            sink.OnAfterExportReport("out.pdf");
            sink.OnBeforePrintReport();
            // The order of the list shows each handler ran once, in the order the sink was called,
            // with the file name carried through.
            Assert.Equal(new[] { "AfterPrint", "AfterLoad", "Export out.pdf", "BeforePrintReport" }, arrived);
        }

        [Fact]
        public void WithoutHandlersTheEngineValuesStay()
        {
            // value, flag and text must come back untouched. flag goes in as several ref
            // parameters at once. saved and useDefault are separate so the two save flags are
            // checked on their own.
            object value = "v";
            bool flag = true;
            sink.OnUserFunction("F", null, ref value, ref flag);
            sink.OnGetValue("P", ref value);
            string text = "t";
            // A null view or band is allowed here because no handler reads it.
            sink.OnBeforePrint(null, ref text);
            sink.OnBeforePrintBand(null, ref flag);
            sink.OnObjectClick(null, TxMouseButton.mbLeft, ref flag);
            bool saved = true, useDefault = true;
            sink.OnDesignerSaveReport(ref text, false, ref saved, ref useDefault);
            sink.OnDesignerNewReport(ref text);
            sink.OnDesignerLoadReport(ref text, ref flag);
            sink.OnAfterPrint(null);
            sink.OnDesignerAfterLoadReport();
            sink.OnAfterExportReport("f");
            sink.OnBeforePrintReport();
            Assert.Equal(new object[] { "v", true, "t", true, true }, new object[] { value, flag, text, saved, useDefault });
        }

        /// <summary>
        /// Empty implementations used only by identity: handlers assert that they receive these
        /// same objects. View is internal so that OlderReportEngineEventsTests can use it too.
        /// </summary>
        internal class View : IRMView { }
        internal class Band : IRMBand { }
    }
}
