object ListBoxSelection: TListBoxSelection
  OnActivate = FormActivate
  object Panel2: TPanel
    Left = 8
    Top = 8
  end
  object Panel3: TPanel
    Left = 8
    Top = 36
  end
  object Button1: TButton
    Left = 8
    Top = 64
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 8
    Top = 92
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
  end
  object frm: TListBoxItemsSelectionFrame
    Left = 8
    Top = 120
  end
end
