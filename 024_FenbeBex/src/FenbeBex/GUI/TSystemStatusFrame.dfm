object SystemStatusFrame: TSystemStatusFrame
  OnResize = FrameResize
  object item0: TPanel
    Left = 8
    Top = 8
  end
  object Label1: TLabel
    Left = 8
    Top = 36
  end
  object Image8: TImage
    Left = 8
    Top = 64
  end
  object Panel1: TPanel
    Left = 8
    Top = 92
  end
  object item1: TPanel
    Left = 8
    Top = 120
  end
  object Label2: TLabel
    Left = 8
    Top = 148
  end
  object Image9: TImage
    Left = 8
    Top = 176
  end
  object Panel2: TPanel
    Left = 8
    Top = 204
  end
  object Image2: TImage
    Left = 8
    Top = 232
  end
  object item2: TPanel
    Left = 8
    Top = 260
  end
  object Label4: TLabel
    Left = 8
    Top = 288
  end
  object Image10: TImage
    Left = 8
    Top = 316
  end
  object Panel5: TPanel
    Left = 8
    Top = 344
  end
  object Image3: TImage
    Left = 8
    Top = 372
  end
  object item3: TPanel
    Left = 8
    Top = 400
  end
  object Label3: TLabel
    Left = 8
    Top = 428
  end
  object Image11: TImage
    Left = 8
    Top = 456
  end
  object Panel4: TPanel
    Left = 8
    Top = 484
  end
  object Image4: TImage
    Left = 8
    Top = 512
  end
  object Panel3: TPanel
    Left = 8
    Top = 540
  end
  object Label5: TLabel
    Left = 8
    Top = 568
  end
  object ImageList1: TImageList
    Left = 8
    Top = 596
  end
  object Panel6: TPanel
    Left = 8
    Top = 624
  end
  object edPw: TEdit
    Left = 8
    Top = 652
  end
  object Image1: TImage
    Left = 8
    Top = 680
  end
  object Panel7: TPanel
    Left = 8
    Top = 708
    OnClick = Panel7Click
    OnMouseEnter = Panel7MouseEnter
    OnMouseLeave = Panel7MouseLeave
  end
  object Panel8: TPanel
    Left = 8
    Top = 736
  end
  object Panel9: TPanel
    Left = 8
    Top = 764
  end
  object Label6: TLabel
    Left = 8
    Top = 792
  end
  object Panel11: TPanel
    Left = 8
    Top = 820
  end
  object Panel10: TPanel
    Left = 8
    Top = 848
  end
  object SpeedButton1: TSpeedButton
    Left = 8
    Top = 876
    OnClick = SpeedButton1Click
  end
  object ComboBox1: TComboBox
    Left = 8
    Top = 904
    OnChange = ComboBox1Change
  end
  object SpeedButton2: TSpeedButton
    Left = 8
    Top = 932
  end
  object SpeedButton3: TSpeedButton
    Left = 8
    Top = 960
  end
  object SpeedButton4: TSpeedButton
    Left = 8
    Top = 988
  end
  object SpeedButton5: TSpeedButton
    Left = 8
    Top = 1016
  end
  object item4: TPanel
    Left = 8
    Top = 1044
  end
  object Label7: TLabel
    Left = 8
    Top = 1072
  end
  object Image5: TImage
    Left = 8
    Top = 1100
  end
  object SpeedButton6: TSpeedButton
    Left = 8
    Top = 1128
  end
  object Panel13: TPanel
    Left = 8
    Top = 1156
  end
  object Image6: TImage
    Left = 8
    Top = 1184
  end
  object item5: TPanel
    Left = 8
    Top = 1212
  end
  object Label8: TLabel
    Left = 8
    Top = 1240
  end
  object Image7: TImage
    Left = 8
    Top = 1268
  end
  object SpeedButton7: TSpeedButton
    Left = 8
    Top = 1296
  end
  object Panel14: TPanel
    Left = 8
    Top = 1324
  end
  object Image12: TImage
    Left = 8
    Top = 1352
  end
  object Panel12: TPanel
    Left = 8
    Top = 1380
  end
  object Label9: TLabel
    Left = 8
    Top = 1408
  end
  object edUser: TEdit
    Left = 8
    Top = 1436
    OnChange = edUserChange
  end
end
