object SoilLayersProfilForm: TSoilLayersProfilForm
  object lbProfiles: TListBox
    OnClick = lbProfilesClick
  end
  object lbLayers: TListBox
    OnClick = lbLayersClick
  end
  object lblName: TLabel
  end
  object edName: TEdit
    OnChange = edNameChange
  end
  object btnNewProfile: TButton
    OnClick = btnNewProfileClick
  end
  object btnDeleteProfile: TButton
    OnClick = btnDeleteProfileClick
  end
  object btnAddLayer: TButton
    OnClick = btnAddLayerClick
  end
  object btnEditLayer: TButton
    OnClick = btnEditLayerClick
  end
  object btnDeleteLayer: TButton
    OnClick = btnDeleteLayerClick
  end
  object btnOK: TButton
    ModalResult = 1
  end
  object btnCancel: TButton
    ModalResult = 2
  end
end
