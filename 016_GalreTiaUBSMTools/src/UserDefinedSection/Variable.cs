/*
 * ValueItem holds one expression operand, either a number or raw expression text, and renders it
 * as a bracketed group; a number takes precedence and is written with the invariant culture.
 * Variable collects such items with add or subtract signs in insertion order. Through
 * UserDefinedSectionTools.GetVariableInstruction it renders them as a "[name]=..." definition
 * line.
 */
namespace GalreTia.UBSM.Tools.UserDefinedSection {
    using System.Collections.Generic;

    public class ValueItem {
        private string _polynomial;
        /// <summary>
        /// Set only by the numeric constructor; when present, it takes precedence over _polynomial
        /// in GetString and Clone.
        /// </summary>
        private double? _value = null;

        //CONSTRUCTOR:
        public ValueItem(double value)
        {
            _value = value;
        }

        public ValueItem(string polynomial)
        {
            _polynomial = polynomial;
        }

        public ValueItem Clone()
        {
            if (_value.HasValue)
            {
                return new ValueItem(_value.Value);
            }
            else
            {
                // A null polynomial is cloned as an empty one; both render as "[]".
                return new ValueItem(_polynomial ?? string.Empty);
            }
        }

        public string GetString()
        {
            // For example, new ValueItem(2.5) gives "[2.5]" and new ValueItem("a*b") gives
            // "[a*b]".
            string txt;
            if (_value.HasValue)
            {
                txt = UserDefinedSectionTools.GetValueString(_value.Value);
            }
            else if (_polynomial != null)
            {
                txt = _polynomial;
            }
            else
            {
                txt = string.Empty;
            }

            return UserDefinedSectionTools.GetTextEnclosedBySquareBrackets(txt);
        }

        public override string ToString()
        {
            return GetString();
        }

    }

    public class Variable {

        private string _name;
        private List<KeyValuePair<bool, ValueItem>> _addVsValues;

        public Variable(string name)
        {
            // A null name becomes empty, so Name is never null.
            _name = name ?? string.Empty;
            _addVsValues = new List<KeyValuePair<bool, ValueItem>>();
        }

        public void AddAddend(double addend)
        {
            ValueItem valueItem = new ValueItem(addend);
            StoreAddend(ref valueItem);
        }

        public void AddSubtrahend(double subtrahend)
        {
            ValueItem valueItem = new ValueItem(subtrahend);
            StoreSubtrahend(ref valueItem);
        }

        public void AddAddend(string addend)
        {
            // Null text is ignored and adds no term.
            if(addend != null)
            {
                ValueItem valueItem = new ValueItem(addend);
                StoreAddend(ref valueItem);
            }
        }

        public void AddSubtrahend(string subtrahend)
        {
            if(subtrahend != null)
            {
                ValueItem valueItem = new ValueItem(subtrahend);
                StoreSubtrahend(ref valueItem);
            }
        }

        /// <summary>
        /// Appends a positive term and sets the caller's variable to null, so that variable no
        /// longer refers to the stored item; a null item is ignored.
        /// </summary>
        public void StoreAddend(ref ValueItem addend)
        {
            if(addend != null)
            {
                _addVsValues.Add(new KeyValuePair<bool,ValueItem>(true, addend));
                addend = null;
            }
        }

        public void StoreSubtrahend(ref ValueItem subtrahend)
        {
            if(subtrahend != null)
            {
                _addVsValues.Add(new KeyValuePair<bool, ValueItem>(false, subtrahend));
                subtrahend = null;
            }
        }

        //PUBLIC
        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string GetInstructionString()
        {
            return UserDefinedSectionTools.GetVariableInstruction(_name, _addVsValues);
        }

        public override string ToString()
        {
            return string.Format("Name = {0} - Instruction = {1}", _name, GetInstructionString());
        }

    }
}
