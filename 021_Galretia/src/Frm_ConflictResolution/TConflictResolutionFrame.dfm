object ConflictResolutionFrame: TConflictResolutionFrame
  object ScrollBox1: TScrollBox
    Align = alClient
  end
end
