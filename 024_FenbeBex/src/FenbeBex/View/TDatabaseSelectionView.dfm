object DatabaseSelectionView: TDatabaseSelectionView
  Width = 640
  Height = 480
  Caption = 'Library'
  Position = poScreenCenter
  OnDestroy = FormDestroy
  object ToolBar1: TToolBar
    Align = alTop
    Height = 26
    object btnEdit: TToolButton
      Hint = 'Edit'
      OnClick = btnEditClick
    end
    object ToolButton3: TToolButton
    end
    object btnLock: TToolButton
      Hint = 'Lock'
      OnClick = btnLockClick
    end
    object ToolButton4: TToolButton
    end
  end
  object pnlFilters: TPanel
    Align = alLeft
    Width = 180
  end
  object editSearch: TEdit
    Left = 184
    Top = 30
    Width = 260
    OnChange = editSearchChange
  end
  object ListBox1: TListBox
    Left = 184
    Top = 56
    Width = 260
    Height = 340
    OnClick = ListBox1Click
    OnDblClick = ListBox1DblClick
  end
  object pnlOverview: TPanel
    Align = alRight
    Width = 180
  end
  object btnOK: TButton
    Left = 280
    Top = 410
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object btnCancel: TButton
    Left = 364
    Top = 410
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
  end
end
