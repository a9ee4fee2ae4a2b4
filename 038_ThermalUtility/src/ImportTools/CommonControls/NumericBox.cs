/*
 * Provides a right-aligned text box that edits a number. The stored Value is clamped to [Minimum,
 * Maximum], and the text shows the linear mapping OffSet + Scale × Value. When the user types, the
 * handler maps the text back into Value, or turns the box red if the text does not parse. The
 * mouse wheel steps Value by Increment. Two flags stop the Value setter and the TextChanged
 * handler from re-triggering each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ThermalUtility.ImportTools.CommonControls
{
    public class NumericBox : TextBox
    {
        /// <summary>
        /// Factor from the stored value to the shown value. For example, with Scale 2 and OffSet
        /// 10, Value 5 is shown as 20.
        /// </summary>
        private float _Scale;
        private float _OffSet;
        private float _Value;
        private float _DisplayValue;

        /// <summary>
        /// While false, TextChanged is ignored. This lets the Value setter write Text without
        /// reading it straight back.
        /// </summary>
        private Boolean _AllowEvent;
        /// <summary>
        /// While false, the Value setter leaves Text alone. This keeps the user's typing intact
        /// while their input is applied.
        /// </summary>
        private Boolean _AllowDisplay;
        private String _FormatString;

        private float _Maximum;
        private float _Minimum;
        public int _DecimalPlaces;
        private float _Increment;

        public NumericBox(float Scale, float OffSet)
            : base()
        {
            _Scale = Scale;
            _OffSet = OffSet;
            _Increment = 0f;

            _AllowEvent = true;
            _AllowDisplay = true;
            // Setting Maximum and then Minimum does not clamp here, because _Value starts at 0.
            // DecimalPlaces builds _FormatString, which the Value setter needs.
            Maximum = float.MaxValue;
            Minimum = float.MinValue;
            DecimalPlaces = 0;
            Increment = 1;

            this.TextChanged += new EventHandler(ReadDisplayedValue);
            this.MouseWheel += new MouseEventHandler(IncrementDisplayedValue);
            TextAlign = HorizontalAlignment.Right;
        }

        public float Value
        {
            get { return _Value; }
            set
            {
                if (value > Maximum)
                {
                    _Value = Maximum;
                }
                else if (value < Minimum)
                {
                    _Value = Minimum;
                }
                else
                {
                    _Value = value;
                }
                // The shown value is derived from the clamped value. If the input was out of
                // range, the shown number follows the clamp rather than the request.
                _DisplayValue = _OffSet + (_Scale * _Value);
                // Assigning Text raises TextChanged synchronously, so the flag is lowered around
                // the assignment.
                _AllowEvent = false;
                if (_AllowDisplay) this.Text = String.Format(_FormatString, _DisplayValue);
                _AllowEvent = true;
                this.BackColor = Color.White;
            }
        }

        public float DisplayedValue
        {
            get { return _DisplayValue; }
        }

        private void ReadDisplayedValue(object sender, EventArgs e)
        {
            if (_AllowEvent)
            {
                try
                {
                    // Convert.ToSingle parses with the current culture. Text that does not parse
                    // throws, and the catch below turns the box red.
                    _DisplayValue = Convert.ToSingle(Text);
                    _AllowDisplay = false;
                    // This inverts the display mapping. With Scale 2 and OffSet 10, typing 30
                    // gives Value (30 − 10) / 2 = 10. If the result is clamped, Text still shows
                    // what the user typed.
                    Value = (_DisplayValue - _OffSet) / _Scale;
                    _AllowDisplay = true;
                    this.BackColor = Color.White;
                }
                catch
                {
                    BackColor = Color.Red;
                }
            }
        }

        public float Maximum
        {
            get { return _Maximum; }
            set
            {
                _Maximum = value;
                // Lowering the limit below the current value re-clamps it through the Value
                // setter, which also redraws the text.
                if (_Value > _Maximum) Value = _Maximum;
            }
        }

        public float Minimum
        {
            get { return _Minimum; }
            set
            {
                _Minimum = value;
                if (_Value < _Minimum) Value = _Minimum;
            }
        }

        public int DecimalPlaces
        {
            get { return _DecimalPlaces; }
            set 
            {
                // Negative counts are ignored and keep the previous format.
                if (value >= 0)
                {
                    _DecimalPlaces = value;
                    // For 2 places this builds "{0:F2}", so 20 is shown as "20.00".
                    _FormatString = "{0:F" + _DecimalPlaces + "}";
                }
            }
        }

        public float Increment
        {
            get { return _Increment; }
            set
            {
                if (value >= 0f) _Increment = value;
            }
        }

        private void IncrementDisplayedValue(object sender, MouseEventArgs e)
        {
            // Wheel events only count while the pointer is strictly inside the control's bounds.
            if (e.X > 0 && e.X < Width && e.Y > 0 && e.Y < Height)
            {
                // Each wheel event moves by one Increment, whatever the size of Delta. The step is
                // in Value units, so the shown number changes by Scale × Increment. The Value
                // setter clamps the result.
                Value += Math.Sign(e.Delta) * _Increment;
            }
        }
    }
}
