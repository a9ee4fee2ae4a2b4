object TrainTracksFrame: TTrainTracksFrame
  OnResize = FrameResize
  object Panel1: TPanel
  end
  object ScrollBox1: TScrollBox
  end
  object SpinEdit1: TSpinEditBS
    OnChange = SpinEdit1Change
    OnKeyDown = SpinEdit1KeyDown
  end
  object Label2: TLabel
  end
  object PaintBox1: TPaintBox
    OnPaint = PaintBox1Paint
  end
  object Label1: TLabel
  end
  object Label3: TLabel
  end
  object Bevel1: TBevel
  end
  object Bevel2: TBevel
  end
  object Bevel3: TBevel
  end
  object Panel2: TPanel
  end
  object Taalbox: TTaalbox
  end
end
