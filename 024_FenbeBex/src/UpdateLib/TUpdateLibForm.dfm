object UpdateLibForm: TUpdateLibForm
  Width = 300
  Height = 200
  Caption = 'Update library'
  Position = poScreenCenter
  object RadioButton1: TRadioButton
    Left = 16
    Top = 16
    Caption = 'Replace the library'
    Checked = True
  end
  object RadioButton2: TRadioButton
    Left = 16
    Top = 40
    Caption = 'Merge with the library'
  end
  object CheckBox1: TCheckBox
    Left = 32
    Top = 64
    Caption = 'Add new items'
  end
  object CheckBox2: TCheckBox
    Left = 32
    Top = 88
    Caption = 'Update changed items'
  end
  object Button1: TButton
    Left = 56
    Top = 124
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 152
    Top = 124
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
  end
end
