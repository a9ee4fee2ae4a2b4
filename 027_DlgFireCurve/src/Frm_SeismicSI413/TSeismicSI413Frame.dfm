object SeismicSI413Frame: TSeismicSI413Frame
  object eZ: TEdit
    OnChange = eZChange
  end
  object Label5: TLabel
  end
  object lblZ: TLabel
  end
  object Label1: TLabel
  end
  object lblSoilType: TLabel
  end
  object cbSoilType: TComboBox
    Items.Strings = (
      'A'
      'B'
      'C'
      'D'
      'E')
    OnChange = cbSoilTypeChange
  end
  object lblStructureType: TLabel
  end
  object cbStructureType: TComboBox
    Items.Strings = (
      'Regular'
      'Irregular')
    OnChange = cbStructureTypeChange
  end
  object eK: TEdit
    OnChange = eKChange
  end
  object Label2: TLabel
  end
  object lblI: TLabel
  end
  object lblS: TLabel
  end
  object Taalbox: TTaalbox
  end
  object lblK: TLabel
  end
end
