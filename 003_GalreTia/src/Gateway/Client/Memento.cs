/*
 * Snapshots a notifying wrapper's data via Clone, pairs it with a description made from a key and
 * arguments, then raises an all-properties change notice.
 */
using System;

namespace GalreTia.Gateway.Client
{
	public class Memento<T> : Notifier, IMemento<T> where T : ICloneable, IEquatable<T>, new()
	{
		public T State { get; private set; } 
		public MementoDescription DescriptionKey { get; private set; }
		
		public Memento(NotifyObject<T> datasource, string descriptionkey, params object[] descriptionargs)
		{
			State=(T)datasource.Data.Clone();
			DescriptionKey=new MementoDescription(descriptionkey, descriptionargs);
			NotifyAllPropertiesChanged();
		}
	}
}
