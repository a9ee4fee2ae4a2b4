/*
 * Turns filter nodes into clickable toggle buttons. TFilterBitmapItem.Load binds a TFilterNode to
 * a labeled bitmap button. It routes the node's property-change notifications through a
 * TMessageCapture form into PropertyChanged, which copies the node's count label and its enabled,
 * visible and activated state onto the button. Subclasses supply the enabled and disabled images,
 * and TSectionTypeFilterBitmapItem picks them by the filter's section type. Destroy undoes the
 * registration made in Load, so Load must have run before Destroy.
 */
using System;
using System.Linq;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using static Borland.Vcl.Units.Dialogs;
using System.ComponentModel;
using Galretia;

namespace FenbeBex.GUI
{
[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.FilterDrawers")]
public partial class TFilterNodeAdvancedPanelDrawer : TItemDrawer
{
	public TFilterNodeAdvancedPanelDrawer()
	{
	}

}

[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.FilterDrawers")]
public partial class TSectionTypeFilterBitmapDrawer : TItemDrawer
{
	public TSectionTypeFilterBitmapDrawer()
	{
	}

}

[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.FilterDrawers")]
public abstract partial class TFilterBitmapItem : TLabeledBitmapItemDrawer
{
	internal MessageCaptureForm.TMessageCapture FMessageForm;
	protected internal TFilterNode FData;

	protected internal abstract TBitmap GetEnabledBitmap();

	protected internal abstract TBitmap GetDisabledBitmap();

	/// <summary>
	/// Maps a changed node property onto the button: "Items" and "ShowCount" refresh the count
	/// label, the other names copy the matching flag, and unknown names are ignored.
	/// </summary>
	internal void PropertyChanged(object Sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == "Items")
			SetLabel(GetLabelText());
		else if (e.PropertyName == "Enabled")
			this.SetEnabled(FData.Enabled);
		else if (e.PropertyName == "Visible")
			this.Visible = FData.Visible;
		else if (e.PropertyName == "Activated")
		{
			// Down is assigned only when it differs from the node's state.
			if (FData.Activated != Down)
				Down = FData.Activated;
		}
		else if (e.PropertyName == "ShowCount")
			SetLabel(GetLabelText());
	}

	/// <summary>
	/// With ShowCount on, the label is the node's Count() as decimal text; otherwise it is empty,
	/// and SetSize then reserves no text row.
	/// </summary>
	internal string GetLabelText()
	{
		if (FData.ShowCount)
			return Borland.Vcl.Units.SysUtils.IntToStr(FData.Count());
		else
			return "";
	}

	public override void Destroy()
	{
		// Disposed_ keeps a second call from unregistering and freeing again. Notification
		// handling is switched off and the callback cleared before the handler is removed from the
		// node and the form is freed.
		if (!Disposed_)
		{
			FMessageForm.HandlePropertyChanged = false;
			FMessageForm.set_PropertyChanged(null);
			FData.ExcludeHandler((System.ComponentModel.PropertyChangedEventHandler)FMessageForm.PropertyChangedHandler);
			FMessageForm.Free();
			base.Destroy();
			Disposed_ = true;
		}
	}

	public void Load(TFilterNode value)
	{
		TBitmap bEnabled, bDisabled;

		FData = value;
		// The capture form is owned by this button and receives the node's notifications,
		// forwarding them to PropertyChanged.
		FMessageForm = new MessageCaptureForm.TMessageCapture(this);
		FMessageForm.set_PropertyChanged(PropertyChanged);
		FMessageForm.Parent = Units.FilterDrawers.GetParent(base.Parent);
		FData.IncludeGUIHandler((System.ComponentModel.PropertyChangedEventHandler)FMessageForm.PropertyChangedHandler);
		try
		{
			bEnabled = GetEnabledBitmap();
			bDisabled = GetDisabledBitmap();
			// A zero-width bitmap counts as no image.
			if (bEnabled.Width == 0)
				bEnabled = null;
			if (bDisabled.Width == 0)
				bDisabled = null;
		}
		catch (Exception e)
		{
			// Any failure while fetching images is shown to the user, and the button falls back to
			// a text caption.
			bEnabled = null;
			bDisabled = null;
			ShowMessage(e.Message);
		}
		// With no enabled image, the node name becomes the caption. With only an enabled image, it
		// becomes a single glyph with the name as hint. With both, they form a two-part glyph,
		// enabled and disabled side by side.
		if (bEnabled == null)
			SetButton(value.Name);
		else if (bDisabled == null)
			SetButton(bEnabled, value.Name);
		else
			SetButton(bEnabled, bDisabled, value.Name);
		// Initial state is copied once here; later changes arrive through PropertyChanged.
		SetLabel(GetLabelText());
		Enabled = value.Enabled;
		Visible = value.Visible;
		Down = value.Activated;
	}

	public TFilterBitmapItem(System.ComponentModel.Component AOwner) : base(AOwner)
	{
	}

}

[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.FilterDrawers")]
public partial class TSectionTypeFilterBitmapItem : TFilterBitmapItem
{
	protected internal override TBitmap GetEnabledBitmap()
	{
		// The filter's Value is cast to ESectionType to pick the small bitmap; the last argument
		// is true here and false for the disabled image.
		return QuanoNia.GetSmallBitmap(QuanoNia.myimages, (ESectionType)(FData as TSectionTypeFilter).Value, true, true);
	}

	protected internal override TBitmap GetDisabledBitmap()
	{
		return QuanoNia.GetSmallBitmap(QuanoNia.myimages, (ESectionType)(FData as TSectionTypeFilter).Value, true, false);
	}

	public TSectionTypeFilterBitmapItem(System.ComponentModel.Component AOwner) : base(AOwner)
	{
	}

}

[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.FilterDrawers")]
public partial class TFilterFlowPanelDrawer : TItemDrawer
{
	public TFilterFlowPanelDrawer()
	{
	}

}

[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.FilterDrawers")]
public partial class TFilterNodeCheckListBoxDrawer : TItemDrawer
{
	public TFilterNodeCheckListBoxDrawer()
	{
	}

}

}
