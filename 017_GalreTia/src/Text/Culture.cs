namespace GalreTia.Text
{
    /// <summary>
    /// The culture that text is parsed and formatted in.
    /// </summary>
    public enum Culture
    {
        Invariant,
        Current
    }
}
