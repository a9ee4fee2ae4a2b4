object FrameSectionCoating: TFrameSectionCoating
  object pnlISection: TPanel
  end
  object sbCoating0: TSpeedButton
  end
  object sbCoating1: TSpeedButton
  end
  object sbCoating2: TSpeedButton
  end
  object sbCoating3: TSpeedButton
  end
  object sbCoating4: TSpeedButton
  end
  object sbCoating5: TSpeedButton
  end
  object sbCoating6: TSpeedButton
  end
  object sbCoating7: TSpeedButton
  end
  object sbLockThickness: TSpeedButton
    OnClick = sbLockThicknessClick
  end
  object lblSectionType: TLabel
  end
  object lblThikness: TLabel
  end
  object lblMaterial: TLabel
  end
  object lblUnit: TLabel
  end
  object sbLockMaterial: TSpeedButton
    OnClick = sbLockMaterialClick
  end
  object eCoatingThickness: TEdit
    OnChange = eCoatingThicknessChange
  end
  object sbLockCoatingType: TSpeedButton
    OnClick = sbLockCoatingTypeClick
  end
  object pnlThicknessAndMaterial: TPanel
  end
  object sbCoating8: TSpeedButton
  end
  object sbEditFromSectionUtility: TSpeedButton
    OnClick = sbEditFromSectionUtilityClick
  end
  object Taalbox: TTaalbox
  end
  object Label1: TLabel
  end
  object Panel1: TPanel
  end
  object SpeedButton1: TSpeedButton
  end
  object SpeedButton2: TSpeedButton
  end
  object SpeedButton3: TSpeedButton
  end
  object cbMaterials: TLibraryCombobox
    OnChange = cbMaterialsChange
  end
end
