namespace Frm_SeismicCIRSOC.Units
{
    /// <summary>
    /// Empty class; it has no members.
    /// </summary>
    public partial class Frm_SeismicCIRSOC
    {
    }
}
