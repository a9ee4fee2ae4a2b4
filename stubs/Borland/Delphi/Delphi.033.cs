// Stand-in for Borland.Delphi (see Delphi.cs): the System unit's routines that 033's generated code calls.
using System;

namespace Borland.Delphi.Units
{
	public sealed partial class System
	{
		/// <summary>The exception being handled, under the name the code also writes for __n27183e02080b4dd4d85181a9.</summary>
		public static object ExceptObject
		{
			get => __n27183e02080b4dd4d85181a9;
			set => __n27183e02080b4dd4d85181a9 = value;
		}

		public static double Sqrt(double X) => global::System.Math.Sqrt(X);
		public static double Cos(double X) => global::System.Math.Cos(X);
		public static double Sin(double X) => global::System.Math.Sin(X);

		/// <summary>The class reference (metaclass) of an object.</summary>
		public static __na21253d601aa31a4612b438b GetMetaFromObject(object Obj) => __na21253d601aa31a4612b438b.Of(Obj?.GetType());
		public static __na21253d601aa31a4612b438b TObject_ClassInstance(object Obj) => GetMetaFromObject(Obj);
	}
}
