/*
 * Converts between ADO recordsets and ADO.NET DataTables. Going from recordset to table uses
 * OleDbDataAdapter.Fill, which reads an ADODB recordset object. Going from table to recordset
 * builds a disconnected recordset field by field, maps each column's .NET type through
 * GetAdoDataType, then copies the rows by column name. Null input gives null in every direction.
 */
using System;
using System.Data;
using ADODB;
using System.Data.OleDb;
using System.Reflection;

namespace Bralerio.Shared.VMGold.VMPLife
{
    public class Conversion
    {
        // Converts ADODB.Recordset to DataTable
        public static DataTable ConvertRecordSet2DataTable(ADODB.Recordset toConvert)
        {
            try
            {

                if (toConvert == null) return null;

                OleDbDataAdapter convertor = new OleDbDataAdapter();
                DataTable returnTable = new DataTable();

                // A recordset is empty only when EOF and BOF are both true. In that case MoveFirst
                // is skipped and a table with no columns or rows is returned.
                if (!toConvert.EOF || !toConvert.BOF)
                {
                    // Rewinds first so Fill reads every row, not just those after the current
                    // position.
                    toConvert.MoveFirst();
                    convertor.Fill(returnTable, toConvert);
                }

                return returnTable;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Converts ADODB.Recordset to DataTable. Only change is that accepts
        /// param as object (was ADODB.Recordset earlier).
        /// Converts an ADODB.Recordset passed as an object to a DataTable
        /// </summary>
        /// <param name="toConvertObject"></param>
        /// <returns></returns>
        public static DataTable ConvertRecordSet2DataTable(object toConvertObject)
        {
            try
            {
                if (toConvertObject == null) return null;

                OleDbDataAdapter convertor = new OleDbDataAdapter();
                DataTable returnTable = new DataTable();

                // An argument that is not a recordset fails this cast with InvalidCastException.
                ADODB.Recordset toConvert = (ADODB.Recordset)toConvertObject;
                // As in the overload above, an empty recordset gives a table with no columns or rows.
                if (!toConvert.EOF || !toConvert.BOF)
                {
                    toConvert.MoveFirst();
                    convertor.Fill(returnTable, toConvert);
                }
                

                return returnTable;
            }
            catch
            {
                throw;
            }
        }

        // Converts DataTable to ADODB.Recordset
        public static Recordset ConvertDataTable2RecordSet(System.Data.DataTable toConvert)
        {
            try
            {
                if (toConvert == null) return null;

                Recordset returnRS = new Recordset();

                // Fields have to be appended before the recordset is opened. MaxLength is passed
                // as the defined size, and columns that allow DBNull are marked nullable.
                foreach (DataColumn dc in toConvert.Columns)
                    returnRS.Fields.Append(dc.ColumnName, GetAdoDataType(dc.DataType), dc.MaxLength,
                        (dc.AllowDBNull ? ADODB.FieldAttributeEnum.adFldIsNullable : ADODB.FieldAttributeEnum.adFldUnspecified), null);

                // Opening with no source or connection creates an empty disconnected recordset
                // with a static cursor and optimistic locking, ready for AddNew.
                returnRS.Open(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                    ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, 0);

                foreach (DataRow dr in toConvert.Rows)
                {
                    // Each AddNew starts a new row, which the following assignments fill, matching
                    // fields by column name.
                    returnRS.AddNew(System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                    foreach (DataColumn dc in toConvert.Columns)
                        returnRS.Fields[dc.ColumnName].Value = dr[dc.ColumnName];
                }

                return returnRS;
            }
            catch
            {
                throw;
            }

        }

        // Gets Equivalent ADO DataType
        private static DataTypeEnum GetAdoDataType(System.Type columnType)
        {
            // Matches on the full type name, so an Int32 column becomes adInteger. Decimal maps to
            // currency, and any type not listed, such as Guid or byte[], falls back to
            // variable-length text.
            switch (columnType.UnderlyingSystemType.ToString())
            {
                case "System.String":
                    return DataTypeEnum.adVarChar;
                case "System.Char":
                    return DataTypeEnum.adChar;
                case "System.DateTime":
                    return DataTypeEnum.adDate;
                case "System.Boolean":
                    return DataTypeEnum.adBoolean;
                case "System.Byte":
                    return DataTypeEnum.adUnsignedTinyInt;
                case "System.Int16":
                    return DataTypeEnum.adSmallInt;
                case "System.Int32":
                    return DataTypeEnum.adInteger;
                case "System.Int64":
                    return DataTypeEnum.adBigInt;
                case "System.SByte":
                    return DataTypeEnum.adTinyInt;
                case "System.Single":
                    return DataTypeEnum.adSingle;
                case "System.Double":
                    return DataTypeEnum.adDouble;
                case "System.Decimal":
                    return DataTypeEnum.adCurrency;
                default:
                    return DataTypeEnum.adVarChar;
            }
        }
    }
}
