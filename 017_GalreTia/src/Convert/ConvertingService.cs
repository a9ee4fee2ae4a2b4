/*
 * Holds a list of converters and picks, for a requested input and output type pair, the first
 * registered one that implements that typed interface. Convert and Update then delegate to the
 * converter it picks.
 */
using System.Collections.Generic;
using System.Linq;
using GalreTia.Validation;

namespace GalreTia.Convert
{
    public class ConvertingService : IConvertingService
    {
        private readonly List<IConverter> _converters = new List<IConverter>();

        public ConvertingService(params IConverter[] converters)
        {
            // A null or empty argument list leaves the service with no converters, so every later
            // lookup comes up empty.
            if (converters != null && converters.Length > 0)
            {
                _converters.AddRange( converters );
            }
        }

        protected IConverter<TIn, TOut> GetConverterOrNull<TIn, TOut>()
        {
            // Registration order decides which converter wins when several match the same type
            // pair.
            return _converters.OfType<IConverter<TIn, TOut>>().FirstOrDefault();
        }

        public virtual IConverter<TIn, TOut> GetConverter<TIn, TOut>()
        {
            var converter = GetConverterOrNull<TIn, TOut>();
            // The guard checks that a match was found before the converter is handed to Convert or
            // Update.
            Guard.ValidOperation(  () => converter != null, "can't find a compatible converter" );
            return converter;
        }

        public TOut Convert<TIn, TOut>(TIn obj)
        {
            return GetConverter<TIn, TOut>().Convert(obj);
        }

        public void Update<TIn, TOut>(TIn obj, TOut existing)
        {
            GetConverter<TIn, TOut>().Update(obj, existing);
        }
    }
}
