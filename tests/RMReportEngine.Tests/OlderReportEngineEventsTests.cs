/*
 * Drives the AxReportMachine engine wrapper's event multicaster, the same IRMReportEngineEvents
 * sink as the other engine wrapper, by calling its methods as the engine would. The first test
 * hooks seven events and checks that each handler's writes to its event args come back through the
 * ref variables. The second attaches nothing and calls all twelve sink methods. It then checks
 * that every ref value returns as it was passed.
 */
using System.Collections.Generic;
using RM.Interop.ReportMachine;
using Xunit;
using AxOld = AxReportMachine;

namespace RMReportEngine.Tests
{
    // 001's control: the same sink, seven events
    public class OlderReportEngineEventsTests
    {
        [Fact]
        public void SevenEventsReachHandlersAndHandBackTheirValues()
        {
            AxOld.AxRMReportEngine engine = new AxOld.AxRMReportEngine();
            IRMReportEngineEvents sink = new AxOld.AxRMReportEngineEventMulticaster(engine);
            // The handler checks the view by reference, so any IRMView object serves; this one is
            // borrowed from ReportEngineEventsTests.
            IRMView view = new ReportEngineEventsTests.View();
            List<string> arrived = new List<string>();
            engine.OnDesignerSaveReport += (s, e) => { e.aReportName = "b.rmf"; e.aSaved = true; e.aUseDefaultSaveFunction = false; };
            // aParam arrives as an object holding a boxed 7, and string concatenation turns "F"
            // and 7 into "F7".
            engine.OnUserFunction += (s, e) => { Assert.Same(engine, s); e.aValue = e.aFunctionName + e.aParam; e.aFound = true; };
            // A boxed int goes back, so the later assert compares with 4, the length of "Four".
            engine.OnGetValue += (s, e) => e.aParValue = e.aParName.Length;
            // aModifed becomes true only for the middle button, which is what the call passes.
            engine.OnObjectClick += (s, e) => e.aModifed = e.aButton == TxMouseButton.mbMiddle;
            engine.OnBeforePrint += (s, e) => e.aText += "!";
            engine.OnAfterPrint += (s, e) => { Assert.Same(view, e.aView); arrived.Add("AfterPrint"); };
            engine.OnBeforePrintBand += (s, e) => e.aPrintBand = false;

            string name = "a.rmf";
            bool saved = false, useDefault = true;
            sink.OnDesignerSaveReport(ref name, false, ref saved, ref useDefault);
            // Packing the three values into object arrays checks a string and two bools in one
            // assert.
            Assert.Equal(new object[] { "b.rmf", true, false }, new object[] { name, saved, useDefault });
            object value = null;
            bool found = false;
            sink.OnUserFunction("F", 7, ref value, ref found);
            Assert.Equal("F7", value);
            Assert.True(found);
            // value still holds "F7" from the user function; the handler replaces it with the
            // name's length.
            sink.OnGetValue("Four", ref value);
            Assert.Equal(4, value);
            bool modified = false;
            sink.OnObjectClick(view, TxMouseButton.mbMiddle, ref modified);
            Assert.True(modified);
            string text = "x";
            sink.OnBeforePrint(view, ref text);
            Assert.Equal("x!", text);
            sink.OnAfterPrint(view);
            Assert.Equal(new[] { "AfterPrint" }, arrived);
            bool printBand = true;
            // A null band is fine here because this handler never reads aBand.
            sink.OnBeforePrintBand(null, ref printBand);
            Assert.False(printBand);
        }

        [Fact]
        public void WithoutHandlersOrExposedEventsTheEngineValuesStay()
        {
            // With no handlers, the one flag variable goes in as several ref parameters at once,
            // twice in OnDesignerSaveReport, and must come out true. value must stay "v" and text
            // must stay "t".
            IRMReportEngineEvents sink = new AxOld.AxRMReportEngineEventMulticaster(new AxOld.AxRMReportEngine());
            object value = "v";
            bool flag = true;
            string text = "t";
            sink.OnUserFunction("F", null, ref value, ref flag);
            sink.OnGetValue("P", ref value);
            sink.OnBeforePrint(null, ref text);
            sink.OnBeforePrintBand(null, ref flag);
            sink.OnObjectClick(null, TxMouseButton.mbLeft, ref flag);
            sink.OnDesignerSaveReport(ref text, false, ref flag, ref flag);
            sink.OnAfterPrint(null);
            sink.OnDesignerNewReport(ref text);
            sink.OnDesignerLoadReport(ref text, ref flag);
            sink.OnDesignerAfterLoadReport();
            sink.OnAfterExportReport("f");
            sink.OnBeforePrintReport();
            Assert.Equal(new object[] { "v", true, "t" }, new object[] { value, flag, text });
        }
    }
}
