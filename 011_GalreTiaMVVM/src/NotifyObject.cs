/*
 * Wraps a data object of type T for data binding and mirrors its members as child NotifyObject and
 * ObservableNotifyCollection properties. The match is by name: a child property Foo maps to the
 * data object's property or field Foo. Initialize uses reflection to create each child and
 * subscribe handlers that bubble the child's changes up as PropertyChanged under the child
 * property's name, keeping any tracking Origin. When a child's Data changes, the handlers write
 * the new value back into the same-named member of this object's data. Setting Data goes the other
 * way: UpdateChildData pushes each member down into its child, while AdjustingData stops those
 * pushes from being written back again.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Security.AccessControl;

namespace GalreTia.MVVM
{
    /// <summary>
    /// Generic data source supporting data binding
    /// </summary>
    /// <typeparam name="T">the type of the data object being encapsulated</typeparam>
    public class NotifyObject<T> : Notifier, ICloneable
    {
        /// <summary>
        /// Flag to disable notification whilst datacontext adjusts to data object
        /// </summary>
        protected bool AdjustingData { get; set; }

        /// <summary>
        /// Data object
        /// </summary>
        protected T _data;
        /// <summary>
        /// Get the data object
        /// </summary>
        public virtual T Data
        {
            get
            {
                return _data;
            }
            set
            {
                // This flag is raised before the children are updated. Each child's Data change
                // then raises an event that the handlers must not write back into _data or
                // re-notify.
                AdjustingData = true;

                _data = value;
                // The children must receive their new data before the notification, so that
                // bindings reading child properties see the new values.
                UpdateChildData();
                NotifyAllPropertiesChanged();

                AdjustingData = false;
            }
        }

        /// <summary>
        /// Create new Notifyobject
        /// </summary>
        public NotifyObject()
        {
            // Assure child objects are initialized and set up change notification
            Initialize();
        }

        /// <summary>
        /// Assure child objects are initialized and set up change notification
        /// You may override this method and apply extra initialization logic in the property setters. NotifyObject is designed to work recursively via reflection.
        /// Therefore you should always first call the base then initialize extra elements.
        /// In case you override this method you must manually create the data context object .
        /// </summary>
        protected virtual void Initialize()
        {
            // Only properties of the runtime type whose type derives from NotifyObject<> or
            // ObservableNotifyCollection<,> are wired; all other properties are ignored.
            PropertyInfo[] props = this.GetType().GetProperties();

            foreach (var propinfo in props)
            {
                var proptype = propinfo.PropertyType;
                if (GalreTia.MVVM.Tools.Types.IsAssignableToGenericType(proptype, typeof(NotifyObject<>)))
                {
                    Type t = propinfo.PropertyType;
                    // The child property type needs a parameterless constructor, and the property
                    // needs a public setter for the assignment below.
                    object obj = Activator.CreateInstance(t);

                    EventInfo evt = t.GetEvent("PropertyChanged");

                    // On a child's "Data" change outside AdjustingData, the child's Data is stored
                    // into the member of _data that has the child property's name. A property is
                    // used if it exists, otherwise a field, and the handler throws if there is
                    // neither. Every event is then re-raised under the child property's name.
                    PropertyChangedEventHandler handler = delegate (object s, PropertyChangedEventArgs e)
                    {
                        // determine if data object is a type
                        if (string.Compare(e.PropertyName, "Data", false) == 0 && !AdjustingData)
                        {
                            // This relies on _data being non-null whenever a child's Data changes
                            // outside AdjustingData.
                            Type tp = _data.GetType();
                            object olddataobj = propinfo.GetValue(this);
                            object newdataobj = t.GetProperty("Data").GetValue(olddataobj);

                            PropertyInfo dataprop = tp.GetProperty(propinfo.Name);
                            if (dataprop == null)
                            {
                                FieldInfo fieldinfo = tp.GetField(propinfo.Name);
                                if (fieldinfo != null)
                                {
                                    fieldinfo.SetValue(_data, newdataobj);
                                }
                                else throw new Exception("Data object is not compatible for DataObject<>");
                            }
                            else dataprop.SetValue(_data, newdataobj);


                            NotifyAllPropertiesChanged();
                        }

                        if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                        {
                            OnPropertyChanged(propinfo.Name, ((PropertyChangedEventArgsWithTracking)e).Origin);
                            return;
                        }

                        OnPropertyChanged(propinfo.Name);
                    };

                    // The event is added through reflection because the child's closed type is
                    // only known at runtime.
                    evt.GetAddMethod().Invoke(obj, new object[] { handler });

                    propinfo.SetValue(this, obj);
                }
                else if (GalreTia.MVVM.Tools.Types.IsAssignableToGenericType(proptype, typeof(ObservableNotifyCollection<,>)))
                {
                    // The collection's non-public UpdateBackgroundData is invoked on a "Data"
                    // change. The event is then forwarded under the collection property's name,
                    // even while AdjustingData is set.
                    PropertyChangedEventHandler handler = delegate (object s, PropertyChangedEventArgs e)
                    {
                        if (string.Compare(e.PropertyName, "Data") == 0 && !AdjustingData)
                        {
                            object coll = propinfo.GetValue(this);
                            var methodflags = BindingFlags.Instance | BindingFlags.NonPublic;
                            var m = proptype.GetMethod("UpdateBackgroundData", methodflags);
                            m.Invoke(coll, null);
                        }

                        if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                        {
                            OnPropertyChanged(propinfo.Name, ((PropertyChangedEventArgsWithTracking)e).Origin);
                            return;
                        }

                        OnPropertyChanged(propinfo.Name);
                    };

                    var collhandler = handler;

                    // The handler is passed to the collection's constructor rather than subscribed
                    // to an event.
                    object obj = Activator.CreateInstance(proptype, new object[] { collhandler });

                    EventInfo evt = proptype.GetEvent("CollectionChanged");

                    // Changes in the collection's items are reported as a change of the collection
                    // property, except while this object is pushing new data down.
                    NotifyCollectionChangedEventHandler hdl = delegate (object s, NotifyCollectionChangedEventArgs e)
                    {
                        if (!AdjustingData)
                        {
                            OnPropertyChanged(propinfo.Name);
                        }
                    };

                    evt.GetAddMethod().Invoke(obj, new object[] { hdl });

                    var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                    // This PropertyChanged event is non-public, so GetAddMethod(true) is needed to
                    // reach its accessor.
                    evt = proptype.GetEvent("PropertyChanged", flags);


                    PropertyChangedEventHandler updatehandler = delegate (object s, PropertyChangedEventArgs e)
                    {
                        if (string.Compare(e.PropertyName, "Data", false) == 0 && !AdjustingData)
                        {
                            Type tp = _data.GetType();
                            object olddataobj = propinfo.GetValue(this);
                            object newdataobj = proptype.GetProperty("Data").GetValue(olddataobj);

                            PropertyInfo dataprop = tp.GetProperty(propinfo.Name);
                            if (dataprop == null)
                            {
                                FieldInfo fieldinfo = tp.GetField(propinfo.Name);
                                if (fieldinfo != null)
                                {
                                    fieldinfo.SetValue(_data, newdataobj);
                                }
                                else throw new Exception("Data object is not compatible for DataObject<>");
                            }
                            else dataprop.SetValue(_data, newdataobj);
                        }

                        // Unlike the child-object handler, this one forwards nothing while
                        // AdjustingData is set.
                        if (!AdjustingData)
                        {
                            // only pass the updated property, e contains trace infomation but its origin are the children of the collection
                            if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                            {
                                OnPropertyChanged(propinfo.Name, ((PropertyChangedEventArgsWithTracking)e).Origin);
                            }
                            else
                            {
                                OnPropertyChanged(propinfo.Name);
                            }
                        }
                    };

                    var updhandler = updatehandler;

                    evt.GetAddMethod(true).Invoke(obj, new object[] { updhandler });

                    propinfo.SetValue(this, obj);
                }
            }

            // A class with a parameterless constructor gets a fresh instance. Any other T gets its
            // default, so intNotifyObject starts at 0 and stringNotifyObject at null. Either way
            // the Data setter runs UpdateChildData on the children created above.
            if (typeof(T).IsClass && typeof(T).GetConstructor(Type.EmptyTypes) != null)
            {
                Data = Activator.CreateInstance<T>();
            }
            else
            {
                Data = default(T);
            }
        }

        /// <summary>
        /// Update the data objects of all child data contexts
        /// You may override this method and apply extra initialization logic in the property setters. NotifyObject is designed to work recursively via reflection.
        /// Therefore you should always first call the base then initialize extra elements.
        /// </summary>
        protected virtual void UpdateChildData()
        {
            // For each child, the same-named property or field of _data is read; if _data is null,
            // null is used. The value is assigned to the child's Data, whose own setter repeats
            // this for the grandchildren. A missing member throws.
            PropertyInfo[] props = this.GetType().GetProperties();

            foreach (var propinfo in props)
            {
                var proptype = propinfo.PropertyType;
                if (GalreTia.MVVM.Tools.Types.IsAssignableToGenericType(proptype, typeof(NotifyObject<>)))
                {
                    object tmpdata = null;
                    if (_data != null)
                    {
                        PropertyInfo dataprop = _data.GetType().GetProperty(propinfo.Name);
                        if (dataprop == null)
                        {
                            FieldInfo fieldinfo = _data.GetType().GetField(propinfo.Name);
                            if (fieldinfo != null)
                            {
                                tmpdata = fieldinfo.GetValue(_data);
                            }
                            else throw new Exception("Data object is not compatible for use with DataObject<>");
                        }
                        else tmpdata = dataprop.GetValue(_data);
                    }

                    object drp = propinfo.GetValue(this);
                    // The child raises a "Data" change here, which this object's handler ignores
                    // because the Data setter has AdjustingData set.
                    proptype.GetProperty("Data").SetValue(drp, tmpdata);
                }
                else if (GalreTia.MVVM.Tools.Types.IsAssignableToGenericType(proptype, typeof(ObservableNotifyCollection<,>)))
                {
                    object tmpdata = null;
                    if (_data != null)
                    {
                        PropertyInfo dataprop = _data.GetType().GetProperty(propinfo.Name);
                        if (dataprop == null)
                        {
                            FieldInfo fieldinfo = _data.GetType().GetField(propinfo.Name);
                            if (fieldinfo != null)
                            {
                                tmpdata = fieldinfo.GetValue(_data);
                            }
                            else throw new Exception("Data object is not compatible for use with ObservableDataCollection<,>");
                        }
                        else tmpdata = dataprop.GetValue(_data);
                    }

                    proptype.GetProperty("Data").SetValue(propinfo.GetValue(this), tmpdata);
                }
            }
        }

        public object Clone()
        {
            return CloneImpl();
        }
        protected virtual object CloneImpl()
        {
            // The data is cloned only when T itself implements ICloneable. Otherwise the same
            // reference is shared, while a value type is copied by the assignment.
            T cloneddata =
                Data != null
                && Tools.Types.ImplementsInterface(typeof(T), typeof(ICloneable))
                ? (T)((ICloneable)Data).Clone() : Data;

            try
            {
                // The clone keeps the runtime type when that type has a parameterless constructor.
                // Any exception from construction or from setting Data leads to the catch, which
                // returns a plain NotifyObject<T> instead.
                object obj = Activator.CreateInstance(GetType());
                NotifyObject<T> nobj = obj as NotifyObject<T>;
                nobj.Data = cloneddata;
                return nobj;
            }
            catch
            {
                // Some complex data models may not employ existing constructors
                return new NotifyObject<T> { Data = cloneddata };
            }
        }
    }
}
