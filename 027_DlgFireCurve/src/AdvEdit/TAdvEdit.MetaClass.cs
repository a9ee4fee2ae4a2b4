/*
 * Gives TAdvEdit one shared class-reference object, built for its type, whose parent link comes
 * from TCustomEdit's nested type.
 */
namespace AdvEdit
{
	public partial class TAdvEdit
	{
		/// <summary>TAdvEdit's class reference (the unit registers it).</summary>
		public class MetaClass : Borland.Delphi.TClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			/// <summary>
			/// The base constructor gets only TAdvEdit's type, so the parent reference is set
			/// afterwards.
			/// </summary>
			public MetaClass() : base(typeof(TAdvEdit)) { FClassParent = Borland.Vcl.TCustomEdit.__n06901dfa213556ccbfac644c.__nb235c1e93c71e7796b98d39c; }
		}
	}
}
