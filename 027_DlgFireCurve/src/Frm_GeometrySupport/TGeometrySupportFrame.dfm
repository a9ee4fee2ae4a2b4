object GeometrySupportFrame: TGeometrySupportFrame
  object cmbMain: TComboBox
    Items.Strings = (
      'Fixed'
      'Free'
      'Spring'
      'Function')
    OnChange = cmbMainChange
  end
  object cmbFunctions: TComboBox
    OnChange = cmbFunctionsChange
  end
  object sbFunction: TSpeedButton
    OnClick = sbFunctionClick
  end
  object sbLock: TSpeedButton
    OnClick = sbLockClick
  end
  object editValue: TEdit
    OnChange = editValueChange
    OnExit = editValueExit
    OnEnter = editValueEnter
  end
  object lblUnits: TLabel
  end
  object Taalbox: TTaalbox
  end
  object chkTension: TCheckBox
    OnClick = chkTensionClick
  end
  object chkCompression: TCheckBox
    OnClick = chkCompressionClick
  end
  object cmbSoil: TComboBox
    OnChange = cmbSoilChange
  end
  object sbSoil: TSpeedButton
    OnClick = sbSoilClick
  end
  object CheckBox1: TCheckBox
    OnClick = CheckBox1Click
  end
end
