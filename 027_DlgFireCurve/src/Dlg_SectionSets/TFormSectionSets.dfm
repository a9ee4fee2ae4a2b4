object FormSectionSets: TFormSectionSets
  object pnlSets: TPanel
  end
  object btnOK: TButton
    ModalResult = 1
  end
  object btnCancel: TButton
    ModalResult = 2
  end
  object Taalbox1: TTaalbox
  end
end
