using System;
using System.ComponentModel;
using System.Reflection;
using GalreTia.UBSM.General;
using static GalreTia.MVVM.Tools.Types;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// NotifyObject class with which an extended version of a certain data object can be created that:
    /// - Implements notifying of all properties such that all viewmodels, ui controls, ... should get notified of changes.
    /// - Allows to edit all properties from that object.
    /// All properties will then be mapped on one object. This could be the underlying data of the outer class using this NotifyObject class.
    /// If one property is a record or list, that is also implemented as a Notify Collection (ObservableNotifyCollection)
    /// </summary>
    public class NotifyObject<T> : Notifier, ICloneable
    {
        /// <summary>
        /// Holds the wrapped object; child wrappers read from and write back into it through
        /// reflection by matching property or field names.
        /// </summary>
        protected T _data = default(T);

        /// <summary>
        /// True while Data is being replaced, so that child change events raised during the refresh
        /// are not written back into the new object.
        /// </summary>
        protected bool AdjustingData { get; set; }
        public virtual T Data
        {
            get { return _data; }
            set
            {
                // The flag must be set before UpdateChildData runs, otherwise every child refresh
                // would fire its Data handler and copy values back into _data mid-swap.
                AdjustingData = true;
                _data = value;
                UpdateChildData();
                NotifyAllPropertiesChanged();
                AdjustingData = false;
            }
        }

        public NotifyObject()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// Make sure that all properties are notified when one of them is changed such that the UI will be refreshed.
        /// </summary>
        protected virtual void Initialize()
        {
            // Every public property typed as a NotifyObject or ObservableNotifyCollection is
            // replaced with a fresh instance wired to this object, so subclasses must expose such
            // children as settable public properties.
            foreach (var propinfo in GetType().GetProperties())
            {
                Type t = propinfo.PropertyType;
                if(t != null)
                {
                    if (IsAssignableToGenericType(t, typeof(NotifyObject<>)))
                    {
                        // The child type needs a public parameterless constructor or this throws.
                        object instance = Activator.CreateInstance(t);

                        EventInfo eventinfo = t.GetEvent("PropertyChanged");
                        PropertyChangedEventHandler eh;

                        eh = new PropertyChangedEventHandler((s, e) =>
                        {
                            string pname = propinfo.Name;
                            // Only a change of the child's Data is copied into this object's
                            // _data; other property names are just forwarded as notifications
                            // below.
                            if (string.Compare(e.PropertyName, "Data") == 0 && !AdjustingData && _data != null)
                            {
                                // If the _data already exists we can start saving the data 
                                Type datatype = _data.GetType();
                                object edited = propinfo.GetValue(this, null);
                                object data = t.GetProperty("Data").GetValue(edited, null);
                                // The wrapped type must have a property or field named exactly
                                // like the child property; otherwise the copy throws.
                                PropertyInfo prop = datatype.GetProperty(pname);
                                if (prop == null)
                                {
                                    FieldInfo field = datatype.GetField(pname);
                                    if (field != null)
                                    {
                                        field.SetValue(_data, data);
                                    }
                                    else
                                        throw new Exception("Data object is not compatible for DataItem<>");
                                }
                                else
                                {
                                    prop.SetValue(_data, data, null);
                                }
                            }
                            // Raised even while AdjustingData is set, so a Data swap still
                            // refreshes bindings on the child properties.
                            OnPropertyChanged(pname);
                        });

                        eventinfo.GetAddMethod().Invoke(instance, new object[] { eh });
                        propinfo.SetValue(this, instance, null);
                    }

                    else if (IsAssignableToGenericType(t, typeof(ObservableNotifyCollection<,>)))
                    {
                        PropertyChangedEventHandler eh = new PropertyChangedEventHandler((s, e) =>
                        {
                            string pname = propinfo.Name;

                            if (string.Compare(e.PropertyName, "Data") == 0 && !AdjustingData)
                            {
                                object edited = propinfo.GetValue(this, null);
                                // After the Data is saved, the updated data value can be linked to the DataOject Data
                                // Make sure you use double reflection, as the type here is NotifyCollection, which does not contain the correct method.
                                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                                // Looked up on the runtime collection type because the method is
                                // non-public and invoked by reflection.
                                MethodInfo m = t.GetMethod("UpdateLinkedData", flags);
                                m.Invoke(edited, null);
                            }

                            Console.WriteLine("> Changed: " + e.PropertyName);
                            OnPropertyChanged(pname);
                        });

                        // The collection type must have a constructor that takes this handler as
                        // its only argument.
                        object instance = Activator.CreateInstance(t, new object[] { eh });

                        EventInfo eventinfo = t.GetEvent("CollectionChanged");
                        NotifyCollectionChangedEventHandler eh2 = new NotifyCollectionChangedEventHandler((s, e) =>
                        {
                            // Suppressed during a Data swap, because the whole object is
                            // renotified afterwards anyway.
                            if (!AdjustingData)
                                OnPropertyChanged(propinfo.Name);
                        });
                        eventinfo.GetAddMethod().Invoke(instance, new object[] { eh2 });

                        BindingFlags propflags = BindingFlags.Public | BindingFlags.Instance;
                        eventinfo = t.GetEvent("PropertyChanged", propflags);
                        PropertyChangedEventHandler eh3 = new PropertyChangedEventHandler((s, e) =>
                        {
                            if (string.Compare(e.PropertyName, "Data", false) == 0 && !AdjustingData && _data != null)
                            {
                                Type datatype = _data.GetType();
                                object edited = propinfo.GetValue(this, null);
                                object data = t.GetProperty("Data").GetValue(edited, null);
                                PropertyInfo prop = datatype.GetProperty(propinfo.Name);
                                if (prop == null)
                                {
                                    FieldInfo field = datatype.GetField(propinfo.Name);
                                    if (field != null)
                                    {
                                        field.SetValue(_data, data);
                                    }
                                    else
                                        throw new Exception("Data object is not compatible for DataObject<>");
                                }
                                else
                                {
                                    prop.SetValue(_data, data, null);
                                }
                            }
                            // Call the correct OnPropertyChanged, as DataObject objects also contain tracking data.
                            if (!AdjustingData)
                            {
                                // Exact type test, so a subclass of the tracking args falls back
                                // to the plain notification and loses its origin.
                                if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                                    OnPropertyChanged(propinfo.Name, ((PropertyChangedEventArgsWithTracking)e).Origin);
                                else
                                    OnPropertyChanged(propinfo.Name);
                            }
                        });
                        // GetAddMethod(true) also finds a non-public add accessor, unlike the call
                        // used for CollectionChanged above.
                        eventinfo.GetAddMethod(true).Invoke(instance, new object[] { eh3 });

                        propinfo.SetValue(this, instance, null);
                    }
                }
            }

            // Runs last, after all children exist, because setting Data pushes values into them;
            // strings and primitives get their default since they cannot be built by Activator.
            if (typeof(T).IsPrimitive || (typeof(T) == typeof(string)))
                Data = default(T);
            else
                Data = (T)Activator.CreateInstance(typeof(T));
        }
        /// <summary>
        /// Pushes the matching members of _data into each child wrapper; a null _data gives each
        /// child null Data.
        /// </summary>
        protected virtual void UpdateChildData()
        {
            foreach (var propinfo in GetType().GetProperties())
            {
                Type t = propinfo.PropertyType;
                if (IsAssignableToGenericType(t, typeof(NotifyObject<>)))
                {
                    object data = null;
                    // As NotifyObject exists for both DataObject and UILayerObjects 
                    // the result can depend on either the type T (being DataObject) 
                    // or the type of data itself (for UILayerObject).
                    if (_data != null)
                    {
                        string propname = propinfo.Name;
                        PropertyInfo prop = _data.GetType().GetProperty(propname);
                        if (prop == null)
                        {
                            FieldInfo field = _data.GetType().GetField(propname);
                            if (field != null)
                            {
                                data = field.GetValue(_data);
                            }
                            else
                                throw new Exception("Data object is not compatible for DataItem<>");
                        }
                        else
                        {
                            data = prop.GetValue(_data, null);
                        }
                    }

                    object instance = propinfo.GetValue(this, null);
                    t.GetProperty("Data").SetValue(instance, data, null);
                }
                else if (IsAssignableToGenericType(t, typeof(ObservableNotifyCollection<,>)))
                {
                    // As NotifyObject exists for both DataObject and UILayerObjects 
                    // the result can depend on either the type T (being DataObject) 
                    // or the type of data itself (for UILayerObject).
                    // Please mind that Data can be a null object for UILayerObjects
                    object data = null;
                    if (_data != null)
                    {
                        string propname = propinfo.Name;
                        PropertyInfo prop = _data.GetType().GetProperty(propname);
                        if (prop == null)
                        {
                            FieldInfo field = _data.GetType().GetField(propname);
                            if (field != null)
                            {
                                data = field.GetValue(_data);
                            }
                            else
                                throw new Exception("Data object is not compatible for LinkedDataCollection<,>");
                        }
                        else
                        {
                            data = prop.GetValue(_data, null);
                        }
                    }

                    // The child collection is taken as-is from the property, so it must already be
                    // created by Initialize.
                    t.GetProperty("Data").SetValue(propinfo.GetValue(this, null), data, null);
                }
            }
        }

        public object Clone()
        {
            return CloneImpl();
        }
        /// <summary>
        /// Deep-copies the data only when T itself declares ICloneable; otherwise the clone shares
        /// the same object with the original.
        /// </summary>
        protected virtual object CloneImpl()
        {
            T data = default(T);
            if (Data != null && ImplementsInterface(typeof(T), typeof(ICloneable)))
                data = (T)(Data as ICloneable).Clone();
            else
                data = Data;
            try
            {
                // Creates the derived type so the clone keeps subclass behaviour; if that type has
                // no parameterless constructor a base NotifyObject is returned instead.
                object o = Activator.CreateInstance(GetType());
                NotifyObject<T> no = o as NotifyObject<T>;
                no.Data = data;
                return no;
            }
            catch
            {
                return new NotifyObject<T>() { Data = data };
            }
        }
    }
}
