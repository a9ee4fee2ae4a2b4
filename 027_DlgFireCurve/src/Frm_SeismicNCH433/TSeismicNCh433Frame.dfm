object SeismicNCh433Frame: TSeismicNCh433Frame
  OnMouseWheel = FrameMouseWheel
  object lblCCathegory: TLabel
  end
  object lblSeismicZone: TLabel
  end
  object lblGroundType: TLabel
  end
  object Bevel1: TBevel
  end
  object lblSpectrumPars: TLabel
  end
  object lblRelativeAcceleration: TLabel
  end
  object lblFundamentalPeriod: TLabel
  end
  object lblPower: TLabel
  end
  object lblImportanceCoeficient: TLabel
  end
  object cbCCathegory: TComboBox
    Items.Strings = (
      'A'
      'B'
      'C'
      'D')
    OnChange = cbCCathegoryChange
  end
  object cbSeismicZone: TComboBox
    Items.Strings = (
      '1'
      '2'
      '3')
    OnChange = cbSeismicZoneChange
  end
  object cbGroundType: TComboBox
    Items.Strings = (
      'I'
      'II'
      'III'
      'IV')
    OnChange = cbGroundTypeChange
  end
  object Taalbox: TTaalbox
  end
  object lblR0: TLabel
  end
  object eA0: TEdit
  end
  object eT0: TEdit
  end
  object eImportanceFactor: TEdit
  end
  object eP: TEdit
  end
  object lblMaximumGroundAcceleration: TLabel
  end
  object Label10: TLabel
  end
  object Label11: TLabel
  end
  object Label2: TLabel
  end
  object Label3: TLabel
  end
  object Label4: TLabel
  end
  object Label5: TLabel
  end
  object Label6: TLabel
  end
  object Label7: TLabel
  end
  object Label8: TLabel
  end
  object Label12: TLabel
  end
  object Label23: TLabel
  end
  object eR0: TEdit
    OnChange = mfeR0Change
  end
  object Bevel2: TBevel
  end
  object lblSpectrumVar: TLabel
  end
  object Label1: TLabel
  end
  object Label9: TLabel
  end
  object eS: TEdit
  end
end
