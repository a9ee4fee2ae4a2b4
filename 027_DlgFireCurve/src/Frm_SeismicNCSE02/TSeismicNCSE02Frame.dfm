object SeismicNCSE02Frame: TSeismicNCSE02Frame
  object eab: TEdit
    OnChange = eabChange
  end
  object lblab: TLabel
  end
  object eC: TEdit
    OnChange = eCChange
  end
  object lblTerrain: TLabel
  end
  object eK: TEdit
    OnChange = eKChange
  end
  object lblContribution: TLabel
  end
  object lblImportance: TLabel
  end
  object cbImportance: TComboBox
    Items.Strings = (
      'Normal'
      'Special')
    OnChange = cbImportanceChange
  end
  object Taalbox: TTaalbox
  end
  object lblAmplification: TLabel
  end
  object lblS: TLabel
  end
  object lblRisk: TLabel
  end
  object lblRho: TLabel
  end
  object lblC: TLabel
  end
  object Label4: TLabel
  end
  object Label5: TLabel
  end
  object cbTerrainType: TComboBox
    Items.Strings = (
      'I'
      'II'
      'III'
      'IV'
      'Custom')
    OnChange = cbTerrainTypeChange
  end
  object Label1: TLabel
  end
  object Label2: TLabel
  end
  object eDuctilityU: TEdit
    OnChange = eDuctilityUChange
  end
  object Label3: TLabel
  end
  object eDuctilityV: TEdit
    OnChange = eDuctilityVChange
  end
  object Label6: TLabel
  end
  object eDuctilityW: TEdit
    OnChange = eDuctilityWChange
  end
  object lblDuctility: TLabel
  end
end
