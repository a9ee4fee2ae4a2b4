object ConnectionStatusForm: TConnectionStatusForm
  OnActivate = FormActivate
  OnDeactivate = FormDeactivate
  object Taalbox1: TTaalbox
  end
  object Panel1: TPanel
    Left = 8
    Top = 8
  end
  object pnlOnline: TPanel
    Left = 8
    Top = 36
  end
  object Bevel1: TBevel
    Left = 8
    Top = 64
  end
  object Bevel2: TBevel
    Left = 8
    Top = 92
  end
  object Panel2: TPanel
    Left = 8
    Top = 120
  end
  object Image1: TImage
    Left = 8
    Top = 148
  end
  object lblDisplayName: TLabel
    Left = 8
    Top = 176
  end
  object lblDepartment: TLabel
    Left = 8
    Top = 204
  end
  object lblEmail: TLabel
    Left = 8
    Top = 232
  end
  object pnlSignOut: TPanel
    Left = 8
    Top = 260
    OnClick = pnlSignOutClick
    OnMouseEnter = pnlSignOutMouseEnter
    OnMouseLeave = pnlSignOutMouseLeave
  end
end
