object SplashForm: TSplashForm
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  object imgLicenseInfo: TImage
    Left = 8
    Top = 8
    OnClick = imgLicenseInfoClick
    OnMouseMove = imgLicenseInfoMouseMove
  end
  object imgOK: TImage
    Left = 8
    Top = 36
    OnClick = imgOKClick
    OnMouseMove = imgOKMouseMove
  end
  object imgMessageOK: TImage
    Left = 8
    Top = 64
    OnClick = imgMessageOKClick
    OnMouseMove = imgMessageOKMouseMove
  end
  object l1: TLabel
    Left = 8
    Top = 92
  end
  object l2: TLabel
    Left = 8
    Top = 120
  end
  object l3: TLabel
    Left = 8
    Top = 148
  end
  object l4: TLabel
    Left = 8
    Top = 176
  end
  object lblRevision: TLabel
    Left = 8
    Top = 204
  end
  object lblMessageOK: TLabel
    Left = 8
    Top = 232
    OnMouseMove = lblMessageOKMouseMove
  end
  object lblOK: TLabel
    Left = 8
    Top = 260
  end
  object lblBuild: TLabel
    Left = 8
    Top = 288
  end
  object Label5: TLabel
    Left = 8
    Top = 316
    OnClick = Label5Click
    OnMouseMove = Label5MouseMove
  end
  object lblLicenseInfo: TLabel
    Left = 8
    Top = 344
  end
  object Label7: TLabel
    Left = 8
    Top = 372
  end
  object lblBetaWarning: TLabel
    Left = 8
    Top = 400
  end
  object Panel1: TPanel
    Left = 8
    Top = 428
  end
  object language1: TRadioButton
    Left = 8
    Top = 456
  end
  object language2: TRadioButton
    Left = 8
    Top = 484
  end
  object language3: TRadioButton
    Left = 8
    Top = 512
  end
  object language4: TRadioButton
    Left = 8
    Top = 540
  end
  object language5: TRadioButton
    Left = 8
    Top = 568
  end
  object language6: TRadioButton
    Left = 8
    Top = 596
  end
  object Shape1: TShape
    Left = 8
    Top = 624
  end
  object SpeedButton1: TSpeedButton
    Left = 8
    Top = 652
    OnClick = SpeedButton1Click
  end
  object language7: TRadioButton
    Left = 8
    Top = 680
  end
  object language8: TRadioButton
    Left = 8
    Top = 708
  end
  object txtGeneralMessage: TStaticText
    Left = 8
    Top = 736
  end
  object Label2: TLabel
    Left = 8
    Top = 764
  end
  object RBDemo1: TRadioButton
    Left = 8
    Top = 792
    OnClick = RBDemo1Click
  end
  object RBDemo2: TRadioButton
    Left = 8
    Top = 820
    OnClick = RBDemo2Click
  end
  object RBDemo3: TRadioButton
    Left = 8
    Top = 848
    OnClick = RBDemo3Click
  end
  object imgBackgroundNoLicense: TImage
    Left = 8
    Top = 876
  end
  object imgBackgroundWithButtons: TImage
    Left = 8
    Top = 904
  end
  object imgBackgroundWithoutButtons: TImage
    Left = 8
    Top = 932
  end
  object imgDetailed: TImage
    Left = 8
    Top = 960
    OnMouseMove = imgDetailedMouseMove
  end
  object imgDetailedNoLicense: TImage
    Left = 8
    Top = 988
  end
  object imgBackGroundNoLicenseWithButtons: TImage
    Left = 8
    Top = 1016
  end
  object imgLicenseInfoNoLicense: TImage
    Left = 8
    Top = 1044
    OnMouseMove = imgLicenseInfoNoLicenseMouseMove
  end
  object lblOKNoLicense: TLabel
    Left = 8
    Top = 1072
  end
  object lblLicenseInfoNoLicense: TLabel
    Left = 8
    Top = 1100
  end
  object imgOKNoLicense: TImage
    Left = 8
    Top = 1128
    OnMouseMove = imgOKNoLicenseMouseMove
  end
  object lblDemoWarning1: TLabel
    Left = 8
    Top = 1156
  end
  object lblDemoWarning2: TLabel
    Left = 8
    Top = 1184
  end
  object lblDemoWarning3: TLabel
    Left = 8
    Top = 1212
  end
  object lblDemoWarning4: TLabel
    Left = 8
    Top = 1240
  end
  object language9: TRadioButton
    Left = 8
    Top = 1268
  end
  object language10: TRadioButton
    Left = 8
    Top = 1296
  end
  object language11: TRadioButton
    Left = 8
    Top = 1324
  end
  object language12: TRadioButton
    Left = 8
    Top = 1352
  end
  object Label3: TLabel
    Left = 8
    Top = 1380
  end
  object imgDetailedHlp: TImage
    Left = 8
    Top = 1408
  end
  object imgDetailedNoLicenseHlp: TImage
    Left = 8
    Top = 1436
  end
  object Label1: TLabel
    Left = 8
    Top = 1520
    OnClick = Label1Click
  end
end
