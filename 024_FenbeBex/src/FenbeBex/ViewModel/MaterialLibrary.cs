/*
 * Declares TUsedMaterialFinder, a delegate that answers a yes/no question about a Guid.
 */
using System;
using Borland.Delphi;

namespace FenbeBex.ViewModel 
{
	[TUnitName("FenbeBex.ViewModel.MaterialLibrary")]
	public delegate bool TUsedMaterialFinder(Guid value);
}
