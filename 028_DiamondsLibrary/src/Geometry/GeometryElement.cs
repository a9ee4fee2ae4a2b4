using System;
using System.Collections.Generic;
using DiamondsLibrary.FEM.Elements;

namespace DiamondsLibrary.Geometry
{
    /// <summary>
    /// The finite elements a geometry element was meshed into.
    /// </summary>
    [Serializable]
    public class MeshInfo : ICloneable
    {
        public List<FiniteElement> Elements = new List<FiniteElement>();

        /// <summary>
        /// Removes the elements listed more than once, keeping the first.
        /// </summary>
        public void Purify()
        {
            List<FiniteElement> kept = new List<FiniteElement>();
            foreach (FiniteElement fe in Elements)
                if (!kept.Contains(fe)) kept.Add(fe);
            Elements = kept;
        }

        public object Clone()
        {
            MeshInfo mi = new MeshInfo();
            mi.Elements.AddRange(Elements);
            return mi;
        }
    }

    /// <summary>
    /// An element of the geometry model (point, bar or plate) that the mesh refers to.
    /// </summary>
    [Serializable]
    public abstract class GeometryElement : ICloneable
    {
        public int ID;
        public string Name;
        public MeshInfo MeshInfo = new MeshInfo();

        public virtual object Clone()
        {
            GeometryElement ge = (GeometryElement)MemberwiseClone();
            ge.MeshInfo = (MeshInfo)MeshInfo.Clone();
            return ge;
        }
    }

    [Serializable]
    public class Point : GeometryElement { }

    [Serializable]
    public class Bar : GeometryElement { }

    [Serializable]
    public class Plate : GeometryElement { }

    /// <summary>
    /// Support condition given on the geometry, for one direction: blocks and spring curve.
    /// </summary>
    [Serializable]
    public class GeometrySupportCondition : ICloneable
    {
        public bool PositiveFixed;
        public bool NegativeFixed;
        public Declarations2.Math.Functions.MultiLinear MLFunction;

        public object Clone()
        {
            GeometrySupportCondition gsc = (GeometrySupportCondition)MemberwiseClone();
            if (MLFunction != null) gsc.MLFunction = (Declarations2.Math.Functions.MultiLinear)MLFunction.Clone();
            return gsc;
        }
    }

    [Serializable]
    public class GeometryModel : ICloneable
    {
        public List<Point> Points = new List<Point>();
        public List<Bar> Bars = new List<Bar>();
        public List<Plate> Plates = new List<Plate>();

        public object Clone()
        {
            GeometryModel gm = new GeometryModel();
            foreach (Point p in Points) gm.Points.Add((Point)p.Clone());
            foreach (Bar b in Bars) gm.Bars.Add((Bar)b.Clone());
            foreach (Plate p in Plates) gm.Plates.Add((Plate)p.Clone());
            return gm;
        }
    }
}
