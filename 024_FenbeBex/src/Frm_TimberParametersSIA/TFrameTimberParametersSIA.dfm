object FrameTimberParametersSIA: TFrameTimberParametersSIA
  object PanelLVL: TPanel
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
  object Label29: TLabel
    Left = 8
    Top = 708
  end
  object Label30: TLabel
    Left = 8
    Top = 736
  end
  object Label31: TLabel
    Left = 8
    Top = 764
  end
  object Label32: TLabel
    Left = 8
    Top = 792
  end
  object Label33: TLabel
    Left = 8
    Top = 820
  end
  object Label34: TLabel
    Left = 8
    Top = 848
  end
  object Label35: TLabel
    Left = 8
    Top = 876
  end
  object Label36: TLabel
    Left = 8
    Top = 904
  end
  object Label4: TLabel
    Left = 8
    Top = 932
  end
  object Panel2: TPanel
    Left = 8
    Top = 960
  end
  object Label22: TLabel
    Left = 8
    Top = 988
  end
  object Label23: TLabel
    Left = 8
    Top = 1016
  end
  object Label25: TLabel
    Left = 8
    Top = 1044
  end
  object Label26: TLabel
    Left = 8
    Top = 1072
  end
  object Edit26: TEdit
    Left = 8
    Top = 1100
    OnChange = Edit26Change
  end
  object Label40: TLabel
    Left = 8
    Top = 1128
  end
  object Label41: TLabel
    Left = 8
    Top = 1156
  end
  object Label42: TLabel
    Left = 8
    Top = 1184
  end
  object Label15: TLabel
    Left = 8
    Top = 1212
  end
  object Label16: TLabel
    Left = 8
    Top = 1240
  end
  object Label17: TLabel
    Left = 8
    Top = 1268
  end
  object Label43: TLabel
    Left = 8
    Top = 1296
  end
  object Label44: TLabel
    Left = 8
    Top = 1324
  end
  object Edit27: TEdit
    Left = 8
    Top = 1352
    OnChange = Edit27Change
  end
  object Label24: TLabel
    Left = 8
    Top = 1380
  end
  object Label28: TLabel
    Left = 8
    Top = 1408
  end
  object Label37: TLabel
    Left = 8
    Top = 1436
  end
  object Edit30: TEdit
    Left = 8
    Top = 1464
    OnChange = Edit30Change
  end
  object Edit31: TEdit
    Left = 8
    Top = 1492
    OnChange = Edit31Change
  end
  object Edit32: TEdit
    Left = 8
    Top = 1520
    OnChange = Edit32Change
  end
  object Label27: TLabel
    Left = 8
    Top = 1548
  end
  object Label38: TLabel
    Left = 8
    Top = 1576
  end
  object Label39: TLabel
    Left = 8
    Top = 1604
  end
  object Edit33: TEdit
    Left = 8
    Top = 1632
    OnChange = Edit33Change
  end
  object Edit34: TEdit
    Left = 8
    Top = 1660
    OnChange = Edit34Change
  end
  object Edit35: TEdit
    Left = 8
    Top = 1688
    OnChange = Edit35Change
  end
  object Edit28: TEdit
    Left = 8
    Top = 1716
    OnChange = Edit28Change
  end
  object Edit29: TEdit
    Left = 8
    Top = 1744
    OnChange = Edit29Change
  end
  object Edit36: TEdit
    Left = 8
    Top = 1772
    OnChange = Edit36Change
  end
  object Label45: TLabel
    Left = 8
    Top = 1800
  end
  object Label46: TLabel
    Left = 8
    Top = 1828
  end
  object Edit37: TEdit
    Left = 8
    Top = 1856
    OnChange = Edit37Change
  end
  object Edit38: TEdit
    Left = 8
    Top = 1884
    OnChange = Edit38Change
  end
  object Edit39: TEdit
    Left = 8
    Top = 1912
    OnChange = Edit39Change
  end
  object Label47: TLabel
    Left = 8
    Top = 1940
  end
  object Label48: TLabel
    Left = 8
    Top = 1968
  end
end
