/*
 * Base class for view models whose PropertyChanged events carry a trace of every object an event
 * passed through: each notification copies any incoming trace and appends this object and the
 * property name. Reflection helpers raise a notification for each public property, optionally only
 * those of one type or minus excluded names. Collection helpers unsubscribe and clear wrapper
 * items, or build them by setting each one's "Data" property and subscribing a handler, holding
 * the caller's flag false meanwhile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace GalreTia.MVVM
{
    [Serializable]
    public abstract class Notifier : INotifyPropertyChanged
    {
        /// <summary>
        /// Keeps the event's backing delegate out of serialization, so subscribers are not
        /// serialized with the object.
        /// </summary>
        [field: NonSerializedAttribute]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(
            [CallerMemberName] string propertyName = null,
            List<PropertyChangedEventArgsWithTracking.Trace> origin = null
        ) {
            // Reading the event into a local once means the null check and the call use the same
            // delegate even if a handler unsubscribes in between.
            var tmpEventHandler = PropertyChanged;
            if (tmpEventHandler != null) {
                // A fresh list leaves the caller's origin untouched; entries run from the first
                // sender to this object last.
                var traceList = new List<PropertyChangedEventArgsWithTracking.Trace>();
                if (origin != null) {
                    foreach (var item in origin) {
                        traceList.Add(item);
                    }
                }
                traceList.Add(new PropertyChangedEventArgsWithTracking.Trace(this, propertyName));

                tmpEventHandler(this, new PropertyChangedEventArgsWithTracking(propertyName, traceList));
            }
        }

        private void NotifyAllPropertiesChanged(Predicate<Type> isAcceptablePropertyType, params string[] propertiesToExclude)
        {
            string propName;
            var props = GetType().GetProperties();
            var withPropsToExclude = propertiesToExclude != null && propertiesToExclude.Length > 0;

            Array.ForEach(props, p =>
            {
                if (isAcceptablePropertyType(p.PropertyType))
                {
                    propName = p.Name;
                    if (!withPropsToExclude || !propertiesToExclude.Contains(propName))
                    {
                        OnPropertyChanged(propName);
                    }
                }
            });
        }

        protected void NotifyAllPropertiesChanged(params string[] propertiesToExclude)
        {
            NotifyAllPropertiesChanged(t => true, propertiesToExclude);
        }
        protected void NotifyAllPropertiesChanged<T>(params string[] propertiesToExclude)
        {
            var targetPropType = typeof(T);
            // Only properties whose type equals T exactly match, not subclasses or
            // implementations.
            NotifyAllPropertiesChanged(t => t == targetPropType, propertiesToExclude);
        }

        protected void ClearCollection<T>(ref bool adj, IList<T> list, PropertyChangedEventHandler eh)
            where T : Notifier
        {
            // The flag returns to true only on normal completion; if an exception is thrown it
            // stays false.
            adj = false;
            for (var i = 0; i < list.Count; i++)
            {
                list[i].PropertyChanged -= eh;
            }
            list.Clear();
            adj = true;
        }
        protected void PopulateCollection<TData, TMVVM>(ref bool adj, IList<TData> data, IList<TMVVM> list, PropertyChangedEventHandler eh)
            where TMVVM : Notifier, new()
        {
            adj = false;
            for (var i = 0; i < data.Count; i++)
            {
                var item = new TMVVM();
                var t2 = item.GetType();
                // TMVVM needs a public settable "Data" property accepting TData; otherwise
                // GetProperty returns null and the next line throws.
                var prop = t2.GetProperty("Data");
                prop.SetValue(item, data[i], null);
                item.PropertyChanged += eh;
                list.Add(item);
            }
            adj = true;
        }
    }
}
