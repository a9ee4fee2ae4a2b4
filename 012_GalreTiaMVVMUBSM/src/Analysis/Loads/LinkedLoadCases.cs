/*
 * Holds a set of linked load case IDs as a collection of int wrappers over the wrapped data;
 * equality is decided by that Data.
 */
using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class LinkedLoadCases : NotifyObject<GalreTia.UBSM.Analysis.Loads.LinkedLoadCases>, IEquatable<LinkedLoadCases>
    {
        public bool Equals(LinkedLoadCases other)
        {
            return (Data.Equals(other.Data));
        }

        public ObservableNotifyCollection<intNotifyObject,int> IDs { get; private set; }

    }
}
