object SupportTypeFrame: TSupportTypeFrame
  object SpeedButton1: TSpeedButton
    OnClick = SpeedButton1Click
  end
  object SpeedButton3: TSpeedButton
    OnClick = SpeedButton3Click
  end
  object SpeedButton2: TSpeedButton
    OnClick = SpeedButton2Click
  end
  object SpeedButton4: TSpeedButton
    OnClick = SpeedButton4Click
  end
  object SpeedButton5: TSpeedButton
    OnClick = SpeedButton5Click
  end
  object SpeedButton7: TSpeedButton
    OnClick = SpeedButton7Click
  end
  object SpeedButton6: TSpeedButton
    OnClick = SpeedButton6Click
  end
  object SpeedButton9: TSpeedButton
    OnClick = SpeedButton9Click
  end
  object SpeedButton10: TSpeedButton
    OnClick = SpeedButton10Click
  end
  object SpeedButton8: TSpeedButton
    OnClick = SpeedButton8Click
  end
  object sbOther: TSpeedButton
  end
end
