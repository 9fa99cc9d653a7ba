/*
 * Feeds the rows of an ADO.NET DataTable or DataView to a hidden report-engine data-set control.
 * It answers the control's navigation, end-of-data and field events from one shared cursor,
 * FRecordNo. Init picks the source and rewinds the cursor. The control then raises OnFirst, OnNext
 * or OnPrior to move the cursor, OnCheckEof to test it, and the field events to read columns. A
 * master instance lists detail instances in FAryDataSets, and each cursor move reloads every
 * detail's FDataRows with the child rows of the current master row.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using AxRM.Interop.ReportMachine;

namespace RMReportEngine {
    public class RMDataTable {
        private Form FForm;

        private DataTable FDataTable;
        private DataView  FDataView;

        /// <summary>
        /// Zero-based position in the source, or in FDataRows for a detail; it is -1 until Init is
        /// called.
        /// </summary>
        private int    FRecordNo;
        /// <summary>
        /// Child rows of the master's current row, filled by the master's InitDetailDataSets and
        /// read only when FIsDetailDataSet is true.
        /// </summary>
        private DataRow[] FDataRows;

        /// <summary>
        /// Set from outside: FIsDetailDataSet makes reads and EOF use FDataRows, and FDataRelation
        /// chooses which child rows a master hands over.
        /// </summary>
        internal bool FIsDetailDataSet;
        internal DataRelation FDataRelation;
        internal AxRMDataSetX FDataSetX;
        /// <summary>
        /// Detail instances refreshed on every cursor move of this master.
        /// </summary>
        internal ArrayList FAryDataSets;

        public RMDataTable(Form ParentForm) {
            FForm = ParentForm;

            FIsDetailDataSet = false;

            FDataTable = null;
            FDataView  = null;

            FDataRows = new DataRow[0];
            FRecordNo = -1;

            FAryDataSets = new ArrayList();

            // The control has to sit on the form to raise its events, so it is added there but
            // kept hidden.
            FDataSetX = new AxRMDataSetX();
            ParentForm.Controls.Add(FDataSetX);
            FDataSetX.Visible = false;

            FDataSetX.OnInit            += new System.EventHandler(OnInitEvent);
            FDataSetX.OnFirst           += new System.EventHandler(OnFirstEvent);
            FDataSetX.OnNext            += new System.EventHandler(OnNextEvent);
            FDataSetX.OnPrior           += new System.EventHandler(OnPriorEvent);
            FDataSetX.OnCheckEof        += new IRMDataSetXEvents_OnCheckEofEventHandler(OnCheckEofEvent);
            FDataSetX.OnGetFieldList    += new System.EventHandler(OnGetFieldListEvent);
            FDataSetX.OnGetFieldValue   += new IRMDataSetXEvents_OnGetFieldValueEventHandler(OnGetFieldValueEvent);
            FDataSetX.OnGetFieldDisplayText   += new IRMDataSetXEvents_OnGetFieldDisplayTextEventHandler(OnGetFieldDisplayTextEvent);
        }

        /// <summary>
        /// Removes and disposes the control, and the null check makes a second call do nothing.
        /// </summary>
        public void FreeCom() {
            if (FDataSetX != null) {
                FForm.Controls.Remove(FDataSetX);
                FDataSetX.Dispose();
                FDataSetX = null;
            }
        }

        /// <summary>
        /// Binds a table and rewinds; any earlier DataView is dropped so that only one source is
        /// read.
        /// </summary>
        public void Init( string aAliasName, DataTable aDataTable ) {
            FRecordNo = 0;

            FDataSetX.Init();
            FDataSetX.AliasName = aAliasName;

            FDataTable = aDataTable;
            FDataView = null;
        }

        public void Init( string aAliasName, DataView aDataView ) {
            FRecordNo = 0;

            FDataSetX.Init();
            FDataSetX.AliasName = aAliasName;

            FDataTable = null;
            FDataView = aDataView;
        }

        /// <summary>
        /// For each detail, takes GetChildRows of the current master row. A cursor out of range,
        /// such as one past the last row, gives the detail an empty array, so its EOF is true at
        /// once. A master with neither source set leaves its details untouched.
        /// </summary>
        private void InitDetailDataSets() {
            int i;
            RMDataTable dt;

            for (i=0; i<FAryDataSets.Count; i++) {
                dt = (RMDataTable) FAryDataSets[i];

                if (FDataTable != null) {
                    if (FRecordNo >= 0 && FRecordNo < FDataTable.Rows.Count) {
                        dt.FDataRows = FDataTable.Rows[FRecordNo].GetChildRows(dt.FDataRelation);
                    }
                    else {
                        dt.FDataRows = new DataRow[0];
                    }
                }
                else if (FDataView != null) {
                    if (FRecordNo >= 0 && FRecordNo < FDataView.Count ) {
                        dt.FDataRows = FDataView[FRecordNo].Row.GetChildRows( dt.FDataRelation );
                    }
                    else {
                        dt.FDataRows = new DataRow[0];
                    }
                }
            }
        }

        private void OnInitEvent(object sender, System.EventArgs e) {
            FRecordNo = 0;
            InitDetailDataSets();
        }

        private void OnFirstEvent(object sender, System.EventArgs e) {
            FRecordNo = 0;
            InitDetailDataSets();
        }

        private void OnNextEvent(object sender, System.EventArgs e) {
            FRecordNo++;
            InitDetailDataSets();
        }
        
        /// <summary>
        /// At the first record the cursor stays at 0 and the details are not reloaded.
        /// </summary>
        private void OnPriorEvent(object sender, System.EventArgs e) {
            if (FRecordNo > 0) {
                FRecordNo--;
                InitDetailDataSets();
            }
        }

        private void OnCheckEofEvent(object sender, IRMDataSetXEvents_OnCheckEofEvent e) {
            // With no source bound, the data set reports EOF at once. Example: a detail with 3
            // child rows is at its end when FRecordNo reaches 3.
            e.aEof = true;

            if (FIsDetailDataSet) {
                e.aEof = FRecordNo >= FDataRows.Length;
            }
            else if (FDataTable != null) {
                e.aEof = FRecordNo >= FDataTable.Rows.Count;
            }
            else if (FDataView != null) {
                e.aEof = FRecordNo >= FDataView.Count;
            }
        }
        /// <summary>
        /// Only byte[] columns are flagged as blob fields.
        /// </summary>
        private bool IsBlobField(Type aSystemType) {
            bool res = false;

            if (aSystemType == typeof(byte[])) {
                res = true;
            }
            return res;
        }


        private void OnGetFieldListEvent(object sender, System.EventArgs e) {
            int i;
            string name, caption;
            bool blob;
            DataTable dt;

            if ((FDataTable == null) && (FDataView == null)) return;

            dt = null;
            if (FDataTable != null) {
                dt = FDataTable;
            }
            else if (FDataView != null) {
                dt = FDataView.Table;
            }

            // Clears the field definitions, then adds one per column in column order.
            FDataSetX.Init();
            for (i=0; i<dt.Columns.Count; i++) {
                name  = dt.Columns[i].ColumnName;
                blob  = IsBlobField(dt.Columns[i].DataType);
                caption = dt.Columns[i].Caption;
                if (caption == "") caption = name;

                FDataSetX.AddFieldDef(name, caption, blob);
            }
        }

        /// <summary>
        /// When a caption differs from the column name, only the caption matches, ignoring case;
        /// for example, column qty captioned Quantity matches QUANTITY but not qty.
        /// </summary>
        private bool _IsThisColumn( DataColumn aColumn, string aFieldName ) {
            if (aColumn.Caption != aColumn.ColumnName) {
                return String.Compare( aFieldName, aColumn.Caption,    true ) == 0;
            }
            else {
                return String.Compare( aFieldName, aColumn.ColumnName, true ) == 0;
            }
        }

        private void OnGetFieldValueEvent(object sender, IRMDataSetXEvents_OnGetFieldValueEvent e) {
            int i;
            int j;

            j = FRecordNo;
            // Clamps the cursor to the last available row, so a read after EOF returns the final
            // row. Example: with 4 rows and FRecordNo 4, j becomes 3. A detail is clamped both by
            // FDataRows and by its own table's row count. An empty source gives -1, and the event
            // returns leaving aFieldValue unset.
            if (FIsDetailDataSet && j >= FDataRows.Length) j = FDataRows.Length - 1;
            DataColumn dc;
            if (FDataTable != null) {
                if (j >= FDataTable.Rows.Count) j = FDataTable.Rows.Count - 1;
                if (j < 0) return;

                // Columns are searched in this instance's own table, but a detail reads FDataRows
                // with the same column index i. The loop has no break, so the last matching column
                // wins.
                for (i=0; i<FDataTable.Columns.Count; i++) {
                    dc = FDataTable.Columns[i];
                    if (_IsThisColumn(dc, e.aFieldName)) {
                        if (FIsDetailDataSet) {
                            e.aFieldValue = FDataRows[j][i];
                        }
                        else {
                            e.aFieldValue = FDataTable.Rows[j][i];
                        }
                    }
                }
            }
            else if (FDataView != null) {
                if (j >= FDataView.Count) j = FDataView.Count - 1;
                if (j < 0) return;

                for (i=0; i<FDataView.Table.Columns.Count; i++) {
                    dc = FDataView.Table.Columns[i];
                    if (_IsThisColumn(dc, e.aFieldName)) {
                        if (FIsDetailDataSet) {
                            e.aFieldValue = FDataRows[j][i];
                        }
                        else {
                            e.aFieldValue = FDataView[j][i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup and clamping as OnGetFieldValueEvent, but hands back the value's ToString
        /// text, so a DBNull value gives an empty string.
        /// </summary>
        private void OnGetFieldDisplayTextEvent(object sender, IRMDataSetXEvents_OnGetFieldDisplayTextEvent e) {
            int i;
            int j;

            j = FRecordNo;
            if (FIsDetailDataSet && j >= FDataRows.Length) j = FDataRows.Length - 1;
            DataColumn dc;
            if (FDataTable != null) {
                if (j >= FDataTable.Rows.Count) j = FDataTable.Rows.Count - 1;
                if (j < 0) return;

                for (i=0; i<FDataTable.Columns.Count; i++) {
                    dc = FDataTable.Columns[i];
                    if (_IsThisColumn(dc, e.aFieldName)) {
                        if (FIsDetailDataSet) {
                            e.aFieldValue = FDataRows[j][i].ToString();
                        }
                        else {
                            e.aFieldValue = FDataTable.Rows[j][i].ToString();
                        }
                    }
                }
            }
            else if (FDataView != null) {
                if (j >= FDataView.Count) j = FDataView.Count - 1;
                if (j < 0) return;
                for (i=0; i<FDataView.Table.Columns.Count; i++) {
                    dc = FDataView.Table.Columns[i];
                    if (_IsThisColumn(dc, e.aFieldName)) {
                        if (FIsDetailDataSet) {
                            e.aFieldValue = FDataRows[j][i].ToString();
                        } else {
                            e.aFieldValue = FDataView[j][i].ToString();
                        }
                    }
                }
            }
        }
    }
}
