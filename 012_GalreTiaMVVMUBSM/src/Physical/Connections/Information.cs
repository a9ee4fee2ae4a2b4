/*
 * Wraps an Information record only for notification and equality support; it adds no properties,
 * and Equals compares the wrapped records.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class Information : NotifyObject<GalreTia.UBSM.Physical.Connections.Information>,IEquatable<Information>
    {

        public bool Equals(Information other)
        {
            return Data.Equals(other.Data);
        }

    }
}
