object ZonesROForm: TZonesROForm
  OnActivate = FormActivate
  object Image1: TImage
  end
  object Taalbox1: TTaalbox
  end
  object bCancel: TButton
    ModalResult = 2
    OnClick = bCancelClick
  end
  object Panel3: TPanel
    OnClick = bZone1Click
  end
  object Panel4: TPanel
    OnClick = bZone2Click
  end
  object Panel5: TPanel
    OnClick = bZone3Click
  end
end
