object TaalForm: TTaalForm
  Caption = 'Taal'
  OnShow = FormShow
  object Label1: TLabel
    Caption = 'Name'
  end
  object Label2: TLabel
    Caption = 'Other-1'
  end
  object Label3: TLabel
    Tag = -1
    Caption = 'Other-1'
  end
  object Panel1: TPanel
    object Button1: TButton
      Caption = 'Close'
      ModalResult = 1
      OnClick = Button1Click
    end
  end
  object Taalbox1: TTaalbox
    TranslationFile = 'taal.txt'
  end
end
