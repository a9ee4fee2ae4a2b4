/*
 * Turns a section's parts into two lists of polygons, solid outlines tagged with a material ID and
 * openings, all shifted so a chosen centre sits at the origin. Parts come from a parametric
 * section or from a custom section, whose points, lines, surfaces and nested sections are gathered
 * by TryGetSectionParts; the public methods then pass them to one of the two internal
 * TryGetOutlinesAndOpenings overloads. Those overloads split the parts by IsOpening and pick a
 * centre: either the gravity centre from TryGetGravityCenter, or the centre of a box built from
 * the outlines' bounding boxes. They then orient each polygon clockwise and shift it by the
 * negated centre. Each step reports through a Result out parameter, and later steps run only when
 * earlier ones returned SUCCESS; the Displacement variants also return the shift that was applied.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Math;
using GalreTia.Math;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;
using Guid = System.Guid;

namespace GalreTia.UBSM.Tools
{
	public static partial class Sections
	{
		/// <summary>
		/// Checks if there are any outer intersections between the outlines and openings.
		/// </summary>
		private static Result CheckIntersection(ref List<KeyValuePair<Guid, Polygon2D>> outlines, ref List<Polygon2D> openings)
		{
			Result res;

			// Openings are tested against each other first. The outline polygons, stripped of
			// their material IDs, are tested only when the openings do not intersect. Both kinds
			// of intersection produce the same HAS_OUTER_INTERSECTION_WITH_OPENING code.
			if (GalreTia.Math.Geometry.Path2DTools.HasIntersection(openings))
			{
				res = Result.HAS_OUTER_INTERSECTION_WITH_OPENING;
			}
			else
			{
				bool test2 = GalreTia.Math.Geometry.Path2DTools.HasIntersection(outlines.ConvertAll(delegate (KeyValuePair<Guid, Polygon2D> x)
				{
					return x.Value;
				}));

				if (test2)
				{
					res = Result.HAS_OUTER_INTERSECTION_WITH_OPENING;
				}
				else
				{
					res = Result.SUCCESS;
				}
			}

			return res;
		}
		/// <summary>
		/// A shift counts as worth applying when either component exceeds 1e-9 in magnitude. For
		/// example, (0, 5e-10) is skipped while (0, 2e-9) is applied, so polygons that are already
		/// centred are not translated.
		/// </summary>
		private static bool IsRelevantDisplacement(GalreTia.Math.LinAlg.Vector2 displacement)
		{
			bool res = (System.Math.Abs(displacement.X) > 1e-9)
						|| (System.Math.Abs(displacement.Y) > 1e-9);

			return res;
		}

		/// <summary>
		/// Splits parts into outlines and openings, centres them and orients them clockwise.
		/// Outlines keep the part's MaterialID, while openings carry only the polygon. On any
		/// non-SUCCESS result both lists come back null. info and materialOverrides are only handed
		/// to TryGetGravityCenter, so they matter only when the gravity-centre flag is set.
		/// </summary>
		internal static void TryGetOutlinesAndOpenings
			(List<SectionPart> parts, out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, ModelMaterialsInfo info = null, List<GuidMapItem> materialOverrides = null,
			bool atGravityCenterOrGeometricCenterOtherwise = false)
		{
			result = Result.SUCCESS;

			outlines = new List<KeyValuePair<Guid, Polygon2D>>();
			openings = new List<Polygon2D>();

			SectionPart part;

			int i;
			// Each part goes into exactly one list, chosen by IsOpening, and the parts keep their
			// input order within that list.
			for (i = 0; i < parts.Count; i ++)
			{
				part = parts[i];

				if (part.IsOpening)
				{
					openings.Add(part.Polygon);
				}
				else
				{
					outlines.Add(new KeyValuePair<Guid, Polygon2D>(part.MaterialID, part.Polygon));
				}
			}

			UBSM.Math.Vector2 centerOfGravity = null;

			if (result == Result.SUCCESS)
			{
				// With no solid outlines there is nothing to centre on, so the result becomes
				// NO_SOLID_PARTS even when openings exist.
				if (outlines.Count > 0)
				{
					// On this path TryGetGravityCenter sets result itself, so a failure there
					// skips the shifting below and nulls both lists.
					if (atGravityCenterOrGeometricCenterOtherwise)
					{
						// Center of gravity

						TryGetGravityCenter(parts, out result, out centerOfGravity, info, materialOverrides);
					}
					else
					{
						// Bounding box center

						List<BoundingBox<GalreTia.Math.LinAlg.Vector2>> boxes = outlines.ConvertAll(delegate (KeyValuePair<Guid, Polygon2D> x)
							{
								return x.Value.BoundingBox;
							}
						);

						// Only outline boxes are used, so openings never move the centre. For
						// instance, a resulting box spanning (0,0) to (100,200) gives a centre of
						// (50,100) and later a displacement of (-50,-100).
						var boundingBox = new BoundingBox<GalreTia.Math.LinAlg.Vector2>(boxes);

						centerOfGravity = Converter.ToUBSM(boundingBox.Center);
					}
				}
				else
				{
					result = Result.NO_SOLID_PARTS;
				}
			}

			// At this point result is success or "centerOfGravity == null".

			if (result == Result.SUCCESS)
			{
				// Negating the centre moves it to the origin. Every outline and opening is
				// translated by this one vector, so they keep their positions relative to each
				// other.
				GalreTia.Math.LinAlg.Vector2 displacement = -Converter.ToMath(centerOfGravity);
				bool doDisplacement = IsRelevantDisplacement(displacement);

				Polygon2D path;

				for (i = 0; i < outlines.Count; i ++)
				{
					path = outlines[i].Value;
					// Clockwise ordering is applied to each polygon even when the shift is too
					// small to be applied.
					path.OrderClockwise();

                    if (doDisplacement)
                    {
						path.Translate(displacement);
					}
				}

				for (i = 0; i < openings.Count; i ++)
				{
					path = openings[i];
					path.OrderClockwise();

					if (doDisplacement)
					{
						path.Translate(displacement);
					}
				}
			}
			else
			{
				// Null lists signal failure, so callers check result before using them.
				outlines = null;
				openings = null;
			}
		}
		/// <summary>
		/// Same steps as the overload above, but the shift is also reported in disp. disp starts at
		/// (0,0) and stays there on failure. On success it holds the negated centre, even when that
		/// shift is below IsRelevantDisplacement's threshold and the polygons were left in place.
		/// </summary>
		internal static void TryGetOutlinesAndOpenings
			(List<SectionPart> parts, out UBSM.Math.Vector2 disp, out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings,
			ModelMaterialsInfo info = null, List<GuidMapItem> materialOverrides = null,
			bool atGravityCenterOrGeometricCenterOtherwise = false)
		{
			result = Result.SUCCESS;

			outlines = new List<KeyValuePair<Guid, Polygon2D>>();
			openings = new List<Polygon2D>();

			// A fresh zero vector is assigned first so disp has a defined value on every return
			// path.
			disp = new UBSM.Math.Vector2();
			disp.X = 0;
			disp.Y = 0;

			SectionPart part;

			int i;
			for (i = 0; i < parts.Count; i ++)
			{
				part = parts[i];

				if (part.IsOpening)
				{
					openings.Add(part.Polygon);
				}
				else
				{
					outlines.Add(new KeyValuePair<Guid, Polygon2D>(part.MaterialID, part.Polygon));
				}
			}

			UBSM.Math.Vector2 centerOfGravity = null;

			if (result == Result.SUCCESS)
			{
				if (outlines.Count > 0)
				{
					if (atGravityCenterOrGeometricCenterOtherwise)
					{
						// Center of gravity

						TryGetGravityCenter(parts, out result, out centerOfGravity, info, materialOverrides);
					}
					else
					{
						// Bounding box center

						List<BoundingBox<GalreTia.Math.LinAlg.Vector2>> boxes = outlines.ConvertAll(delegate (KeyValuePair<Guid, Polygon2D> x)
							{
								return x.Value.BoundingBox;
							}
						);

						var boundingBox = new BoundingBox<GalreTia.Math.LinAlg.Vector2>(boxes);

						centerOfGravity = Converter.ToUBSM(boundingBox.Center);
					}
				}
				else
				{
					result = Result.NO_SOLID_PARTS;
				}
			}

			// At this point result is success or "centerOfGravity == null".

			if (result == Result.SUCCESS)
			{
				GalreTia.Math.LinAlg.Vector2 displacement = -Converter.ToMath(centerOfGravity);

				// The shift is copied component by component into the UBSM vector, while the
				// translation itself uses the math-library vector.
				disp.X = displacement.X;
				disp.Y = displacement.Y;

				bool doDisplacement = IsRelevantDisplacement(displacement);

				Polygon2D path;

				for (i = 0; i < outlines.Count; i ++)
				{
					path = outlines[i].Value;
					path.OrderClockwise();

                    if (doDisplacement)
                    {
						path.Translate(displacement);
					}
				}

				for (i = 0; i < openings.Count; i ++)
				{
					path = openings[i];
					path.OrderClockwise();

					if (doDisplacement)
					{
						path.Translate(displacement);
					}
				}
			}
			else
			{
				outlines = null;
				openings = null;
			}
		}

		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGravityCenter
			(ParametricSection parametricSection, out Result result, out List<Polygon2D> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			// Parts are fetched with TryGetSectionPartsAtGeometricCenter and then centred on their
			// gravity centre, with no material info or overrides passed along. Both lists stay
			// null unless every step succeeds.
			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionPartsAtGeometricCenter(parametricSection, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				List<KeyValuePair<Guid, Polygon2D>> outlinesWithMatID;

				TryGetOutlinesAndOpenings(parts, out result, out outlinesWithMatID, out openings, atGravityCenterOrGeometricCenterOtherwise : true);

				// Material IDs are dropped only after success, so the returned outlines are plain
				// polygons and stay null otherwise.
				if (result == Result.SUCCESS)
				{
					outlines = outlinesWithMatID.ConvertAll(delegate(KeyValuePair<Guid, Polygon2D> item)
						{
							return item.Value;
						}
					);
				}
			}
		}
		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGravityCenterDisplacement
			(ParametricSection parametricSection, out UBSM.Math.Vector2 disp, out Result result, out List<Polygon2D> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			// disp gets a new vector up front so it is assigned even when fetching the parts
			// fails. Once the parts are fetched, the inner call replaces it with the applied
			// shift, or with (0,0) if centring fails.
			disp = new UBSM.Math.Vector2();

			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionPartsAtGeometricCenter(parametricSection, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				List<KeyValuePair<Guid, Polygon2D>> outlinesWithMatID;

				TryGetOutlinesAndOpenings(parts, out disp, out result, out outlinesWithMatID, out openings, atGravityCenterOrGeometricCenterOtherwise : true);

				if (result == Result.SUCCESS)
				{
					outlines = outlinesWithMatID.ConvertAll(delegate(KeyValuePair<Guid, Polygon2D> item)
						{
							return item.Value;
						}
					);
				}
			}
		}
		/// <summary>
		/// Works like the gravity-centre variant, but leaves the flag false so the centre is the
		/// middle of the outlines' bounding box and no material data is involved. Outlines are
		/// returned without their material IDs.
		/// </summary>
		public static void TryGetOutlinesAndOpeningsAtGeometricCenter
			(ParametricSection parametricSection, out Result result, out List<Polygon2D> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionPartsAtGeometricCenter(parametricSection, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				List<KeyValuePair<Guid, Polygon2D>> outlinesWithMatID;

				TryGetOutlinesAndOpenings(parts, out result, out outlinesWithMatID, out openings);

				if (result == Result.SUCCESS)
				{
					outlines = outlinesWithMatID.ConvertAll(delegate(KeyValuePair<Guid, Polygon2D> item)
						{
							return item.Value;
						}
					);
				}
			}
		}
		/// <summary>
		/// Takes disp as an ordinary reference rather than out: when it is not null, its X and Y
		/// are overwritten with the shift. The copy happens as soon as the parts are fetched, even
		/// if centring then fails, in which case the values written are (0,0). If fetching the
		/// parts fails, disp is left unchanged.
		/// </summary>
		public static void TryGetOutlinesAndOpeningsAtGeometricCenterDisplacement
			(ParametricSection parametricSection, GalreTia.UBSM.Math.Vector2 disp, out Result result, out List<Polygon2D> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionPartsAtGeometricCenter(parametricSection, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				List<KeyValuePair<Guid, Polygon2D>> outlinesWithMatID;

				GalreTia.UBSM.Math.Vector2 shift;

				TryGetOutlinesAndOpenings(parts, out shift, out result, out outlinesWithMatID, out openings);

				if (disp != null)
				{
					disp.X = shift.X;
					disp.Y = shift.Y;
				}

				if (result == Result.SUCCESS)
				{
					outlines = outlinesWithMatID.ConvertAll(delegate(KeyValuePair<Guid, Polygon2D> item)
						{
							return item.Value;
						}
					);
				}
			}
		}

		/// <summary>
		/// <paramref name="quality"/> parameter is set to <see cref="SectionQuality.Low"/> by default.
		/// </summary>
		public static void TryGetOutlinesAndOpeningsAtGravityCenter
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			ModelMaterialsInfo info, List<GuidMapItem> materialOverrides,
			out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, List<Guid> sectionPartTagsToIgnore, SectionQuality quality = SectionQuality.Low)
		{
			// Unlike the parametric versions, outlines keep their material IDs, and info and
			// materialOverrides are passed through to the gravity-centre computation. Nested
			// section parts that carry any tag listed in sectionPartTagsToIgnore are left out by
			// TryGetSectionParts.
			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality, sectionPartTagsToIgnore);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out result, out outlines, out openings, info, materialOverrides, atGravityCenterOrGeometricCenterOtherwise : true);
			}
		}
		/// <summary>
		/// <paramref name="quality"/> parameter is set to <see cref="SectionQuality.Low"/> by default.
		/// </summary>
		public static void TryGetOutlinesAndOpeningsAtGravityCenterDisplacement
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			ModelMaterialsInfo info, List<GuidMapItem> materialOverrides,
			out UBSM.Math.Vector2 disp, out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, List<Guid> sectionPartTagsToIgnore, SectionQuality quality = SectionQuality.Low)
		{
			// disp is set to a new vector first so it is assigned even when TryGetSectionParts
			// fails. After that, the inner call reports the applied shift.
			disp = new UBSM.Math.Vector2();

			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality, sectionPartTagsToIgnore);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out disp, out result, out outlines, out openings, info, materialOverrides, atGravityCenterOrGeometricCenterOtherwise : true);
			}
		}

		/// <summary>
		/// When this method is used many sectionpart "ignore tags" are not ignored.
		/// </summary>
		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGravityCenter
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			ModelMaterialsInfo info, List<GuidMapItem> materialOverrides,
			out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			// TryGetSectionParts is called without an ignore list, so every nested section part is
			// included.
			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out result, out outlines, out openings, info, materialOverrides, atGravityCenterOrGeometricCenterOtherwise : true);
			}
		}
		/// <summary>
		/// When this method is used many sectionpart "ignore tags" are not ignored.
		/// </summary>
		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGravityCenterDisplacement
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			ModelMaterialsInfo info, List<GuidMapItem> materialOverrides,
			out UBSM.Math.Vector2 disp, out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			// Same flow as the overload above, including the rule that disp is defined on every
			// path before the inner call may replace it.
			disp = new UBSM.Math.Vector2();

			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out disp, out result, out outlines, out openings, info, materialOverrides, atGravityCenterOrGeometricCenterOtherwise : true);
			}
		}

		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGravityCenter
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			// The gravity centre is computed without material info or overrides, because
			// TryGetOutlinesAndOpenings forwards its null defaults for both.
			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out result, out outlines, out openings, atGravityCenterOrGeometricCenterOtherwise : true);
			}
		}
		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGravityCenterDisplacement
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			out UBSM.Math.Vector2 disp, out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			// disp follows the same rule as the other variants: a new vector up front, replaced by
			// the shift once the parts are fetched.
			disp = new UBSM.Math.Vector2();

			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out disp, out result, out outlines, out openings, atGravityCenterOrGeometricCenterOtherwise : true);
			}
		}

		/// <summary>
		/// When this method is used there is no center of mass/gravity center attempt.
		/// </summary>
		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGeometricCenter
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, List<Guid> sectionPartTagsToIgnore, SectionQuality quality = SectionQuality.Low)
		{
			// Leaving the flag false centres on the outlines' bounding box, so no material data is
			// needed. The ignore list still filters nested section parts.
			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality, sectionPartTagsToIgnore);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out result, out outlines, out openings);
			}
		}
		/// <summary>
		/// When this method is used there is no center of mass/gravity center attempt.
		/// </summary>
		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGeometricCenterDisplacement
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			out Math.Vector2 disp, out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, List<Guid> sectionPartTagsToIgnore, SectionQuality quality = SectionQuality.Low)
		{
			// This Vector2 is the same type the inner call's out parameter takes, as the call
			// requires. disp is assigned before the parts are fetched, so it is defined on every
			// return path.
			disp = new Math.Vector2();

			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality, sectionPartTagsToIgnore);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out disp, out result, out outlines, out openings);
			}
		}

		/// <summary>
		/// When this method is used there is no center of mass/gravity center attempt and
		/// many sectionpart "ignore tags" are not ignored.
		/// </summary>
		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGeometricCenter
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			// Neither filtering nor gravity centring applies here: every nested part is kept and
			// the centre of the bounding box is used.
			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out result, out outlines, out openings);
			}
		}
		/// <summary>
		/// When this method is used there is no center of mass/gravity center attempt and
		/// many sectionpart "ignore tags" are not ignored.
		/// </summary>
		/// <param name="quality"><see cref="SectionQuality.Low"/> by default, if not specified.</param>
		public static void TryGetOutlinesAndOpeningsAtGeometricCenterDisplacement
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			out Math.Vector2 disp, out Result result, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, SectionQuality quality = SectionQuality.Low)
		{
			// disp is defined first and is then overwritten by the inner call's shift whenever
			// part retrieval succeeds.
			disp = new Math.Vector2();

			outlines = null;
			openings = null;

			System.Collections.Generic.List<SectionPart> parts;

			TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality);

			if (result == Result.SUCCESS)
			{
				TryGetOutlinesAndOpenings(parts, out disp, out result, out outlines, out openings);
			}
		}

		/// <summary>
		/// Flattens a custom section into section parts in a fixed order: points, then lines, then
		/// surfaces, then the parts of each nested section that no ignore tag rejects. The outline
		/// and opening lists later keep this order. Regions here are converted at
		/// SectionQuality.Low; quality is only forwarded to the nested calls, and the ignore list
		/// is not forwarded at all. A null section gives NULL_SECTION and a null list. A failing
		/// nested call returns at once, leaving result failed and parts holding whatever was
		/// gathered so far.
		/// </summary>
		internal static void TryGetSectionParts
			(CustomSection customSection, List<ParametricSection> parametricSections, List<CustomSection> customSections,
			out Result result, out List<SectionPart> parts, SectionQuality quality = SectionQuality.Low, List<Guid> sectionPartTagsToIgnore = null)
		{
			if (customSection != null)
			{
				parts = new List<SectionPart>();

				result = Result.SUCCESS;

				int i;
				for (i = 0; i < customSection.Points.Count; i ++)
				{
					// Each point region yields exactly one part.
					parts.Add(GetSectionPart(customSection.Points[i]));
				}
				for (i = 0; i < customSection.Lines.Count; i ++)
				{
					// A line region may convert to several polygons, so its parts are appended
					// with AddRange.
					parts.AddRange(GetSectionPart(customSection.Lines[i]));
				}
				for (i = 0; i < customSection.Surfaces.Count; i ++)
				{
					parts.Add(GetSectionPart(customSection.Surfaces[i]));
				}

				for (i = 0; i < customSection.Sections.Count; i ++)
				{
					CustomSectionPart sectionPart = customSection.Sections[i];

					bool isPartRejected = false;

					int j = 0;

					if (sectionPartTagsToIgnore != null)
					{
						// The loop stops at the first ignore ID found among the part's tags, and
						// an empty ignore list rejects nothing. For example, with ignore IDs [A,
						// B] and part tags [B], A misses, B matches, and the part is skipped.
						while (!isPartRejected && j < sectionPartTagsToIgnore.Count)
						{
							// Find runs immediately, so the lambda reads the current value of j
							// before it is incremented.
							isPartRejected = (sectionPart.Tags.Find((GalreTia.UBSM.General.Tag x) => (x.ID == sectionPartTagsToIgnore[j])) != null);

							j ++;
						}
					}

					if (!isPartRejected)
					{
						List<SectionPart> sectionParts;

						// Each kept nested part is expanded with the same section lists and
						// quality, but without the ignore list.
						TryGetSectionParts(sectionPart, parametricSections, customSections, out result, out sectionParts, quality);

						if (result != Result.SUCCESS)
						{
							return;
						}

						parts.AddRange(sectionParts);
					}
				}
			}
			else
			{
				result = Result.NULL_SECTION;

				parts = null;
			}
		}

		/// <summary>
		/// Wraps a point region as a single opening part or a single material-tagged outline part,
		/// converting it at SectionQuality.Low.
		/// </summary>
		private static SectionPart GetSectionPart(PointRegion pointRegion)
		{
			SectionPart part;

			if (pointRegion.IsOpening)
			{
				part = SectionPart.CreateOpeningPart(Converter.ToMath(pointRegion, SectionQuality.Low));
			}
			else
			{
				part = SectionPart.CreateOutlinePart(pointRegion.MaterialID, Converter.ToMath(pointRegion, SectionQuality.Low));
			}

			return part;
		}
		/// <summary>
		/// A line region can convert to any number of polygons, and each one becomes its own part
		/// with the region's opening flag and material ID. An empty conversion yields an empty
		/// list.
		/// </summary>
		private static List<SectionPart> GetSectionPart(LineRegion lineRegion)
		{
			List<SectionPart> parts = new List<SectionPart>();

			List<Polygon2D> polygons = Converter.ToMath(lineRegion, SectionQuality.Low);

			for (int i = 0; i < polygons.Count; i ++)
			{
				SectionPart part;

				if (lineRegion.IsOpening)
				{
					part = SectionPart.CreateOpeningPart(polygons[i]);
				}
				else
				{
					part = SectionPart.CreateOutlinePart(lineRegion.MaterialID, polygons[i]);
				}

				parts.Add(part);
			}

			return parts;
		}
		/// <summary>
		/// Wraps a surface region as a single part. Unlike the point and line conversions,
		/// Converter.ToMath is called here without a quality argument.
		/// </summary>
		private static SectionPart GetSectionPart(SurfaceRegion surfaceRegion)
		{
			SectionPart part;

			if (surfaceRegion.IsOpening)
			{
				part = SectionPart.CreateOpeningPart(Converter.ToMath(surfaceRegion));
			}
			else
			{
				part = SectionPart.CreateOutlinePart(surfaceRegion.MaterialID, Converter.ToMath(surfaceRegion));
			}

			return part;
		}
	}
}
