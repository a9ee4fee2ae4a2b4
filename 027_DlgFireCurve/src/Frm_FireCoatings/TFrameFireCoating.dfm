object FrameFireCoating: TFrameFireCoating
  object sbxPanels: TScrollBox
  end
  object ListOfIcons: TImageList
  end
  object IconsSection4: TImageList
  end
  object lblTitle: TLabel
  end
  object IconsSection6: TImageList
  end
  object IconsSection8: TImageList
  end
  object IconsSection11: TImageList
  end
  object IconsSection9: TImageList
  end
  object IconsSection24: TImageList
  end
  object IconsSection13: TImageList
  end
  object IconsSection12: TImageList
  end
  object IconsSection1: TImageList
  end
  object IconsOtherSections: TImageList
  end
  object Taalbox: TTaalbox
  end
  object IconsSection2: TImageList
  end
  object IconsSection5: TImageList
  end
  object IconsSection10: TImageList
  end
  object IconsSection7: TImageList
  end
  object IconsSection25: TImageList
  end
  object IconsSection26: TImageList
  end
  object CheckBox1: TCheckBox
    OnClick = CheckBox1Click
  end
  object lblShowInsulation: TLabel
  end
  object IconsSectionDelta: TImageList
  end
  object IconsSectionAsymmetricI: TImageList
  end
  object IconsSectionLippedC: TImageList
  end
  object IconsSectionDoubleLippedC: TImageList
  end
  object IconsSectionU: TImageList
  end
  object IconsSectionLippedSigma: TImageList
  end
  object IconsSectionLippedZ: TImageList
  end
  object IconsSectionOctagonalHollow: TImageList
  end
  object IconsSectionSigma: TImageList
  end
end
