object TrainTrackFrame: TTrainTrackFrame
  object lblStart: TLabel
  end
  object Label2: TLabel
  end
  object edStart: TEdit
    OnExit = edStartExit
    OnEnter = edStartEnter
  end
  object edEnd: TEdit
    OnExit = edEndExit
    OnEnter = edEndEnter
  end
  object cmbStop1: TComboBox
    OnChange = cmbStop1Change
  end
  object cmbStop3: TComboBox
    OnChange = cmbStop3Change
  end
  object cmbStop4: TComboBox
    OnChange = cmbStop4Change
  end
  object cmbStop5: TComboBox
    OnChange = cmbStop5Change
  end
  object cmbStop2: TComboBox
    OnChange = cmbStop2Change
  end
  object cmbStop6: TComboBox
    OnChange = cmbStop6Change
  end
  object lblEnd: TLabel
  end
  object Bevel1: TBevel
  end
  object Taalbox: TTaalbox
  end
end
