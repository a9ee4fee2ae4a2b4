object TemperatureLoadFrame: TTemperatureLoadFrame
  OnResize = FrameResize
  object StaticText1: TStaticText
  end
  object StaticText2: TStaticText
  end
  object StaticText3: TStaticText
  end
  object StaticText4: TStaticText
  end
  object imgDrawingArea: TImage
  end
  object pnlSections: TPanel
  end
  object Label5: TLabel
  end
  object Image2: TImage
  end
  object Image3: TImage
  end
  object lblYgrad: TLabel
  end
  object Image4: TImage
  end
  object lblZgrad: TLabel
  end
  object stxTitle: TStaticText
  end
  object Panel1: TPanel
  end
  object Panel2: TPanel
    OnResize = Panel2Resize
  end
  object SpeedButton2: TSpeedButton
    OnClick = SpeedButton2Click
  end
end
