object LoginForm: TLoginForm
  OnActivate = FormActivate
  OnCloseQuery = FormCloseQuery
  OnCreate = FormCreate
  object Taalbox1: TTaalbox
  end
  object edPw: TEdit
    Left = 8
    Top = 8
  end
  object Button4: TButton
    Left = 8
    Top = 36
    OnClick = Button4Click
  end
  object lblErrorMessage: TLabel
    Left = 8
    Top = 64
  end
  object StaticText1: TStaticText
    Left = 8
    Top = 92
  end
  object Panel1: TPanel
    Left = 8
    Top = 120
  end
  object ComboBox1: TComboBox
    Left = 8
    Top = 148
  end
  object edUser: TEdit
    Left = 8
    Top = 176
    OnChange = edUserChange
  end
end
