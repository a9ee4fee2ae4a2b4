object SeismicCIRSOCFrame: TSeismicCIRSOCFrame
  OnMouseWheel = FrameMouseWheel
  object cbCCathegory: TComboBox
    Items.Strings = (
      'A0'
      'A'
      'B')
    OnChange = cbCCathegoryChange
  end
  object lblCCathegory: TLabel
  end
  object cbSeismicZone: TComboBox
    Items.Strings = (
      '0'
      '1'
      '2'
      '3'
      '4')
    OnChange = cbSeismicZoneChange
  end
  object lblSeismicZone: TLabel
  end
  object cbGroundType: TComboBox
    Items.Strings = (
      'I'
      'II'
      'III')
    OnChange = cbGroundTypeChange
  end
  object lblGroundType: TLabel
  end
  object lblRiskFactor: TLabel
  end
  object lblGlobalDuctility: TLabel
  end
  object Taalbox: TTaalbox
  end
  object lblMaximumGroundAcceleration: TLabel
  end
  object lblAccelerationCeiling: TLabel
  end
  object lblStartCeilingPeriod: TLabel
  end
  object lblEndCeilingPeriod: TLabel
  end
  object lblVerticalFactor: TLabel
  end
  object Bevel1: TBevel
  end
  object lblSpectrumPars: TLabel
  end
  object lblMaxAcc: TLabel
  end
  object lblBaseAcc: TLabel
  end
  object lblT1: TLabel
  end
  object lblT2: TLabel
  end
  object lblFv: TLabel
  end
  object lblRiskF: TLabel
  end
  object eMaximumGroundAcceleration: TEdit
  end
  object eAccelerationCeiling: TEdit
  end
  object eRiskFactor: TEdit
  end
  object eStartCeilingPeriod: TEdit
  end
  object eEndCeilingPeriod: TEdit
  end
  object eVerticalFactor: TEdit
  end
  object Label8: TLabel
  end
  object Label9: TLabel
  end
  object Label10: TLabel
  end
  object Label11: TLabel
  end
  object Label13: TLabel
  end
  object Label14: TLabel
  end
  object Label15: TLabel
  end
  object Label16: TLabel
  end
  object Label17: TLabel
  end
  object Label18: TLabel
  end
  object Label19: TLabel
  end
  object Label20: TLabel
  end
  object Label12: TLabel
  end
  object Label21: TLabel
  end
  object Label22: TLabel
  end
  object Label23: TLabel
  end
  object eGlobalDuctility: TEdit
    OnChange = mfeGlobalDuctilityChange
  end
  object Bevel2: TBevel
  end
  object lblSpectrumVar: TLabel
  end
end
