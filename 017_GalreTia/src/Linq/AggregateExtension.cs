/*
 * Folds a sequence starting from the default of T, so an empty sequence yields that default
 * instead of throwing; summing no ints gives 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.Linq
{
    public static class AggregateExtension
    {
        public static T AggregateOrDefault<T>(this IEnumerable<T> source, Func<T, T, T> func)
        {        
            return source.Aggregate( default(T),func ); 
        }
    }
}
