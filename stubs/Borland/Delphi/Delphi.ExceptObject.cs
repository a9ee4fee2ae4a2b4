// Stand-in for Borland.Delphi (see Delphi.cs): the System unit's exception under its plain name and TObject.ClassInstance, as 033's generated code calls them.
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

		/// <summary>The class reference (metaclass) of an object.</summary>
		public static __na21253d601aa31a4612b438b TObject_ClassInstance(object Obj) => __na21253d601aa31a4612b438b.Of(Obj?.GetType());
	}
}
