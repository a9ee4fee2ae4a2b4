object TrainDefinitionDialog: TTrainDefinitionDialog
  object Button2: TButton
    ModalResult = 2
  end
  object Button1: TButton
    ModalResult = 1
  end
  object Panel1: TPanel
  end
  object editLength: TEdit
    OnExit = editLengthExit
    OnEnter = editLengthEnter
  end
  object editName: TEdit
    OnChange = editNameChange
  end
  object Label1: TLabel
  end
  object Label2: TLabel
  end
  object Label5: TLabel
  end
  object rbGlobal: TRadioButton
    OnClick = rbGlobalClick
  end
  object rbLocal: TRadioButton
  end
  object spinLoadCount: TSpinEditBS
    OnChange = spinLoadCountChange
    OnKeyDown = spinLoadCountKeyDown
  end
  object StringGrid1: TStringGrid
    OnClick = StringGrid1Click
    OnDrawCell = StringGrid1DrawCell
    OnSelectCell = StringGrid1SelectCell
    OnSetEditText = StringGrid1SetEditText
    OnGetEditText = StringGrid1GetEditText
  end
  object Label3: TLabel
  end
  object Taalbox1: TTaalbox
  end
  object btnImport: TSpeedButton
    OnClick = btnImportClick
  end
  object btnExport: TSpeedButton
    OnClick = btnExportClick
  end
end
