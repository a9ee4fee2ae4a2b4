object ListBoxItemsSelectionFrame: TListBoxItemsSelectionFrame
  object Panel1: TPanel
    Left = 8
    Top = 8
  end
  object editSearch: TEdit
    Left = 8
    Top = 36
    OnChange = editSearchChange
    OnEnter = editSearchEnter
    OnExit = editSearchExit
  end
  object CheckListBox1: TCheckListBox
    Left = 8
    Top = 64
    OnClick = CheckListBox1Click
    OnClickCheck = CheckListBox1ClickCheck
    OnDrawItem = CheckListBox1DrawItem
  end
  object Panel2: TPanel
    Left = 8
    Top = 92
  end
  object btnAdd: TSpeedButton
    Left = 8
    Top = 120
    OnClick = btnAddClick
  end
  object btnRemove: TSpeedButton
    Left = 8
    Top = 148
    OnClick = btnRemoveClick
  end
end
