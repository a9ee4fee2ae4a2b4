/*
 * Describes, for binding, a contact between two parts. Each side is named by an integer part ID
 * plus a PartType, and the surface itself has a type and a friction coefficient. All scalar
 * properties pass through to _data and raise a notification after each write. The two sides are
 * independent properties, so replacing a part means setting both its ID and its type.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class ContactSurface : NotifyObject<GalreTia.UBSM.Physical.Connections.ContactSurface>, IEquatable<ContactSurface>
    {

        /// <summary>
        /// Equality is decided by the wrapped records; other must be non-null.
        /// </summary>
        public bool Equals(ContactSurface other)
        {
            return Data.Equals(other.Data);
        }
        public int ID
        {
            get
            {
                return _data.ID;
            }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        /// <summary>
        /// Part1ID and Part1Type together form one reference; setting them one after the other
        /// raises two notifications, and between the two writes the pair may not match any part.
        /// </summary>
        public int Part1ID
        {
            get
            {
                return _data.Part1ID;
            }
            set
            {
                _data.Part1ID = value;
                OnPropertyChanged("Part1ID");
            }
        }
        public PartType Part1Type
        {
            get
            {
                return _data.Part1Type;
            }
            set
            {
                _data.Part1Type = value;
                OnPropertyChanged("Part1Type");
            }
        }
        public int Part2ID
        {
            get
            {
                return _data.Part2ID;
            }
            set
            {
                _data.Part2ID = value;
                OnPropertyChanged("Part2ID");
            }
        }
        public PartType Part2Type
        {
            get
            {
                return _data.Part2Type;
            }
            set
            {
                _data.Part2Type = value;
                OnPropertyChanged("Part2Type");
            }
        }
        /// <summary>
        /// SurfaceType is an enum passed straight through to the record.
        /// </summary>
        public SurfaceType SurfaceType
        {
            get
            {
                return _data.SurfaceType;
            }
            set
            {
                _data.SurfaceType = value;
                OnPropertyChanged("SurfaceType");
            }
        }
        /// <summary>
        /// The coefficient is stored as given with no range check; a value such as 0.3 goes to the
        /// record unchanged.
        /// </summary>
        public double FrictionCoefficient
        {
            get
            {
                return _data.FrictionCoefficient;
            }
            set
            {
                _data.FrictionCoefficient = value;
                OnPropertyChanged("FrictionCoefficient");
            }
        }
        /// <summary>
        /// Information wrapper whose reference is fixed by the private setter.
        /// </summary>
        public GalreTia.MVVM.UBSM.General.KeyValues Information 
		{
			get;
			private set;
		}

    }
}
