object ImportDatabaseItems: TImportDatabaseItems
  Width = 480
  Height = 400
  Caption = 'Import'
  Position = poScreenCenter
  object PageControl1: TPageControl
    Align = alClient
    object TabSheet1: TTabSheet
      object CheckListBox1: TCheckListBox
        Align = alClient
      end
    end
  end
end
