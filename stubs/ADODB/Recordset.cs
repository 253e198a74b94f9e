/*
 * Stand-in for ADO's recordset (the ADODB interop assembly), which needs COM: only what
 * Conversion calls. A recordset keeps its fields and rows in memory and holds no connection.
 */
using System;
using System.Collections.Generic;

namespace ADODB
{
    public enum DataTypeEnum
    {
        adVarChar, adChar, adDate, adBoolean, adUnsignedTinyInt, adSmallInt, adInteger,
        adBigInt, adTinyInt, adSingle, adDouble, adCurrency
    }

    public enum FieldAttributeEnum { adFldUnspecified, adFldIsNullable }

    public enum CursorTypeEnum { adOpenStatic }

    public enum LockTypeEnum { adLockOptimistic }

    public class Recordset
    {
        private readonly Fields fields;
        private readonly List<object[]> rows = new List<object[]>();
        private int position = -1;

        public Recordset()
        {
            fields = new Fields(this);
        }

        public Fields Fields
        {
            get { return fields; }
        }

        public bool BOF
        {
            get { return rows.Count == 0 || position < 0; }
        }

        public bool EOF
        {
            get { return rows.Count == 0 || position >= rows.Count; }
        }

        // Opens an empty recordset of the appended fields, with no source or connection.
        public void Open(object source, object activeConnection, CursorTypeEnum cursorType,
            LockTypeEnum lockType, int options)
        {
            rows.Clear();
            position = -1;
        }

        // Adds a row of empty values and makes it the current one.
        public void AddNew(object fieldList, object values)
        {
            // The fieldList and values arguments are ignored, so every field of the new row starts
            // null. ADO's AddNew would assign the given values to the named fields.
            rows.Add(new object[fields.Count]);
            position = rows.Count - 1;
        }

        public void MoveFirst()
        {
            if (rows.Count == 0)
            {
                throw new InvalidOperationException("Either BOF or EOF is True: the recordset has no rows.");
            }
            position = 0;
        }

        internal object[] CurrentRow
        {
            get
            {
                if (BOF || EOF)
                {
                    throw new InvalidOperationException("Either BOF or EOF is True: there is no current row.");
                }
                return rows[position];
            }
        }
    }

    public class Fields
    {
        private readonly Recordset recordset;
        private readonly List<string> names = new List<string>();

        internal Fields(Recordset recordset)
        {
            this.recordset = recordset;
        }

        internal int Count
        {
            get { return names.Count; }
        }

        public void Append(string name, DataTypeEnum type, int definedSize, FieldAttributeEnum attrib, object fieldValue)
        {
            // Only the name is kept. The declared type, size and attributes are dropped, whereas
            // ADO exposes them as the field's Type, DefinedSize and Attributes.
            names.Add(name);
        }

        public Field this[string name]
        {
            get
            {
                int index = names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    // An unknown name throws IndexOutOfRangeException here. ADO reports it as a
                    // COM error, which interop raises as a COMException.
                    throw new IndexOutOfRangeException("Item cannot be found in the collection: " + name);
                }
                return new Field(recordset, index);
            }
        }
    }

    public class Field
    {
        private readonly Recordset recordset;
        private readonly int index;

        internal Field(Recordset recordset, int index)
        {
            this.recordset = recordset;
            this.index = index;
        }

        // The field's value in the current row.
        public object Value
        {
            get { return recordset.CurrentRow[index]; }
            set { recordset.CurrentRow[index] = value; }
        }
    }
}
