object FireCurveForm: TFireCurveForm
  OnPaint = FormPaint
  object imgGraphic: TImage
  end
  object pnlGraphic: TPanel
  end
  object btnOk: TButton
    ModalResult = 1
  end
  object btnCancel: TButton
    ModalResult = 2
  end
  object cbFireCurve: TComboBox
    OnChange = cbFireCurveChange
  end
  object lblCurve: TLabel
  end
  object lblFireResistance: TLabel
  end
  object eFireResistance: TEdit
    OnChange = eFireResistanceChange
  end
  object lblResistanceUnit: TLabel
  end
  object sbAddFunction: TSpeedButton
    OnClick = sbAddFunctionClick
  end
  object sbRemoveFunction: TSpeedButton
    OnClick = sbRemoveFunctionClick
  end
  object sbEditFunction: TSpeedButton
    OnClick = sbEditFunctionClick
  end
  object Taalbox: TTaalbox
  end
  object sbLockFireCurve: TSpeedButton
    OnClick = sbLockFireCurveClick
  end
  object sbLockExposureTime: TSpeedButton
    OnClick = sbLockExposureTimeClick
  end
  object sbHelp: TSpeedButton
  end
end
