/*
 * A small dialog that lets the user edit one number, either whole or with decimals, within an
 * inclusive minimum and maximum. The caller fills TempValue, TempIsInteger, TempLimitMin and
 * TempLimitMax, then calls DlgSetup, which writes the starting text and switches on change
 * handling. From then on each edit is parsed. A valid, in-range entry is copied into TempValue.
 * Any other entry turns the box red and leaves TempValue at its last accepted value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Borland.Delphi;
using GalreTia;
using Galretia.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Language;
using static Diamonds.Units.MainInterface;
namespace Dlg_CatchAValue
{
    [TUnitName("Dlg_CatchAValue")]
    public partial class TCatchAValueForm : TForm
    {
        public TPanel Panel1;
        public TButton Button1;
        public TButton Button2;
        public TEdit Edit1;
        public TLabel Label1;
        public TTaalbox Taalbox1;

        internal double TempValue;

        internal bool TempIsInteger;
        internal double TempLimitMin;
        internal double TempLimitMax;

        /// <summary>
        /// Guard flag. It is false while DlgSetup writes Edit1.Text, so the change event that this
        /// write raises is ignored. Edit1Change also clears it while it runs.
        /// </summary>
        internal bool made;
        /// <summary>
        /// Example: in integer mode with limits 1 to 10, typing "12" parses but is out of range, so
        /// the box turns red and TempValue keeps its earlier value.
        /// </summary>
        public void Edit1Change(object Sender)
        {
            if (made)
            {
                made = false;
                if (TempIsInteger)
                {
                    if (GeneralTools.IsInteger(Edit1.Text))
                    {
                        int TheValue = SysUtils.StrToInt(Edit1.Text);
                        // Both limits are inclusive, and the int value is compared against the
                        // double limits.
                        if (TheValue >= TempLimitMin && TheValue <= TempLimitMax)
                        {
                            TempValue = TheValue;
                            Edit1.Color = Graphics.clWindow;
                        }
                        else
                        {
                            Edit1.Color = Graphics.clRed;
                        }
                    }
                    else
                    {
                        Edit1.Color = Graphics.clRed;
                    }
                }
                else
                {
                    if (GeneralTools.IsDouble(Edit1.Text, true))
                    {
                        Double TheValue = (Double) GeneralTools.StringToFloat(Edit1.Text);
                        if (TheValue >= TempLimitMin && TheValue <= TempLimitMax)
                        {
                            TempValue = TheValue;
                            Edit1.Color = Graphics.clWindow;
                        }
                        else
                        {
                            Edit1.Color = Graphics.clRed;
                        }
                    }
                    else
                    {
                        Edit1.Color = Graphics.clRed;
                    }
                }
                made = true;
            }

        }

        public void FormActivate(object Sender)
        {
            Taalbox1.Execute((byte)MainFormInterface.GetLanguage(), false, MainFormInterface.GetDirectoryTaalbox());
        }

        public void FormShow(object Sender)
        {
            Edit1.Left = Label1.Left + Label1.Width + 12;
            // The height fits the panel with the same margin above and below it, then the button
            // height, then the gap under the buttons as measured before this resize.
            this.ClientHeight = 2 * Panel1.Top + Panel1.Height + Button1.Height + (this.ClientHeight - Button1.Top - Button1.Height);
            // The width is the larger of two values: the panel with equal left and right margins,
            // or a width computed from the positions of the two buttons.
            this.ClientWidth = (int)System.Math.Max(2 * Panel1.Left + Panel1.Width, 2 * Panel1.Left + Button1.Left - Button2.Left + Button1.Width);
        }

        internal void DlgSetup(string DlgTitle, string DlgQuestion)
        {
            made = false;

            this.Caption = DlgTitle;
            Label1.Caption = DlgQuestion;
            if (this.TempIsInteger)
            {
                // In integer mode TempValue is rounded first, so the value shown and the value
                // returned agree. The checked cast throws OverflowException if the rounded value
                // does not fit in a long.
                TempValue = (double)checked((long)System.Math.Round(TempValue));
                Edit1.Text = SysUtils.IntToStr(checked((long)System.Math.Round(TempValue)));
            } 
            else
            {
                // A value with decimals is turned into text by the program's unit settings object
                // rather than a plain number format.
                Edit1.Text = ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit(999, TempValue, false);
            }
            made = true;

        }

        public TCatchAValueForm(Component AOwner) : base(AOwner)
        {
        }
    }
}
