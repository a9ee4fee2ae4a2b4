namespace Frm_SeismicCIRSOC.Units
{
    /// <summary>
    /// Empty class; it has no members.
    /// </summary>
    public class Frm_SeismicCIRSOC
    {
    }
}
