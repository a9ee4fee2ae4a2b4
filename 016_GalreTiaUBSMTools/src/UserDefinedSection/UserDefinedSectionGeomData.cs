/*
 * Holds the geometry of one user-defined section and answers outline, opening, size,
 * gravity-center and area queries for a requested quality. The constructor turns the measurements
 * into dimensions. It then hands the instruction strings and both lists to
 * UserDefinedSectionTools.ProcessGeometryInstructions, which fills the region instructions. Each
 * query fetches a UserDefinedSectionInfo for its quality. That info is built on first request from
 * the instructions and a quality-dependent number of curve divisions, then cached and reused.
 */
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Tools.UserDefinedSection;
using System.Collections.Generic;
using System.Linq;


namespace GalreTia.UBSM.Tools.UserDefinedSection
{
    public class UserDefinedSectionGeomData
    {
        #region Private fields

        private List<Dimension> _dimensions;
        private List<RegionInstruction> _instructions;

        /// <summary>
        /// Cache with at most one entry per quality, since an entry is added only when no entry of
        /// that quality exists.
        /// </summary>
        private List<UserDefinedSectionInfo> _calculatedSectionInfos = new List<UserDefinedSectionInfo>();

        #endregion // Private fields


        #region Constructor

        public UserDefinedSectionGeomData(List<Measurement> measurements, List<string> geometryInstructions)
        {
            GetInput(measurements, geometryInstructions, out _dimensions, out _instructions);
        }

        #endregion // Constructor

        private void AddDimension(string name, double value)
        {
            _dimensions.Add(new Dimension(name, value));
        }

        private static void AddMeasurements(List<Measurement> measurements, ref List<Dimension> dimensions)
        {
            // Null lists add nothing, and null measurements are skipped, so dimensions keep the
            // order of the remaining entries.
            if (measurements != null && dimensions != null)
            {
                for (int i = 0; i < measurements.Count; i++)
                {
                    var m = measurements[i];
                    if (m != null)
                    {
                        var d = new Dimension(m.Name, m.Value);
                        dimensions.Add(d);
                    }
                }
            }
        }

        private static void GetInput(List<Measurement> measurements, List<string> geometryInstructions, out List<Dimension> dimensions, out List<RegionInstruction> instructions)
        {
            dimensions = new List<Dimension>();
            instructions = new List<RegionInstruction>();

            AddMeasurements(measurements, ref dimensions);

            // Runs after the measurements are added and receives both lists by ref.
            UserDefinedSectionTools.ProcessGeometryInstructions(geometryInstructions, ref dimensions, ref instructions);
        }

        private static int GetNumberOfDivisionsCurvedPath(Sections.SectionQuality quality)
        {
            switch (quality)
            {
                // The arc code needs more than two divisions, and each value here meets that; 24
                // divisions give an arc 25 sampled points.
                case Sections.SectionQuality.Low:
                    return 12;
                case Sections.SectionQuality.Medium:
                    return 24;
                case Sections.SectionQuality.High:
                    return 32;
                default:
                    return 10;
            }
        }

        private UserDefinedSectionInfo GetUserDefinedSectionInfo(Sections.SectionQuality quality)
        {
            UserDefinedSectionInfo userDefinedSectionInfo;

            // A hit returns the stored info; only a miss builds one, so a second query at Medium
            // reuses the first Medium result.
            int index = _calculatedSectionInfos.FindIndex(item => item.SectionQuality == quality);
            if (index >= 0)
            {
                userDefinedSectionInfo = _calculatedSectionInfos[index];
            }
            else
            {
                int numberOfDivisionsCurvedPath = GetNumberOfDivisionsCurvedPath(quality);
                userDefinedSectionInfo = new UserDefinedSectionInfo(quality, numberOfDivisionsCurvedPath, _instructions);
                _calculatedSectionInfos.Add(userDefinedSectionInfo);
            }

            return userDefinedSectionInfo;
        }


        public void GetOutlinesAndOpenings(Sections.SectionQuality quality, bool atGravityCenter, out List<Polygon2D> outlines, out List<Polygon2D> openings)
        {
            // Every public query goes through the cache, so the first query at a quality pays for
            // building its info.
            UserDefinedSectionInfo udsi = GetUserDefinedSectionInfo(quality);
            udsi.GetOutlinesAndOpenings(atGravityCenter, out outlines, out openings);
        }


        public void GetDimensions(Sections.SectionQuality quality, out double width, out double height)
        {
            UserDefinedSectionInfo udsi = GetUserDefinedSectionInfo(quality);
            width = udsi.Width;
            height = udsi.Height;
        }

        public Vector2 GetGravityCenter(Sections.SectionQuality quality)
        {
            UserDefinedSectionInfo udsi = GetUserDefinedSectionInfo(quality);
            return udsi.GravityCenter;
        }


        public double GetArea(Sections.SectionQuality quality)
        {
            UserDefinedSectionInfo udsi = GetUserDefinedSectionInfo(quality);
            return udsi.Area;
        }


        public override string ToString()
        {
            return string.Format("Dimensions = {0} - Instructions {1} - CalculatedInfos = {2}", _dimensions.Count, _instructions.Count, _calculatedSectionInfos.Count);
        }
    }
}
