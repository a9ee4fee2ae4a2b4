object FrameLoads: TFrameLoads
  object pnlLoads: TPanel
  end
  object Bevel2: TBevel
  end
  object sbCombinations: TSpeedButton
  end
  object sbLoadCases: TSpeedButton
  end
  object sbPointLoadOnBar: TSpeedButton
  end
  object sbPointMomentOnBar: TSpeedButton
  end
  object sbTimeCombinations: TSpeedButton
  end
  object sbTranslateLoads: TSpeedButton
  end
  object sbDistributedMomentOnBar: TSpeedButton
  end
  object sbDistributedLoadOnBar: TSpeedButton
  end
  object sbPointLoadOnNode: TSpeedButton
  end
  object sbPointMomentOnNode: TSpeedButton
  end
  object sbPrescribedDisplacement: TSpeedButton
  end
  object sbSurfaceLoad: TSpeedButton
  end
  object sbDistributedLoads: TSpeedButton
  end
  object sbDeleteLoads: TSpeedButton
  end
  object cbLoadCases: TComboBox
    OnChange = cbLoadCasesChange
    OnDropDown = cbLoadCasesDropDown
  end
  object cbSubloadcases: TComboBox
    OnChange = cbSubloadcasesChange
    OnDropDown = cbSubloadcasesDropDown
  end
  object pnlWindButton: TPanel
  end
  object btnWind: TPanel
    OnClick = btnWindClick
  end
  object imgWind: TImage
    OnClick = imgWindClick
  end
  object pnlTemperature: TPanel
  end
  object sbTemperatureOnBar: TSpeedButton
  end
  object sbTemperatureOnPlate: TSpeedButton
  end
  object pnlTemperatureButton: TPanel
  end
  object btnTemperature: TPanel
    OnClick = btnTemperatureClick
  end
  object imgTemperature: TImage
    OnClick = imgTemperatureClick
  end
  object pnlSnowButton: TPanel
  end
  object btnSnow: TPanel
    OnClick = btnSnowClick
  end
  object imgSnow: TImage
    OnClick = imgSnowClick
  end
  object pnlWind: TPanel
  end
  object sbWindOnLight: TSpeedButton
  end
  object sbWindOnPlate: TSpeedButton
  end
  object sbWindLoadOnFrame: TSpeedButton
  end
  object sbWindSettings: TSpeedButton
  end
  object sbWindSurfaceLoadOnFrame: TSpeedButton
  end
  object pnlSnow: TPanel
  end
  object sbSnowGenerator: TSpeedButton
  end
  object sbSnowOnPlate: TSpeedButton
  end
  object sbSnowOnFrame: TSpeedButton
  end
  object sbDistributedSnowLoads: TSpeedButton
  end
  object pnlSeismicButton: TPanel
  end
  object btnSeismic: TPanel
    OnClick = btnSeismicClick
  end
  object imgSeismic: TImage
    OnClick = imgSeismicClick
  end
  object pnlSeismic: TPanel
  end
  object sbSeismic: TSpeedButton
  end
  object sbDesactivateSeismic: TSpeedButton
  end
  object pnlDynamicButton: TPanel
  end
  object btnDynamic: TPanel
    OnClick = btnDynamicClick
  end
  object imgDynamic: TImage
    OnClick = imgDynamicClick
  end
  object pnlDynamic: TPanel
  end
  object sbDynamic: TSpeedButton
  end
  object sbDomain: TSpeedButton
  end
  object pnlTrain: TPanel
  end
  object sbAddTrain: TSpeedButton
  end
  object sbTrainSettings: TSpeedButton
  end
  object sbAnimateTrain: TSpeedButton
  end
  object sbTrainLibrary: TSpeedButton
  end
  object pnlTrainButton: TPanel
  end
  object btnTrain: TPanel
    OnClick = btnTrainClick
  end
  object imgTrain: TImage
    OnClick = imgTrainClick
  end
  object pnlFire: TPanel
  end
  object sbAssignFireCurve: TSpeedButton
  end
  object sbAssignFireToBar: TSpeedButton
  end
  object pnlFireButton: TPanel
  end
  object btnFire: TPanel
    OnClick = btnFireClick
  end
  object imgFire: TImage
    OnClick = imgFireClick
  end
  object imglArrows: TImageList
  end
  object Taalbox1: TTaalbox
  end
  object sbRemoveFire: TSpeedButton
  end
  object SBScaleLoads: TSpeedButton
  end
end
