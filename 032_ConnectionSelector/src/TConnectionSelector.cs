/*
 * Builds a selector control entirely in code, with three norm tabs, up to three connection-type
 * buttons, twenty connection speed buttons and an OK button. State flows one way. A norm click
 * sets FNorm, recaptions the type buttons and calls ChangeConType(1). That sets FConType and calls
 * ChangeConnection(1), which takes FConnection from the group table for that norm and type and
 * redraws the speed buttons. GetGroup and GetSelectedConnection both read FNorm and FConType, so
 * those fields must be set before either runs. Before Init runs, the speed buttons carry no
 * images. Callers hook OnOKClick and OnNormChange and read Connection and Norm.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using ElnoLia.Components;
using Language;
using ConnectionSelector.Units;
using Borland.Vcl.Units;
using Borland.Delphi.Units;


namespace ConnectionSelector
{
  /// <summary>
  /// Keeps the current norm, connection type and connection in FNorm, FConType and FConnection; the
  /// buttons only mirror those fields and are rewritten from them after every change.
  /// </summary>
  [Borland.Delphi.TUnitName("ConnectionSelector")]
  public class TConnectionSelector : TScrollingWinControl
  {
    //==========================
    // SYSTEM INITIALIZATION
    //==========================
    private TPanel Panel;
    /// <summary>
    /// Parent of the three norm tabs and of the CoverFlag strip.
    /// </summary>
    private TPanel FlagPanel;
    /// <summary>
    /// A 3-pixel-high strip under the selected norm tab; ChangeNorm moves its Left to that tab and
    /// PaintFlagCover fills it from the tab's own canvas.
    /// </summary>
    private TPaintBox CoverFlag;
    /// <summary>
    /// ChangeConType moves its Top to the selected type button; PaintConnectionTypeCover draws into
    /// its canvas.
    /// </summary>
    private TPaintBox CoverConnectionType;
    private TPanel OverlapPanel;
    private TFlatButton ECButton;
    private TFlatButton AISCButton;
    private TFlatButton IS800Button;
    private TPanel ConnectionTypePanel;
    private TFlatButton ConTypeBtn1;
    private TFlatButton ConTypeBtn2;
    private TFlatButton ConTypeBtn3;
    private TFlowPanel FlowPanel1;
    private TButton OkButton;
    private TTaalbox Taalbox1;

    /// <summary>
    /// Current norm, read by ChangeConType, GetGroup, GetSelectedConnection,
    /// UpdateConBtnsProperties and PaintFlagCover, so it must be set before any of these run.
    /// </summary>
    private TCSNorm FNorm;
    private TCSConType FConType;
    private TCSConnection FConnection;
    /// <summary>
    /// 1-based number of the selected type button, so it maps to ConTypeBtns[FConTypeBtnNr - 1];
    /// starts at 1 in CreateComponents.
    /// </summary>
    private int FConTypeBtnNr;

    //The max number of speed buttons allowed
    TSpeedButton[] SpeedButtons = new TSpeedButton[20];
    /// <summary>
    /// The three type buttons in screen order, so a 1-based button number n maps to element n - 1.
    /// </summary>
    TFlatButton[] ConTypeBtns = new TFlatButton[3];

    /// <summary>
    /// Backing field for NormSelectionEnabled; true after construction.
    /// </summary>
    private bool fNormSelectionEnabled;
    /// <summary>
    /// Handler raised by OkButtonClick; null means no listener.
    /// </summary>
    private TNotifyEvent fResultOnClickEvent;
    /// <summary>
    /// Handler raised at the end of ChangeNorm, once norm, type and connection are all updated.
    /// </summary>
    private TNotifyEvent fNormOnChangeEvent;


    //==========================
    // EVENTS
    //==========================
    #region EVENTS
    //===============================
    // Click
    //===============================
    // A connection type has been selected
    void ConTypeBtn1Click(object Sender)
    {
      // Each type button passes its fixed 1-based position, which ChangeConType uses both as an
      // index into ConTypeBtns and to pick the connection type.
      ChangeConType(1);
    }

    void ConTypeBtn2Click(object Sender)
    {
      ChangeConType(2);
    }

    void ConTypeBtn3Click(object Sender)
    {
      ChangeConType(3);
    }

    // A norm has been selected
    void ECButtonClick(object Sender)
    {
      // SetNorm and Init reach ChangeNorm the same way, passing the matching tab as Sender.
      ChangeNorm(((TFlatButton)Sender), TCSNorm.csnEC3);
    }

    void AISCButtonClick(object Sender) //button for AISC for hiding&showing flag buttons
    {
      ChangeNorm(((TFlatButton)Sender), TCSNorm.csnAISC);
    }

    void IS800ButtonClick(object Sender) //button for IS800 for hiding&showing flag buttons
    {
      ChangeNorm(((TFlatButton)Sender), TCSNorm.csnIS800);
    }

    void OkButtonClick(object Sender)
    {
      // Forwards the OK button as Sender; with no handler set the click does nothing.
      if (fResultOnClickEvent != null) {
        fResultOnClickEvent(Sender);
      }
    }

    void SpeedButtonClick(object Sender)
    {
      int BtnNumber;

      // The number comes from the last two characters of the name given in CreateComponents:
      // SpeedButton07 gives "07", StrToInt makes it 7, and ChangeConnection uses SpeedButtons[6].
      if (Sender is TSpeedButton) {
        // Any exception from parsing or from ChangeConnection is swallowed, so a click never
        // raises out of this handler.
        try {
          BtnNumber = SysUtils.StrToInt(StrUtils.RightStr(((TSpeedButton)Sender).Name, 2));
          ChangeConnection(BtnNumber);
        }
        catch (Exception) {
        }
      }
    }

    //===============================
    // Paint
    //===============================

    //Paint the frame around the selected connection type
    void PaintConnectionTypeCover(object Sender)
    {
      TFlatButton ActiveType;

      ActiveType = ConTypeBtns[FConTypeBtnNr - 1];
      TCanvas canvas;
      TRect rect;

      canvas = this.CoverConnectionType.Canvas;
      // A 3-pixel column near the right edge of the active type button; for the 180-wide buttons
      // it spans x 174 to 177 over the full 65-pixel height. GetPieceOfCanvas gets
      // CoverConnectionType's canvas by reference together with this rectangle.
      rect = new TRect(ActiveType.Width - 6, 0, ActiveType.Width - 3, ActiveType.Height);
      ActiveType.GetPieceOfCanvas(ref canvas, rect);
    }
    
    //----------------

    void PaintFlagCover(object Sender)
    {
      TFlatButton ActiveNorm = null;

      switch (this.FNorm) {
        case TCSNorm.csnEC3:
          ActiveNorm = this.ECButton;
          break;

        case TCSNorm.csnAISC:
          ActiveNorm = this.AISCButton;
          break;

        case TCSNorm.csnIS800:
          ActiveNorm = this.IS800Button;
          break;
      }

      TCanvas canvas;
      TRect rect;

      canvas = this.CoverFlag.Canvas;
      // A full-width strip 3 pixels high, taken from 6 to 3 pixels above the tab's bottom edge;
      // for the 68-high tabs that is rows 62 to 65.
      rect = new TRect(0, ActiveNorm.Height - 6, ActiveNorm.Width, ActiveNorm.Height - 3);
      ActiveNorm.GetPieceOfCanvas(ref canvas, rect);
    }
    
    #endregion

    //==========================
    // CONSTRUCTOR
    //==========================
    public TConnectionSelector(Component AOwner) : base(AOwner)
    {
      // Only the child controls are built here; the selection state is filled in later by Init or
      // by a click.
      CreateComponents();
    }

    //==========================
    // FUNCTIES
    //==========================
    //===============================
    // NAAM: CreateComponents
    // FUNC: Creates all component during creation of the Object
    //===============================
    void CreateComponents()
    {
      //--------------------------------------------------------------
      // SELF
      //--------------------------------------------------------------
      this.Left = 106;
      this.Top = 69;
      this.Width = 610;
      this.Height = 436;
      //--------------------------------------------------------------
      // Panel
      //--------------------------------------------------------------
      this.Panel = new TPanel(this);
      // Panel covers the whole 610 by 436 control and is the parent of both button panels, the
      // flow panel and the OK button.
      this.Panel.Parent = this;
      this.Panel.BevelInner = TBevelCut.bvLowered;
      this.Panel.BevelOuter = TBevelCut.bvRaised;
      this.Panel.TabOrder = 0;
      this.Panel.Left = 0;
      this.Panel.Top = 0;
      this.Panel.Width = 610;
      this.Panel.Height = 436;
      this.Panel.Caption = "";
      this.Panel.ParentBackground = false;
      //--------------------------------------------------------------
      // Panel containing flags
      //--------------------------------------------------------------
      this.FlagPanel = new TPanel(this.Panel);
      this.FlagPanel.Parent = this.Panel;
      this.FlagPanel.BevelInner = TBevelCut.bvLowered;
      this.FlagPanel.BevelOuter = TBevelCut.bvRaised;
      this.FlagPanel.TabOrder = 0;
      this.FlagPanel.Left = 0;
      this.FlagPanel.Top = 0;
      this.FlagPanel.Width = this.Panel.Width;
      this.FlagPanel.Height = 75;
      this.FlagPanel.ParentBackground = false;

      this.fNormSelectionEnabled = true; //allows enabling and disabling of flag selection based on available norms

      //--------------------------------------------------------------
      // Flag Buttons
      //--------------------------------------------------------------
      this.ECButton = new TFlatButton(this.FlagPanel);
      this.ECButton.Parent = this.FlagPanel;
      this.ECButton.TabStyle = true;
      this.ECButton.CenterGlyph = true;
      this.ECButton.Left = 20;
      this.ECButton.Top = 5;
      this.ECButton.Width = 110;
      this.ECButton.Height = 68;
      this.ECButton.Margin = 20;
      this.ECButton.GroupIndex = 1;
      // The EC3 tab starts pressed, matching the EC3 state that Init sets.
      this.ECButton.Down = true;
      this.ECButton.OnClick = ECButtonClick;

      this.IS800Button = new TFlatButton(this.FlagPanel); //button for IS800 for hiding&showing flag buttons
      this.IS800Button.Parent = this.FlagPanel;
      this.IS800Button.TabStyle = true;
      this.IS800Button.Margin = this.ECButton.Margin;
      // Tabs sit 20 pixels apart: IS800 at 20 + 110 + 20 = 150 and AISC at 150 + 110 + 20 = 280,
      // so the screen order is EC3, IS800, AISC.
      this.IS800Button.Left = this.ECButton.Left + this.ECButton.Width + 20;
      this.IS800Button.Top = this.ECButton.Top;
      this.IS800Button.Width = this.ECButton.Width;
      this.IS800Button.Height = this.ECButton.Height;
      this.IS800Button.CenterGlyph = this.ECButton.CenterGlyph;
      this.IS800Button.GroupIndex = 1;
      this.IS800Button.OnClick = IS800ButtonClick;


      this.AISCButton = new TFlatButton(this.FlagPanel); //button for AISC for hiding&showing flag buttons
      this.AISCButton.Parent = this.FlagPanel;
      this.AISCButton.TabStyle = true;
      this.AISCButton.Visible = true;
      this.AISCButton.Margin = this.IS800Button.Margin;
      this.AISCButton.Left = this.IS800Button.Left + this.IS800Button.Width + 20;
      this.AISCButton.Top = this.IS800Button.Top;
      this.AISCButton.Width = this.IS800Button.Width;
      this.AISCButton.Height = this.IS800Button.Height;
      this.AISCButton.CenterGlyph = this.ECButton.CenterGlyph;
      this.AISCButton.GroupIndex = 1;
      this.AISCButton.OnClick = AISCButtonClick;

      //--------------------------------------------------------------
      // Panel containing the buttons to choose the connection type
      //--------------------------------------------------------------
      this.ConnectionTypePanel = new TPanel(this.Panel);
      this.ConnectionTypePanel.Parent = this.Panel;
      this.ConnectionTypePanel.BevelInner = TBevelCut.bvLowered;
      this.ConnectionTypePanel.BevelOuter = TBevelCut.bvRaised;
      this.ConnectionTypePanel.TabOrder = 1;
      this.ConnectionTypePanel.Left = 0;
      // Top is 0 + 75 - 2 = 73, so this panel overlaps the bottom 2 pixels of the flag panel.
      this.ConnectionTypePanel.Top = this.FlagPanel.Top + this.FlagPanel.Height - 2;
      this.ConnectionTypePanel.Width = this.Panel.Width;
      this.ConnectionTypePanel.Height = 75;
      this.ConnectionTypePanel.ParentBackground = false;
      //--------------------------------------------------------------
      // Buttons to choose the connection type
      //--------------------------------------------------------------
      this.ConTypeBtn1 = new TFlatButton(this.ConnectionTypePanel);
      this.ConTypeBtns[0] = this.ConTypeBtn1;
      this.ConTypeBtn1.Parent = this.ConnectionTypePanel;
      this.ConTypeBtn1.GroupIndex = 1;
      this.ConTypeBtn1.Margin = -1;
      this.ConTypeBtn1.Left = 5;
      this.ConTypeBtn1.Top = 5;
      this.ConTypeBtn1.Down = true;
      this.ConTypeBtn1.Width = 180;
      this.ConTypeBtn1.Height = 65;
      this.ConTypeBtn1.OnClick = ConTypeBtn1Click;
      // Matches ConTypeBtn1 starting pressed.
      this.FConTypeBtnNr = 1;

      this.ConTypeBtn2 = new TFlatButton(this.ConnectionTypePanel);
      this.ConTypeBtns[1] = this.ConTypeBtn2;
      this.ConTypeBtn2.Parent = this.ConnectionTypePanel;
      this.ConTypeBtn2.GroupIndex = 1;
      this.ConTypeBtn2.Margin = this.ConTypeBtn1.Margin;
      // The type button Lefts come out as 5, 5 + 180 + 20 = 205 and 205 + 180 + 20 = 405.
      this.ConTypeBtn2.Left = this.ConTypeBtn1.Left + this.ConTypeBtn1.Width + 20;
      this.ConTypeBtn2.Top = this.ConTypeBtn1.Top;
      this.ConTypeBtn2.Width = this.ConTypeBtn1.Width;
      this.ConTypeBtn2.Height = this.ConTypeBtn1.Height;
      this.ConTypeBtn2.OnClick = ConTypeBtn2Click;

      this.ConTypeBtn3 = new TFlatButton(this.ConnectionTypePanel);
      this.ConTypeBtns[2] = this.ConTypeBtn3;
      this.ConTypeBtn3.Parent = this.ConnectionTypePanel;
      this.ConTypeBtn3.GroupIndex = 1;
      this.ConTypeBtn3.Margin = this.ConTypeBtn2.Margin;
      this.ConTypeBtn3.Left = this.ConTypeBtn2.Left + this.ConTypeBtn2.Width + 20;
      this.ConTypeBtn3.Top = this.ConTypeBtn2.Top;
      this.ConTypeBtn3.Width = this.ConTypeBtn2.Width;
      this.ConTypeBtn3.Height = this.ConTypeBtn2.Height;
      this.ConTypeBtn3.OnClick = ConTypeBtn3Click;

      //--------------------------------------------------------------
      // Paint boxes to cover the buttons
      //--------------------------------------------------------------
      this.CoverFlag = new TPaintBox(this.FlagPanel);
      this.CoverFlag.Parent = this.FlagPanel;
      this.CoverFlag.Left = this.ECButton.Left;
      // Top is 5 + 68 + 1 - 3 = 71 with Height 3, so the strip covers rows 71 to 73 along the
      // bottom of the EC3 tab; ChangeNorm later moves it only sideways.
      this.CoverFlag.Top = this.ECButton.Top + this.ECButton.Height + 1 - 3;
      this.CoverFlag.Width = this.ECButton.Width;
      this.CoverFlag.Height = 3;
      this.CoverFlag.OnPaint = PaintFlagCover;
      // Raises the flag panel above the type panel that overlaps its last 2 pixels.
      this.FlagPanel.BringToFront();

      this.CoverConnectionType = new TPaintBox(this.ConnectionTypePanel);


      //--------------------------------------------------------------
      // The Flow panel containing the SpeedButtons
      //--------------------------------------------------------------
      FlowPanel1 = new TFlowPanel(this.Panel);
      FlowPanel1.Parent = this.Panel;
      FlowPanel1.BevelOuter = TBevelCut.bvNone;
      FlowPanel1.TabOrder = 2;

      FlowPanel1.Left = 5;
      // Top is 73 + 75 + 5 = 153, which leaves a height of 436 - 153 = 283 and a width of 610 - 5
      // = 605 for the speed buttons.
      FlowPanel1.Top = this.ConnectionTypePanel.Top + this.ConnectionTypePanel.Height + 5;
      FlowPanel1.Width = this.Panel.Width - FlowPanel1.Left;
      FlowPanel1.Height = this.Panel.Height - FlowPanel1.Top;
      FlowPanel1.Margins.Left = 30;

      //--------------------------------------------------------------
      // The Speed buttons to choose the connection
      //--------------------------------------------------------------
      for (int i = 1; i <= 20; i++)
      {
        // All twenty buttons are always created; SetSBImages sets up the ones a group uses and
        // SetSBHintAndVisibility hides the rest.
        TSpeedButton SB;

        SB = new TSpeedButton(this.FlowPanel1);
        SB.Parent = this.FlowPanel1;
        this.SpeedButtons[i - 1] = SB;
        // %.2d pads to two digits, so the names run SpeedButton01 to SpeedButton20, and
        // SpeedButtonClick relies on that fixed width to read the number back.
        SB.Name = SysUtils.Format("SpeedButton%.2d", i);
        SB.Width = 120;
        SB.Height = 60;
        SB.Flat = true;
        // The shared GroupIndex makes the speed buttons mutually exclusive, so setting Down on one
        // in ChangeConnection releases the previous one.
        SB.GroupIndex = 2;
        SB.Visible = true;
        SB.ParentShowHint = false;
        SB.ShowHint = true;
        SB.OnClick = SpeedButtonClick;
      }

      //--------------------------------------------------------------
      // The OK button at the bottom right
      //--------------------------------------------------------------
      this.OkButton = new TButton(this.Panel);
      this.OkButton.Parent = this.Panel;
      this.OkButton.Top = 402;
      this.OkButton.Width = 120;
      // Right-aligned: 610 - 120 - 20 = 470.
      this.OkButton.Left = this.Panel.Width - this.OkButton.Width - 20;
      this.OkButton.Height = 26;
      this.OkButton.Caption = "&OK";
      this.OkButton.TabOrder = 3;
      this.OkButton.OnClick = OkButtonClick;

      //--------------------------------------------------------------
      // The language box
      //-------------------------------------------------------------- 
      this.Taalbox1 = new TTaalbox(this);
      this.Taalbox1.ContainStrings = true;
      this.Taalbox1.TranslationFile = "TaalStrSelector.Txt";

      // The flags get their bitmaps now, before any norm is selected.
      this.SetFlagImages();
    }

    //===============================
    // NAAM: ChangeNorm
    // FUNC: Changes the selected norm
    //===============================
    void ChangeNorm(TFlatButton Sender, TCSNorm newNorm)
    {
      // CoverFlag follows the chosen tab horizontally; its Top stays on the shared tab row.
      this.CoverFlag.Left = Sender.Left;
      Sender.Down = true;
      // Set before the calls below because each of them reads FNorm.
      this.FNorm=newNorm; 
      this.SetFlagImages();
      this.UpdateConBtnsProperties();
      // Changing the norm always resets to the first connection type and, through ChangeConType,
      // to the first connection.
      this.ChangeConType(1);

      // Raised after FNorm, FConType and FConnection are all updated, so a handler sees the new
      // values; it is raised even when the same tab is clicked again.
      if (fNormOnChangeEvent != null) {
        fNormOnChangeEvent(Sender);
      }
    }

    //===============================
    // NAAM: ChangeConType
    // FUNC: Changes the type of connection
    //===============================
    void ChangeConType(int BtnNumber)
    {
      this.FConTypeBtnNr = BtnNumber;
      // BtnNumber must be 1 to 3, since it indexes ConTypeBtns before the switch.
      this.ConTypeBtns[BtnNumber - 1].Down = true;
      this.CoverConnectionType.Top = this.ConTypeBtns[BtnNumber - 1].Top;

      // For EC3 and AISC, buttons 1 to 3 give moment, shear and tube; for IS800, buttons 1 and 3
      // both give moment and button 2 gives shear.
      switch (this.FNorm)
      {
       case TCSNorm.csnEC3:
       case TCSNorm.csnAISC:
          switch (BtnNumber)
          {
           case 1:
              this.FConType = TCSConType.cstMoment;
              break;

           case 2:
              this.FConType = TCSConType.cstShear;
              break;

           case 3:
              this.FConType = TCSConType.cstTube;
              break;
          }
          break;
        

        case TCSNorm.csnIS800:
          switch (BtnNumber)
          {
           case 1:
              this.FConType = TCSConType.cstMoment;
              break;

           case 2:
              this.FConType = TCSConType.cstShear;
              break;

           case 3:
              this.FConType = TCSConType.cstMoment;
              break;
          }
          break;
      }

      // Resets to the first speed button of the new group, which also refreshes images, hints and
      // visibility.
      this.ChangeConnection(1);
    }

    //===============================
    // NAAM: ChangeConnection
    // FUNC: Changes the connection
    //===============================
    void ChangeConnection(int BtnNumber)
    {
      // BtnNumber is 1-based, 1 to 20.
      Borland.Vcl.TSpeedButton SP = SpeedButtons[BtnNumber - 1];
      SP.Down = true;

      // FConnection is set first, then SetSBImages shows and enables the group's buttons, then
      // SetSBHintAndVisibility hides those past the group's length.
      this.FConnection = GetSelectedConnection(BtnNumber);
      this.SetSBImages();
      this.SetSBHintAndVisibility(); //added to set hints for every speedbutton of each connection type
    }

    //===============================
    // NAAM: UpdateConBtnsProperties
    // FUNC: Updates the Properties of the Connection type buttons
    //===============================
    void UpdateConBtnsProperties()
    {
      // Every norm uses the same three caption strings; IS800 hides ConTypeBtn3, so only two type
      // buttons can be clicked there.
      switch (FNorm)
      {
        case TCSNorm.csnEC3:
          ConTypeBtn1.Caption = Taalbox1.GetString(0);
          ConTypeBtn2.Caption = Taalbox1.GetString(1);
          ConTypeBtn3.Caption = Taalbox1.GetString(2);
          ConTypeBtn3.Visible = true;
          break;

        case TCSNorm.csnAISC:
          ConTypeBtn1.Caption = Taalbox1.GetString(0);
          ConTypeBtn2.Caption = Taalbox1.GetString(1);
          ConTypeBtn3.Caption = Taalbox1.GetString(2);
          ConTypeBtn3.Visible = true;
          break;

        case TCSNorm.csnIS800:
          ConTypeBtn1.Caption = Taalbox1.GetString(0);
          ConTypeBtn2.Caption = Taalbox1.GetString(1);
          ConTypeBtn3.Visible = false;
          break;

      }
    }

    //===============================
    // NAAM: GetGroup
    // FUNC: Gets the right connection group
    //===============================
    TCSConnection[] GetGroup()
    {
      // Result stays null for a norm and type with no case, such as IS800 with tube; both callers
      // treat null as an empty group.
      TCSConnection[] Result = null;

      switch (this.FConType)
      {
        case TCSConType.cstMoment:
          switch (this.FNorm)
          {
            case TCSNorm.csnEC3:
              Result = ConnectionSelector.Units.ConnectionSelector.EC3_MomentGroup;
              break;

            case TCSNorm.csnAISC:
              Result = ConnectionSelector.Units.ConnectionSelector.AISC_MomentGroup;
              break;

            case TCSNorm.csnIS800:
              Result = ConnectionSelector.Units.ConnectionSelector.IS800_MomentGroup;
              break;

          }

          break;

        case TCSConType.cstShear:
          switch (this.FNorm)
          {
            case TCSNorm.csnEC3:
              Result = ConnectionSelector.Units.ConnectionSelector.EC3_ShearGroup;
              break;

            case TCSNorm.csnIS800:
              Result = ConnectionSelector.Units.ConnectionSelector.IS800_ShearGroup;
              break;

            case TCSNorm.csnAISC:
              Result = ConnectionSelector.Units.ConnectionSelector.AISC_ShearGroup;
              break;

          }

          break;

        case TCSConType.cstTube:
          switch (this.FNorm)
          {
            case TCSNorm.csnEC3:
              Result = ConnectionSelector.Units.ConnectionSelector.EC3_TubeGroup;
              break;

            case TCSNorm.csnAISC:
              Result = ConnectionSelector.Units.ConnectionSelector.AISC_TubeGroup;
              break;
          }
          break;
  
          // Reached only when FConType is none of the three named types; falls back to the EC3
          // moment group.
          default: //to eliminate the first time error
              Result = ConnectionSelector.Units.ConnectionSelector.EC3_MomentGroup;
              break;
      }

      return Result;
    }

    //===============================
    // NAAM: SetFlagImages
    // FUNC: Set the Norm flag images
    //===============================
    void SetFlagImages()
    {
      // Each flag glyph is loaded from the bitmap resource named by the second argument.
      this.ECButton.NumGlyphs = (TNumGlyphs)2;
      OpenBitmap(ECButton.Glyph, "EUROPE");
      this.AISCButton.NumGlyphs = (TNumGlyphs)2;
      OpenBitmap(AISCButton.Glyph, "US");
      this.IS800Button.NumGlyphs = (TNumGlyphs)2;
      OpenBitmap(IS800Button.Glyph, "INDIA");
    }

    //===============================
    // NAAM: SetSBImages
    // FUNC: Set the connection image at the SpeedButtons
    //       depending on the norm and stuff
    //===============================
    void SetSBImages()
    {
      // Button i shows group entry i - 1; a null or empty group changes nothing here.
      TCSConnection[] Connections = GetGroup();
      int i;

      if ((Connections != null) && (Connections.Length >= 1))
      {
        for (i = 1; i <= Connections.Length; i++)
        {
          this.SpeedButtons[i - 1].Visible = true;
          // A cscNonExistent entry keeps its button visible but disabled, so later entries stay in
          // their positions.
          if (Connections[i - 1] == TCSConnection.cscNonExistent)
          {
            this.SpeedButtons[i - 1].Enabled = false;
          }
          else
          {
            this.SpeedButtons[i - 1].Enabled = true;
            // The resource name is the enum member's own name from GetEnumName, so each connection
            // needs a bitmap resource with exactly that name.
            OpenBitmap(this.SpeedButtons[i - 1].Glyph, TypInfo.GetEnumName(typeof(TCSConnection), (int)Connections[i - 1]));
            // The hint index is the connection's ordinal plus 4, so an ordinal of 3 reads string
            // 7; strings 0 to 2 are the type captions.
            this.SpeedButtons[i - 1].Hint = Taalbox1.GetString((int)Connections[i - 1] + 5 - 1);  
          }
        }
      }
    }

    //===============================
    // NAAM: SetSBHintAndVisibility
    // FUNC: Hides the unused speedbuttons and clears their hints
    //===============================

    void SetSBHintAndVisibility()
    {
      // Hides every button from position Length + 1 up to 20 and clears its hint; a group of 12
      // hides buttons 13 to 20, and a null group hides all 20.
      TCSConnection[] Connections = GetGroup();
      int i;

      i = (Connections != null ? Connections.Length : 0) + 1;
      // Keeps the do-while from running when the group already fills all 20 buttons.
      if (i <= 20)
      {
        do
        {
          this.SpeedButtons[i - 1].Visible = false;
          this.SpeedButtons[i - 1].Hint = "";
          i++;
        }
        while (!(i == 20 + 1));
      }
    }

    //===============================
    // NAAM: OpenBitmap
    // FUNC: Opens a Bitmap from the resource file
    //===============================
    void OpenBitmap(TBitmap hBitmap, string ImageName)
    {
      try
      {
        // Loads the named bitmap from this module's resources and hands its handle to the TBitmap;
        // any exception is swallowed, so a failed load does not stop the caller.
        hBitmap.Handle = Windows.LoadBitmap(WinUtils.HInstance(), ImageName);
      }
      catch (Exception)
      {
      }
    }

    //===============================
    // NAAM: GetSelectedConnection
    // FUNC: Gets the selected connection
    //===============================
    TCSConnection GetSelectedConnection(int BtnNumber)
    {
      // Returned when no norm and type case matches, for example IS800 with tube.
      TCSConnection Result = TCSConnection.cscWelded; //initialized to welded
      switch (this.FNorm)
      {
        case TCSNorm.csnEC3:
          switch (this.FConType)
          {
            case TCSConType.cstMoment:
              // BtnNumber is 1-based, so button 1 reads element 0, and it must not exceed the
              // group's length.
              Result = ConnectionSelector.Units.ConnectionSelector.EC3_MomentGroup[BtnNumber - 1];
              break;

            case TCSConType.cstShear:
              Result = ConnectionSelector.Units.ConnectionSelector.EC3_ShearGroup[BtnNumber - 1];
              break;

            case TCSConType.cstTube:
              Result = ConnectionSelector.Units.ConnectionSelector.EC3_TubeGroup[BtnNumber - 1];
              break;
          }
          break;

        case TCSNorm.csnIS800:
          switch (this.FConType)
          {
            case TCSConType.cstMoment:
              Result = ConnectionSelector.Units.ConnectionSelector.IS800_MomentGroup[BtnNumber - 1];
              break;

            case TCSConType.cstShear:
              Result = ConnectionSelector.Units.ConnectionSelector.IS800_ShearGroup[BtnNumber - 1];
              break;
          }
          break;

        case TCSNorm.csnAISC:
          switch (this.FConType)
          {
            case TCSConType.cstMoment:
              Result = ConnectionSelector.Units.ConnectionSelector.AISC_MomentGroup[BtnNumber - 1];
              break;

            case TCSConType.cstShear:
              Result = ConnectionSelector.Units.ConnectionSelector.AISC_ShearGroup[BtnNumber - 1];
              break;

            case TCSConType.cstTube:
              Result = ConnectionSelector.Units.ConnectionSelector.AISC_TubeGroup[BtnNumber - 1];
              break;
          }
          break;
      }
      return Result;
    }

    void SetNorm(TCSNorm Value)
    {
      // Acts only on a change; setting the current norm does nothing and raises no OnNormChange.
      if (Value != this.FNorm)
      {
        switch (Value)
        {
          case TCSNorm.csnEC3:
            // Goes through the click handlers, so a programmatic change takes the same path as a
            // user click and raises OnNormChange.
            this.ECButtonClick(this.ECButton);
            break;

          case TCSNorm.csnAISC:
            this.AISCButtonClick(this.AISCButton);
            break;

          case TCSNorm.csnIS800:
            this.IS800ButtonClick(this.IS800Button);
            break;
        }
      }
    }

    void SetNormSelectionEnabled(bool value) //allows enabling and disabling of flag selection based on available norms
    {
      this.fNormSelectionEnabled = value;
      // When enabled, all three tabs can be clicked; when disabled, only the current norm's tab
      // stays enabled, so the user sees the norm but cannot switch it.
      if (this.fNormSelectionEnabled) {
        ECButton.Enabled = true;
        AISCButton.Enabled = true;
        IS800Button.Enabled = true;
      } else {
        ECButton.Enabled = (Norm == TCSNorm.csnEC3);
        AISCButton.Enabled = (Norm == TCSNorm.csnAISC);
        IS800Button.Enabled = (Norm == TCSNorm.csnIS800);
      }
    }

    public void SetLanguage(int LanguageNr)
    {
      // Loads the language from the executable's folder; the byte cast keeps only the low 8 bits
      // of LanguageNr.
      this.Taalbox1.Execute((byte)LanguageNr, false, SysUtils.ExtractFilePath(Forms.Application.ExeName));
      // The type captions are rewritten from the newly loaded strings.
      this.UpdateConBtnsProperties();
      this.SetSBHintAndVisibility(); //added to set hints for every speedbutton of each connection type 
    }

    public void Init() {
      // Calls ChangeNorm directly rather than SetNorm, so the EC3 state is built even when FNorm
      // already equals csnEC3.
      this.ChangeNorm(this.ECButton, TCSNorm.csnEC3);
    }

    //property
    [Browsable(false)]
    public TCSConnection Connection { get { return this.FConnection; } }

    /// <summary>
    /// Hidden from the designer's property list; setting it goes through SetNorm and so rebuilds
    /// the type and connection.
    /// </summary>
    [Browsable(false)]
    public TCSNorm Norm { get { return this.FNorm; } set { this.SetNorm(value); } }

    /// <summary>
    /// Raised by the OK button, with that button as Sender.
    /// </summary>
    public TNotifyEvent OnOKClick {
      get { return fResultOnClickEvent; }
      set { fResultOnClickEvent = value; }
    }

    /// <summary>
    /// Raised by ChangeNorm, with the selected norm tab as Sender.
    /// </summary>
    public TNotifyEvent OnNormChange {
      get { return fNormOnChangeEvent; }
      set { fNormOnChangeEvent = value; }
    }

    /// <summary>
    /// Setting it updates the Enabled state of the norm tabs at once.
    /// </summary>
    [Browsable(false)]
    public bool NormSelectionEnabled { get { return this.fNormSelectionEnabled; } set { this.SetNormSelectionEnabled(value); } }
  }
}
