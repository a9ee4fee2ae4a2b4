object LoginStatusFrame: TLoginStatusFrame
  OnClick = FrameClick
  OnMouseEnter = FrameMouseEnter
  OnMouseLeave = FrameMouseLeave
  object Label2: TLabel
    Left = 8
    Top = 8
  end
  object lblName: TLabel
    Left = 8
    Top = 36
  end
  object Panel1: TPanel
    Left = 8
    Top = 64
  end
  object SpeedButton1: TSpeedButton
    Left = 8
    Top = 92
    OnClick = SpeedButton1Click
  end
  object Timer1: TTimer
    Left = 8
    Top = 120
    OnTimer = Timer1Timer
  end
end
