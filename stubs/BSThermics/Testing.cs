// Stand-in for the self-test of the BSThermics thermal-analysis library (not in the repo and not
// served): solves a case with a known answer and compares.
using System;
using BSBasicTools.Materials.Calculation;
using BSThermics.FEM2D;
using BSThermics.FEM2D.Components.Boundary;
using BSThermics.FEM2D.Components.Exchange;
using BSThermics.FEM2D.Core;
using Declarations2.Math.Functions;

namespace BSThermics.Testing
{
    public static class FEM_Tester
    {
        /// <summary>
        /// A 0.1 m square of a very good conductor (ρc = 1e6 J/m³K) heated by convection only
        /// (h = 25 W/m²K) from a 1000 K gas stays uniform and follows
        /// T = Tg + (T0 - Tg) exp(-h P t / (ρ c A)). True when 600 s end within 1 % of it.
        /// </summary>
        public static bool PerformTest()
        {
            try
            {
                var steel = new Material { c = new ConstantFunction(1000), k = new ConstantFunction(1000), Density = 1000, Emissivity = 1 };
                var th = new Thermics
                {
                    X = new[] { 0, 0.1, 0.1, 0 },
                    Y = new[] { 0, 0, 0.1, 0.1 },
                    BoundaryCondition = new BoundaryCondition { Temperature = new ConstantFunction(1000, 0, 600), ConvectionCoefficient = 25, ExternalEmissivity = 0 },
                    InitialTemperature = 293
                };
                th.Elements.Add(new[] { 0, 1, 2 });
                th.Elements.Add(new[] { 0, 2, 3 });
                th.Materials.Add(steel);
                th.Materials.Add(steel);
                for (int i = 0; i < 4; i++)
                    th.ExposedEdges.Add(new ExposedEdge { NodeA = i, NodeB = (i + 1) % 4, Length = 0.1, Emissivity = 0 });
                th.CalculationSettings.TimeStep = 5;
                th.CalculationSettings.Duration = 600;
                var solver = new ThermicSolver2D { Thermics = th, Settings = th.CalculationSettings };
                solver.SolveUnsteadyNonLinear();
                double expected = 1000 + (293 - 1000) * System.Math.Exp(-25 * 0.4 * 600 / (1e6 * 0.01));
                foreach (double t in th.States[th.States.Count - 1].Temperatures)
                    if (System.Math.Abs(t - expected) > 0.01 * (expected - 293)) return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
