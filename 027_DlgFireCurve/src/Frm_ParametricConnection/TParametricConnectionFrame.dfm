object ParametricConnectionFrame: TParametricConnectionFrame
  object CheckBox1: TCheckBox
  end
  object Edit1: TEdit
  end
  object Edit2: TEdit
  end
  object ComboBox1: TComboBox
  end
end
