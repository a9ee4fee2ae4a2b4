object TemperatureCurveFrame: TTemperatureCurveFrame
  object imgGraphic: TPanel
    OnMouseDown = imgGraphicMouseDown
    OnMouseUp = imgGraphicMouseUp
    OnMouseMove = imgGraphicMouseMove
    OnResize = imgGraphicResize
    OnMouseLeave = imgGraphicMouseLeave
  end
  object PopupMenu1: TPopupMenu
  end
  object CopyData1: TMenuItem
    OnClick = CopyData1Click
  end
end
