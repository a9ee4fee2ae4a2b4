object CustomFunctionForm: TCustomFunctionForm
  OnShow = FormShow
  object lbFunctions: TListBox
    OnClick = lbFunctionsClick
  end
  object FrmCustomFunction: TFrameCustomFunction
  end
  object btnNewFunction: TButton
    OnClick = btnNewFunctionClick
  end
  object btnOK: TButton
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    ModalResult = 2
  end
end
