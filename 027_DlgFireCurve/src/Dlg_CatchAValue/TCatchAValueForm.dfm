object CatchAValueForm: TCatchAValueForm
  OnShow = FormShow
  OnActivate = FormActivate
  object Panel1: TPanel
  end
  object Button1: TButton
    ModalResult = 1
  end
  object Button2: TButton
    ModalResult = 2
  end
  object Edit1: TEdit
    OnChange = Edit1Change
  end
  object Label1: TLabel
  end
  object Taalbox1: TTaalbox
  end
end
