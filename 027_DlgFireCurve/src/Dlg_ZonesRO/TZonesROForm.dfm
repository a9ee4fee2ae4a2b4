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
  end
  object Panel4: TPanel
  end
  object Panel5: TPanel
  end
end
