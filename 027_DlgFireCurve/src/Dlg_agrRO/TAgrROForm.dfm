object AgrROForm: TAgrROForm
  OnActivate = FormActivate
  object Image1: TImage
  end
  object bCancel: TButton
    ModalResult = 2
  end
  object Panel1: TPanel
    OnClick = PanelClick
  end
  object Panel2: TPanel
    OnClick = PanelClick
  end
  object Panel3: TPanel
    OnClick = PanelClick
  end
  object Panel4: TPanel
    OnClick = PanelClick
  end
  object Panel5: TPanel
    OnClick = PanelClick
  end
  object Panel6: TPanel
    OnClick = PanelClick
  end
  object Panel7: TPanel
    OnClick = PanelClick
  end
  object Label1: TLabel
  end
  object Label2: TLabel
  end
  object Label3: TLabel
  end
  object Taalbox1: TTaalbox
  end
end
