namespace AxReportMachine {
    using System.Drawing.Design;
    
    
    public class IRMReportEngineEvents_OnObjectClickEvent {

        public ReportMachine.IRMView aView;

        public ReportMachine.TxMouseButton aButton;

        public bool aModifed;

        public IRMReportEngineEvents_OnObjectClickEvent(ReportMachine.IRMView aView, ReportMachine.TxMouseButton aButton, bool aModifed) {
            this.aView = aView;
            this.aButton = aButton;
            this.aModifed = aModifed;
        }
    }
    
    public class IRMReportEngineEvents_OnBeforePrintEvent {

        public ReportMachine.IRMView aView;

        public string aText;

        public IRMReportEngineEvents_OnBeforePrintEvent(ReportMachine.IRMView aView, string aText) {
            this.aView = aView;
            this.aText = aText;
        }
    }
    
    public class IRMReportEngineEvents_OnAfterPrintEvent {

        public ReportMachine.IRMView aView;

        public IRMReportEngineEvents_OnAfterPrintEvent(ReportMachine.IRMView aView) {
            this.aView = aView;
        }
    }
    
    public class IRMReportEngineEvents_OnBeforePrintBandEvent {

        public ReportMachine.IRMBand aBand;

        public bool aPrintBand;

        public IRMReportEngineEvents_OnBeforePrintBandEvent(ReportMachine.IRMBand aBand, bool aPrintBand) {
            this.aBand = aBand;
            this.aPrintBand = aPrintBand;
        }
    }
}
