object ConflictResolutionForm: TConflictResolutionForm
  Caption = 'Conflicts'
  Width = 520
  Height = 400
  object ConflictResolutionFrame1: TConflictResolutionFrame
    Align = alClient
  end
  object ButtonOK: TButton
    Caption = 'OK'
    ModalResult = 1
  end
  object ButtonCancel: TButton
    Caption = 'Cancel'
    ModalResult = 2
  end
end
