object SeismicASCEFrame: TSeismicASCEFrame
  OnMouseWheel = FrameMouseWheel
  object lblTC: TLabel
  end
  object lblTD: TLabel
  end
  object cbSiteClass: TComboBox
    Items.Strings = (
      'A'
      'B'
      'C'
      'D'
      'E'
      'F')
    OnChange = cbSiteClassChange
  end
  object lblGroundType: TLabel
  end
  object Label1: TLabel
  end
  object Label2: TLabel
  end
  object lblOmega0: TLabel
  end
  object Label4: TLabel
  end
  object lblRho: TLabel
  end
  object Label6: TLabel
  end
  object lblFa: TLabel
  end
  object lblFv: TLabel
  end
  object lblSpectrum: TLabel
  end
  object lblSds: TLabel
  end
  object lblSd1: TLabel
  end
  object Taalbox: TTaalbox
  end
  object cbUseOmega0: TCheckBox
    OnClick = cbUseOmega0Click
  end
  object Label8: TLabel
  end
  object Label9: TLabel
  end
  object Label10: TLabel
  end
  object Bevel2: TBevel
  end
  object lblResponseSpectrum: TLabel
  end
  object lblCoeffcients: TLabel
  end
  object Bevel1: TBevel
  end
  object eSs: TEdit
    OnChange = mfeSsChange
  end
  object eS1: TEdit
    OnChange = mfeS1Change
  end
  object eTL: TEdit
    OnChange = mfeTlChange
  end
  object eFa: TEdit
    OnChange = mfeFaChange
  end
  object eFv: TEdit
    OnChange = mfeFvChange
  end
  object eRu: TEdit
    OnChange = eRuChange
  end
  object eCdu: TEdit
    OnChange = eCduChange
  end
  object eOmega0u: TEdit
    OnChange = eOmega0uChange
  end
  object eRhou: TEdit
  end
  object eIe: TEdit
    OnChange = eIeChange
  end
  object eRv: TEdit
    OnChange = eRvChange
  end
  object eCdv: TEdit
    OnChange = eCdvChange
  end
  object eOmega0v: TEdit
    OnChange = eOmega0vChange
  end
  object cbSameBehavior: TCheckBox
    OnClick = cbSameBehaviorClick
  end
  object lblUdir: TLabel
  end
  object lblVdir: TLabel
  end
  object eRhov: TEdit
    OnChange = mfeRhovChange
  end
  object pFactors: TPanel
  end
  object lblImportanceFactor: TLabel
  end
end
