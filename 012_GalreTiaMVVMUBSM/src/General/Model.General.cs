/*
 * Wraps each plain data record from the GalreTia.UBSM.General namespace in a same-named bindable
 * class built on NotifyObject. Every scalar property reads and writes straight through the shared
 * _data field and then calls OnPropertyChanged with its own name, so the wrapper keeps no separate
 * copy of those values. Nested records such as AliasedString and the key-value lists are exposed
 * instead as privately set properties of wrapper types or ObservableNotifyCollection, each
 * collection pairing a wrapper type with the data type it wraps. Equality between wrappers is
 * decided by the wrapped Data.
 */
using GalreTia.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.General
{
    public class Tag : NotifyObject<GalreTia.UBSM.General.Tag>, IEquatable<Tag>
    {
        
        
        /// <summary>
        /// Compares by the wrapped Data, so two Tag wrappers around records that Data.Equals
        /// accepts count as equal; other must be non-null, since its Data is read without a check.
        /// </summary>
        public bool Equals(Tag other)
        {
        	return Data.Equals(other.Data); 
        }
        public System.Guid ID
        {
            get { return _data.ID; }
            // Writes to _data first and only then raises ID, so a listener reading ID inside its
            // handler sees the new value; the event fires even when the value is unchanged.
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        /// <summary>
        /// Unlike ID, this is not read from _data and raises no notification when assigned; the
        /// setter is private, so only code in Tag can replace the AliasedString object.
        /// </summary>
        public AliasedString Name { get; private set; }
    }

    /// <summary>
    /// Keeps four separate typed lists of key-value wrappers; nothing here stops the same key
    /// appearing in more than one list or twice in one list.
    /// </summary>
    public class KeyValues : NotifyObject<GalreTia.UBSM.General.KeyValues>, IEquatable<KeyValues>
    {
        
        
        public bool Equals(KeyValues other)
        {
        	return Data.Equals(other.Data); 
        }
        public ObservableNotifyCollection<KeyDoubleValue, GalreTia.UBSM.General.KeyDoubleValue> DoubleValues
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<KeyIntegerValue, GalreTia.UBSM.General.KeyIntegerValue> IntegerValues
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<KeyStringValue, GalreTia.UBSM.General.KeyStringValue> StringValues
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<KeyBoolValue, GalreTia.UBSM.General.KeyBoolValue> BoolValues
        {
            get;
            private set;
        }
    }
    public class GuidMapItem : NotifyObject<GalreTia.UBSM.General.GuidMapItem>, IEquatable<GuidMapItem>
    {
        
        
        public bool Equals(GuidMapItem other)
        {
        	return Data.Equals(other.Data); 
        }
        /// <summary>
        /// Pairs with ReplacedWith to map one Guid to another; neither setter checks that the two
        /// differ, and each is stored as given.
        /// </summary>
        public System.Guid BaseID
        {
            get { return _data.BaseID; }
            set
            {
                _data.BaseID = value;
                OnPropertyChanged("BaseID");
            }
        }
        public System.Guid ReplacedWith
        {
            get { return _data.ReplacedWith; }
            set
            {
                _data.ReplacedWith = value;
                OnPropertyChanged("ReplacedWith");
            }
        }
    }
    public class KeyIntegerValue : NotifyObject<GalreTia.UBSM.General.KeyIntegerValue>, IEquatable<KeyIntegerValue>
    {
        
        
        public bool Equals(KeyIntegerValue other)
        {
        	return Data.Equals(other.Data); 
        }
        public string Key
        {
            get { return _data.Key; }
            // Any string, null included, is stored as given; renaming this property also needs the
            // literal passed to OnPropertyChanged changed, since listeners match on that text.
            set
            {
                _data.Key = value;
                OnPropertyChanged("Key");
            }
        }
        public int Value
        {
            get { return _data.Value; }
            // Example: setting Value to 5 stores 5 in _data.Value, raises Value, and the getter
            // then returns 5 read back from _data.
            set
            {
                _data.Value = value;
                OnPropertyChanged("Value");
            }
        }
    }
    public class AliasedString : NotifyObject<GalreTia.UBSM.General.AliasedString>, IEquatable<AliasedString>
    {
        
        
        public bool Equals(AliasedString other)
        {
        	return Data.Equals(other.Data); 
        }
        public string Default
        {
            get { return _data.Default; }
            set
            {
                _data.Default = value;
                OnPropertyChanged("Default");
            }
        }
        /// <summary>
        /// Holds alternative strings as KeyStringValue wrappers beside Default; callers can change
        /// the items, but only AliasedString can swap the collection object itself.
        /// </summary>
        public ObservableNotifyCollection<KeyStringValue, GalreTia.UBSM.General.KeyStringValue> Aliases
        {
            get;
            private set;
        }
    }
    public class KeyBoolValue : NotifyObject<GalreTia.UBSM.General.KeyBoolValue>, IEquatable<KeyBoolValue>
    {
        
        
        public bool Equals(KeyBoolValue other)
        {
        	return Data.Equals(other.Data); 
        }
        public string Key
        {
            get { return _data.Key; }
            set
            {
                _data.Key = value;
                OnPropertyChanged("Key");
            }
        }
        public bool Value
        {
            get { return _data.Value; }
            set
            {
                _data.Value = value;
                OnPropertyChanged("Value");
            }
        }
    }
    public class KeyDoubleValue : NotifyObject<GalreTia.UBSM.General.KeyDoubleValue>, IEquatable<KeyDoubleValue>
    {
        
        
        public bool Equals(KeyDoubleValue other)
        {
        	return Data.Equals(other.Data); 
        }
        public string Key
        {
            get { return _data.Key; }
            set
            {
                _data.Key = value;
                OnPropertyChanged("Key");
            }
        }
        public double Value
        {
            get { return _data.Value; }
            set
            {
                _data.Value = value;
                OnPropertyChanged("Value");
            }
        }
    }
    public class KeyStringValue : NotifyObject<GalreTia.UBSM.General.KeyStringValue>, IEquatable<KeyStringValue>
    {
        
        
        public bool Equals(KeyStringValue other)
        {
        	return Data.Equals(other.Data); 
        }
        public string Key
        {
            get { return _data.Key; }
            set
            {
                _data.Key = value;
                OnPropertyChanged("Key");
            }
        }
        public string Value
        {
            get { return _data.Value; }
            set
            {
                _data.Value = value;
                OnPropertyChanged("Value");
            }
        }
    }
}
