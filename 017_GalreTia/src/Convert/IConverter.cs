namespace GalreTia.Convert
{
    /// <summary>
    /// Any converter; the ConvertingService picks one by its IConverter&lt;TIn, TOut&gt; type.
    /// </summary>
    public interface IConverter
    {
    }

    public interface IConverter<TIn, TOut> : IConverter
    {
        TOut Convert(TIn obj);

        void Update(TIn obj, TOut existing);
    }

    public interface IConvertingService
    {
        IConverter<TIn, TOut> GetConverter<TIn, TOut>();

        TOut Convert<TIn, TOut>(TIn obj);

        void Update<TIn, TOut>(TIn obj, TOut existing);
    }
}
