namespace CustomFunctionVM
{
	public partial class TCustomFunctionVM
	{
		/// <summary>The class-method form of GiveStringX/GiveStringY that the frame calls (its class reference first).</summary>
		public static string GiveStringX(CustomFunctionVMMetaClass Self, int category) => GiveStringX(category);
		public static string GiveStringY(CustomFunctionVMMetaClass Self, int category) => GiveStringY(category);
	}
}
