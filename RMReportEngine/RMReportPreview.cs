/*
 * Wraps a COM report preview object in a Component, so disposing the component releases the COM
 * reference.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using RM.Interop.ReportMachine;

namespace RMReportEngine {
    public class RMReportPreview : System.ComponentModel.Component {
        private RMReportPreviewXClass FReportPreview;

        public RMReportPreview() {
            FReportPreview = new RMReportPreviewXClass();
        }

        protected override void Dispose(bool disposing) {
            if (FReportPreview != null) {
                Marshal.ReleaseComObject(FReportPreview);
                // Nulling the field makes repeated Dispose calls skip the release.
                FReportPreview = null;
            }
            base.Dispose(disposing);
        }
    }
}
