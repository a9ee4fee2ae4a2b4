object SingleCustomFunctionForm: TSingleCustomFunctionForm
  object FrameCustomFunction: TFrameCustomFunction
  end
  object btnOK: TButton
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    ModalResult = 2
  end
end
