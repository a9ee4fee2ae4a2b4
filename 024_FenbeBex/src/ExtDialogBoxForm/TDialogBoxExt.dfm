object DialogBoxExt: TDialogBoxExt
  Width = 360
  Height = 180
  Caption = 'Message'
  Position = poScreenCenter
  object Panel1: TPanel
    Align = alTop
    Height = 100
    object lblTitle: TLabel
      Left = 12
      Top = 8
    end
    object lblMessage: TLabel
      Left = 12
      Top = 32
      WordWrap = True
    end
  end
  object checkShow: TCheckBox
    Left = 12
    Top = 108
  end
  object sbHelp: TSpeedButton
    Left = 12
    Top = 130
  end
  object btnOK: TButton
    Left = 180
    Top = 130
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object btnCancel: TButton
    Left = 264
    Top = 130
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
  end
end
