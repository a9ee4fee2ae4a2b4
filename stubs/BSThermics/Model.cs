// Stand-in for the model classes of the BSThermics / BSBasicTools thermal-analysis library (not
// in the repo and not served): materials, section regions, boundary conditions, heat exchange and
// the temperature states of a transient calculation.
using System;
using System.Collections.Generic;
using Declarations2.Math.Functions;
using GalreTia.Math.Mesh.Entities;

namespace BSBasicTools.Materials.Calculation
{
    /// <summary>Thermal material: c(T) in J/kgK and k(T) in W/mK of the temperature in K.</summary>
    public class Material
    {
        public string Name { get; set; }
        public Function c { get; set; }
        public Function k { get; set; }
        public double Density { get; set; }
        public double Emissivity { get; set; }

        /// <summary>Evaluates f inside its own X range, so a table is never extrapolated.</summary>
        public static double Evaluate(Function f, double T)
        {
            return f.Y(System.Math.Min(System.Math.Max(T, f.Xmin), f.Xmax));
        }
    }
}

namespace BSThermics.FEM2D.Components.Body
{
    /// <summary>A polygon of the section (coordinates in mm) made of one material, or a hole.</summary>
    public class SectionRegion
    {
        public SectionRegion() { Polygon = new List<Vertex>(); }
        public string Name { get; set; }
        public List<Vertex> Polygon { get; set; }
        public BSBasicTools.Materials.Calculation.Material Material { get; set; }
        public bool IsHole { get; set; }

        /// <summary>Even-odd rule on the polygon.</summary>
        public bool Contains(double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = Polygon.Count - 1; i < Polygon.Count; j = i++)
            {
                Vertex a = Polygon[i], b = Polygon[j];
                if ((a.Y > y) != (b.Y > y) && x < (b.X - a.X) * (y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }
    }
}

namespace BSThermics.FEM2D.Components.Boundary
{
    /// <summary>
    /// One fire exposure: gas temperature (K) as a function of time (s), convection coefficient
    /// (W/m²K) and emissivity of the fire. ExposedSides are edges of the first region's polygon
    /// (edge i joins vertex i and i+1); empty means the whole outer boundary.
    /// </summary>
    public class BoundaryCondition
    {
        public BoundaryCondition() { ExposedSides = new List<int>(); }
        public Function Temperature { get; set; }
        public double ConvectionCoefficient { get; set; }
        public double ExternalEmissivity { get; set; }
        public List<int> ExposedSides { get; set; }
    }
}

namespace BSThermics.FEM2D.Components.Exchange.Model
{
    /// <summary>Convection plus radiation between a surface and the fire.</summary>
    public static class HeatExchangeModel
    {
        public const double StefanBoltzmann = 5.67e-8;

        /// <summary>
        /// Heat transfer coefficient h + εσ(Tg² + Ts²)(Tg + Ts), so that the flux into the surface
        /// is h_eff (Tg - Ts).
        /// </summary>
        public static double Coefficient(double h, double emissivity, double Tgas, double Tsurface)
        {
            return h + emissivity * StefanBoltzmann * (Tgas * Tgas + Tsurface * Tsurface) * (Tgas + Tsurface);
        }
    }
}

namespace BSThermics.FEM2D.Components.Exchange
{
    /// <summary>A mesh edge exposed to the fire: its two nodes, its length in m and emissivity.</summary>
    public class ExposedEdge
    {
        public int NodeA, NodeB;
        public double Length;
        public double Emissivity;
    }
}

namespace BSThermics.FEM2D.TDM
{
    /// <summary>Node temperatures (K) at one time (s) of the transient calculation.</summary>
    public class TemperatureState
    {
        public double Time;
        public double[] Temperatures;
    }
}
