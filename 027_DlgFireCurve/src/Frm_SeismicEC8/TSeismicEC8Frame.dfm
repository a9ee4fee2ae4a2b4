object SeismicEC8Frame: TSeismicEC8Frame
  OnMouseWheel = FrameMouseWheel
  object cbGroundType: TComboBox
    Items.Strings = (
      'A'
      'B'
      'C'
      'D'
      'E')
    OnChange = cbGroundTypeChange
  end
  object cbSpectrumType: TComboBox
    Items.Strings = (
      '1'
      '2'
      '2-inelastic')
    OnChange = cbSpectrumTypeChange
  end
  object lblGroundType: TLabel
  end
  object lblSpectrumType: TLabel
  end
  object lblTB: TLabel
  end
  object Label4: TLabel
  end
  object lblDisplacementFactor: TLabel
  end
  object Taalbox: TTaalbox
  end
  object Label1: TLabel
  end
  object lblGroundAcc: TLabel
  end
  object lblBehaviorFactors: TLabel
  end
  object lblLowerBound: TLabel
  end
  object cbImportanceClass: TComboBox
    Items.Strings = (
      'I'
      'II'
      'III'
      'IV')
    OnChange = cbImportanceClassChange
  end
  object lblImportanceClass: TLabel
  end
  object Bevel1: TBevel
  end
  object eTBH: TEdit
    OnChange = eTBHChange
  end
  object eTCH: TEdit
    OnChange = eTCHChange
  end
  object eTDH: TEdit
    OnChange = eTDHChange
  end
  object eS: TEdit
    OnChange = eSChange
  end
  object lblGroundParemeters: TLabel
  end
  object Label10: TLabel
  end
  object Label11: TLabel
  end
  object Label12: TLabel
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
  object Label2: TLabel
  end
  object Label21: TLabel
  end
  object Label22: TLabel
  end
  object Label5: TLabel
  end
  object Label23: TLabel
  end
  object Label24: TLabel
  end
  object Label25: TLabel
  end
  object Label26: TLabel
  end
  object Label27: TLabel
  end
  object Label28: TLabel
  end
  object Label29: TLabel
  end
  object Label30: TLabel
  end
  object eTBV: TEdit
    OnChange = eTBVChange
  end
  object eTCV: TEdit
    OnChange = eTCVChange
  end
  object eTDV: TEdit
    OnChange = eTDVChange
  end
  object eagv: TEdit
    OnChange = eagvChange
  end
  object Label31: TLabel
  end
  object Label32: TLabel
  end
  object Label33: TLabel
  end
  object Label34: TLabel
  end
  object Label35: TLabel
  end
  object Label36: TLabel
  end
  object Label37: TLabel
  end
  object Label38: TLabel
  end
  object Label39: TLabel
  end
  object Label40: TLabel
  end
  object Label41: TLabel
  end
  object Label42: TLabel
  end
  object Label43: TLabel
  end
  object Label44: TLabel
  end
  object Label45: TLabel
  end
  object Label46: TLabel
  end
  object Label48: TLabel
  end
  object Label50: TLabel
  end
  object Label47: TLabel
  end
  object Label49: TLabel
  end
  object Label51: TLabel
  end
  object Label52: TLabel
  end
  object lblHorizontal: TLabel
  end
  object lblVertical: TLabel
  end
  object Label55: TLabel
  end
  object eImportanceFactor: TEdit
    OnChange = mfeImportanceFactorChange
  end
  object eBehaviorFactorsU: TEdit
    OnChange = mfeBehaviorFactorsUChange
  end
  object eBehaviorFactorsV: TEdit
    OnChange = mfeBehaviorFactorsVChange
  end
  object eBehaviorFactorsW: TEdit
    OnChange = mfeBehaviorFactorsWChange
  end
  object eGroundAcceleration: TEdit
    OnChange = mfeGroundAccelerationChange
  end
  object eLowerBoundFactor: TEdit
    OnChange = eLowerBoundFactorChange
  end
  object eDisplacementFactor: TEdit
    OnChange = eDisplacementFactorChange
  end
  object Label3: TLabel
  end
  object ComboBox1: TComboBox
    Items.Strings = (
      '1'
      '2'
      '3'
      '4')
  end
  object lblZoneRO: TLabel
  end
  object cbZoneRO: TComboBox
    Items.Strings = (
      '1'
      '2'
      '3')
    OnChange = cbZoneROChange
  end
  object sbMapZones: TSpeedButton
    OnClick = sbMapZonesClick
  end
  object sbMapagr: TSpeedButton
    OnClick = sbMapagrClick
  end
end
