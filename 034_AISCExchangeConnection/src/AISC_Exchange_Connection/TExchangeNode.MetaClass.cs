/*
 * Gives TExchangeNode a nested helper whose shared instance holds TExchangeNode's type handle and
 * creates new TExchangeNode objects; its static constructor builds that instance, then forces
 * TExchangeNode's static initialization.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;

namespace AISC_Exchange_Connection
{
	[Borland.Delphi.TUnitNameAttribute("AISC_Exchange_Connection")]
	public partial class TExchangeNode
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class l : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static l ak;

			public l()
			{
				// FInstanceTypeHandle is inherited from the base class; each instance points it at
				// TExchangeNode.
				FInstanceTypeHandle = typeof(TExchangeNode).TypeHandle;
			}

			static l()
			{
				ak = new TExchangeNode.l();
				// Runs after ak is assigned, so TExchangeNode's static initialization can already
				// read ak.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TExchangeNode).TypeHandle);
				return;
			}

			/// <summary>
			/// Each call returns a new TExchangeNode built with its parameterless constructor.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307()
			{
				TExchangeNode x487 = new TExchangeNode();
				return x487;
			}
		}
	}
}
