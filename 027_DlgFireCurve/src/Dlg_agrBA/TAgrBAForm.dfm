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
  end
  object Panel11: TPanel
  end
  object Panel12: TPanel
  end
  object Panel13: TPanel
  end
  object Panel14: TPanel
  end
  object Panel15: TPanel
  end
  object Panel16: TPanel
  end
  object Panel17: TPanel
  end
  object Panel18: TPanel
  end
  object Panel2: TPanel
  end
  object Panel3: TPanel
  end
  object Panel4: TPanel
  end
  object Panel5: TPanel
  end
  object Panel6: TPanel
  end
  object Panel7: TPanel
  end
  object Panel8: TPanel
  end
  object Panel9: TPanel
  end
  object Panel1: TPanel
  end
  object Label1: TLabel
  end
  object Label2: TLabel
  end
  object Label3: TLabel
  end
end
