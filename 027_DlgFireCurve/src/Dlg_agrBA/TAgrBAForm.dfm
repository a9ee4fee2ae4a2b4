object AgrBAForm: TAgrBAForm
  OnActivate = FormActivate
  object Taalbox1: TTaalbox
  end
  object bCancel: TButton
    ModalResult = 2
  end
  object Image1: TImage
  end
  object Panel10: TPanel
    OnClick = PanelClick
  end
  object Panel11: TPanel
    OnClick = PanelClick
  end
  object Panel12: TPanel
    OnClick = PanelClick
  end
  object Panel13: TPanel
    OnClick = PanelClick
  end
  object Panel14: TPanel
    OnClick = PanelClick
  end
  object Panel15: TPanel
    OnClick = PanelClick
  end
  object Panel16: TPanel
    OnClick = PanelClick
  end
  object Panel17: TPanel
    OnClick = PanelClick
  end
  object Panel18: TPanel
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
  object Panel8: TPanel
    OnClick = PanelClick
  end
  object Panel9: TPanel
    OnClick = PanelClick
  end
  object Panel1: TPanel
    OnClick = PanelClick
  end
  object Label1: TLabel
  end
  object Label2: TLabel
  end
  object Label3: TLabel
  end
end
