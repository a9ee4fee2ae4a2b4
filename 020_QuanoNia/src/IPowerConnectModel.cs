namespace QuanoNia
{
    /// <summary>
    /// PowerConnect model interface
    /// </summary>
    public interface IPowerConnectModel : IGalreTiaModel
    {
    }
}
