/*
 * Null-tolerant emptiness checks over sequences. OrEmpty replaces null with an empty sequence,
 * IsNullOrEmpty and HasElements treat null as empty, and IsEmpty rejects null. Every emptiness
 * test goes through one helper that prefers a collection count over enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Validation;

namespace GalreTia.Linq
{
    public static class NullOrEmptyExtension
    {
        public static IEnumerable<T> OrEmpty<T>(this IEnumerable<T> source)
        {
            return source ?? Enumerable.Empty<T>();
        }

        public static bool HasElements<T>(this IEnumerable<T> source)
        {
            return !source.IsNullOrEmpty();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return (source == null) || source.IsEmptyImpl();
        }

        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            Guard.ArgumentNotNull( source, nameof(source) );
            return source.IsEmptyImpl();
        }

        /// <summary>
        ///     Is collection empty, NOT null. It THE Empty check, i.e. on null reference it will throw.
        /// </summary>
        private static bool IsEmptyImpl<T>(this IEnumerable<T> source)
        {
            var typedCollection = source as ICollection<T>;
            if (typedCollection != null)
            {
                // Reading Count avoids starting an enumerator on collections; only other sequences
                // fall through to Any, which reads at most one element.
                return typedCollection.Count == 0;
            }
            var untypedCollection = source as ICollection;
            if (untypedCollection != null)
            {
                return untypedCollection.Count == 0;
            }
            // On a lazy one-pass sequence, this consumes the first element.
            return !source.Any();
        }
    }
}
