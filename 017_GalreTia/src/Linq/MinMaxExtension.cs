/*
 * Min and max helpers over sequences that do not fail on empty input. The seeded variants put the
 * seed in front of the items so it takes part in the comparison. The OrDefault variants return the
 * fallback only when the sequence is empty. Both kinds accept an optional selector that maps items
 * before they are compared. The seeded path runs through a private lazy Prepend that yields the
 * seed first and then each selected item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Validation;

namespace GalreTia.Linq
{
    public static class MinMaxExtension
    {
        public static T Min<T>(this IEnumerable<T> source, T seed)
        { 
            // The seed acts as an upper bound: new[] {5, 7}.Min(3) gives 3, and an empty source
            // also gives 3.
            return source.Prepend(seed).Min(); 
        }

        public static T Min<TSource, T>(this IEnumerable<TSource> source, Func<TSource, T> selector, T seed)
        { 
            return source.Prepend(selector, seed).Min(); 
        }

        public static T MinOrDefault<T>(this IEnumerable<T> source, T @default)
        {
            Guard.ArgumentNotNull( source, nameof(source) );
            // Any runs before Min, so a lazy source is enumerated twice.
            return source.Any() ? source.Min() : @default;
        }       

        public static T MinOrDefault<TSource, T>(this IEnumerable<TSource> source, Func<TSource, T> selector, T @default)
        {
            Guard.ArgumentNotNull( source, nameof(source) );
            Guard.ArgumentNotNull( selector, nameof(selector) );
            // When the source is empty, @default comes back without the selector ever being
            // called.
            return source.Any() ? source.Min( selector ) : @default;
        }

        public static T Max<T>(this IEnumerable<T> source, T seed)
        { 
            // The seed acts as a floor: new[] {-2, -5}.Max(0) gives 0.
            return source.Prepend( seed ).Max(); 
        }

        public static T Max<TSource, T>(this IEnumerable<TSource> source, Func<TSource, T> selector, T seed)
        { 
            return source.Prepend( selector, seed ).Max(); 
        }

        public static T MaxOrDefault<T>(this IEnumerable<T> source, T @default)
        {
            Guard.ArgumentNotNull( source, nameof(source) );
            return source.Any() ? source.Max() : @default;
        }

        public static T MaxOrDefault<TSource, T>(this IEnumerable<TSource> source, Func<TSource, T> selector, T @default)
        {
            Guard.ArgumentNotNull( source, nameof(source) );
            Guard.ArgumentNotNull( selector, nameof(selector) );
            // As with MaxOrDefault above, a lazy source is read once by Any and again by Max.
            return source.Any() ? source.Max( selector ) : @default;
        }

        private static IEnumerable<T> Prepend<T>(this IEnumerable<T> source, T value)
        { 
            // An identity selector lets the plain seeded overloads share the selecting iterator.
            return source.Prepend( x => x, value ); 
        }

        private static IEnumerable<T> Prepend<TSource, T>(

            this IEnumerable<TSource> source,
            Func<TSource, T> selector,
            T value)
        {            
            // These checks sit inside an iterator, so they run when enumeration starts rather than
            // at the call; Min and Max start it at once.
            Guard.ArgumentNotNull( source, nameof(source) );
            Guard.ArgumentNotNull( selector, nameof(selector) );
            yield return value;

            foreach(var item in source)
            {
                yield return selector( item );
            }
        }
    }
}
