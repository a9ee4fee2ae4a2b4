object AgrROForm: TAgrROForm
  OnActivate = FormActivate
  object Image1: TImage
  end
  object bCancel: TButton
    ModalResult = 2
  end
  object Panel1: TPanel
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
  object Label1: TLabel
  end
  object Label2: TLabel
  end
  object Label3: TLabel
  end
  object Taalbox1: TTaalbox
  end
end
