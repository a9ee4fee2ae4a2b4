object FunctionEditorForm: TFunctionEditorForm
  OnActivate = FormActivate
  OnPaint = FormPaint
  object Taalbox1: TTaalbox
  end
  object btnOk: TButton
    Left = 8
    Top = 8
    ModalResult = 1
  end
  object btnCancel: TButton
    Left = 8
    Top = 36
    ModalResult = 2
  end
  object pnlGraphic: TPanel
    Left = 8
    Top = 64
  end
  object imgGraphic: TImage
    Left = 8
    Top = 92
    OnMouseDown = imgGraphicMouseDown
    OnMouseMove = imgGraphicMouseMove
    OnMouseUp = imgGraphicMouseUp
  end
  object eCurveName: TEdit
    Left = 8
    Top = 120
    OnChange = eCurveNameChange
  end
  object lblName: TLabel
    Left = 8
    Top = 148
  end
  object ToolbarPictures: TImageList
    Left = 8
    Top = 176
  end
  object tbTools: TToolBar
    Left = 8
    Top = 204
  end
  object tbRemove: TToolButton
    Left = 8
    Top = 232
    OnClick = tbRemoveClick
  end
  object tbCubicSpline: TToolButton
    Left = 8
    Top = 260
    OnClick = tbCubicSplineClick
  end
  object tbLinearSpline: TToolButton
    Left = 8
    Top = 288
    OnClick = tbLinearSplineClick
  end
  object tbAddBefore: TToolButton
    Left = 8
    Top = 316
    OnClick = tbAddBeforeClick
  end
  object tbAddAfter: TToolButton
    Left = 8
    Top = 344
    OnClick = tbAddAfterClick
  end
  object tbImportData: TToolButton
    Left = 8
    Top = 372
    OnClick = tbImportDataClick
  end
  object tbIO: TToolBar
    Left = 8
    Top = 400
  end
  object bSave: TToolButton
    Left = 8
    Top = 428
  end
  object bOpen: TToolButton
    Left = 8
    Top = 456
  end
  object dgvDataPoints: TStringGrid
    Left = 8
    Top = 484
  end
  object tbStepped: TToolButton
    Left = 8
    Top = 512
    OnClick = tbSteppedClick
  end
  object tbLoadFunction: TToolButton
    Left = 8
    Top = 540
    OnClick = tbLoadFunctionClick
  end
  object tbSaveFunction: TToolButton
    Left = 8
    Top = 568
    OnClick = tbSaveFunctionClick
  end
end
