/*
 * Checks that the event multicasters for the data set control and the preview control turn sink
 * calls into .NET events on those controls. The test plays the engine by calling the
 * IRMDataSetXEvents and IRMReportPreviewXEvents methods directly, with no ActiveX instance behind
 * either control. It asserts that the notification handlers run in call order with the control as
 * sender. It also checks that values the handlers write into their event args come back through
 * the ref parameters.
 */
using System.Collections.Generic;
using AxRM.Interop.ReportMachine;
using RM.Interop.ReportMachine;
using Xunit;

namespace RMReportEngine.Tests
{
    public class DataSetAndPreviewEventsTests
    {
        [Fact]
        public void DataSetEventsReachHandlersAndHandBackEofAndFieldValues()
        {
            AxRMDataSetX dataSet = new AxRMDataSetX();
            IRMDataSetXEvents sink = new AxRMDataSetXEventMulticaster(dataSet);
            List<string> arrived = new List<string>();
            dataSet.OnInit += (s, e) => { Assert.Same(dataSet, s); arrived.Add("Init"); };
            dataSet.OnFirst += (s, e) => arrived.Add("First");
            dataSet.OnNext += (s, e) => arrived.Add("Next");
            dataSet.OnPrior += (s, e) => arrived.Add("Prior");
            dataSet.OnGetFieldList += (s, e) => arrived.Add("FieldList");
            // Flipping the incoming flag proves both directions: the handler sees the false passed
            // in, and its write comes back, so eof ends true.
            dataSet.OnCheckEof += (s, e) => e.aEof = !e.aEof;
            dataSet.OnGetFieldValue += (s, e) => e.aFieldValue = e.aFieldName + " value";
            dataSet.OnGetFieldDisplayText += (s, e) => e.aFieldValue = e.aFieldName + " text";

            sink.OnInit();
            sink.OnFirst();
            sink.OnNext();
            sink.OnPrior();
            sink.OnGetFieldList();
            Assert.Equal(new[] { "Init", "First", "Next", "Prior", "FieldList" }, arrived);
            bool eof = false;
            sink.OnCheckEof(ref eof);
            Assert.True(eof);
            object field = null;
            sink.OnGetFieldValue("Name", ref field);
            Assert.Equal("Name value", field);
            // field still holds "Name value", and the handler replaces it, so this shows the
            // display-text event writes back as well.
            sink.OnGetFieldDisplayText("Price", ref field);
            Assert.Equal("Price text", field);
        }

        [Fact]
        public void PreviewExitButtonRaisesOnBtnExitClick()
        {
            AxRMReportPreviewX preview = new AxRMReportPreviewX();
            object sender = null;
            preview.OnBtnExitClick += (s, e) => sender = s;
            new AxRMReportPreviewXEventMulticaster(preview).OnBtnExitClick();
            Assert.Same(preview, sender);
        }
    }
}
