/*
 * Binds filter-tree nodes to VCL controls: a check list whose rows mirror a node's children,
 * bitmap items chosen by a filter's value or origin, a panel that clears its filter from the close
 * button, a popup menu and a recursive filter-to-menu conversion. The check list and the panel
 * subscribe nodes with a TMessageCapture object's PropertyChangedHandler and point that object's
 * PropertyChanged delegate at their own PropertyChanged. The check list then updates rows by child
 * position. Toggling a row writes Activated back to the node. Load must run before any event
 * arrives, because it sets FData, FMessageForm and the delegates that the handlers use, and
 * Destroy removes the subscriptions again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Galretia;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using FenbeBex.View.Units;
using FenbeBex.GUI.Units;

namespace FenbeBex
{
	namespace GUI
	{
		[TUnitName("FenbeBex.GUI.FilterDrawers")]
		public partial class TFilterNodeCheckListItem : TCheckListBoxItemsDrawer 
		{
			/// <summary>
			/// The Disposed_ guard makes repeat calls do nothing; the children's subscriptions and
			/// then FData's are removed before FMessageForm is freed, so no node is left holding a
			/// handler of the freed object.
			/// </summary>
			public override void Destroy()
			{
				if (!Disposed_)
				{
					ReleaseHandles();
					FMessageForm.HandlePropertyChanged = false;
					FMessageForm.PropertyChanged = null;
					FData.ExcludeHandler(new PropertyChangedEventHandler(FMessageForm.PropertyChangedHandler));
					FMessageForm.Free();
					base.Destroy();
					Disposed_ = true;
				}

			}

			/// <summary>
			/// Row positions follow Children positions, because Load adds names in Children order;
			/// SetEnabled, SetVisible, SetChecked and ItemChecked all rely on this.
			/// </summary>
			internal TFilterNode FData;
			internal MessageCaptureForm.TMessageCapture FMessageForm;
			internal void PropertyChanged(Object Sender, PropertyChangedEventArgs e)
			{
				int i, index;
				Object obj;
				// The original sender carried by TSenderPropertyChangedEventArgs takes precedence
				// over the Sender argument.
				if(e is TSenderPropertyChangedEventArgs)
					obj = (Object)(e as TSenderPropertyChangedEventArgs).Sender;
				else
					obj = Sender;
				if(Object.Equals(obj, FData)) 
				{
					// Only children whose display text is not yet a row are appended, so a child
					// whose GetName equals an existing row's text counts as present.
					if(String.CompareOrdinal(e.PropertyName, "Children")==0) 
					{
						for(i=0;i<=FData.Children.Count-1;i++)
						if(Items.IndexOf(GetName((FData.Children[i] as TFilterNode)))==-1)
							Add(FData.Children[i]);
					}
				}
				else 
				{
					// Linear search for the first child equal to the sender; a sender that is
					// neither FData nor a child leaves index at -1 and is ignored.
					index = -1;
					i = 0;
					while((index==-1)&&(i<FData.Children.Count)) 
					{
						if(Object.Equals(FData.Children[i], obj))
							index = i;
						i++;
					}
					if(index>=0) 
					{
						// ShowCount changes the row text because GetName includes the count only
						// when ShowCount is set.
						if(String.CompareOrdinal(e.PropertyName, "Enabled")==0)
							SetEnabled((obj as TFilterNode).Enabled, index);
						else if(String.CompareOrdinal(e.PropertyName, "Visible")==0)
							SetVisible((obj as TFilterNode).Visible, index);
						else if(String.CompareOrdinal(e.PropertyName, "Activated")==0)
							SetChecked((obj as TFilterNode).Activated, index);
						else if(String.CompareOrdinal(e.PropertyName, "ShowCount")==0)
							SetText(GetName((obj as TFilterNode)), index);
					}
				}
			}

			/// <summary>
			/// Clears the capture delegate and unsubscribes only the children; FData's own
			/// subscription is removed separately in Destroy.
			/// </summary>
			internal void ReleaseHandles()
			{
				FMessageForm.HandlePropertyChanged = false;
				FMessageForm.PropertyChanged = null;
				if(FData!=null)
					for(int i = 0;i<=FData.Children.Count-1;i++)
						(FData.Children[i] as TFilterNode).ExcludeHandler(new PropertyChangedEventHandler(FMessageForm.PropertyChangedHandler));
			}

			/// <summary>
			/// The index is the row position, used directly as the position in Children.
			/// </summary>
			internal void ItemChecked(int index, Boolean value)
			{
				(FData.Children[index] as TFilterNode).Activated = value;
			}

			/// <summary>
			/// Draws the name left-aligned and vertically centred, then the count one point
			/// smaller, bottom-aligned with the name. Example: Top 10, height 20, name height 14
			/// gives pos 13 and a bottom edge at 27; a count height of 12 then gives pos 15.
			/// </summary>
			internal void DrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
			{
				TCanvas canvas = (Control as TCheckListBox).Canvas;
				int pos;
				// Index is the list row; DataIndex is the position used to look the node up in
				// Children.
				int DataIndex = GetDataIndex(Index);
				String text = (FData.Children[DataIndex] as TFilterNode).Name, count;
				Boolean enabled;
				int width;
				if((FData.Children[DataIndex] as TFilterNode).ShowCount) 
				{
					// With Count 5 this gives "(5)" and the name becomes "Name " so the count is
					// drawn one space after it.
					count = "(" + SysUtils.IntToStr((FData.Children[DataIndex] as TFilterNode).Count()) + ")";
					text += " ";
				}
				else
					count = "";
				width = canvas.TextWidth(text);
				enabled = true;
				if(DataIndex>=0)
					enabled = get_ItemEnabled(Index);
				int BiDiFlags = DrawTextBiDiModeFlags(0x800+0x20+0x8);
				if(!enabled)
					canvas.Font.Color = (TColor)0xC0C0C0;
				Rect.Left = Rect.Left + 2;
				pos = Rect.Top+(Rect.GetHeight()-System.Math.Abs(canvas.TextHeight(text)))/2;
				canvas.TextOut(Rect.Left, pos, text);
				pos = pos+System.Math.Abs(canvas.TextHeight(text));
				Rect.Left = Rect.Left + width;
				// The font size is reduced on the shared canvas and is not restored in this
				// method.
				canvas.Font.Size = canvas.Font.Size-1;
				if(enabled)
					canvas.Font.Color = (TColor)0x808080;
				pos = pos-System.Math.Abs(canvas.TextHeight(count));
				canvas.TextOut(Rect.Left, pos, count);
			}

			/// <summary>
			/// Produces "Name (5)" when ShowCount is set and the bare name otherwise; the same text
			/// is used as the row text and as the duplicate key in PropertyChanged.
			/// </summary>
			internal static String GetName(TFilterNode value)
			{
				if(value.ShowCount)
					return SysUtils.Format("%s (%d)", new Object[] {value.Name, (Object)value.Count()});
				else
					return value.Name;
			}

			/// <summary>
			/// Values that are not TFilterNode are ignored; accepted nodes are also subscribed so
			/// their later changes reach PropertyChanged.
			/// </summary>
			protected internal override void Add(Object value)
			{
				if(value is TFilterNode) 
				{
					base.Add(GetName((TFilterNode)value));
					(value as TFilterNode).IncludeGUIHandler(new PropertyChangedEventHandler(FMessageForm.PropertyChangedHandler));
				}
			}

			/// <summary>
			/// FMessageForm must exist before the subscriptions because each handler delegate is
			/// taken from it; the names are loaded before the states because SetEnabled, SetVisible
			/// and SetChecked address rows by index i.
			/// </summary>
			public void Load(TFilterNode node)
			{
				FItemChecked = new TItemChecked(ItemChecked);
				FData = node;
				FCustomTextDraw = new TDrawItemEvent(DrawItem);
				FMessageForm = new MessageCaptureForm.TMessageCapture(this);
				FMessageForm.PropertyChanged = new PropertyChangedEventHandler(PropertyChanged);
				FMessageForm.Parent = FilterDrawers.GetParent(Parent);
				int i;
				TStringList names = new TStringList();
				for(i=0;i<=node.Children.Count-1;i++) 
				{
					names.AddObject(GetName(node.Children[i] as TFilterNode), node.Children[i]);
					(node.Children[i] as TFilterNode).IncludeGUIHandler(new PropertyChangedEventHandler(FMessageForm.PropertyChangedHandler));
				}
				FData.IncludeGUIHandler(new PropertyChangedEventHandler(FMessageForm.PropertyChangedHandler));
				Load(names);
				for(i=0;i<=node.Children.Count-1;i++) 
				{
					SetEnabled((node.Children[i] as TFilterNode).Enabled, i);
					SetVisible((node.Children[i] as TFilterNode).Visible, i);
					SetChecked((node.Children[i] as TFilterNode).Activated, i);
				}
				Visible = node.Visible;
			}

			public TFilterNodeCheckListItem(Component AOwner)
				: base(AOwner)
			{
			}

		}

		[TUnitName("FenbeBex.GUI.FilterDrawers")]
		public partial class TMaterialTypeFilterBitmapDrawer : TItemDrawer 
		{
		}

		[TUnitName("FenbeBex.GUI.FilterDrawers")]
		public partial class TMaterialTypeFilterBitmapItem : TFilterBitmapItem 
		{
			protected internal override TBitmap GetEnabledBitmap()
			{
				TBitmap result;
				// A null value selects the "Other" resource; otherwise the resource name is the
				// MaterialType enum name of the value.
				Object value = (FData as TMaterialTypeFilter).Value;
				String name;
				if(value!=null)
					name = TypInfo.GetEnumName(typeof(GalreTia.UBSM.Physical.MaterialType), (Int32)(GalreTia.UBSM.Physical.MaterialType)value);
				else
					name = "Other";
				result = new TBitmap();
				result.Handle = Windows.LoadBitmap(WinUtils.HInstance(), name);
				result.Transparent = true;
				return result;
			}

			protected internal override TBitmap GetDisabledBitmap()
			{
				// Both states use the same bitmap.
				return GetEnabledBitmap();
			}

			public TMaterialTypeFilterBitmapItem(Component AOwner)
				: base(AOwner)
			{
			}

		}

		[TUnitName("FenbeBex.GUI.FilterDrawers")]
		public partial class TFilterAdvancedPanelItem : TAdvancedPanel 
		{
			public override void Destroy()
			{
				if (!Disposed_)
				{
					FData.ExcludeHandler(new PropertyChangedEventHandler(FMessageForm.PropertyChangedHandler));
					base.Destroy();
					Disposed_ = true;
				}

			}

			internal MessageCaptureForm.TMessageCapture FMessageForm;
			protected internal TFilterNode FData;
			/// <summary>
			/// Only ShowCount, ChildShowCount and ChildVisible trigger a UpdateGUI refresh; every
			/// other property name is ignored.
			/// </summary>
			internal void PropertyChanged(Object Sender, PropertyChangedEventArgs e)
			{
				if(String.CompareOrdinal(e.PropertyName, "ShowCount")==0||String.CompareOrdinal(e.PropertyName, "ChildShowCount")==0||String.CompareOrdinal(e.PropertyName, "ChildVisible")==0) 
					UpdateGUI();
			}

			/// <summary>
			/// Clears the filter by deactivating at the node's own level with an empty node array.
			/// </summary>
			protected internal void OnClearClick(Object Sender)
			{
				FData.Deactivate(FData.Level, new TFilterNode[0]);
			}

			/// <summary>
			/// Wires the close button to OnClearClick and subscribes FData so that PropertyChanged
			/// receives its changes.
			/// </summary>
			public void Load(TFilterNode value)
			{
				FData = value;
				OnCloseClick += new TNotifyEvent(OnClearClick);
				FCloseButton.Hint = TBDTaalBox.GetString(TBDTaalBox.TTaalGroup.tgFilter, 199);
				FCloseButton.ShowHint = true;
				FMessageForm = new MessageCaptureForm.TMessageCapture(this);
				FMessageForm.PropertyChanged = new PropertyChangedEventHandler(PropertyChanged);
				FMessageForm.Parent = FilterDrawers.GetParent(Parent);
				FData.IncludeGUIHandler(new PropertyChangedEventHandler(FMessageForm.PropertyChangedHandler));
			}

			public TFilterAdvancedPanelItem(Component AOwner)
				: base(AOwner)
			{
			}

		}

		[TUnitName("FenbeBex.GUI.FilterDrawers")]
		public partial class TOriginFilterBitmapItem : TFilterBitmapItem 
		{
			protected internal override TBitmap GetEnabledBitmap()
			{
				TBitmap result = new TBitmap();
				// Read-only origins use the "GalreTia" bitmap and all others use "User"; white is
				// made transparent.
				if((FData as TOriginFilter).IsReadOnly==true)
					result.Handle = Windows.LoadBitmap(WinUtils.HInstance(), "GalreTia");
				else
					result.Handle = Windows.LoadBitmap(WinUtils.HInstance(), "User");
				result.Transparent = true;
				result.TransparentColor = (TColor)0xFFFFFF;
				return result;
			}

			protected internal override TBitmap GetDisabledBitmap()
			{
				TBitmap result = new TBitmap();
				if((FData as TOriginFilter).IsReadOnly==true)
					result.Handle = Windows.LoadBitmap(WinUtils.HInstance(), "GalreTia_Disabled");
				else
					result.Handle = Windows.LoadBitmap(WinUtils.HInstance(), "User_Disabled");
				result.Transparent = true;
				result.TransparentColor = (TColor)0xFFFFFF;
				return result;
			}

			public TOriginFilterBitmapItem(Component AOwner)
				: base(AOwner)
			{
			}

		}

		[TUnitName("FenbeBex.GUI.FilterDrawers")]
		public partial class TOriginFilterBitmapDrawer : TItemDrawer 
		{
		}

		[TUnitName("FenbeBex.GUI.FilterDrawers")]
		public partial class TFilterPopupMenuItem : TPopupMenuDrawer 
		{
			internal void OnClick(Object Sender)
			{
			}

			/// <summary>
			/// After base.Load builds Items, every item's click is routed to OnClick.
			/// </summary>
			public new void Load(ArrayList value)
			{
				base.Load(value);
				for(int i = 0;i<=Items.Count-1;i++)
					Items[i].OnClick = new TNotifyEvent(OnClick);
			}

			public TFilterPopupMenuItem(Component AOwner)
				: base(AOwner)
			{
			}

		}

		[TUnitName("FenbeBex.GUI.FilterDrawers")]
		public partial class TFilterMenuItemDrawer : TItemDrawer 
		{
			/// <summary>
			/// Builds a menu tree with the same shape as the filter tree, copying names only;
			/// recursion depth equals the tree depth, and a childless node yields an empty children
			/// list.
			/// </summary>
			internal static TMenuNode ToMenu(TFilterNode value)
			{
				TMenuNode result = new TMenuNode();
				result.name = value.Name;
				for(int i = 0;i<=value.Children.Count-1;i++)
					result.children.Add(ToMenu(value.Children[i] as TFilterNode));
				return result;
			}

		}

	}

	namespace View 
	{
		[TUnitName("FenbeBex.View.SectionLibrary")]
		public struct TSectionLibraryFormParameters
		{
			public int helpContext;
		}

	}

}
