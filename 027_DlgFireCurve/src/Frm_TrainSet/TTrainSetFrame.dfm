object TrainSetFrame: TTrainSetFrame
  object Label1: TLabel
  end
  object SpeedButton1: TSpeedButton
    OnClick = SpeedButton1Click
  end
end
