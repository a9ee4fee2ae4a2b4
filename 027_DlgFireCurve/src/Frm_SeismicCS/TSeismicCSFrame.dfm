object SeismicCSFrame: TSeismicCSFrame
  OnMouseWheel = FrameMouseWheel
  object lblAa: TLabel
  end
  object lblAv: TLabel
  end
  object lblGroundType: TLabel
  end
  object Label2: TLabel
  end
  object Label3: TLabel
  end
  object Label4: TLabel
  end
  object lblFa: TLabel
  end
  object lblFv: TLabel
  end
  object lblAmplitude: TLabel
  end
  object lblImportanceFactor: TLabel
  end
  object cbSiteClass: TComboBox
    Items.Strings = (
      'A'
      'B'
      'C'
      'D'
      'E'
      'F'
      'Custom')
    OnChange = cbSiteClassChange
  end
  object Taalbox: TTaalbox
  end
  object Label5: TLabel
  end
  object Label6: TLabel
  end
  object cbUseGroup: TComboBox
    Items.Strings = (
      'I'
      'II'
      'III'
      'IV')
    OnChange = cbUseGroupChange
  end
  object lblGroup: TLabel
  end
  object lblDissipation: TLabel
  end
  object lblSobreresistencia: TLabel
  end
  object eR0u: TEdit
  end
  object ePhiau: TEdit
  end
  object ePhipu: TEdit
  end
  object ePhiru: TEdit
  end
  object eOmega0u: TEdit
    OnChange = eOmega0uChange
  end
  object eAa: TEdit
    OnChange = mfeAaChange
  end
  object eAv: TEdit
    OnChange = mfeAvChange
  end
  object eFv: TEdit
    OnChange = mfeFvChange
  end
  object eFa: TEdit
    OnChange = mfeFaChange
  end
  object lblRu: TLabel
  end
  object lblUdir: TLabel
  end
  object lblVdir: TLabel
  end
  object lblRv: TLabel
  end
  object eR0v: TEdit
    OnChange = eR0vChange
  end
  object ePhiav: TEdit
    OnChange = ePhiavChange
  end
  object ePhipv: TEdit
    OnChange = ePhipvChange
  end
  object ePhirv: TEdit
    OnChange = ePhirvChange
  end
  object cbDifferentDisipation: TCheckBox
    OnClick = cbDifferentDisipationClick
  end
  object lblIFLabel: TLabel
  end
  object Label9: TLabel
  end
  object lblArrowU: TLabel
  end
  object lblArrowV: TLabel
  end
  object Bevel1: TBevel
  end
  object Bevel2: TBevel
  end
  object lblSpectrum: TLabel
  end
  object pDissipation: TPanel
  end
  object eOmega0v: TEdit
    OnChange = eOmega0vChange
  end
end
