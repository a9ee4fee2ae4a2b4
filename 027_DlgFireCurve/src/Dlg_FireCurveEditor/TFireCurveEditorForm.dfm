object FireCurveEditorForm: TFireCurveEditorForm
  object lblName: TLabel
  end
  object lblError: TLabel
  end
  object edName: TEdit
  end
  object sgPoints: TStringGrid
  end
  object btnAddPoint: TButton
    OnClick = btnAddPointClick
  end
  object btnDeletePoint: TButton
    OnClick = btnDeletePointClick
  end
  object btnOK: TButton
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    ModalResult = 2
  end
  object Taalbox1: TTaalbox
  end
end
