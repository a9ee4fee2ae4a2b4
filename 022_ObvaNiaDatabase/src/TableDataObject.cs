/*
 * Represents one row of double values that supports in-place element-wise maximum, minimum,
 * accumulation and scaling, plus arithmetic operators that build new rows from a clone. Rows are
 * persisted as fixed-size records of 4-byte single-precision values: AddToStream appends one
 * record, and ReadResults splits a whole stream back into rows using a prototype row's Clone, so
 * the prototype's length sets the record size. Derived classes supply Clone and the column header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ObvaNia.Database
{
    [Serializable()]
    public abstract class TableDataObject : ICloneable
    {
        #region Attributes
        protected double[] _values;
        /// <summary>
        /// Bytes per stored value, matching the size of a float.
        /// </summary>
        private const int RESULTSBYTESIZE = 4;
        #endregion

        #region Abstract Methods
        public abstract object Clone();
        public abstract String TableHeader
        {
            get;
        }

        #endregion

        #region Properties
        public double this[int index]
        {
            get
            {
                return _values[index];
            }
            set
            {
                _values[index] = value;
            }
        }

        public int Size
        {
            get { return _values.Length; }
        }

        public String TableValues
        {
            // Joins values with tabs and no trailing tab, e.g. {1, 2.5} gives "1\t2.5"; numbers
            // are formatted by the current culture.
            get
            {
                String ret = "";
                for (int i = 0; i < _values.Length; i++)
                {
                    ret += _values[i];
                    if (i < _values.Length - 1)
                        ret += "\t";

                }
                return ret;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Raises each cell to tdo's value where tdo is larger and flags those indices; equal
        /// values are neither changed nor flagged. It loops over this row's length, so tdo must be
        /// at least as long.
        /// </summary>
        public bool[] SetMax(TableDataObject tdo)
        {
            bool[] vtr = new bool[_values.Length];
            for (int i = 0; i < _values.Length; i++)
            {
                if (tdo[i] > _values[i])
                {
                    vtr[i] = true;
                    _values[i] = tdo[i];
                }
            }
            return vtr;
        }
        public bool[] SetMin(TableDataObject tdo)
        {
            bool[] vtr = new bool[_values.Length];
            for (int i = 0; i < _values.Length; i++)
            {
                if (tdo[i] < _values[i])
                {
                    vtr[i] = true;
                    _values[i] = tdo[i];
                }
            }
            return vtr;
        }

        public void Add(TableDataObject tdo, double factor = 1)
        {
            // Factor 1 takes a plain sum, factor 0 leaves the row unchanged, and any other factor
            // adds factor times tdo's values.
            if (factor == 1.0)
            {
                for (int i = 0; i < _values.Length; i++)
                {
                    _values[i] = _values[i] + tdo[i];
                }
            }
            else if (factor != 0)
            {
                for (int i = 0; i < _values.Length; i++)
                {
                    _values[i] = _values[i] + (factor * tdo[i]);
                }
            }
        }

        public void Scale(double factor = 1)
        {
            if (factor != 1)
            {
                for (int i = 0; i < _values.Length; i++)
                {
                    _values[i] = factor * _values[i];
                }
            }
        }

        public void Reset()
        {
            for (int i = 0; i < _values.Length; i++)
            {
                _values[i] = 0;
            }
        }

        public int SizeInStream
        {
            get { return _values.Length * RESULTSBYTESIZE; }
        }

        public void AddToStream(Stream s)
        {
            for (int i = 0; i < _values.Length; i++)
            {
                // Narrowing to float means that values read back keep only single precision.
                float ff = (float)_values[i];
                s.Write(BitConverter.GetBytes(ff), 0, RESULTSBYTESIZE);
            }
        }
        public List<TableDataObject> ReadResults(Stream s)
        {
            // Rewinds to the start and reads the whole stream, regardless of the caller's
            // position.
            s.Position = 0;
            // The record count uses integer division, e.g. a 3-value row has SizeInStream 12, so a
            // 40-byte stream yields 3 rows and the last 4 bytes are ignored.
            int noOfCalcs = (int)(s.Length / SizeInStream);
            List<TableDataObject> vtr = new List<TableDataObject>();
            for (int i = 0; i < noOfCalcs; i++)
            {
                // Each new row starts as a clone of this prototype, and its values are then
                // overwritten from the stream.
                TableDataObject tdo = (TableDataObject)this.Clone();
                for (int j = 0; j < tdo._values.Length; j++)
                {
                    byte[] b = new byte[RESULTSBYTESIZE];
                    s.Read(b, 0, RESULTSBYTESIZE);
                    tdo[j] = BitConverter.ToSingle(b, 0);
                }
                vtr.Add(tdo);
            }
            return vtr;
        }

        public TableDataObject[] ReadResultsAsArray(Stream s)
        {
            return this.ReadResults(s).ToArray();
        }

        public static void Abs(TableDataObject tdo)
        {
            for (int i = 0; i < tdo._values.Length; i++)
                tdo._values[i] = Math.Abs(tdo._values[i]);
        }
        #endregion

        #region Operators
        public static TableDataObject operator +(TableDataObject tdo1, TableDataObject tdo2)
        {
            // The result's length follows tdo1's, so tdo2 must have at least that many values.
            TableDataObject nTdo = (TableDataObject)tdo1.Clone();
            for (int i = 0; i < tdo1._values.Length; i++)
            {
                nTdo._values[i] = tdo1[i] + tdo2[i];
            }
            return nTdo;
        }

        public static TableDataObject operator -(TableDataObject tdo1, TableDataObject tdo2)
        {
            TableDataObject nTdo = (TableDataObject)tdo1.Clone();
            for (int i = 0; i < tdo1._values.Length; i++)
            {
                nTdo._values[i] = tdo1[i] - tdo2[i];
            }

            return nTdo;
        }

        public static TableDataObject operator *(float f, TableDataObject tdo)
        {
            TableDataObject nTdo = (TableDataObject)tdo.Clone();
            for (int i = 0; i < tdo._values.Length; i++)
            {
                nTdo._values[i] *= f;
            }
            return nTdo;
        }
        #endregion
    }
}
