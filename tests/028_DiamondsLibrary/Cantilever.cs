using DiamondsLibrary;
using DiamondsLibrary.FEM.Elements;
using DiamondsLibrary.FEM.Elements.Info;
using DiamondsLibrary.Loads;
using DiamondsLibrary.Loads.LoadCases;
using DiamondsLibrary.Materials;
using DiamondsLibrary.Sections;

namespace Tests.DiamondsLibraryTests
{
    /// <summary>
    /// A steel cantilever along global X, fixed at node 1, with an end load down and along the bar, and its hand
    /// values: tip deflection PL^3/3EIu (the load bends it about its strong axis), frequencies
    /// (1.875^2/2pi) sqrt(EI/mL^4), the first about the weak axis, and, with the same load pressing
    /// along the bar, Euler load pi^2 EIv/4L^2.
    /// </summary>
    public static class Cantilever
    {
        public const double L = 4, P = 10, E = 210000, Iu = 8e7, Iv = 4e7, A = 5000, Rho = 7.85;
        public static double EIu { get { return E * 1000 * Iu * 1e-12; } }
        public static double EIv { get { return E * 1000 * Iv * 1e-12; } }
        public static double TipDeflection { get { return P * L * L * L / (3 * EIu); } }
        public static double Frequency(double ei) { return 1.875 * 1.875 / (2 * System.Math.PI) * System.Math.Sqrt(ei / (Rho * A * 1e-6 * L * L * L * L)); }
        public static double FirstFrequency { get { return Frequency(EIv); } }

        public static Structure Build(int elements = 8)
        {
            Structure s = new Structure();
            Material steel = new Material("S235", E, 81000, Rho, 1.2e-5);
            SectionBar sec = new SectionBar { Name = "Bar", A = A, Iu = Iu, Iv = Iv, It = 2 * Iu, Width = 100, Height = 200 };
            for (int i = 0; i <= elements; i++)
                s.Mesh.Nodes.Add(new Node(i + 1, L * i / elements, 0, 0));
            s.Mesh.Nodes[0].Support = new Support(s.Mesh.Nodes[0], true, true, true, true, true, true);
            for (int i = 0; i < elements; i++)
                s.Mesh.Lines.Add(new Line(i + 1, s.Mesh.Nodes[i], s.Mesh.Nodes[i + 1]) { Material = steel, Section = sec });
            LoadCase lc = new LoadCase("End load");
            SubLoadCase slc = new SubLoadCase("End load");
            slc.InsertNodeLoad(elements, new NodeLoad(Px: -P, Py: -P));
            lc.SubLoadCases.Add(slc);
            s.LoadCases.Add(lc);
            return s;
        }
    }
}
