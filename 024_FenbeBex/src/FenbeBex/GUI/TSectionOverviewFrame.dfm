object SectionOverviewFrame: TSectionOverviewFrame
  OnResize = FrameResize
  object Taalbox1: TTaalbox
  end
  object Label1: TLabel
    Left = 8
    Top = 8
  end
  object Label2: TLabel
    Left = 8
    Top = 36
  end
  object Panel1: TPanel
    Left = 8
    Top = 64
  end
  object Panel2: TPanel
    Left = 8
    Top = 92
  end
  object Label3: TLabel
    Left = 8
    Top = 120
  end
  object Panel3: TPanel
    Left = 8
    Top = 148
    OnResize = Panel3Resize
  end
  object Image1: TImage
    Left = 8
    Top = 176
  end
  object Image2: TImage
    Left = 8
    Top = 204
  end
  object StringGrid1: TStringGrid
    Left = 8
    Top = 232
  end
  object Label4: TLabel
    Left = 8
    Top = 260
  end
  object Label5: TLabel
    Left = 8
    Top = 288
  end
  object Panel4: TPanel
    Left = 8
    Top = 316
  end
  object Timer1: TTimer
    Left = 8
    Top = 344
    OnTimer = Timer1Timer
  end
  object Label6: TLabel
    Left = 8
    Top = 372
  end
end
