object FrameCustomFunction: TFrameCustomFunction
  object Panel1: TPanel
  end
  object Panel2: TPanel
  end
  object pnlNeg: TPanel
  end
  object Label1: TLabel
  end
  object lblUnitsNeg: TLabel
  end
  object Label5: TLabel
  end
  object cmbNeg: TComboBox
    Items.Strings = (
      'Fixed'
      'Free'
      'Value'
      'User defined')
    OnChange = cmbNegChange
  end
  object editValueNeg: TEdit
    OnChange = editValueNegChange
    OnExit = editValueNegExit
    OnEnter = editValueNegEnter
  end
  object spinNeg: TSpinEditBS
    OnChange = spinNegChange
    OnKeyDown = spinNegKeyDown
  end
  object sgNeg: TStringGrid
    OnClick = sgNegClick
    OnDrawCell = sgNegDrawCell
    OnSetEditText = sgNegSetEditText
    OnGetEditText = sgNegGetEditText
  end
  object pnlPos: TPanel
  end
  object Label2: TLabel
  end
  object lblUnitsPos: TLabel
  end
  object Label3: TLabel
  end
  object cmbPos: TComboBox
    Items.Strings = (
      'Fixed'
      'Free'
      'Value'
      'User defined')
    OnChange = cmbPosChange
  end
  object editValuePos: TEdit
    OnChange = editValuePosChange
    OnExit = editValuePosExit
    OnEnter = editValuePosEnter
  end
  object spinPos: TSpinEditBS
    OnChange = spinPosChange
    OnKeyDown = spinPosKeyDown
  end
  object sgPos: TStringGrid
    OnClick = sgPosClick
    OnDrawCell = sgPosDrawCell
    OnSetEditText = sgPosSetEditText
    OnGetEditText = sgPosGetEditText
  end
  object Panel3: TPanel
  end
  object PaintBox1: TPaintBox
    OnPaint = PaintBox1Paint
  end
  object Taalbox1: TTaalbox
    TranslationFile = 'TaalStrCustomFunction.Txt'
  end
  object Button1: TButton
  end
  object Button2: TButton
  end
  object lblError: TLabel
  end
  object sbHelp: TSpeedButton
  end
end
