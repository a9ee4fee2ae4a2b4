using System;
using GalreTia.Validation;

namespace GalreTia.Convert
{
    /// <summary>
    /// Adapts a pair of delegates to the converter interface. One builds a new output from an
    /// input; the other writes an input into an existing output.
    /// </summary>
    public class DelegateConverter<TIn, TOut> : IConverter<TIn, TOut>
    {
        private readonly Action<TIn, TOut> _updateAction;

        private readonly Func<TIn, TOut> _convertFunc;

        public DelegateConverter(Func<TIn, TOut> convertFunc, Action<TIn, TOut> updateAction)
        {
            // Both delegates pass through the null guard here, and Convert and Update then call
            // the stored fields directly.
            _convertFunc = Guard.ArgumentNotNull( convertFunc, nameof(convertFunc) );
            _updateAction = Guard.ArgumentNotNull( updateAction, nameof(updateAction) );
        }

        public TOut Convert(TIn obj)
        {
            return _convertFunc( obj );
        }

        public void Update( TIn obj, TOut existing)
        {
            _updateAction( obj, existing );
        }
    }
}
