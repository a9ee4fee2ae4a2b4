object InteractionFormulaForm: TInteractionFormulaForm
  object lblFormula: TLabel
  end
  object edFormula: TEdit
  end
  object btnOK: TButton
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    ModalResult = 2
  end
end
