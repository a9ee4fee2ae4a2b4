object PreviewForm: TPreviewForm
  Left = 0
  Top = 0
  Width = 800
  Height = 600
  Caption = 'Print preview'
  Color = clGray
  KeyPreview = True
  Position = poScreenCenter
  ShowHint = True
  OnActivate = FormActivate
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnMouseDown = FormMouseDown
  OnMouseMove = FormMouseMove
  OnMouseUp = FormMouseUp
  OnPaint = FormPaint
  OnResize = FormResize
  object Panel1: TPanel
    Left = 0
    Top = 0
    Width = 800
    Height = 33
    Align = alTop
    TabOrder = 0
    object PrintBut: TSpeedButton
      Left = 4
      Top = 4
      Width = 25
      Height = 25
      OnClick = PrintButClick
    end
    object PrintSetupBut: TSpeedButton
      Left = 29
      Top = 4
      Width = 25
      Height = 25
      OnClick = PrintSetupButClick
    end
    object ZoomInBut: TSpeedButton
      Left = 62
      Top = 4
      Width = 25
      Height = 25
      OnClick = ZoomInButClick
    end
    object ZoomUitBut: TSpeedButton
      Left = 87
      Top = 4
      Width = 25
      Height = 25
      Enabled = False
      OnClick = ZoomUitButClick
    end
    object OnePageBut: TSpeedButton
      Left = 120
      Top = 4
      Width = 25
      Height = 25
      GroupIndex = 1
      Down = True
      OnClick = OnePageButClick
    end
    object TwoPageBut: TSpeedButton
      Left = 145
      Top = 4
      Width = 25
      Height = 25
      GroupIndex = 1
      OnClick = OnePageButClick
    end
    object EersteBut: TSpeedButton
      Left = 178
      Top = 4
      Width = 25
      Height = 25
      OnClick = EersteButClick
    end
    object VorigBut: TSpeedButton
      Left = 203
      Top = 4
      Width = 25
      Height = 25
      OnClick = VorigButClick
    end
    object Edit1: TEdit
      Left = 232
      Top = 6
      Width = 33
      Height = 21
      TabOrder = 0
      OnChange = Edit1Change
    end
    object Label1: TLabel
      Left = 269
      Top = 10
      Width = 30
      Height = 13
      Caption = '/ 0'
    end
    object VolgendBut: TSpeedButton
      Left = 303
      Top = 4
      Width = 25
      Height = 25
      OnClick = VolgendButClick
    end
    object LaatsteBut: TSpeedButton
      Left = 328
      Top = 4
      Width = 25
      Height = 25
      OnClick = LaatsteButClick
    end
    object SluitBut: TSpeedButton
      Left = 361
      Top = 4
      Width = 80
      Height = 25
      Caption = '&Close'
      OnClick = SluitButClick
    end
  end
  object StatusBar1: TStatusBar
    Left = 0
    Top = 581
    Width = 800
    Height = 19
    Panels = <
      item
        Width = 60
      end
      item
        Width = 200
      end>
  end
  object PrintDialog1: TPrintDialog
  end
  object PrinterSetupDialog1: TPrinterSetupDialog
  end
end
