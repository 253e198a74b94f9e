/*
 * Checks Conversion's copies between a DataTable and the ADODB Recordset. Each row is copied field
 * by field by column name, and an empty table converts to an empty recordset and back. Null gives
 * null, and an object that is not a recordset throws InvalidCastException.
 */
using System;
using System.Data;
using ADODB;
using Xunit;

namespace Bralerio.Shared.VMGold.VMPLife.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void ConvertDataTable2RecordSetCopiesEachRowByColumnName()
        {
            DataTable policies = new DataTable();
            policies.Columns.Add("Holder", typeof(string));
            policies.Columns.Add("PolicyNo", typeof(int));
            policies.Columns.Add("ComDate", typeof(DateTime));
            policies.Columns.Add("Premium", typeof(decimal));
            policies.Columns.Add("Lapsed", typeof(bool));
            policies.Rows.Add("A. Rao", 101, new DateTime(2020, 1, 15), 1250.50m, false);
            policies.Rows.Add("B. Shah", 102, new DateTime(2021, 6, 1), 980m, true);

            Recordset recordset = Conversion.ConvertDataTable2RecordSet(policies);

            // The last row added is the current one.
            Assert.Equal("B. Shah", recordset.Fields["Holder"].Value);
            // The bool column comes back as a boxed bool.
            Assert.Equal(true, recordset.Fields["Lapsed"].Value);
            // Each added row becomes the current one, so MoveFirst is needed to read the first
            // row.
            recordset.MoveFirst();
            Assert.Equal("A. Rao", recordset.Fields["Holder"].Value);
            // Each value keeps its column's .NET type, so 101 stays an int and 1250.50m stays a
            // decimal.
            Assert.Equal(101, recordset.Fields["PolicyNo"].Value);
            Assert.Equal(new DateTime(2020, 1, 15), recordset.Fields["ComDate"].Value);
            Assert.Equal(1250.50m, recordset.Fields["Premium"].Value);
            Assert.Null(Conversion.ConvertDataTable2RecordSet(null));
        }

        [Fact]
        public void ConvertRecordSet2DataTableOfAnEmptyNullOrOtherObject()
        {
            // The stub's MoveFirst throws on a recordset with no rows, so this also shows that
            // converting back copes with an empty recordset.
            Recordset empty = Conversion.ConvertDataTable2RecordSet(new DataTable());
            DataTable table = Conversion.ConvertRecordSet2DataTable(empty);
            Assert.Empty(table.Columns);
            Assert.Empty(table.Rows);
            Assert.Empty(Conversion.ConvertRecordSet2DataTable((object)empty).Rows);

            Assert.Null(Conversion.ConvertRecordSet2DataTable((Recordset)null));
            Assert.Null(Conversion.ConvertRecordSet2DataTable((object)null));
            // An object that is not a recordset fails the cast instead of giving null.
            Assert.Throws<InvalidCastException>(() => Conversion.ConvertRecordSet2DataTable((object)"not a recordset"));
        }
    }
}
