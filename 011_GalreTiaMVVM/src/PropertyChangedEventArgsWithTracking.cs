using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GalreTia.MVVM
{
    /// <summary>
    /// Extend the standard EventArgs for the PropertyChanged event which carries origin trail information
    /// </summary>
    public class PropertyChangedEventArgsWithTracking : PropertyChangedEventArgs
    {

        /// <summary>
        /// Encapsulation class to allow definition of Trace objects
        /// </summary>
        public class Trace : ICloneable
        {
            /// <summary>
            /// The object originally raising the PropertyChanged event
            /// </summary>
            public object Sender { get; private set; }
            /// <summary>
            /// The original property name being changed
            /// </summary>
            public string PropertyName { get; private set; }

            /// <summary>
            /// Create a new Trace object
            /// </summary>
            /// <param name="sender">Origin of the change</param>
            /// <param name="propertyname">The changing property name</param>
            public Trace(object sender, string propertyname) { Sender = sender; PropertyName = propertyname; }

            public object Clone()
            {
                // Copies only the references, so Sender is shared.
                return new Trace(Sender, PropertyName);
            }
        }

        /// <summary>
        /// A stack of trace objects defining a trail of PropertyChanged calls. The first event in the chain is at the end of the list (as this object is opposed to being cloned)
        /// </summary>
        public List<Trace> Origin
        {
            get;
            private set;
        }

        public PropertyChangedEventArgsWithTracking(string propname, List<Trace> origin) : base(propname)
        {
            // The list is kept as passed, not copied, so later changes by the caller show here. It
            // may be null.
            Origin = origin;
        }
    }
}
