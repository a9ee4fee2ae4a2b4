object ThermalPropertiesFrame: TThermalPropertiesFrame
  object imgCapacity: TImage
    Left = 8
    Top = 8
  end
  object imgConductivity: TImage
    Left = 8
    Top = 36
  end
  object edtEmissivity: TEdit
    Left = 8
    Top = 64
    OnChange = ModifyEmissivity
  end
  object lblCapacity: TLabel
    Left = 8
    Top = 92
  end
  object cbCapacityType: TComboBox
    Left = 8
    Top = 120
    OnChange = ChangeCapacityType
  end
  object cbConductivityType: TComboBox
    Left = 8
    Top = 148
    OnChange = ChangeConductivityType
  end
  object lblConductivity: TLabel
    Left = 8
    Top = 176
  end
  object lblEmissivity: TLabel
    Left = 8
    Top = 204
  end
  object pnlBorder: TPanel
    Left = 8
    Top = 232
  end
  object sbEditCapacity: TSpeedButton
    Left = 8
    Top = 260
    OnClick = EditCustomCapacity
  end
  object sbEditConductivity: TSpeedButton
    Left = 8
    Top = 288
    OnClick = EditCustomConductivity
  end
  object Label1: TLabel
    Left = 8
    Top = 316
  end
  object Label2: TLabel
    Left = 8
    Top = 344
  end
end
