object LibraryForm: TLibraryForm
  Width = 800
  Height = 560
  Caption = 'Library'
  Position = poScreenCenter
  object Taalbox: TTaalbox
  end
  object frmThermalProperties: TThermalPropertiesFrame
  end
  object pnlFilters: TPanel
    Align = alLeft
    Width = 180
  end
  object pnlList: TPanel
    Align = alLeft
    Width = 260
    object editSearch: TEdit
      Left = 4
      Top = 30
      Width = 250
      OnChange = editSearchChange
    end
    object btnAdd: TSpeedButton
      Left = 4
      Top = 4
      Hint = 'Add'
      OnClick = btnAddClick
    end
    object btnCopy: TSpeedButton
      Left = 28
      Top = 4
      Hint = 'Copy'
      OnClick = btnCopyClick
    end
    object btnDelete: TSpeedButton
      Left = 52
      Top = 4
      Hint = 'Delete'
      OnClick = btnDeleteClick
    end
    object btnSave: TSpeedButton
      Left = 76
      Top = 4
      Hint = 'Save'
      OnClick = btnSaveClick
    end
    object btnUndo: TSpeedButton
      Left = 100
      Top = 4
      Hint = 'Undo'
      OnClick = btnUndoClick
    end
    object btnRedo: TSpeedButton
      Left = 124
      Top = 4
      Hint = 'Redo'
      OnClick = btnRedoClick
    end
    object ListBox1: TListBox
      Left = 4
      Top = 56
      Width = 250
      Height = 420
      OnClick = ListBox1Click
    end
  end
  object btnOK: TButton
    Left = 620
    Top = 500
    Caption = 'OK'
    Default = True
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    Left = 704
    Top = 500
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
  end
end
