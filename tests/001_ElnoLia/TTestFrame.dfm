inherited TestFrame: TTestFrame
  Height = 40
  object FlatButton1: TFlatButton
    Caption = '&Go'
    OnClick = FlatButton1Click
  end
end
