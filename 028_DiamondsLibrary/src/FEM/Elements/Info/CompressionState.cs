namespace DiamondsLibrary.FEM.Elements.Info
{
    /// <summary>
    /// State of an on/off line (tie rod, compression element): active, inactive or half active.
    /// </summary>
    public enum CompressionState : byte
    {
        On,
        Off,
        Over
    }
}
