object LoadTrainLibraryDialog: TLoadTrainLibraryDialog
  object lblLibrary: TLabel
  end
  object lblProject: TLabel
  end
  object lbLibrary: TListBox
    OnClick = lbLibraryClick
  end
  object lbProject: TListBox
    OnClick = lbProjectClick
  end
  object btnAddToLibrary: TButton
    OnClick = btnAddToLibraryClick
  end
  object btnDelete: TButton
    OnClick = btnDeleteClick
  end
  object btnOK: TButton
    ModalResult = 1
  end
  object btnCancel: TButton
    ModalResult = 2
  end
end
