object MaterialTypeChooseForm: TMaterialTypeChooseForm
  Width = 240
  Height = 220
  Caption = 'Material type'
  Position = poScreenCenter
  object RadioButton1: TRadioButton
    Left = 16
    Top = 16
    Caption = 'Steel'
    Checked = True
  end
  object RadioButton2: TRadioButton
    Left = 16
    Top = 40
    Caption = 'Concrete'
  end
  object RadioButton3: TRadioButton
    Left = 16
    Top = 64
    Caption = 'Timber'
  end
  object RadioButton4: TRadioButton
    Left = 16
    Top = 88
    Caption = 'Other'
  end
  object RadioButton5: TRadioButton
    Left = 16
    Top = 112
    Caption = 'Plate'
  end
  object Button1: TButton
    Left = 32
    Top = 148
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 120
    Top = 148
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
  end
end
