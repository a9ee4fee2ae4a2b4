object SeismicNPR9998Frame: TSeismicNPR9998Frame
  object lblGroundAcc: TLabel
  end
  object lblTB: TLabel
  end
  object Label19: TLabel
  end
  object Label20: TLabel
  end
  object eGroundAcceleration: TEdit
    OnChange = eGroundAccelerationChange
  end
  object Label55: TLabel
  end
  object lblConsequenceClass: TLabel
  end
  object Label2: TLabel
  end
  object Label3: TLabel
  end
  object Label4: TLabel
  end
  object eConsequenceClass: TEdit
    OnChange = eConsequenceClassChange
  end
  object Taalbox: TTaalbox
  end
  object lblBehaviorFactors: TLabel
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
  object eBehaviorFactorsU: TEdit
    OnChange = eBehaviorFactorsUChange
  end
  object eBehaviorFactorsV: TEdit
    OnChange = eBehaviorFactorsVChange
  end
  object eBehaviorFactorsW: TEdit
    OnChange = eBehaviorFactorsWChange
  end
  object RadioGroup1: TRadioGroup
    OnClick = RadioGroup1Click
  end
  object Bevel1: TBevel
  end
  object lblGroundParemeters: TLabel
  end
  object lblHorizontal: TLabel
  end
  object lblVertical: TLabel
  end
  object Label32: TLabel
  end
  object Label34: TLabel
  end
  object Label35: TLabel
  end
  object Label31: TLabel
  end
  object Label33: TLabel
  end
  object Label36: TLabel
  end
  object eTCV: TEdit
  end
  object eTBV: TEdit
  end
  object Label43: TLabel
  end
  object Label44: TLabel
  end
  object Label41: TLabel
  end
  object Label40: TLabel
  end
  object eTBH: TEdit
  end
  object Label12: TLabel
  end
  object Label11: TLabel
  end
  object Label10: TLabel
  end
  object Label13: TLabel
  end
  object Label14: TLabel
  end
  object Label15: TLabel
  end
  object eTCH: TEdit
  end
end
