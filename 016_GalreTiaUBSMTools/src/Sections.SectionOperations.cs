/*
 * Resolves a placed custom-section part into positioned polygons. It looks the part's SectionID up
 * among parametric sections first, then custom sections, and the custom case goes through the
 * CustomSection overload. Each polygon is then cloned, optionally mirrored, rotated by Angle and
 * moved to ReferencePoint. Material overrides are applied as the parts are rebuilt.
 */
using System.Collections.Generic;
using Physical = GalreTia.UBSM.Physical;

namespace GalreTia.UBSM.Tools
{
	using Math = GalreTia.Math;
	public static partial class Sections
	{
		internal static void TryGetSectionParts(Physical.CustomSectionPart part, List<Physical.ParametricSection> parametricSections, List<Physical.CustomSection> customSections, out Result result, out List<SectionPart> parts, SectionQuality quality = SectionQuality.Low)
		{
			var parametricSection = parametricSections.Find(x => x.ID == part.SectionID);
			if(parametricSection != null)
			{
				// The second call replaces result, so the success check below reflects only the
				// gravity-center step.
				TryGetSectionPartsAtGeometricCenter(parametricSection, out result, out parts, quality);
				TryGetGravityCenter(parts, out result, out var gravityCenter);

				if(result == Result.SUCCESS)
				{
					// Negating the centroid moves the section so that its gravity center sits at
					// the origin, before the part's own placement is applied.
					var translationVector = -gravityCenter.ToMath();
					var isRelevant = IsRelevantDisplacement(translationVector);

					for(int i = 0; i < parts.Count; i++)
					{
						var currentPart = parts[i];
						if(isRelevant)
							currentPart.Polygon.Translate(translationVector);
					}
				}
				else
				{
					result = Result.GRAVITYCENTER_FAILED;
				}
			}
			else
			{
				var customSection = customSections.Find(x => x.ID == part.SectionID);
				if(customSection != null)
					TryGetSectionParts(customSection, parametricSections, customSections, out result, out parts, quality);
				else
				{
					result = Result.SECTIONPART_NOT_FOUND;
					parts = null;
				}
			}

			if(result == Result.SUCCESS)
			{
				List<SectionPart> holes;
				List<SectionPart> outlines;
				// If the part is itself an opening, the roles swap: the section's solid parts are
				// emitted as openings, and its openings as outlines.
				if(part.IsOpening)
				{
					holes = parts.FindAll(x => x.IsOpening == true);
					outlines = parts.FindAll(x => x.IsOpening == false);
				}
				else
				{
					holes = parts.FindAll(x => x.IsOpening == false);
					outlines = parts.FindAll(x => x.IsOpening == true);
				}

				// Do the holes first
				for(int i = 0; i < outlines.Count; i++)
				{
					var currentPart = outlines[i];
					var mappedPath = currentPart.Polygon.Clone() as Math.Geometry.Polygon2D;
					if(part.MirroredZ)
					{
						mappedPath.MirrorY(0d);
						// Mirroring flips the polygon's winding, and reversing restores the
						// original direction.
						mappedPath.Reverse();
					}

					if(System.Math.Abs(part.Angle) > 0d)
						mappedPath.Rotate(part.Angle);

					mappedPath.Translate(part.ReferencePoint.ToMath());

					currentPart = SectionPart.CreateOpeningPart(mappedPath);

					parts[i] = currentPart;
				}

				// Do the rest
				for(int i = 0; i < holes.Count; i++)
				{
					var currentPart = holes[i];
					var mappedPath = currentPart.Polygon.Clone() as Math.Geometry.Polygon2D;
					if(part.MirroredZ)
					{
						mappedPath.MirrorY(0d);
						mappedPath.Reverse();
					}

					if(System.Math.Abs(part.Angle) > 0d)
						mappedPath.Rotate(part.Angle);

					mappedPath.Translate(part.ReferencePoint.ToMath());

					if(currentPart.IsOpening == false)
					{
						var materialGuidMapEntries = part.MaterialOverrides;
						// Find takes the first override whose BaseID matches; with no match the
						// original material is kept.
						var guidMapEntry = materialGuidMapEntries.Find(x => x.BaseID == currentPart.MaterialID);
						var materialID = currentPart.MaterialID;
						if(guidMapEntry != null)
						{
							materialID = guidMapEntry.ReplacedWith;
						}
						currentPart = SectionPart.CreateOutlinePart(materialID, mappedPath);
					}
					else
					{
						// An opening carried into this group becomes an outline with an empty
						// material ID.
						currentPart = SectionPart.CreateOutlinePart(System.Guid.Empty, mappedPath);
					}

					// These entries follow the first group, so with 2 entries there and 3 here
					// they fill indices 2 to 4.
					parts[outlines.Count + i] = currentPart;
				}
			}
		}
	}
}
