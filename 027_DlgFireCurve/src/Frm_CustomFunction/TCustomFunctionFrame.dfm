object CustomFunctionFrame: TCustomFunctionFrame
  object lblSpectrumParameters: TLabel
  end
  object dgvSpectrumParameters: TStringGrid
    OnSelectCell = dgvSpectrumParametersSelectCell
    OnSetEditText = dgvSpectrumParametersSetEditText
  end
  object ToolbarPictures: TImageList
  end
  object tbTools: TToolBar
  end
  object tbRemove: TToolButton
    OnClick = tbRemoveClick
  end
  object tbCubicSpline: TToolButton
    OnClick = tbCubicSplineClick
  end
  object tbLinearSpline: TToolButton
    OnClick = tbLinearSplineClick
  end
  object tbAddBefore: TToolButton
    OnClick = tbAddBeforeClick
  end
  object tbAddAfter: TToolButton
    OnClick = tbAddAfterClick
  end
  object tbImportData: TToolButton
    OnClick = tbImportDataClick
  end
  object Taalbox: TTaalbox
  end
  object tbImportDataNPR2018: TToolButton
    OnClick = tbImportDataNPR2018Click
  end
end
