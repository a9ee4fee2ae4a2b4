// The main program's fire results (Diamonds.Units.FireResults) that the temperature-curve frame
// plots: either the range of a section's temperatures per time step, or the temperatures of a
// finite-element mesh's nodes per time step. The range uses 021's singleMinMax.
using System;
using System.Collections.Generic;
using Galretia;
using GalreTia.Math.Mesh.Entities;

namespace Diamonds
{
	/// <summary>A thermal mesh's nodes and triangles, and each node's temperature per time step.</summary>
	public partial class TFireResultsFEM
	{
		public Vertex[] Nodes = new Vertex[0];
		public Triangle[] Triangles = new Triangle[0];
		public double[][] Temperatures = new double[0][];
	}

	/// <summary>Temperatures over time (TimeStep apart, in minutes) of one calculation.</summary>
	public partial class TFireResult
	{
		public EResultType ResultType;
		public double TimeStep = 1;
		/// <summary>The last time whose results are trusted (0: all of them).</summary>
		public int LastCorrectTime;
		public readonly List<singleMinMax> States = new List<singleMinMax>();
		public TFireResultsFEM ResultsFEM = new TFireResultsFEM();

		public int NumberOfStates => States.Count;
		/// <summary>The number of time steps up to Time.</summary>
		public int GetStateIndex(double Time) => Math.Min(NumberOfStates, (int)Math.Floor(Time / TimeStep) + 1);
		/// <summary>The range at Time (Interpolate: linear between the time steps, else the step before).</summary>
		public singleMinMax GetState(float Time, bool Interpolate)
		{
			if (States.Count == 0) return new singleMinMax();
			double k = Math.Max(0, Time / TimeStep);
			int i = Math.Min(States.Count - 1, (int)Math.Floor(k));
			if (!Interpolate || i == States.Count - 1) return States[i];
			float f = (float)(k - i);
			return new singleMinMax
			{
				ValMin = States[i].ValMin + (States[i + 1].ValMin - States[i].ValMin) * f,
				ValMax = States[i].ValMax + (States[i + 1].ValMax - States[i].ValMax) * f
			};
		}
	}
}
