inherited MaterialLibraryInterface: TMaterialLibraryInterface
  Caption = 'Material library'
  OnPaint = PaintForm
  object pProperties: TPanel
    Align = alClient
    object lblName: TLabel
      Left = 8
      Top = 8
    end
    object cbMaterialType: TComboBox
      Left = 8
      Top = 28
      OnChange = cbMaterialTypeChange
    end
    object eMaterialType: TEdit
      Left = 8
      Top = 28
      Visible = False
    end
    object cbMatSubType: TComboBox
      Left = 160
      Top = 28
      OnChange = cbMatSubTypeChange
    end
    object ComboBox1: TComboBox
      Left = 8
      Top = 56
    end
    object ComboBox2: TComboBox
      Left = 160
      Top = 56
    end
    object CheckBox1: TCheckBox
      Left = 312
      Top = 56
    end
    object sbCopy: TSpeedButton
      Left = 8
      Top = 84
    end
    object sbPaste: TSpeedButton
      Left = 32
      Top = 84
    end
    object tcProperties: TTabControl
      Left = 8
      Top = 112
      OnChange = tcPropertiesChange
    end
    object pMechanicalProperties: TPanel
      Left = 8
      Top = 140
      Width = 330
      Height = 170
      object lblModulus: TLabel
        Left = 4
        Top = 8
      end
      object eModulus: TEdit
        Left = 150
        Top = 4
        OnChange = eModulusChange
      end
      object lblUnitModulus: TLabel
        Left = 280
        Top = 8
      end
      object lblTransverseModulus: TLabel
        Left = 4
        Top = 36
      end
      object eTransverseModulus: TEdit
        Left = 150
        Top = 32
        OnChange = eTransverseModulusChange
      end
      object lblUnitTransverse: TLabel
        Left = 280
        Top = 36
      end
      object sbCalculateTransverse: TSpeedButton
        Left = 304
        Top = 32
        OnClick = sbCalculateTransverseClick
      end
      object lblPoisson: TLabel
        Left = 4
        Top = 64
      end
      object ePoisson: TEdit
        Left = 150
        Top = 60
        OnChange = ePoissonChange
      end
      object lblDensity: TLabel
        Left = 4
        Top = 92
      end
      object eDensity: TEdit
        Left = 150
        Top = 88
        OnChange = eDensityChange
      end
      object lblUnitDensity: TLabel
        Left = 280
        Top = 92
      end
      object lblThermalDilatation: TLabel
        Left = 4
        Top = 120
      end
      object eThermalDilatation: TEdit
        Left = 150
        Top = 116
        OnChange = eThermalDilatationChange
      end
      object lblUnitThermalDilatation: TLabel
        Left = 280
        Top = 120
      end
    end
    object Panel4: TPanel
      Left = 8
      Top = 316
      Width = 330
      Height = 160
    end
  end
end
