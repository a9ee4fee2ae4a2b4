object CalculationEvolutionForm: TCalculationEvolutionForm
  OnCreate = FormCreate
  OnActivate = FormActivate
  object Panel1: TPanel
    OnMouseDown = Panel1MouseDown
  end
  object Label1: TLabel
  end
  object ProgressBar1: TProgressBar
  end
  object Label2: TLabel
  end
  object ProgressBar2: TProgressBar
  end
  object Label3: TLabel
  end
  object SpeedButton1: TSpeedButton
    OnClick = SpeedButton1Click
  end
  object Taalbox1: TTaalbox
  end
  object Panel2: TPanel
  end
  object ProgressBar3: TProgressBar
  end
  object Label4: TLabel
  end
  object Label5: TLabel
  end
end
