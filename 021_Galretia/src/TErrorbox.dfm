object Errorbox: TErrorbox
  Caption = 'Error'
  Width = 420
  Height = 159
  OnShow = FormShow
  object Image1: TImage
    Left = 8
    Top = 8
    Width = 32
    Height = 32
  end
  object lblGeneral: TLabel
    Left = 48
    Top = 8
  end
  object Label1: TLabel
    Left = 48
    Top = 32
  end
  object ButtonOK: TButton
    Left = 160
    Top = 88
    Caption = 'OK'
    ModalResult = 1
  end
  object ButtonCancel: TButton
    Left = 248
    Top = 88
    Caption = 'Cancel'
    ModalResult = 2
  end
  object ButtonDetails: TButton
    Left = 8
    Top = 88
    OnClick = ButtonDetailsClick
  end
  object Memo1: TMemo
    Left = 8
    Top = 128
    Width = 396
    Height = 104
  end
end
