using System;
using System.Collections.Generic;

using GalreTia.UBSM.Physical;
using GalreTia.UBSM.General;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using System.Linq;
using GalreTia.UBSM.Tools;
using m = GalreTia.Math;

namespace GalreTia.UBSM.Tools
{
	public static partial class Sections
	{
		public enum ValidationCriteria : int
		{
			NOT_NEGATIVE = 0,
			GREATER_THAN_ZERO,
			GREATER_THAN_QUARTERPI,
			GREATER_THAN_HALFPI,
			LESS_THAN_HALFPI,
			LESS_THAN_QUARTERPI,
			LESS_THAN_PI
		}

		#region gravity center methods

		/// <summary>
		/// Gets the densitity of the solid section parts.
		/// </summary>
		/// <param name="sectionParts">The section parts.</param>
		/// <param name="info">The material manager from which the materials will get their density.</param>
		/// <param name="materialOverrides">The list of overriden material.</param>
		/// <param name="standards">The analysis standards.</param>
		/// <returns>The key/value pair (the section part and its density).</returns>
		static List<KeyValuePair<SectionPart, Double>> GetSolidSectionPartsDensity(List<SectionPart> sectionParts,
		                                                                           ModelMaterialsInfo info,
		                                                                           List<GuidMapItem> materialOverrides,
		                                                                           AnalysisStandards standards)
		{
			List<KeyValuePair<SectionPart, Double>> data = new List<KeyValuePair<SectionPart, Double>>();

			// solid section parts density
			if (sectionParts != null)
			{
				sectionParts.ForEach(delegate(SectionPart part)
				                     {
				                     	// Openings are skipped here, and so is a null part.
				                     	// Reading MaterialID on an opening would throw.
				                     	if (part != null && !part.IsOpening)
				                     	{
				                     		Guid materialID = part.MaterialID;

				                     		Double density;

				                     		if (info != null)
				                     		{
				                     			if (materialOverrides != null)
				                     			{
				                     				// Only the first override whose BaseID matches is
				                     				// applied, and only one level deep. A replacement ID
				                     				// is not looked up again in the override list.
				                     				GuidMapItem itm = materialOverrides.Find(delegate(GuidMapItem x) { return x.BaseID == materialID; });

				                     				if (itm != null) materialID = itm.ReplacedWith;
				                     			}

				                     			// The density comes from the replaced material when
				                     			// an override matched, otherwise from the part's own
				                     			// material.
				                     			density = info.GetDensity(materialID, standards);
				                     		}
				                     		else
				                     		{
				                     			// Without a materials manager every solid weighs 1,
				                     			// so the result is the plain area centroid of the
				                     			// solids minus the openings.
				                     			density = 1;
				                     		}

				                     		data.Add(new KeyValuePair<SectionPart, Double>(part, density));
				                     	}
				                     }
				                    );
			}

			return data;
		}

		/// <summary>
		/// Returns a opening owner key/value pair (the section part and the density of the clearest enclosing solid section part).
		/// </summary>
		/// <param name="sectionParts">The section parts.</param>
		/// <param name="solidSectionPartsDensity">The solid section densities.</param>
		/// <returns>List of key/value pair (opening section part and the density of the clearest enclosing solid section part).</returns>
		static List<KeyValuePair<SectionPart, Double>> GetOpeningSectionPartsOwnerDensity(List<SectionPart> sectionParts,
		                                                                                  List<KeyValuePair<SectionPart, Double>> solidSectionPartsDensity)
		{
			List<KeyValuePair<SectionPart, Double>> data = new List<KeyValuePair<SectionPart, Double>>();

			if (sectionParts != null)
			{
				sectionParts.ForEach(delegate(SectionPart part)
				                     {
				                     	if (part != null && part.IsOpening)
				                     	{
				                     		// The first solid part in list order that passes this
				                     		// relation test (tolerance 1e-6) supplies the
				                     		// opening's density. When several solids match, the
				                     		// order of sectionParts decides which one is used.
				                     		Int32 index = solidSectionPartsDensity.FindIndex(delegate(KeyValuePair<SectionPart, Double> sp)
				                     		                                                 { return Path2DTools.GetGeometricPolygonRelation(part.Polygon, sp.Key.Polygon, 1e-6) != Path2DTools.GeometricPolygonRelation.DISJOINT; });

				                     		// If no solid part matches, the density is 0, so the
				                     		// opening then adds nothing to the mass sums and does
				                     		// not move the centre.
				                     		Double density = (index >= 0) ? solidSectionPartsDensity[index].Value : 0;

				                     		data.Add(new KeyValuePair<SectionPart, Double>(part, density));
				                     	}
				                     }
				                    );
			}

			return data;
		}

		/// <summary>
		/// Solid parts are summed first and openings second, and both write to the same running
		/// totals. With info left null all solids get density 1, so this becomes a geometric
		/// centroid. gravityCenter is null whenever result is not SUCCESS.
		/// </summary>
		internal static void TryGetGravityCenter(List<SectionPart> sectionParts, out Result result, out GalreTia.UBSM.Math.Vector2 gravityCenter,
		                                         ModelMaterialsInfo info = null, List<GuidMapItem> materialOverrides = null, AnalysisStandards standards = null)
		{
			Double density, area, mass, summ = 0, summx = 0, summy = 0;

			SectionPart part;

			// Solid densities must be computed first because the opening pass looks up owner
			// densities in this list.
			List<KeyValuePair<SectionPart, Double>> solidSectionPartsDensity =
				GetSolidSectionPartsDensity(sectionParts, info, materialOverrides, standards);

			List<KeyValuePair<SectionPart, Double>> openingSectionPartsOwnerDensity =
				GetOpeningSectionPartsOwnerDensity(sectionParts, solidSectionPartsDensity);

			// solid section parts density
			solidSectionPartsDensity.ForEach(delegate(KeyValuePair<SectionPart, Double> solid)
			                                 {
			                                 	part = solid.Key;

			                                 	density = solid.Value;

			                                 	area = part.Polygon.Area;

			                                 	mass = density * area;

			                                 	summ += mass;
			                                 	summx += mass * part.Polygon.G.X;
			                                 	summy += mass * part.Polygon.G.Y;
			                                 }
			                                );

			// openings section parts density
			openingSectionPartsOwnerDensity.ForEach(delegate(KeyValuePair<SectionPart, Double> opening)
			                                        {
			                                        	part = opening.Key;

			                                        	density = opening.Value;

			                                        	// The area is negated so that an opening subtracts
			                                        	// its weighted area and moment. For example, a 10x10
			                                        	// solid of density 1 centred at (0,0) has mass 100.
			                                        	// A 2x2 opening at (2,0) with owner density 1 adds
			                                        	// mass -4 and moment -8, giving summ = 96 and X =
			                                        	// -8/96 ≈ -0.083.
			                                        	area = -part.Polygon.Area;

			                                        	mass = density * area;

			                                        	summ += mass;
			                                        	summx += mass * part.Polygon.G.X;
			                                        	summy += mass * part.Polygon.G.Y;
			                                        }
			                                       );

			// calculate
			if (summ > 1e-12)
			{
				gravityCenter = new GalreTia.UBSM.Math.Vector2 {X = summx / summ, Y = summy / summ};

				result = Result.SUCCESS;
			}
			else
			{
				gravityCenter = null;

				result = Result.GRAVITYCENTER_FAILED;
			}

			// The working lists are cleared once the sums are taken.
			solidSectionPartsDensity.Clear(); solidSectionPartsDensity = null;

			openingSectionPartsOwnerDensity.Clear(); solidSectionPartsDensity = null;
		}

		/// <summary>
		/// Tries to get the gravity center of a <see cref="ParametricSection"/>.
		/// </summary>
		/// <param name="parametricSection">The <see cref="ParametricSection"/>.</param>
		/// <param name="result">Returns the result of the operation.</param>
		/// <param name="gravityCenter">Returns the gravity center.</param>
		public static void TryGetGravityCenter(ParametricSection parametricSection, out Result result, out GalreTia.UBSM.Math.Vector2 gravityCenter)
		{
			List<SectionPart> sectionParts;

			// Parametric sections are always taken at High quality and without material data, so
			// their gravity centre is the unit-density area centroid.
			TryGetSectionPartsAtGeometricCenter(parametricSection, out result, out sectionParts, SectionQuality.High);

			if (result == Result.SUCCESS)
			{
				TryGetGravityCenter(sectionParts, out result, out gravityCenter, null, null, null);
			}
			else
			{
				gravityCenter = null;
			}
		}

		/// <summary>
		/// Tries to get the gravity center of a <see cref="CustomSection"/>.
		/// </summary>
		/// <param name="customSection">The custom section.</param>
		/// <param name="parametricSections">The non-empty list of parametric sections.</param>
		/// <param name="customSections">The list of custom sections (where reference custom sections are retrieved).</param>
		/// <param name="info">The material manager from which the materials will get their density.</param>
		/// <param name="materialOverrides">The list of overriden material.</param>
		/// <param name="standards">The analysis standards.</param>
		/// <param name="result">Returns the result of the operation.</param>
		/// <param name="gravityCenter">Returns the gravity center.</param>
		public static void TryGetGravityCenter(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
		                                       ModelMaterialsInfo info, List<GuidMapItem> materialOverrides, AnalysisStandards standards,
		                                       out Result result, out GalreTia.UBSM.Math.Vector2 gravityCenter)
		{
			List<SectionPart> sectionParts;

			// Custom sections pass the material manager and overrides through, so their gravity
			// centre is weighted by density.
			TryGetSectionParts(customSection, parametricSections, customSections, out result, out sectionParts,
			                   SectionQuality.High, null);

			if (result == Result.SUCCESS)
			{
				TryGetGravityCenter(sectionParts, out result, out gravityCenter, info, materialOverrides, standards);
			}
			else
			{
				gravityCenter = null;
			}
		}

		#endregion

		#region bounding boxes

		internal static Double GetBoundingBoxDimension(BoundingBox<Vector2> boundingBox, Boolean widthNotHeight)
		{
			Double dimension = 0;

			// A null box or a null size gives 0 rather than throwing.
			if (boundingBox != null && boundingBox.Size != null)
			{
				// Max with 0 clamps a negative size to zero, so callers never get a negative width
				// or height.
				return System.Math.Max(dimension, widthNotHeight ? boundingBox.Size.X : boundingBox.Size.Y);
			}

			return dimension;
		}

		/// <summary>
		/// Tries to get the outline bounding box of a <see cref="ParametricSection"/>.
		/// </summary>
		/// <param name="parametricSection">The parametric section to get the bounding box from.</param>
		/// <param name="sectionQuality">One of the General.SectionQuality values (defaults to General.SectionQuality.Low).</param>
		/// <param name="result">Returns the result of the operation.</param>
		/// <param name="boundingBox">Returns the bounding box.</param>
		public static void TryGetOutlinesBoundingBox(ParametricSection parametricSection,
		                                             SectionQuality sectionQuality,
		                                             out Result result, out BoundingBox<Vector2> boundingBox)
		{
			List<SectionPart> sectionParts;

			TryGetSectionPartsAtGeometricCenter(parametricSection, out result, out sectionParts, sectionQuality);

			if (result == Result.SUCCESS)
			{
				TryGetSolidSectionPartsBoundingBox(sectionParts, out result, out boundingBox);
			}
			else
			{
				boundingBox = null;
			}
		}

		/// <summary>
		/// Tries to get the dimensions of a given section at its geometric center
		/// (that is, its outline bounding box's model units width and height).
		/// </summary>
		/// <param name="parametricSection">The parametric section to retrieve the dimensions from.</param>
		/// <param name="result">Returns the result of the operation.</param>
		/// <param name="width">Returns the width of the section.</param>
		/// <param name="height">Returns the height of the section.</param>
		/// <param name="sectionQuality">One of the General.SectionQuality values (defaults to General.SectionQuality.Low).</param>
		public static void TryGetDimensions(ParametricSection parametricSection, out Result result, out Double width, out Double height, SectionQuality sectionQuality = SectionQuality.Low)
		{
			BoundingBox<Vector2> boundingBox;

			TryGetOutlinesBoundingBox(parametricSection, sectionQuality, out result, out boundingBox);

			if (result == Result.SUCCESS)
			{
				width = GetBoundingBoxDimension(boundingBox, true);

				height = GetBoundingBoxDimension(boundingBox, false);
			}
			else
			{
				// On failure both outputs are 0 rather than left undefined, as out parameters
				// require.
				width = height = 0;
			}
		}

		/// <summary>
		/// Tries to get the bounding box of the custom section.
		/// </summary>
		/// <param name="customSection">The custom section.</param>
		/// <param name="parametricSections">The non-empty list of parametric sections.</param>
		/// <param name="customSections">The list of custom sections (where reference custom sections are retrieved).</param>
		/// <param name="sectionQuality">The quality of the section which determines the number of approximating points used for the arcs.</param>
		/// <param name="result">Returns the result of the operation.</param>
		/// <param name="boundingBox">Returns the bounding box.</param>
		public static void TryGetOutlinesBoundingBox(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
		                                             SectionQuality sectionQuality, out Result result, out BoundingBox<Vector2> boundingBox)
		{
			List<SectionPart> sectionParts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out sectionParts, sectionQuality, null);

			if (result == Result.SUCCESS)
			{
				TryGetSolidSectionPartsBoundingBox(sectionParts, out result, out boundingBox);
			}
			else
			{
				boundingBox = null;
			}
		}

		/// <summary>
		/// Tries to get the dimensions of a given section at its geometric center
		/// (that is, its outline bounding box's model units width and height).
		/// </summary>
		/// <param name="section">The custom section to retrieve the dimensions from.</param>
		/// <param name="parametricSections">Must be a non-empty list of parametric sections.</param>
		/// <param name="customSections">The list of custom sections (where reference custom sections are retrieved).</param>
		/// <param name="result">Returns the result of the operation.</param>
		/// <param name="width">Returns the width of the section.</param>
		/// <param name="height">Returns the height of the section.</param>
		/// <param name="sectionQuality">One of the General.SectionQuality values (defaults to General.SectionQuality.Low).</param>
		public static void TryGetDimensions(CustomSection section, List<ParametricSection> parametricSections,
		                                    List<CustomSection> customSections, out Result result, out Double width, out Double height,
		                                    SectionQuality sectionQuality = SectionQuality.Low)
		{
			BoundingBox<Vector2> boundingBox;

			TryGetOutlinesBoundingBox(section, parametricSections, customSections, sectionQuality, out result, out boundingBox);

			if (result == Result.SUCCESS)
			{
				width = GetBoundingBoxDimension(boundingBox, true);

				height = GetBoundingBoxDimension(boundingBox, false);
			}
			else
			{
				width = height = 0;
			}
		}

		#endregion

		internal static void TryGetSolidSectionPartsBoundingBox(List<SectionPart> sectionParts, out Result result, out BoundingBox<Vector2> boundingBox)
		{
			boundingBox = null;

			if (sectionParts != null)
			{
				// NO_SOLID_PARTS stays as the result for an empty list, for a list of only
				// openings or nulls, and for a box with zero extent on both axes.
				result = Result.NO_SOLID_PARTS;

				if (sectionParts.Count > 0)
				{
					BoundingBox<Vector2> sectionBoundingBox = new BoundingBox<Vector2>();

					sectionParts.ForEach(delegate(SectionPart part)
					                     {
					                     	if (part != null && !part.IsOpening)
					                     	{
					                     		// Only the corner points of each solid's box are
					                     		// added, which is enough to grow the combined box to
					                     		// the section's extent. Openings never widen it.
					                     		BoundingBox<Vector2> solidPartBoundingBox = part.Polygon.BoundingBox;

					                     		sectionBoundingBox.AddPoint(solidPartBoundingBox.MinValues);
					                     		sectionBoundingBox.AddPoint(solidPartBoundingBox.MaxValues);
					                     	}
					                     }
					                    );

					Vector2 sectionSize = sectionBoundingBox.Size;

					// Success needs extent on at least one axis, so a flat but non-zero box such
					// as a single line is still accepted.
					if (sectionSize.X > 0 || sectionSize.Y > 0)
					{
						result = Result.SUCCESS;

						boundingBox = sectionBoundingBox;
					}
				}
			}
			else
			{
				result = Result.NULL_SECTION;
			}
		}

		#region unused

		/// <summary>
		/// Tries to get the bounding box of the custom section.
		/// </summary>
		/// <param name="customSection">The custom section.</param>
		/// <param name="parametricSections">The non-empty list of parametric sections.</param>
		/// <param name="customSections">The list of custom sections (where reference custom sections are retrieved).</param>
		/// <param name="result">Returns the result of the operation.</param>
		/// <param name="boundingBox">Returns the bounding box.</param>
		public static void TryGetBoundingBox(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections, out Result result, out BoundingBox<Vector2> boundingBox)
		{
			TryGetOutlinesBoundingBox(customSection, parametricSections, customSections, SectionQuality.High, out result, out boundingBox);
		}

		#endregion

		#region mesh
		
		/// <summary>
		/// Tries to get the triangles (for mesh purposes) of the specific section. 
		/// </summary>
		/// <param name="section">The parametric section to be analysed.</param>
		/// <param name="triangles">The resulting triangles.</param>
		/// <param name="quality">The quality of the section which determines the number of approximating points used for the arcs.</param>
		/// <returns><c>true</c> if operation succeed, <c>false</c> otherwise.</returns>
		public static bool TryGetMeshTriangles(ParametricSection section, out List<Triangle2D> triangles, SectionQuality quality)
		{
			// The legacy mesher is tried first. Any non-empty result from it is returned
			// unchanged, and in that case quality is not used.
			triangles = LegacyMesher.TryGetMesh(section);

			if (triangles.Count > 0) return true;

			triangles = new List<Triangle2D>();

			List<Polygon2D> polygons, openings;

			Boolean succeed = true;

			Result result;

			if (section.SectionType == ParametricSectionType.CProfileWithLips ||
			    section.SectionType == ParametricSectionType.I)
			{
				Double depth = section.Measurements.Find(x => x.Name == "H").Value;

				const Double DEPTHINCREMENTFACTOR = 1.0002284996062;

				Double depthIncreased = DEPTHINCREMENTFACTOR * depth;

				section.Measurements.Find(x => x.Name == "H").Value = depthIncreased;

				Double thickness = 0;

				if (section.SectionType == ParametricSectionType.I)
				{
					thickness = section.Measurements.Find(x => x.Name == _TW_WEB_THICKNESS).Value;

					const Double THICKNESSINCREMENTFACTOR = 1.0002284996062;

					Double thicknessIncreased = THICKNESSINCREMENTFACTOR * thickness;

					section.Measurements.Find(x => x.Name == _TW_WEB_THICKNESS).Value = thicknessIncreased;
				}

				TryGetOutlinesAndOpeningsAtGravityCenter(section, out result, out polygons, out openings, quality);

				// This restores the caller's depth. It must follow the outline call and come
				// before any other use of the section.
				section.Measurements.Find(x => x.Name == "H").Value = depth;

				if (section.SectionType == ParametricSectionType.I)
				{
					section.Measurements.Find(x => x.Name == _TW_WEB_THICKNESS).Value = thickness;
				}
			}
			else
			{
				TryGetOutlinesAndOpeningsAtGravityCenter(section, out result, out polygons, out openings, quality);
			}

			// Only the first outline polygon and the first opening are meshed, and any further
			// polygons or openings are ignored.
			if (result == Result.SUCCESS && polygons.Count > 0)
			{
				Int32 cont;

				Polygon2D polygon = polygons[0];

				Polygon2D opening = null;

				if (openings.Count > 0) opening = openings[0];

				switch (section.SectionType)
				{
					case ParametricSectionType.CProfileWithLips:
					case ParametricSectionType.TAPEREDLIPPEDCHANNEL:
					case ParametricSectionType.SECTION:
					case ParametricSectionType.Channel:
					case ParametricSectionType.AngleProfile:
						// triangles between polygon vertices and its gravity center
						for (Int32 i = 0; i < polygon.PointsCount; i++)
						{
							Vector2[] p = new Vector2[3];

							// The last vertex wraps round to vertex 0 to close the outline.
							cont = (i == (polygon.PointsCount - 1)) ? 0 : i + 1;

							p[0] = polygon.GetPoint(i);
							p[1] = polygon.G;
							p[2] = polygon.GetPoint(cont);

							Triangle2D triangle = new Triangle2D(p[0], p[1], p[2]);

							triangles.Add(triangle);
						}
						break;
					case ParametricSectionType.I:
					case ParametricSectionType.RectangularHollow:
					case ParametricSectionType.CircularHollow:
					case ParametricSectionType.Box:
					case ParametricSectionType.CID:
						// there must be a opening
						if (opening == null || opening.PointsCount != polygon.PointsCount) break;

						// triangles between polygon vertices and the opening
						for (Int32 i = 0; i < polygon.PointsCount; i++)
						{
							Vector2[] p = new Vector2[3];

							cont = (i == (polygon.PointsCount - 1)) ? 0 : i + 1;

							p[0] = polygon.GetPoint(i);
							p[1] = polygon.GetPoint(cont);
							p[2] = opening.GetPoint(i);

							Triangle2D triangle = new Triangle2D(p[0], p[1], p[2]);

							triangles.Add(triangle);

							p = new Vector2[3];

							p[0] = opening.GetPoint(i);
							p[1] = opening.GetPoint(cont);
							p[2] = polygon.GetPoint(cont);

							triangle = new Triangle2D(p[0], p[1], p[2]);

							triangles.Add(triangle);
						}
						break;
					default:
						// Section types not listed above cannot be meshed here, and the method
						// reports failure.
						succeed = false;
						break;
				}
			}
			else
			{
				// Failure is also reported when the outline call fails or returns no polygon.
				succeed = false;
			}

			return succeed;
		}

		#endregion

		public enum SectionQuality
		{
			Low, Medium, High,
			// Names other parts use for the same three levels
			Corners = Low, sqNormal = Medium, Normal = Medium, Contour = Medium, sqHigh = High, Accurate = High
		}
	}

	/// <summary>
	/// A section part is either a solid outline with a material or an opening, and it can only be
	/// made through the two factory methods below.
	/// </summary>
	internal class SectionPart : ICloneable
	{
		private Boolean _isOpening;

		private Guid _materialID;

		private Polygon2D _polygon;

		private SectionPart(Boolean isOpening, Guid materialID, Polygon2D polygon)
		{
			_isOpening = isOpening;

			_materialID = materialID;

			_polygon = polygon;
		}

		internal Boolean IsOpening
		{
			get { return _isOpening; }
		}

		internal Guid MaterialID
		{
			get
			{
				// MaterialID throws for openings, so callers must test IsOpening before reading
				// it.
				if (_isOpening) throw new InvalidSectionException("Unable to retrieve the material Id because this section part is an opening.");

				return _materialID;
			}
		}

		internal Polygon2D Polygon
		{
			get { return _polygon; }
		}

		internal static SectionPart CreateOutlinePart(Guid materialID, Polygon2D polygon)
		{
			return new SectionPart(false, materialID, polygon);
		}

		internal static SectionPart CreateOpeningPart(Polygon2D polygon)
		{
			// Openings carry no real material. MaterialID refuses to return it, as the getter
			// above shows.
			return new SectionPart(true, Guid.Empty, polygon);
		}

		#region ICloneable

		public Object Clone()
		{
			// The polygon is cloned, so changing the copy's geometry does not affect the original
			// part.
			return new SectionPart(_isOpening, _materialID, _polygon.Clone() as Polygon2D);
		}

		#endregion

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override String ToString()
		{
			return (!_isOpening)
				? String.Format("MaterialID = {0} - Vertices = {1}", _materialID, _polygon.VerticesCount)
				: String.Format("Is an opening - Vertices = {0}", _polygon.VerticesCount);
		}
	}
}
