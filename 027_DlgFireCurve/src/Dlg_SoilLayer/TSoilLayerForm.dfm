object SoilLayerForm: TSoilLayerForm
  object lblLayerThickness: TLabel
  end
  object lblC: TLabel
  end
  object lblA: TLabel
  end
  object lblOCR: TLabel
  end
  object lblPerc: TLabel
  end
  object lblAlpha: TLabel
  end
  object lblE: TLabel
  end
  object lblGammaDry: TLabel
  end
  object lblGammaHumid: TLabel
  end
  object edLayerThickness: TEdit
  end
  object edC: TEdit
  end
  object edA: TEdit
  end
  object edOCR: TEdit
  end
  object edPerc: TEdit
  end
  object edAlpha: TEdit
  end
  object edE: TEdit
  end
  object edGammaDry: TEdit
  end
  object edGammaHumid: TEdit
  end
  object btnOK: TButton
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    ModalResult = 2
  end
end
