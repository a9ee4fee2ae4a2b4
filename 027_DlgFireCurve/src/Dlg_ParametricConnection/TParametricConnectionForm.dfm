object ParametricConnectionForm: TParametricConnectionForm
  object ParametricConnectionFrame: TParametricConnectionFrame
  end
  object btnOK: TButton
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    ModalResult = 2
  end
end
