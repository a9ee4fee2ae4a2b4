/*
 * Holds an ordered list of rows and applies element-wise operations across two containers by
 * pairing rows at the same index. Each bulk method loops over this container's Count and reads the
 * other container at the same index, so the other must hold at least as many rows, each of
 * compatible length.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace ObvaNia.Database
{
    [Serializable()]
    public abstract class TableDataContainer : IEnumerable, ICloneable
    {
        protected List<TableDataObject> _list;
        public abstract object Clone();


        public List<TableDataObject> Elements
        {
            get { return _list; }
        }

        public TableDataObject this[int index]
        {
            get
            {
                return _list[index];
            }
            set
            {
                _list[index] = value;
            }
        }

        public TableDataObject[] ToArray
        {
            get { return _list.ToArray(); }
        }

        public TableDataContainer()
        {
            _list = new List<TableDataObject>();
        }

        public IEnumerator GetEnumerator()
        {
            return (IEnumerator)_list.GetEnumerator();
        }
        public void Add(TableDataObject tdo)
        {
            _list.Add(tdo);
        }

        public void Clear()
        {
            _list.Clear();
        }
        /// <summary>
        /// Returns one flag array per row, taken from that row's SetMax, marking which cells were
        /// raised to the other container's value.
        /// </summary>
        public bool[][] SetMax(TableDataContainer tdc)
        {
            bool[][] vtr = new bool[this.Count][];

            for (int i = 0; i < this.Count; i++)
            {
                vtr[i] = this[i].SetMax(tdc[i]);
            }
            return vtr;

        }

        public bool[][] SetMin(TableDataContainer tdc)
        {
            bool[][] vtr = new bool[this.Count][];
            for (int i = 0; i < this.Count; i++)
            {
                vtr[i] = this[i].SetMin(tdc[i]);
            }
            return vtr;
        }

        /// <summary>
        /// Adds factor times each paired row into this container's rows in place; the factor is
        /// converted to float before it reaches the row's Add.
        /// </summary>
        public void Superpose(TableDataContainer tdc, double factor = 1)
        {
            float ff = (float)factor;
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Add(tdc[i], ff);
            }
        }

        public void Scale(double factor = 1.0)
        {
            // A factor of exactly 1 skips the loop, since it would leave the values unchanged.
            if (factor != 1)
            {
                float ff = (float)factor;
                for (int i = 0; i < this.Count; i++)
                {
                    this[i].Scale(ff);
                }
            }
        }
        /// <summary>
        /// Static, and it changes the rows of tdc in place rather than returning new ones.
        /// </summary>
        public static void Abs(TableDataContainer tdc)
        {
            for (int i = 0; i < tdc.Count; i++)
                TableDataObject.Abs(tdc[i]);
        }

        public int Count
        {
            get { return _list.Count; }
        }
    }
}
