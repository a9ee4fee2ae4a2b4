using System;
using System.ComponentModel;
using System.Linq;

namespace GalreTia.MVVM
{
    /// <summary>
    /// Equality of key and arguments decides whether MementoManager replaces the top undo entry.
    /// </summary>
    public class MementoDescription : IEquatable<MementoDescription>
    {
        /// <summary>
        /// view model based description resource
        /// </summary>
        public String Key { get; private set; }
        private Object[] Arguments { get; set; }

        public MementoDescription(String key, params Object[] args)
        {
            Key = key;
            Arguments = args;
        }

        public bool Equals(MementoDescription other)
        {
            // Both argument arrays must be null or both must be set, and other must not be null.
            bool result =
                    String.Compare(Key, other.Key, false) == 0 &&
                    !(Arguments == null ^ (other.Arguments == null));

            if (Arguments != null)
            {
                result = result ? (Arguments.Length == other.Arguments.Length) : result;
                if (result)
                {
                    for (int i = 0; result && i < Arguments.Length; i++)
                    {
                        Object argument = Arguments[i];
                        Object otherargument = other.Arguments[i];

                        // Types must match exactly, so a boxed 1 and 1L differ. A null argument
                        // matches only a null argument.
                        result = (argument == null || otherargument == null) ? argument == otherargument : argument.GetType() == otherargument.GetType();
                        if (result && argument != null)
                        {
                            if (argument.GetType() == typeof(Guid))
                            {
                                result = (Guid)argument == (Guid)otherargument;
                            }
                            else if (argument.GetType() == typeof(string))
                            {
                                // The comparison is culture-sensitive and case-sensitive.
                                result = string.Compare((string)argument, (string)otherargument) == 0;
                            }
                            else
                            {
                                result = argument.Equals(otherargument);
                            }
                        }
                    }
                }
            }

            return result;
        }



    }
    /// <summary>
    /// Generic implementation of a MementoState, the state is based on a NotifyObject
    /// the stored state consists of a value not based on NOs
    /// when you want to extend a state with various objects or user control properties, create more specific Memento implmentation that inherit from this class
    /// </summary>
    /// <typeparam name="T">the type of state being managed</typeparam>
    public class Memento<T> : Notifier, IMemento<T>, INotifyPropertyChanged where T : ICloneable, IEquatable<T>, new()
    {

        /// <summary>
        /// the state this Memento encapsulates.
        /// </summary>
        public T State { get; private set; }

        /// <summary>
        /// the description key that describes the operation being undone for internal use
        /// Precondition: assure this string corresponds to a resource key in the ViewModel
        /// </summary>
        public MementoDescription DescriptionKey { get; private set; }

        /// <summary>
        /// create a memento
        /// </summary>
        /// <param name="datasource">the source of the state being encapuslated</param>
        /// <param name="descriptionkey">the viewmodel based resource key to describe the operation being undone for the user</param>
        public Memento(NotifyObject < T> datasource, String descriptionkey, params Object[] descriptionargs)
        {
            // The state is a clone, so later edits to the source data do not change the stored
            // step. Null Data throws.
            State = (T) datasource.Data.Clone();
            DescriptionKey = new MementoDescription(descriptionkey, descriptionargs);

            NotifyAllPropertiesChanged();
        }
    }
}
