/*
 * Indexes bar groups by group type so that, given an analysis bar ID and a type, the group holding
 * that bar and the model bars it lists can be found. The constructor stores the model's bars and
 * points and builds the index once. Later lookups only read it. TryGetRelativeDimensions builds on
 * these lookups: it finds the group, checks through StructureTools that the group's bars form one
 * straight line, then measures the group length and where the chosen bar's two ends lie from the
 * group's begin point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Analysis.Geometry;

namespace GalreTia.UBSM.Tools
{
    public class BarGroupInfo
    {
        #region Fields

        /// <summary>
        /// Has a key for every BarGroupType value, possibly with an empty list, so lookups by a
        /// defined type always find an entry.
        /// </summary>
        private Dictionary<BarGroupType, List<BarGroup>> _barGroupDictionary;
        private List<Bar> _barsInModel;
        private List<Analysis.Geometry.Point> _pointsInModel;

        #endregion

        #region Constructor

        public BarGroupInfo(List<BarGroup> barGroups, List<Bar> barsInModel, List<Analysis.Geometry.Point> pointsInModel)
        {
            _barsInModel = barsInModel;
            _pointsInModel = pointsInModel;
            InitializeDictionary(barGroups);
        }

        #endregion

        #region Public methods

        public BarGroup GetBarGroup(int analysisBarID, BarGroupType type)
        {
            BarGroup barGroup = null;
            List<BarGroup> barGroups = null;
            _barGroupDictionary.TryGetValue(type, out barGroups);
            if (barGroups != null)
            {
                // Find returns the first matching group, so if a bar is listed in several groups
                // of one type, the later groups are ignored.
                barGroup = barGroups.Find(x => x.BarIDs.Contains(analysisBarID));
            }
            return barGroup;
        }

        public List<Bar> GetBarsInGroup(int analysisBarID, BarGroupType type)
        {
            var bars = new List<Bar>();

            var barGroup = GetBarGroup(analysisBarID, type);
            if (barGroup != null)
            {
                // A group whose IDs match no model bar gives an empty list here, which also
                // triggers the single-bar fallback below.
                bars = GetBarsInGroup(barGroup);
            }

            // If the barGroup does not exist, the original analysis bar is returned.
            if (bars.Count == 0)
            {
                var bar = _barsInModel.Find(x => x.ID == analysisBarID);
                if (bar != null)
                {
                    bars.Add(bar);
                }
            }

            return bars;
        }

        public List<Bar> GetBarsInGroup(BarGroup group)
        {
            // The result keeps model order, not the order of BarIDs, and IDs with no bar in the
            // model are skipped.
            return _barsInModel.FindAll(x => group.BarIDs.Contains(x.ID));
        }

        public bool TryGetRelativeDimensions(int analysisBarID, BarGroupType type, out double l, out double lBegin, out double lEnd)
        {
            l = 0.0;
            lBegin = 0.0;
            lEnd = 0.0;

            var barGroup = GetBarGroup(analysisBarID, type);
            if (barGroup == null)
            {
                return false;
            }

            var groupBars = GetBarsInGroup(barGroup);
            Vector3 beginPoint;
            Vector3 endPoint;
            bool isStraightLine;
            if(!TryGetEndPointLocations(groupBars, out beginPoint, out endPoint, out isStraightLine) || !isStraightLine)
            {
                return false;
            }

            // The length is the straight distance between the group's end points, so begin (0,0,0)
            // and end (6,0,0) give l = 6.
            l = (endPoint.ToMath() - beginPoint.ToMath()).Norm;

            var bar = _barsInModel.Find(b => b.ID == analysisBarID);
            if (bar == null)
            {
                return false;
            }

            Vector3 barBeginPoint, barEndPoint;
            StructureTools.TryGetPointLocation(bar.Begin.PointID, _pointsInModel, out barBeginPoint);
            StructureTools.TryGetPointLocation(bar.End.PointID, _pointsInModel, out barEndPoint);
            // Both distances are measured from the group's begin point and are unsigned; a bar
            // from x=2 to x=4 on a group starting at x=0 gives lBegin 2 and lEnd 4.
            lBegin = barBeginPoint.ToMath().Distance(beginPoint.ToMath());
            lEnd = barEndPoint.ToMath().Distance(beginPoint.ToMath());

            return true;
        }

        public bool TryGetEndPointLocations(List<Bar> bars, out Vector3 beginPointLocation, out Vector3 endPointLocation, out bool isStraightLine)
        {
            return StructureTools.TryGetEndPointLocations(bars, _pointsInModel, out beginPointLocation, out endPointLocation, out isStraightLine);
        }

        #endregion

        #region Private methods

        private void InitializeDictionary(List<BarGroup> barGroups)
        {
            _barGroupDictionary = new Dictionary<BarGroupType, List<BarGroup>>();
            foreach (BarGroupType type in Enum.GetValues(typeof(BarGroupType)))
            {
                // A group whose GroupType is not a defined enum value matches no key and is left
                // out of the index.
                _barGroupDictionary.Add(type, barGroups.FindAll(x => x.GroupType == type));
            }
        }

        #endregion
    }
}
