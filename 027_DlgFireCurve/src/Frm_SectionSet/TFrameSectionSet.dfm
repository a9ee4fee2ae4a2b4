object FrameSectionSet: TFrameSectionSet
  object lblSection: TLabel
  end
  object cbSections: TComboBox
    OnChange = cbSectionsChange
  end
  object btnNew: TButton
    OnClick = btnNewClick
  end
end
