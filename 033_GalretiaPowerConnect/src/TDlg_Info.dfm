object Dlg_Info: TDlg_Info
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = 'Information'
  ClientHeight = 300
  ClientWidth = 400
  Position = poScreenCenter
  object Memo1: TMemo
    Left = 8
    Top = 8
    Width = 384
    Height = 249
    ReadOnly = True
    TabOrder = 0
  end
  object Button1: TButton
    Left = 162
    Top = 265
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
    TabOrder = 1
  end
end
