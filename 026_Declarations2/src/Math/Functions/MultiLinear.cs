/*
 * Piecewise-linear function through a list of (x, y) nodes kept ordered by x. AddDataPoint
 * maintains that order, and the list constructors, Clone and operator* all build nodes through it,
 * while operator+ inserts at merge positions directly. Y and dYdx select a segment with
 * GetPointsForInterpolation and extend the first or last segment beyond the nodes; X inverts
 * through GetPointsForInterpolationInv. The plasticity searches scan neighbouring nodes for the
 * first segment whose slope drops to a limit. Evaluation needs at least two nodes.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace Declarations2.Math.Functions
{
    [Serializable]
    public class MultiLinear : Function, ICloneable
    {
        private int _Index;
        private string _Name;
        private List<Vector2> _dp;

        # region  members of Function
        public override int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }

        public override string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Bounds are the first and last node x, or 0.0 for an empty list; Y itself still
        /// extrapolates past them.
        /// </summary>
        public override double Xmin
        {
            get
            {
                if (Nodes.Count > 0)
                    return Nodes[0].X;
                else
                    return 0.0;
            }
        }

        public override double Xmax
        {
            get
            {
                if (Nodes.Count > 0)
                    return Nodes[Nodes.Count - 1].X;
                else
                    return 0.0;
            }
        }

        public List<Vector2> Nodes
        {
            get { return _dp; }
        }
        # endregion
        # region  general members
        # region  construcor
        public MultiLinear()
        {
            _dp = new List<Vector2>();
        }
        # endregion
        # region  constructor for Extension of Partitioning
        public MultiLinear(params Vector2[] datapoints) 
        {
            _dp = new List<Vector2>();

            for (int i = 0; i < datapoints.Length; i++)
            {
                AddDataPoint(datapoints[i]);
            }
        }
        # endregion
        # region  constructor for Function Zero
        public MultiLinear(List<Vector2> datapoints)
        {
            _dp = new List<Vector2>();

            for (int i = 0; i < datapoints.Count; i++)
            {
                AddDataPoint(datapoints[i]);
            }

        }
        # endregion

        public override object Clone()
        {
            MultiLinear ky = new MultiLinear();
            for (int i = 0; i < _dp.Count; i++)
            {
                ky.AddDataPoint(this._dp[i].X, this._dp[i].Y);
            };
            return ky;
        }

        /// <summary>
        /// AddDataPoint will add a new data point and return
        /// the index. The data point will be added in the right sorting
        /// for the interpolation done later on.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>Will return the index in the datapoint-collection of
        /// the just added point.</returns>
        public int AddDataPoint(double x, double y)
        {
            // Linear scan for the first node with a larger x; the new point goes just before it,
            // so equal x values land after existing ones. Example: nodes at 0, 2, 4 and new x = 2
            // stop at the node at 4 (index 3, then 2), so the point is inserted at 2. Without a
            // larger x it is appended.
            int index = 0;
            Boolean found = false;
            while (!found && index < _dp.Count)
            {
                found = (_dp[index].X > x);
                index++;
            };
            if (found)
                index--;
            this._dp.Insert(index, new Vector2(x, y));
            return index;
        }

        public int AddDataPoint(Vector2 xy)
        {
            return this.AddDataPoint(xy.X, xy.Y);
        }

        public int DataPointCount
        {
            get { return this._dp.Count; }
        }

        public void RemoveDataPointAt(int index)
        {
            this._dp.RemoveAt(index);
        }

        public Vector2 GetDataPoint(int index)
        {
            return new Vector2(_dp[index].X, _dp[index].Y);
        }

        public void Clear()
        {
            _dp.Clear();
        }

        /// <summary>
        /// Chooses the segment for x from the first node with x strictly greater. If that is node
        /// 0, x lies left of all nodes and the first segment is used; if there is none, x is at or
        /// past the last node and the last segment is used. Example: nodes at 0, 2, 4 and x = 3
        /// give index 2, so the segment runs from node 1 to node 2.
        /// </summary>
        private void GetPointsForInterpolation(double x, ref Vector2 p1, ref Vector2 p2)
        {
            int index = -1;    // signed int!
            bool found = false;
            int i = 0;
            while (!found && i < _dp.Count)
            {
                found = (_dp[i].X > x);
                i++;
            };
            if (found)
            {
                index = i - 1;
            }
            if (index == 0)
            {
                p1 = this._dp[0];
                p2 = this._dp[1];
            }
            else if (index == -1)
            {
                p1 = this._dp[this._dp.Count - 2];
                p2 = this._dp[this._dp.Count - 1];
            }
            else
            {
                p1 = this._dp[index - 1];
                p2 = this._dp[index];
            }
        }

        /// <summary>
        /// Line through the chosen segment, so values outside the node range are extrapolated.
        /// Example: nodes (0,0), (2,2), (4,0) and x = 3 give slope −1 and y = 1.
        /// </summary>
        public override double Y(double x)
        {
            Vector2 p1 = new Vector2(0.0,0.0), p2 = new Vector2(0.0,0.0);
            GetPointsForInterpolation(x, ref p1, ref p2);
            return (p2.Y - p1.Y) / (p2.X - p1.X) * (x - p1.X) + p1.Y;
        }

        /// <summary>
        /// Finds the index of the nearest point to the left side of the y,that is
        /// p1=m_dp[index] and p2=m_dp[index+1] and (p1[1]&lt;=y&lt;=p2[1]) or (m_dp[index+1][1]&lt;=y&lt;=_dp[index])
        /// </summary>
        /// <param name="y">The y-value from which the left index should be found</param>
        private void GetPointsForInterpolationInv(double y, ref Vector2 p1, ref Vector2 p2)
        {
            bool found = false;
            p1 = this._dp[0];
            p2 = this._dp[1];
            // The first segment accepts every y on its leftward-extended side: any y up to its
            // right end when rising, or down to it when falling.
            if ((p1[1] < p2[1] && y <= p2[1]) || (p1[1] > p2[1] && y >= p2[1]) || p1[1] == p2[1] && y == p1[1])
            {
                found = true;
            }
            int index = 1;
            // Interior segments starting at index 1 and ending at node Count − 2 are checked
            // inclusively against their y span; the last segment is handled next.
            while (!found && index < this._dp.Count - 2)
            {               
                p1 = this._dp[index];
                p2 = this._dp[index + 1];
                found = (y >= System.Math.Min(p1[1], p2[1]) && y <= System.Math.Max(p1[1], p2[1]));
                index++;
            }

            if (!found)
            {
                p1 = this._dp[this._dp.Count - 2];
                p2 = this._dp[this._dp.Count - 1];
                // The last segment accepts y beyond its left end in the direction it rises or
                // falls; if every check fails, ArgumentOutOfRangeException is thrown.
                if ((p2[1] > p1[1] && y > p1[1]) || (p2[1] < p1[1] && y <= p1[1]) || p1[1] == p2[1] && y == p1[1])
                {
                    found = true;                    
                }                
            }

            if (!found)
            {
                throw new ArgumentOutOfRangeException("Y-value was not found in function");
            }
        }

        /// <summary>
        /// The locals xmin and xmax hold y bounds, not x. They start from the node y extremes, and
        /// a rising or falling end segment opens the matching side to double.MinValue or
        /// double.MaxValue. Y outside this open interval gives NaN; inside it, the matching segment
        /// is inverted, and a flat segment returns the mean of its two x. Example: nodes (0,0),
        /// (1,2), (2,1) give the interval (MinValue, 2), and Y = 1.5 gives x = 0.75.
        /// </summary>
        public override double X(double Y)
        {
            double result = double.NaN;
            double xmin = double.MaxValue;
            double xmax = double.MinValue;
            Vector2 p1 = this._dp[0];
            Vector2 p2 = this._dp[1];
            if (p1[1] < p2[1])
            {
                xmin = double.MinValue;
            }
            else if (p1[1] > p2[1])
            {
                xmax = double.MaxValue;
            }
            for (int i = 0; i < this._dp.Count; i++)
            {
                p1 = this._dp[i];
                xmin = System.Math.Min(xmin, p1[1]);
                xmax = System.Math.Max(xmax, p1[1]);
            }
            p1 = this._dp[this._dp.Count - 2];
            p2 = this._dp[this._dp.Count - 1];
            if (p2[1] > p1[1])
            {
                xmax = double.MaxValue;
            }
            else if(p2[1] < p1[1])
            {
                xmin = double.MinValue;
            }
            if(Y < xmax && Y > xmin)
            {
                GetPointsForInterpolationInv(Y, ref p1, ref p2);
                if (p1[1] != p2[1])
                    result = (p2[0] - p1[0]) / (p2[1] - p1[1]) * (Y - p1[1]) + p1[0];
                else
                    result = (p1[0] + p2[0])*0.5;
            }
            return result;
        }

        /// <summary>
        /// Slope of the segment Y uses, so the derivative is piecewise constant and takes the
        /// right-hand segment at a node: with nodes at 0, 2, 4, x = 2 uses the segment from 2 to 4.
        /// </summary>
        public override double dYdx(double x)
        {
            Vector2 p1 = new Vector2(0.0,0.0), p2 = new Vector2(0.0,0.0);
            this.GetPointsForInterpolation(x, ref p1, ref p2);
            return (p2.Y - p1.Y) / (p2.X - p1.X);
        }

        /// <summary>
        /// Returns a copy of the first node with x strictly greater than 0, or false with a null
        /// result if there is none.
        /// </summary>
        public bool FindFirstPositive(out Vector2 result )
        {
            int i = 0;
            bool found = false;
            result = null;
            while (!(found) && i < _dp.Count)
            {
                result = this.GetDataPoint(i);
                found = (result.X > 0.0);
                i++;
            }
            if (!found)
                result = null;
            return found;
        }

        /// <summary>
        /// Finds the first node with x ≥ 0 and returns a copy of the node just before it. If node 0
        /// already has x ≥ 0, i jumps to the end and false is returned; false also results when no
        /// node has x ≥ 0.
        /// </summary>
        public Boolean FindFirstNegative(out Vector2 result)
        {
            int i = 0;
            Boolean found = false;
            result = null;
            while (!(found) && i < _dp.Count)
            {
                result = (this.GetDataPoint(i));
                found = (result.X >= 0.0);
                if (found)
                {
                    if (i > 0)
                    {
                        result = this.GetDataPoint(i - 1);
                    }
                    else
                    {
                        found = false;
                        i = this._dp.Count;
                        result = null;
                    }
                }
                i++;
            }
            return found;
        }

        /// <summary>
        /// Finds the first positive X-value of a Y = X function and returns
        /// its index (pos) as well as its X-Value (result).
        /// Used for finding first plastic impuls element in initial momentum diagram.
        /// </summary>
        /// <param name="limit"></param>
        public Boolean FindPlasticityPositive(out int pos, out Vector2 result, Double limit)
        {
            // Walks neighbouring node pairs that both lie at x > 0 and stops at the first whose
            // slope is at most limit (plus 1e-12), returning the left node's index and a copy of
            // that node. Example: nodes (1,1), (2,3), (3,3.5) with limit 1 skip slope 2 and stop
            // at slope 0.5, giving pos 1 and (2,3).
            int i = 0;
            Boolean found = false;
            Vector2 second = null;
            Boolean onright = false;
            Boolean toleft = false;
            result = null;
            pos = -1;
            while (!(found) && i < _dp.Count-1)
            {
                result = this.GetDataPoint(i);
                second = this.GetDataPoint(i + 1);
                onright = (result.X > 0.0 && second.X > 0.0);
                if (onright)
                {
                    // Pairs whose x differ by no more than 1e-9 count as vertical: a drop in y
                    // gives double.MinValue, which passes the test, otherwise double.MaxValue,
                    // which fails for any limit below it.
                    double slope = Double.MaxValue;
                    if (second.X > result.X + 1e-9)
                        slope = (second.Y - result.Y) / (second.X - result.X);
                    else if (second.Y < result.Y)                        
                        slope = double.MinValue;
                    toleft = (slope <= limit + 1e-12);
                    if (toleft)
                    {
                        found = true;
                        pos = i;
                    }
                }
                i++;
            }
            if (!found)
                result = null;
            return found;
        }

        /// <summary>
        /// Finds the first negative X-value of a Y = -X function and returns
        /// its index (pos) as well as its X-Value (result).
        /// Used for finding first plastic impuls element in initial momentum diagram.
        /// </summary>
        /// <param name="limit"></param>
        public Boolean FindPlasticityNegative(out int pos, out Vector2 result, Double limit)
        {
            // Finds the last node left of 0 as FindFirstNegative does, then walks leftwards,
            // testing the segment from node i − 1 to node i with the same slope rule. It reports
            // node i of the first passing segment. The walk stops at i = 1, so node 0 is never
            // reported, and with no node at x ≥ 0 the result is false.
            int i = 0;
            Boolean found = false;
            result = null;
            int firstnegative = -1;
            while (!(found) && i < _dp.Count)
            {
                result = (this.GetDataPoint(i));
                found = (result.X >= 0.0);
                if (found)
                {
                    if (i > 0)
                    {
                        firstnegative = i - 1;
                    }
                    else
                    {
                        found = false;
                        i = this._dp.Count;
                        result = null;
                    }
                }
                i++;
            }
            Boolean toleft = false;
            pos = -1;
            if (firstnegative >= 0)
            {
                found = false;
                i = firstnegative;
                while (!(found) && i > 0)
                {
                    result = this.GetDataPoint(i);
                    Vector2 second = this.GetDataPoint(i - 1);
                    Double slope = double.MaxValue;
                    if (result.X > second.X + 1e-9)
                        slope = (result.Y - second.Y) / (result.X - second.X);
                    else if (result.Y < second.Y)
                        slope = double.MinValue;
                    toleft = (slope <= limit + 1e-12);
                    if (toleft)
                    {
                        found = true;
                        pos = i;
                    }
                    i--;
                }
            }
            return found;
        }



        #region Operators

        /// <summary>
        /// Adds two functions on the union of their node x positions, treating x within 0.0001 as
        /// equal. A copy of ml1 receives each ml2 node lying left of the current ml1 node, with
        /// ml1's value there, and ml2 nodes past ml1's end are appended; ml2's value is then added
        /// at every node. Example: ml1 (0,0), (2,2) and ml2 (1,1), (3,1) give x 0, 1, 2, 3 with y
        /// 1, 2, 3, 4.
        /// </summary>
        public static MultiLinear operator+(MultiLinear ml1, MultiLinear ml2)
        {
            MultiLinear result = (MultiLinear) ml1.Clone();

            int index1 = 0;
            int index2 = 0;
            // Points already inserted shift ml1's nodes to the right in result.
            int inserted = 0;
            while (index1 < ml1._dp.Count && index2 < ml2._dp.Count)
            {
                if (ml2._dp[index2].X < ml1._dp[index1].X - 0.0001)
                {
                    result._dp.Insert(index1 + inserted, new Vector2(ml2._dp[index2].X, ml1.Y(ml2._dp[index2].X)));
                    inserted++;
                    index2++;
                }
                else if (ml2._dp[index2].X > ml1._dp[index1].X + 0.0001)
                {
                    index1++;
                }
                else
                {
                    // An ml2 node matching an ml1 node within tolerance adds no node; its value
                    // still enters through ml2.Y in the final loop.
                    index2++;
                }
            }
            while (index2 < ml2._dp.Count)
            {
                result._dp.Add(new Vector2(ml2._dp[index2].X, ml1.Y(ml2._dp[index2].X)));
                index2++;
            }

            int limit = result._dp.Count;
            for (int i = 0; i < limit; i++)
            {
                result._dp[i].Y += ml2.Y(result._dp[i].X);
            }
            return result;
        }

        /// <summary>
        /// Scales every y by a into a new function; x positions stay the same and ml is not
        /// modified.
        /// </summary>
        public static MultiLinear operator*(MultiLinear ml, double a)
        {
            MultiLinear result = new MultiLinear();
            for (int i = 0; i < ml._dp.Count; i++)
            {
                result.AddDataPoint(ml._dp[i].X, a * ml._dp[i].Y);
            }
            return result;
        }
        # endregion
		
        # endregion
    }
}
