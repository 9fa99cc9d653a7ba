/*
 * Tests RMDataTable's master–detail row serving. Two instances are built without a constructor and
 * given their private fields by reflection: one over an Orders table and one over its Items child.
 * Each instance's handler methods are bound by name to a fresh data set control's events. The
 * detail is added to the master's FAryDataSets list once both exist. The test then plays the
 * engine through each control's multicaster and checks that the detail serves only the child rows
 * of the master's current order, and nothing for an order without items.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using AxRM.Interop.ReportMachine;
using RM.Interop.ReportMachine;
using Xunit;

namespace RMReportEngine.Tests
{
    // RMDataTable as AddDataSet and AddDetailDataSet set it up, its handlers on a data set control as
    // its constructor puts them; the constructor itself stops at Mono's AxHost, so reflection does its part
    public class RMDataTableTests
    {
        /// <summary>
        /// Private instance fields, used for both Set and the FAryDataSets read.
        /// </summary>
        private const BindingFlags Fields = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// If a field name is misspelled or renamed, GetField returns null and the SetValue call
        /// throws a NullReferenceException.
        /// </summary>
        private static void Set(RMDataTable served, string field, object value)
        {
            typeof(RMDataTable).GetField(field, Fields).SetValue(served, value);
        }

        /// <summary>
        /// Returns the sink through which the test calls the control, standing in for the engine.
        /// </summary>
        private static IRMDataSetXEvents Serve(DataTable table, bool detail, DataRelation relation, out RMDataTable served)
        {
            // GetUninitializedObject runs no constructor and no field initializer, so every field
            // is null or false until Set fills the ones listed here.
            served = (RMDataTable)FormatterServices.GetUninitializedObject(typeof(RMDataTable));
            Set(served, "FDataTable", table);
            Set(served, "FDataRows", new DataRow[0]);
            Set(served, "FAryDataSets", new ArrayList());
            Set(served, "FIsDetailDataSet", detail);
            Set(served, "FDataRelation", relation);
            AxRMDataSetX control = new AxRMDataSetX();
            // Seven events, OnGetFieldList not among them; each is bound to RMDataTable's method
            // with the event's name plus "Event", such as OnFirst to OnFirstEvent.
            foreach (string name in new[] { "OnInit", "OnFirst", "OnNext", "OnPrior", "OnCheckEof", "OnGetFieldValue", "OnGetFieldDisplayText" })
            {
                EventInfo e = typeof(AxRMDataSetX).GetEvent(name);
                // The false is ignoreCase, so the method name must match exactly. If no method of
                // that name fits the event's delegate type, CreateDelegate throws
                // ArgumentException.
                e.AddEventHandler(control, Delegate.CreateDelegate(e.EventHandlerType, served, name + "Event", false));
            }
            return new AxRMDataSetXEventMulticaster(control);
        }

        /// <summary>
        /// Starts from null, so a handler that sets nothing makes this return null.
        /// </summary>
        private static object Value(IRMDataSetXEvents sink, string field)
        {
            object value = null;
            sink.OnGetFieldValue(field, ref value);
            return value;
        }

        /// <summary>
        /// Starts from false, so the result is true only if the handler sets it.
        /// </summary>
        private static bool Eof(IRMDataSetXEvents sink)
        {
            bool eof = false;
            sink.OnCheckEof(ref eof);
            return eof;
        }

        [Fact]
        public void DetailServesTheChildRowsOfTheMasterRecord()
        {
            DataSet data = new DataSet();
            DataTable orders = data.Tables.Add("Orders");
            orders.Columns.Add("Id", typeof(int));
            orders.Columns.Add("Customer", typeof(string));
            orders.Rows.Add(1, "Ivanov");
            orders.Rows.Add(2, "Petrov");
            orders.Rows.Add(3, "Sidorov");
            DataTable items = data.Tables.Add("Items");
            items.Columns.Add("OrderId", typeof(int));
            items.Columns.Add("Name", typeof(string));
            items.Rows.Add(1, "Pen");
            items.Rows.Add(1, "Ink");
            items.Rows.Add(3, "Cap");
            DataRelation relation = data.Relations.Add(orders.Columns["Id"], items.Columns["OrderId"]);
            RMDataTable masterTable, detailTable;
            IRMDataSetXEvents master = Serve(orders, false, null, out masterTable);
            IRMDataSetXEvents detail = Serve(items, true, relation, out detailTable);
            ((ArrayList)typeof(RMDataTable).GetField("FAryDataSets", Fields).GetValue(masterTable)).Add(detailTable);

            // Only the master is initialised; its first order, 1 for Ivanov, becomes current.
            master.OnInit();
            // The lower-case "customer" still finds the Customer column, so field names match
            // regardless of case.
            Assert.Equal("Ivanov", Value(master, "customer"));
            // OnFirst on the detail starts at the first item of order 1, Pen.
            detail.OnFirst();
            Assert.Equal("Pen", Value(detail, "Name"));
            detail.OnNext();
            Assert.False(Eof(detail));
            Assert.Equal("Ink", Value(detail, "Name"));
            // past the last child the values stay those of the last one
            detail.OnNext();
            Assert.True(Eof(detail));
            Assert.Equal("Ink", Value(detail, "Name"));
            object text = null;
            detail.OnGetFieldDisplayText("Name", ref text);
            Assert.Equal("Ink", text);

            // an order without items: no values at all
            master.OnNext();
            detail.OnFirst();
            Assert.True(Eof(detail));
            Assert.Null(Value(detail, "Name"));
            text = "";
            detail.OnGetFieldDisplayText("Name", ref text);
            Assert.Equal("", text);

            // The third order, 3, has the single item Cap. The detail is moved to its first row
            // again after each master move.
            master.OnNext();
            detail.OnFirst();
            Assert.Equal(new object[] { "Sidorov", "Cap" }, new[] { Value(master, "Customer"), Value(detail, "Name") });
            // Moving past the last of the three orders sets the master's Eof.
            master.OnNext();
            Assert.True(Eof(master));
        }
    }
}
