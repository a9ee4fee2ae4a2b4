object CustomSpectrumFrame: TCustomSpectrumFrame
  object eAcceleration: TEdit
    OnChange = eAccelerationChange
  end
  object pSeismicData: TPanel
  end
  object rbU: TRadioButton
    OnClick = rbUClick
  end
  object rbV: TRadioButton
    OnClick = rbVClick
  end
  object rbW: TRadioButton
    OnClick = rbWClick
  end
  object lblAcceleration: TLabel
  end
  object lblAUnit: TLabel
  end
  object Taalbox: TTaalbox
  end
  object eDispFactor: TEdit
    OnChange = eDispFactorChange
  end
  object lblDispFactor: TLabel
  end
  object lblDirection: TLabel
  end
  object lblPeriod: TLabel
  end
  object ePeriod: TEdit
    OnChange = ePeriodChange
  end
  object Label2: TLabel
  end
end
