/*
 * Defines six wrapper classes, each pairing one GalreTia.UBSM type of the same name with
 * NotifyObject. None of them adds properties, so apart from what NotifyObject provides, each
 * contributes only value equality. Every Equals delegates to the wrapped object's own Equals, so
 * two wrappers count as equal exactly when their wrapped data does.
 */
using GalreTia.UBSM;

using GalreTia.MVVM;

namespace GalreTia.MVVM.UBSM
{
    /// <summary>
    /// Equality goes through the wrapped GalreTia.UBSM.IgnoreInDatabaseAttribute.
    /// </summary>
    public class IgnoreInDatabaseAttribute : NotifyObject<GalreTia.UBSM.IgnoreInDatabaseAttribute>, System.IEquatable<IgnoreInDatabaseAttribute>
    {
        public bool Equals(IgnoreInDatabaseAttribute other)
        {
            return Data.Equals(other.Data);
        }
    }

    /// <summary>
    /// Equality goes through the wrapped GalreTia.UBSM.IsForDatabaseAttribute.
    /// </summary>
    public class IsForDatabaseAttribute : NotifyObject<GalreTia.UBSM.IsForDatabaseAttribute>, System.IEquatable<IsForDatabaseAttribute>
    {
        public bool Equals(IsForDatabaseAttribute other)
        {
            return Data.Equals(other.Data);
        }
    }

    /// <summary>
    /// Equality goes through the wrapped GalreTia.UBSM.IgnoreOrderForContentAttribute.
    /// </summary>
    public class IgnoreOrderForContentAttribute : NotifyObject<GalreTia.UBSM.IgnoreOrderForContentAttribute>, System.IEquatable<IgnoreOrderForContentAttribute>
    {
        public bool Equals(IgnoreOrderForContentAttribute other)
        {
            return Data.Equals(other.Data);
        }
    }

    /// <summary>
    /// Equality goes through the wrapped GalreTia.UBSM.IsNotCriticalContentAttribute.
    /// </summary>
    public class IsNotCriticalContentAttribute : NotifyObject<GalreTia.UBSM.IsNotCriticalContentAttribute>, System.IEquatable<IsNotCriticalContentAttribute>
    {
        public bool Equals(IsNotCriticalContentAttribute other)
        {
            return Data.Equals(other.Data);
        }
    }

    /// <summary>
    /// Equality goes through the wrapped GalreTia.UBSM.IsNotContentAttribute.
    /// </summary>
    public class IsNotContentAttribute : NotifyObject<GalreTia.UBSM.IsNotContentAttribute>, System.IEquatable<IsNotContentAttribute>
    {
        public bool Equals(IsNotContentAttribute other)
        {
            return Data.Equals(other.Data);
        }
    }

    /// <summary>
    /// Equality goes through the wrapped GalreTia.UBSM.CheckEqualContentAttribute.
    /// </summary>
    public class CheckEqualContentAttribute : NotifyObject<GalreTia.UBSM.CheckEqualContentAttribute>, System.IEquatable<CheckEqualContentAttribute>
    {
        public bool Equals(CheckEqualContentAttribute other)
        {
            return Data.Equals(other.Data);
        }
    }
}
