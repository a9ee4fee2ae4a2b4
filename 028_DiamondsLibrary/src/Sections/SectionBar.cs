using System;

namespace DiamondsLibrary.Sections
{
    /// <summary>
    /// Cross-section of a line element, in mm (A, AvU, AvV in mm2; It, Iu, Iv in mm4); Alpha is
    /// the section rotation about the line axis in rad.
    /// </summary>
    [Serializable]
    public class SectionBar : ICloneable
    {
        public string Name;
        public double A;
        public double It;
        public double Iu;
        public double Iv;
        public double AvU;
        public double AvV;
        public double Width;
        public double Height;
        public double Alpha;
        public bool IsMirrored;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
