/*
 * An ArrayList subclass that frees its elements with TObjectHelper.Free when they are deleted or
 * the list is disposed, with variants for int and double that wrap values in wInteger and wDouble
 * before storing them. The base indexer goes through virtual Get and Put, while each typed
 * subclass hides it with its own typed indexer and casts through ArrayList. Assign copies another
 * list by a binary serialization round trip and falls back to copying references one by one if
 * that throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Borland.Delphi;
using Borland.Vcl;

namespace Galretia
{
  /// <summary>
  /// Deze classe voorziet een list van "anything", met handige functies zoals "assign" en "deleteAll"
  /// Te gebruiken voor objecten.
  /// Ze is te serialiseren.
  /// </summary>
	[Serializable]
  [TUnitName("Galretia.AdvList")]
  public class TAdvList : ArrayList, IDisposable
	{
		/// <summary>
		/// Set after the first Dispose, so a second call does not run DeleteAll again.
		/// </summary>
		protected internal bool Disposed_;
		[System.ComponentModel.Browsable(false)]
    [System.Runtime.CompilerServices.IndexerName("Items")]
    public object this[int Index]
		{
			get { return this.Get(Index); }
			set { this.Put(Index, value); }
		}

    public TAdvList()
    {
    }

    public TAdvList(int capacity)
      : base(capacity)
    {
    }

    public TAdvList(ICollection c)
      : base(c)
    {
    }
    
		internal virtual object Get(int Index)
		{
			return base[Index];
		}
    
		internal virtual void Put(int Index, object Item)
		{
			base[Index] = Item;
		}
    
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				this.DeleteAll();
				this.Disposed_ = true;
			}
		}
    
		public void DeleteItem(int index)
		{
			object Obj = this[index];
			TObjectHelper.Free(Obj);
			this.RemoveAt(index);
			// Shrinks the backing array to the new Count after each removal.
			this.Capacity = base.Count;
		}
    
		public void DeleteAll()
		{
      // Each element is freed before the ArrayList storage is cleared.
      foreach (var item in this)
      {
        TObjectHelper.Free(item);
      }

			base.Clear();
		}
    
		public void Assign(TAdvList list)
		{
			int i;
      try
        {
          // The round trip gives this list new element objects rather than references to the ones
          // held by list.
          IFormatter formatter = new BinaryFormatter();
          MemoryStream stream = new MemoryStream();
          formatter.Serialize(stream, list);
          stream.Position = 0;
          TAdvList tmpList = formatter.Deserialize(stream) as TAdvList;
          this.Clear();
          this.AddRange(tmpList);
        }
        catch (Exception E)
        {
          // Reached when serializing or deserializing throws; this list then holds the same
          // element objects as list.
          this.Clear();
          this.Capacity = list.Capacity;
          for (i = 0; i < list.Count; i++)
          {
            this.Add(list[i]);
          }
        }
    }
    
		/// <summary>
		/// Unlike DeleteItem, this removes the element without freeing it.
		/// </summary>
		public void Delete(int Index)
		{
			this.RemoveAt(Index);
		}
		public void Exchange(int Index1, int Index2)
		{
			object Temp = this[Index1];
			this[Index1] = this[Index2];
			this[Index2] = Temp;
		}
	}
  
  /// <summary>
  /// Voor integers, een advlist met extra functies voor het werken met integers.
  /// </summary>
  [Serializable]
  [TUnitName("Galretia.AdvList")]
  public class TAdvListInteger : TAdvList
	{
    [System.ComponentModel.Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("Items")]
    public int this[int Index]
		{
			get { return this.Get(Index); }
			set { this.Put(Index, value); }
		}

    public TAdvListInteger()
    {
    }

    public TAdvListInteger(int capacity)
      : base(capacity)
    {
    }

    public TAdvListInteger(ICollection c)
      : base(c)
    {
    }
    
		internal int Get(int Index)
		{
			// The stored element must be a wInteger, otherwise the cast throws
			// InvalidCastException.
			return (int)(wInteger)((ArrayList)this)[Index];
		}
    
		internal void Put(int Index, int Item)
		{
			((ArrayList)this)[Index] = (wInteger)Item;
		}
    
		public int Add(int Item)
		{
			// The cast to object selects ArrayList.Add(object) rather than calling this Add(int)
			// again.
			return this.Add((object)(wInteger)Item);
		}
    
		public void Insert(int Index, int Item)
		{
			this.Insert(Index, (object)(wInteger)Item);
		}
    
		public bool Contains(int Item)
		{
			return this.Contains((object)(wInteger)Item);
		}
	}
  
  /// <summary>
  /// Voor doubles, advlist met extra functies voor het werken met doubles.
  /// </summary>
  [Serializable]
  [TUnitName("Galretia.AdvList")]
  public class TAdvListDouble : TAdvList
	{
    [System.ComponentModel.Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("Items")]
    public double this[int Index]
		{
			get { return this.Get(Index); }
			set { this.Put(Index, value); }
		}

    public TAdvListDouble()
    {
    }

    public TAdvListDouble(int capacity)
      : base(capacity)
    {
    }

    public TAdvListDouble(ICollection c)
      : base(c)
    {
    }

    internal double Get(int Index)
		{
			// The stored element must be a wDouble for this cast to succeed.
			return (double)(wDouble)((ArrayList)this)[Index];
		}
    
		internal void Put(int Index, double Item)
		{
			((ArrayList)this)[Index] = (wDouble)Item;
		}
    
		public int Add(double Item)
		{
			// The cast to object selects ArrayList.Add(object) rather than calling this
			// Add(double) again.
			return this.Add((object)(wDouble)Item);
		}
    
		public bool Contains(double item)
		{
			return this.Contains((object)(wDouble)item);
		}
    
		public void Insert(int Index, double Item)
		{
			this.Insert(Index, (object)(wDouble)Item);
		}
	}
}
