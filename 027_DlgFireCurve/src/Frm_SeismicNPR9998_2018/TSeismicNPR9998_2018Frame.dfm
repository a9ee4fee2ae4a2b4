object SeismicNPR9998_2018Frame: TSeismicNPR9998_2018Frame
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
  object lblImportance: TLabel
  end
  object Label2: TLabel
  end
  object Label3: TLabel
  end
  object Label4: TLabel
  end
  object eImportance: TEdit
    OnChange = eImportanceChange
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
  object lblGroundParemeters: TLabel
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
    OnChange = eTBHChange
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
    OnChange = eTCHChange
  end
  object Label1: TLabel
  end
  object Label6: TLabel
  end
  object Label7: TLabel
  end
  object Label8: TLabel
  end
  object eTDV: TEdit
  end
  object Label9: TLabel
  end
  object eTDH: TEdit
    OnChange = eTDHChange
  end
  object Label16: TLabel
  end
  object Label17: TLabel
  end
  object Label18: TLabel
  end
  object Label21: TLabel
  end
  object Label22: TLabel
  end
  object Label37: TLabel
  end
  object Label38: TLabel
  end
  object eGroundAccelerationV: TEdit
    OnChange = eGroundAccelerationVChange
  end
  object Label39: TLabel
  end
  object eP: TEdit
    OnChange = ePChange
  end
  object Panel1: TPanel
  end
  object PageControl1: TPageControl
  end
  object TabSheet1: TTabSheet
  end
  object TabSheet2: TTabSheet
  end
end
