object Scale: TScale
  object ScalePanel: TPanel
  end
  object Image1: TImage
  end
  object Image2: TImage
  end
  object PaintBox2: TPaintBox
  end
  object LabelVal0: TLabel
  end
  object LabelVal1: TLabel
  end
  object LabelVal2: TLabel
  end
  object LabelVal3: TLabel
  end
  object LabelVal4: TLabel
  end
  object LabelVal5: TLabel
  end
  object LabelVal6: TLabel
  end
  object LabelVal7: TLabel
  end
  object LabelVal8: TLabel
  end
  object LabelVal9: TLabel
  end
  object LabelVal10: TLabel
  end
  object Label1: TLabel
  end
  object Label2: TLabel
  end
  object Image3: TImage
  end
  object ScalePanel2: TPanel
  end
  object Image4: TImage
  end
  object Scale2Label0: TLabel
  end
  object Scale2Label1: TLabel
  end
  object Scale2Label2: TLabel
  end
  object Scale2Label3: TLabel
  end
  object Scale2Label4: TLabel
  end
  object Scale2Label5: TLabel
  end
  object Scale2Label6: TLabel
  end
  object Label14: TLabel
  end
  object Label15: TLabel
  end
  object Image5: TImage
  end
  object Image6: TImage
  end
end
