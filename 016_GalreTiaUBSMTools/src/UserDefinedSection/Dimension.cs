/*
 * Holds one named numeric dimension. Name matching goes through UserDefinedSectionTools.EqualNames
 * rather than plain string equality, so lookups follow that helper's comparison rule.
 */
namespace GalreTia.UBSM.Tools.UserDefinedSection
{
    class Dimension
    {
        private string _name;
        private double _value;

        internal Dimension(string name, double value)
        {
            _name = name;
            _value = value;
        }

        internal bool EqualName(string name)
        {
            return UserDefinedSectionTools.EqualNames(_name, name);
        }

        internal double Value { get { return _value; } }

        public override string ToString()
        {
            return string.Format("Name = {0} - Value {1}", _name, _value);
        }
    }
}
