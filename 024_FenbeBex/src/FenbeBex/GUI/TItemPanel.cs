/*
 * Shows one control per item of a TChangeableCollection, stacked top-down inside a scroll box, and
 * keeps them in step with the collection's add and remove notifications. LoadDrawers must supply
 * the drawers before LoadItems, since Load picks a drawer for each item at that moment. FData maps
 * each item to its control so that removals can find and destroy the right one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.Math;
using GalreTia.UBSM;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Galretia;

namespace FenbeBex.GUI
{
	//Control that handles visualisations of collectionchanges.
	[TUnitName("FenbeBex.GUI.ItemPanel")]
	public partial class TItemPanel : TGalreTiaScrollBox
	{
		internal TChangeableCollection FItems;
		/// <summary>
		/// Item-to-control map. Only items that produced a visualisation are stored.
		/// </summary>
		internal Hashtable FData;
		internal TItemDrawer.TItemDrawerRef[] drawers;
		
		internal void CollectionChanged(System.Object sender, GalreTia.Gateway.Client.NotifyCollectionChangedEventArgs e)
		{
			// Only Add and Remove are handled, and any other action leaves the display unchanged.
			// Removed items that never got a control are skipped by the Contains check.
			switch (e.Action)
			{
				case GalreTia.Gateway.Client.NotifyCollectionChangedAction.Add:
					{
						var item = new ArrayList();
						for (int I = 0; I < e.NewItems.Count; I++)
						{
							item.Add(e.NewItems[I]);
						}
						Load(item);
					}
					break;
				case GalreTia.Gateway.Client.NotifyCollectionChangedAction.Remove:
					{
						for (int I = 0; I < e.OldItems.Count; I++)
						{
							if (FData.Contains(e.OldItems[I]))
							{
								TControl obj = (TControl)FData[e.OldItems[I]];
								FData.Remove(e.OldItems[I]);
								// The control is detached from its parent before being destroyed.
								obj.Parent = null;
								obj.Destroy();
							}
						}
					}
					break;
			}
		}
		
		internal void Load(ArrayList items)
		{
			TItemDrawer.TItemDrawerRef drawer = default(TItemDrawer.TItemDrawerRef);
			TControl visualisation = default(TControl);
			
			ArrayList result = new ArrayList();
			
			for (int I = 0; I != items.Count; I++)
			{
				drawer = null;
				// Picks the first drawer whose CanDraw accepts the item. A null drawers array
				// means no item gets a control.
				for (int J = 0; J < (drawers == null?0:drawers.Length) && drawer == null; J++)
				{
					if (drawers[J].CanDraw(items[I])) drawer = drawers[J];
				}
				visualisation = null;
				if (drawer != null) visualisation = (TControl)drawer.GetVisualisation(items[I], this, drawers);
				if (visualisation != null)
				{
					visualisation.Align = TAlign.alTop;
					visualisation.AlignWithMargins = true;
					// Hashtable.Add throws if the same item is loaded twice.
					FData.Add(items[I], visualisation);
					result.Add(visualisation);
				     // Sets Top to -1 on this batch's earlier controls from last to first, so the
				     // first ends topmost. With [a, b, c], b then a are raised, giving a, b, c.
				     for (int J = result.Count - 2; J >= 0; J--) ((TControl)result[J]).Top = -1;
				}
			}
		}
		
		[MessageMethod(Borland.Vcl.Units.Messages.WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			// One scroll step is a sixteenth of the parent's client height; a parent 480 high
			// gives 30.
			VertScrollBar.Increment = (TScrollBarInc)(int)((ushort)(((TControl)Parent).ClientHeight / 16));
		}
		
		public TItemPanel(Component AOwner) : base(AOwner)
		{
			Visible = false;
			FData = new Hashtable();
			DoubleBuffered = true;
		}

		public void LoadItems(TChangeableCollection items)
		{
			FItems = items;
			// The handler is subscribed before the existing items are loaded.
			FItems.AddCollectionChangedHandler(CollectionChanged);
			Load(FItems.GetAllItems());
		}

		public void LoadDrawers(params TItemDrawer.TItemDrawerRef[] drawers)
		{
			// Copies the array so later changes to the caller's array do not alter the drawers in
			// use.
			if (drawers != null) drawers = (TItemDrawer.TItemDrawerRef[])drawers.Clone();
			this.drawers = drawers;
		}
		
		static TItemPanel() 
		{
			RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.ItemPanel).TypeHandle);
		}
	}
}
