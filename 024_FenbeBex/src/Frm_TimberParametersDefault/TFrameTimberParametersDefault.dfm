object FrameTimberParametersDefault: TFrameTimberParametersDefault
  object Panel3: TPanel
    Left = 8
    Top = 8
  end
  object Edit10: TEdit
    Left = 8
    Top = 36
    OnChange = Edit10Change
  end
  object Edit11: TEdit
    Left = 8
    Top = 64
    OnChange = Edit11Change
  end
  object Edit12: TEdit
    Left = 8
    Top = 92
    OnChange = Edit12Change
  end
  object Edit13: TEdit
    Left = 8
    Top = 120
    OnChange = Edit13Change
  end
  object Edit14: TEdit
    Left = 8
    Top = 148
    OnChange = Edit14Change
  end
  object Edit15: TEdit
    Left = 8
    Top = 176
    OnChange = Edit15Change
  end
  object Edit16: TEdit
    Left = 8
    Top = 204
    OnChange = Edit16Change
  end
  object Edit17: TEdit
    Left = 8
    Top = 232
    OnChange = Edit17Change
  end
  object Edit18: TEdit
    Left = 8
    Top = 260
    OnChange = Edit18Change
  end
  object Edit19: TEdit
    Left = 8
    Top = 288
    OnChange = Edit19Change
  end
  object Edit20: TEdit
    Left = 8
    Top = 316
    OnChange = Edit20Change
  end
  object Edit23: TEdit
    Left = 8
    Top = 344
    OnChange = Edit23Change
  end
  object Edit24: TEdit
    Left = 8
    Top = 372
    OnChange = Edit24Change
  end
  object Edit25: TEdit
    Left = 8
    Top = 400
    OnChange = Edit25Change
  end
  object Edit5: TEdit
    Left = 8
    Top = 428
    OnChange = Edit5Change
  end
  object Edit6: TEdit
    Left = 8
    Top = 456
    OnChange = Edit6Change
  end
  object Edit7: TEdit
    Left = 8
    Top = 484
    OnChange = Edit7Change
  end
  object Edit8: TEdit
    Left = 8
    Top = 512
    OnChange = Edit8Change
  end
  object Edit9: TEdit
    Left = 8
    Top = 540
    OnChange = Edit9Change
  end
  object Label1: TLabel
    Left = 8
    Top = 568
  end
  object Label11: TLabel
    Left = 8
    Top = 596
  end
  object Label12: TLabel
    Left = 8
    Top = 624
  end
  object Label13: TLabel
    Left = 8
    Top = 652
  end
  object Label14: TLabel
    Left = 8
    Top = 680
  end
  object Label28: TLabel
    Left = 8
    Top = 708
  end
  object Label29: TLabel
    Left = 8
    Top = 736
  end
  object Label30: TLabel
    Left = 8
    Top = 764
  end
  object Label31: TLabel
    Left = 8
    Top = 792
  end
  object Label32: TLabel
    Left = 8
    Top = 820
  end
  object Label33: TLabel
    Left = 8
    Top = 848
  end
  object Label34: TLabel
    Left = 8
    Top = 876
  end
  object Label35: TLabel
    Left = 8
    Top = 904
  end
  object Label36: TLabel
    Left = 8
    Top = 932
  end
  object Label4: TLabel
    Left = 8
    Top = 960
  end
end
