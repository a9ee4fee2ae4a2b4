/*
 * Raises PropertyChanged with a list of which objects passed a change along, so a listener can
 * follow the chain behind each notification. Subscriptions go into one shared delegate field
 * through a lock-free compare-and-swap loop. Subclasses call OnPropertyChanged for one property,
 * or the reflection helpers for many. The collection helpers attach or detach one handler per
 * child Notifier and set a flag to false while the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Reflection;
using GalreTia.Remoting;
using System.Runtime.CompilerServices;

namespace GalreTia.Gateway.Client
{
    public abstract class Notifier : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler pce;
        /// <summary>
        /// Each accessor builds a new combined delegate and stores it only if pce still holds the
        /// value it read. If another thread changed pce in between, it retries with the newer
        /// value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler orig;
                PropertyChangedEventHandler current = pce;

                do
                {
                    orig = current;
                    PropertyChangedEventHandler next = (PropertyChangedEventHandler)Delegate.Combine(orig, value);
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref pce, next, orig);
                } while (current != orig);
            }
            remove
            {
                PropertyChangedEventHandler orig;
                PropertyChangedEventHandler current = pce;

                do
                {
                    orig = current;
                    PropertyChangedEventHandler next = (PropertyChangedEventHandler)Delegate.Remove(orig, value);
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref pce, next, orig);
                } while (current != orig);
            }
        }

        /// <summary>
        /// The origin entries are copied into a new list and this object's entry is added last. A
        /// two-entry origin gives a three-entry trace, and the caller's list is left unchanged.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName, List<PropertyChangedEventArgsWithTracking.Trace> origin)
        {
            if (pce != null)
            {
                List<PropertyChangedEventArgsWithTracking.Trace> newTrace = new List<PropertyChangedEventArgsWithTracking.Trace>();

                if (origin != null)
                    foreach (PropertyChangedEventArgsWithTracking.Trace pct in origin)
                    {
                        newTrace.Add(pct);
                    }

                newTrace.Add(new PropertyChangedEventArgsWithTracking.Trace(this, propertyName));
                pce(this, new PropertyChangedEventArgsWithTracking(propertyName, newTrace));
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyname = "")
        {
            OnPropertyChanged(propertyname, (List<PropertyChangedEventArgsWithTracking.Trace>)null);
        }

        protected void NotifyAllPropertiesChanged()
        {
            foreach (PropertyInfo pInfo in this.GetType().GetProperties())
            {
                OnPropertyChanged(pInfo.Name);
            }
        }

        /// <summary>
        /// Only properties whose declared type is exactly T are announced; a property typed as a
        /// subclass of T is skipped.
        /// </summary>
        protected void NotifyAllPropertiesChanged<T>()
        {
            foreach (PropertyInfo pInfo in this.GetType().GetProperties())
            {
                if (pInfo.PropertyType == typeof(T))
                    OnPropertyChanged(pInfo.Name);
            }
        }

        /// <summary>
        /// adj stays false until every handler is detached and the list is emptied, so handlers
        /// that check it can ignore changes made during the clear.
        /// </summary>
        protected void ClearCollection<T>(ref bool adj, IList<T> list, PropertyChangedEventHandler eh) where T : Notifier
        {
            adj = false;

            for (int i = 0; i < list.Count; i++)
            {
                list[i].PropertyChanged -= eh;
            }

            list.Clear();
            adj = true;
        }

        /// <summary>
        /// TMVVM must expose a public settable property named Data that accepts TData, because each
        /// new wrapper receives its item through reflection.
        /// </summary>
        protected void PopulateCollection<TData, TMVVM>(ref bool adj, IList<TData> data, IList<TMVVM> list, PropertyChangedEventHandler eh) where TMVVM : Notifier, new()
        {
            adj = false;

            for (int i = 0; i < data.Count; i++)
            {
                TMVVM adp = new TMVVM();
                PropertyInfo pInfo = adp.GetType().GetProperty("Data");
                pInfo.SetValue(adp, data[i], null);
                adp.PropertyChanged += eh;
                list.Add(adp);
            }

            adj = true;
        }
    }
}
