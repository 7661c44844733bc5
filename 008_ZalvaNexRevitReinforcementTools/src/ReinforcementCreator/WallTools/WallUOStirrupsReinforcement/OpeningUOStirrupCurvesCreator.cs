/*
 * Builds U-shaped and closed O-shaped stirrup curves along one chosen side of every wall opening.
 * GetOpenUOCurvesGroup calls GetOpenMultipleUOCurves. That method first builds one three-segment U
 * per opening profile, moves it to the first bar position and copies it along the opening side at
 * offsets from GetUOStirrupCopyRange. It then derives O shapes from intersections with cutting
 * curves. U positions that clash with an O shape or cross the perimeter or opening outlines are
 * replaced by empty lists rather than removed, so the [opening][position][segments] indexes of U
 * and O results stay aligned until grouping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalvaNex.Geometry;
using ZalvaNex.Geometry.DataClasses;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallUOStirrupsReinforcement
{
	public class OpeningUOStirrupCurvesCreator
	{
		/// <summary>
		/// Selects which side of each opening gets stirrups; any value other than Bottom, Left, Top
		/// or Right yields no curves.
		/// </summary>
		private readonly PositionName _openingSide;
		private readonly DistanceOption _distOption;
		private readonly double _aSegmentLength;
		/// <summary>
		/// Edge cover plus half the bar diameter, so it locates the bar axis rather than the bar
		/// face; the same holds for the other three covers.
		/// </summary>
		private readonly double _edgeCover;
		private readonly double _edgeCover2;
		private readonly double _exteriorCover;
		private readonly double _interiorCover;
		private readonly double _step;
		private readonly double _distanceFromEdge;
		/// <summary>
		/// Offset of the plane on which opening profiles and cutting curves are read; set to the
		/// exterior cover in the constructor.
		/// </summary>
		private readonly double _planeDist;
		private readonly double _minBarLength;
		private readonly double _minDistance;
		private readonly RebarBarType _rebarBarType;
		private readonly WallDataCollector _elementData;
		private readonly XYZ _wallNormal;
		private readonly XYZ _wallHorDirection;
		private readonly XYZ _wallVerDirection;
		/// <summary>
		/// True when door openings get their own rebar, in which case door profiles are dropped
		/// from the opening set here.
		/// </summary>
		private readonly bool _excludeOpeningDoorCurves;

		public OpeningUOStirrupCurvesCreator(
			WallDataCollector elementData, OneSideUStirrupSettings oneSideOpeningUStirrupSettings,
			PositionName openingSide, RebarBarType rebarBarType, CommonSettings commonSettings,
			DoorCommonSettings doorSettings)
		{
			_openingSide = openingSide;
			_aSegmentLength = oneSideOpeningUStirrupSettings.UStirrupLength.ASegmentLength;
			_edgeCover = oneSideOpeningUStirrupSettings.UStirrupCover.EdgeCover + rebarBarType.BarDiameter / 2;
			// If the computed edge cover falls below this threshold, it is raised to a fixed small
			// positive value so the corner points are still pushed off the opening edge.
			if (_edgeCover < 0.000328084)
			{
				_edgeCover = 0.0003608924;
			}
			_edgeCover2 = oneSideOpeningUStirrupSettings.UStirrupCover.EdgeCover2 + rebarBarType.BarDiameter / 2;
			_exteriorCover = oneSideOpeningUStirrupSettings.UStirrupCover.ExternalCover + rebarBarType.BarDiameter / 2;
			_interiorCover = oneSideOpeningUStirrupSettings.UStirrupCover.InternalCover + rebarBarType.BarDiameter / 2;
			_step = oneSideOpeningUStirrupSettings.UStirrupLength.Step;
			// The spacing is never allowed below one bar diameter, which stops the copy offsets
			// from overlapping bars.
			if (_step < rebarBarType.BarDiameter) _step = rebarBarType.BarDiameter;
			_distanceFromEdge = oneSideOpeningUStirrupSettings.UStirrupLength.DistanceFromEdge;
			_distOption = oneSideOpeningUStirrupSettings.UStirrupLength.DistOption;
			_minBarLength = commonSettings.MinimalRebarLength;
			_minDistance = commonSettings.MinimalDistanceBetweenBars;
			_rebarBarType = rebarBarType;
			_elementData = elementData;
			_wallHorDirection = _elementData.HorizontalDirection;
			_wallVerDirection = _elementData.VerticalDirection;
			_wallNormal = _elementData.WallNormal;
			_planeDist = _exteriorCover;
			_excludeOpeningDoorCurves = doorSettings.CreateOpeningDoorRebar;
		}

		/// <summary>
		/// Returns one list of U segments per opening profile, ordered leg, cross piece, leg, for
		/// each corner point of that profile.
		/// </summary>
		private List<List<Curve>> GetOpenUOriginCurves()
		{
			var openingsProfiles = _elementData.GetOpeningsProfilesOnPlane(_planeDist);
			if (_excludeOpeningDoorCurves)
			{
				// Door profiles are matched by comparing midpoints: any profile with a curve whose
				// midpoint equals a door curve's original midpoint is removed. If nothing matches,
				// Find yields null and Remove leaves the list unchanged.
				foreach (var doorCurves in _elementData.GetOpeningsDoorCurves(_planeDist))
				{
					foreach (var curve in doorCurves)
					{
						var doorProfile = openingsProfiles.Find(x =>
							x.AllCurves.Any(y =>
								PointUtils.IsTwoPointsEqual(y.GetMiddlePointOfCurve(), curve.OriginMidPoint)));
						openingsProfiles.Remove(doorProfile);
					}
				}
			}

			// Distance between the two U legs across the layer. For example, a layer width of 0.8
			// with covers of 0.1 each gives 0.6.
			var wallOffset = _elementData.GetLayerWidth() - _exteriorCover - _interiorCover;
			// Every case follows the same pattern, pointed away from the opening side. Corner
			// points are offset by the edge cover, and a second set is offset by edge cover plus
			// the A segment length. The leg runs from the far point to the near one. The cross
			// piece runs from the near point through the wall by wallOffset along the negated
			// normal. The second leg is the first one offset by wallOffset and reversed.
			switch (_openingSide)
			{
				case PositionName.Bottom:
					var bottomPlaneCornerPoints = CurveShapeGenerator
						.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(openingsProfiles, _edgeCover,
							_wallVerDirection.Negate(), PositionName.BottomLeft);
					var bottomPlaneALengthPoints = CurveShapeGenerator
						.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(openingsProfiles,
							_edgeCover + _aSegmentLength, _wallVerDirection.Negate(), PositionName.BottomLeft);
					var bottomPlaneLengthenedCurves =
						CurveShapeGenerator.GetLengthenedCurvesFromTwoPoints(bottomPlaneALengthPoints,
							bottomPlaneCornerPoints, 0, 0);
					var bottomPlaneOriginCurves =
						CurveShapeGenerator.GetCurvesFromPointByDirection(bottomPlaneCornerPoints, wallOffset,
							_wallNormal.Negate());
					var bottomPlaneACurves =
						CurveShapeGenerator.OffsetReversedCurvesByDirection(bottomPlaneLengthenedCurves,
							_wallNormal.Negate(), wallOffset);
					return GetOpenUCombinedCurves(bottomPlaneLengthenedCurves, bottomPlaneOriginCurves, bottomPlaneACurves);
				case PositionName.Left:
					var leftPlaneCornerPoints = CurveShapeGenerator
						.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(openingsProfiles, _edgeCover,
							_wallHorDirection.Negate(), PositionName.LeftBottom);
					var leftPlaneALengthPoints = CurveShapeGenerator
						.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(openingsProfiles,
							_edgeCover + _aSegmentLength, _wallHorDirection.Negate(), PositionName.LeftBottom);
					var leftPlaneLengthenedCurves =
						CurveShapeGenerator.GetLengthenedCurvesFromTwoPoints(leftPlaneALengthPoints,
							leftPlaneCornerPoints, 0, 0);
					var leftPlaneOriginCurves =
						CurveShapeGenerator.GetCurvesFromPointByDirection(leftPlaneCornerPoints, wallOffset,
							_wallNormal.Negate());
					var leftPlaneACurves = CurveShapeGenerator.OffsetReversedCurvesByDirection(leftPlaneLengthenedCurves,
						_wallNormal.Negate(), wallOffset);
					return GetOpenUCombinedCurves(leftPlaneLengthenedCurves, leftPlaneOriginCurves, leftPlaneACurves);
				case PositionName.Top:
					var topPlaneCornerPoints = CurveShapeGenerator
						.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(openingsProfiles, _edgeCover,
							_wallVerDirection, PositionName.TopLeft);
					var topPlaneALengthPoints = CurveShapeGenerator
						.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(openingsProfiles,
							_edgeCover + _aSegmentLength, _wallVerDirection, PositionName.TopLeft);
					var topPlaneLengthenedCurves =
						CurveShapeGenerator.GetLengthenedCurvesFromTwoPoints(topPlaneALengthPoints, topPlaneCornerPoints, 0, 0);
					var topPlaneOriginCurves =
						CurveShapeGenerator.GetCurvesFromPointByDirection(topPlaneCornerPoints, wallOffset, _wallNormal.Negate());
					var topPlaneACurves = CurveShapeGenerator.OffsetReversedCurvesByDirection(topPlaneLengthenedCurves,
						_wallNormal.Negate(), wallOffset);
					return GetOpenUCombinedCurves(topPlaneLengthenedCurves, topPlaneOriginCurves, topPlaneACurves);
				case PositionName.Right:
					var rightPlaneCornerPoints = CurveShapeGenerator
						.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(openingsProfiles, _edgeCover,
							_wallHorDirection, PositionName.RightBottom);
					var rightPlaneALengthPoints = CurveShapeGenerator
						.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(openingsProfiles,
							_edgeCover + _aSegmentLength, _wallHorDirection, PositionName.RightBottom);
					var rightPlaneLengthenedCurves =
						CurveShapeGenerator.GetLengthenedCurvesFromTwoPoints(rightPlaneALengthPoints, rightPlaneCornerPoints, 0, 0);
					var rightPlaneOriginCurves = CurveShapeGenerator.GetCurvesFromPointByDirection(rightPlaneCornerPoints,
						wallOffset, _wallNormal.Negate());
					var rightPlaneACurves = CurveShapeGenerator.OffsetReversedCurvesByDirection(rightPlaneLengthenedCurves,
						_wallNormal.Negate(), wallOffset);
					return GetOpenUCombinedCurves(rightPlaneLengthenedCurves, rightPlaneOriginCurves, rightPlaneACurves);
				// Any other side yields an empty list, so every later loop produces nothing.
				default:
					return new List<List<Curve>>();
			}
		}

		/// <summary>
		/// The three lists used here are indexed per opening: openingCurves[i],
		/// uStirrupCopyRange[i] and openUOriginalCurves[i] must refer to the same opening.
		/// </summary>
		private List<List<List<Curve>>> GetOpenMultipleUOriginCurves()
		{
			var openingCurves = _elementData.GetOpeningsCurvesOnPlaneByPositionName(_openingSide, _planeDist);
			var uStirrupCopyRange = GetUOStirrupCopyRange(openingCurves, _step, _minDistance);
			var openUOriginalCurves = GetOpenUOriginCurves();
			// Copies run along the opening side: horizontally for top and bottom, vertically for
			// left and right.
			var offsetDirection = _openingSide == PositionName.Top || _openingSide == PositionName.Bottom
				? _wallHorDirection
				: _wallVerDirection;
			// Changes openUOriginalCurves in place, moving each U to the first bar position before
			// copies are made.
			GetOpenUOffsetOriginalCurves(openUOriginalCurves, openingCurves, offsetDirection);
			return GetOpenMultipleUOriginalCurves(openUOriginalCurves, uStirrupCopyRange, _openingSide);
		}

		/// <summary>
		/// Returns U curves and O curves with the same [opening][position][segments] shape. A
		/// position holds either a U or an O, or is an empty list.
		/// </summary>
		public Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> GetOpenMultipleUOCurves()
		{
			var uCurves = GetOpenMultipleUOriginCurves();
			var multiOIntersectPoints = new List<List<List<XYZ>>>();
			for (var i = 0; i < uCurves.Count; i++)
			{
				// Cutting curves are fetched per opening index i, and door openings are left out
				// when door rebar is created separately.
				var cuttingCurves =
					_elementData.GetOpeningsCuttingCurvesForOpeningsRebarCurveOnPlane(_edgeCover2, _planeDist, i,
						_excludeOpeningDoorCurves);
				var intersectPoints = CurveShapeGenerator.GetCurvesIntersectionPoints(uCurves[i], cuttingCurves);
				multiOIntersectPoints.Add(intersectPoints);
			}

			var multipleOCurvesMaybe = CurveShapeGenerator.GetOpeningMultipleOShapeCurves(uCurves, multiOIntersectPoints,
				_wallHorDirection, _wallVerDirection, _rebarBarType);
			// O candidates whose U starts with a segment pointing along the wall's vertical
			// direction or against its horizontal direction are cleared. RemoveAt followed by
			// Insert at the same j keeps the list length and index alignment.
			for (var i = 0; i < multipleOCurvesMaybe.Count; i++)
			{
				for (var j = multipleOCurvesMaybe[i].Count - 1; j >= 0; j--)
				{
					if (multipleOCurvesMaybe[i][j].Count == 0) continue;
					if (VectorUtils.IsVectorPointingToSide(uCurves[i][j][0].GetVectorOfCurve(), _wallVerDirection, 0) ||
						VectorUtils.IsVectorPointingToSide(uCurves[i][j][0].GetVectorOfCurve(),
							_wallHorDirection.Negate(), 0))
					{
						multipleOCurvesMaybe[i].RemoveAt(j);
						multipleOCurvesMaybe[i].Insert(j, new List<Curve>());
					}
				}
			}

			// A second intersection pass uses the general cutting curves with the door flag off.
			// Its result is used only to decide which U positions give way to a closed shape.
			var multiUIntersectPoints = new List<List<List<XYZ>>>();
			for (var i = 0; i < uCurves.Count; i++)
			{
				var cuttingCurves = _elementData.GetCuttingCurvesForOpeningsRebarCurveOnPlane(_edgeCover2, _planeDist, i,
					false);
				var intersectPoints = CurveShapeGenerator.GetCurvesIntersectionPoints(uCurves[i], cuttingCurves);
				multiUIntersectPoints.Add(intersectPoints);
			}

			var multipleUCurvesMaybe = CurveShapeGenerator.GetOpeningMultipleOShapeCurves(uCurves, multiUIntersectPoints,
				_wallHorDirection, _wallVerDirection, _rebarBarType);
			GetOpenMultipleUCurvesFilteredByOCurves(uCurves, multipleUCurvesMaybe);
			// Perimeter and opening outlines with zero offsets. Any U whose first segment crosses
			// them is blanked at its index, in the same way as above.
			var perimeterAndOpeningsClosedCurves =
				_elementData.GetPerimeterAndOpeningsOffsetClosedCurvesOnPlane(0, 0);
			for (var i = 0; i < uCurves.Count; i++)
			{
				for (var j = uCurves[i].Count - 1; j >= 0; j--)
				{
					if (uCurves[i][j].Count == 0) continue;
					if (CurveShapeGenerator.CheckIfCurveIsIntersecting(uCurves[i][j][0], perimeterAndOpeningsClosedCurves))
					{
						uCurves[i].RemoveAt(j);
						uCurves[i].Insert(j, new List<Curve>());
					}
				}
			}

			// Both filters change the lists in place, and drop bars shorter than the minimal rebar
			// length.
			CurveShapeGenerator.FilterCurvesByMinLength(uCurves, _minBarLength);
			CurveShapeGenerator.FilterCurvesByMinLength(multipleOCurvesMaybe, _minBarLength);
			return Tuple.Create(uCurves, multipleOCurvesMaybe);
		}

		/// <summary>
		/// Groups U and O curves by distance, then orders each group along the opening side and the
		/// wall normal, so the caller receives sets ready for rebar creation.
		/// </summary>
		public Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> GetOpenUOCurvesGroup()
		{
			var uOCurves = GetOpenMultipleUOCurves();
			var curvesUMultipleGroup = CurveShapeGenerator.GetCurvesGroupByDistance(uOCurves.Item1, 0);
			var curvesOMultipleGroup = CurveShapeGenerator.GetCurvesGroupByDistance(uOCurves.Item2, 0);

			var offsetDirection = _openingSide == PositionName.Bottom || _openingSide == PositionName.Top
				? _wallHorDirection
				: _wallVerDirection;
			CurveShapeGenerator.SortUOCurvesGroupByNormal(curvesUMultipleGroup, offsetDirection, _wallNormal);
			CurveShapeGenerator.SortUOCurvesGroupByNormal(curvesOMultipleGroup, offsetDirection, _wallNormal);

			return Tuple.Create(curvesUMultipleGroup, curvesOMultipleGroup);
		}

		/// <summary>
		/// Interleaves, for each profile k and corner j, firstCurves[k][j], midCurves[k][j] and
		/// thirdCurves[k][j]. This gives the U path leg, cross piece, leg. For example, one corner
		/// gives a list of three curves. firstCurves and thirdCurves must have the same shape as
		/// midCurves.
		/// </summary>
		private List<List<Curve>> GetOpenUCombinedCurves(List<List<Curve>> firstCurves,
			List<List<Curve>> midCurves, List<List<Curve>> thirdCurves)
		{
			var combinedCurvesGroups = new List<List<Curve>>();
			foreach (var curvesGroup in midCurves)
			{
				var combinedCurves = new List<Curve>();
				for (var j = 0; j < curvesGroup.Count; j++)
				{
					combinedCurves.Add(firstCurves[midCurves.IndexOf(curvesGroup)][j]);
					combinedCurves.Add(curvesGroup[j]);
					combinedCurves.Add(thirdCurves[midCurves.IndexOf(curvesGroup)][j]);
				}

				combinedCurvesGroups.Add(combinedCurves);
			}

			return combinedCurvesGroups;
		}

		/// <summary>
		/// Places each U at its first bar position along the opening side, measured from the start
		/// of that opening's first curve.
		/// </summary>
		private void GetOpenUOffsetOriginalCurves(List<List<Curve>> openingsUStirrupOriginalCurves,
			List<List<Curve>> openingCurves, XYZ offsetDirection)
		{
			for (var i = 0; i < openingsUStirrupOriginalCurves.Count; i++)
			{
				for (var j = 0; j < openingsUStirrupOriginalCurves[i].Count; j++)
				{
					var firstBarOffset = .0;
					var openingSideLength = openingCurves[i][0].Length - 2 * _distanceFromEdge;
					// With equal distribution and a remainder, the used length is centred. For
					// example, a side of 2.0 with a distance from edge of 0.1 and a step of 0.25
					// leaves 1.8. Seven full steps use 1.75, so the first bar goes at (2.0 − 1.75)
					// / 2 = 0.125.
					if (_distOption == DistanceOption.DistanceEqual && openingSideLength % _step != 0)
					{
						var barCount = Math.Floor(openingSideLength / _step);
						var usedLength = barCount * _step;
						firstBarOffset = (openingCurves[i][0].Length - usedLength) / 2;
					}
					else
					{
						firstBarOffset = _distanceFromEdge;
					}

					// DistanceLast starts at the far end, length minus the distance from edge.
					// Copies are then made in the opposite direction in
					// GetOpenMultipleUOriginalCurves.
					if (_distOption == DistanceOption.DistanceLast)
					{
						openingsUStirrupOriginalCurves[i][j] = CurveShapeGenerator.OffsetCurveByDirection(
							openingsUStirrupOriginalCurves[i][j], offsetDirection,
							openingCurves[i][0].Length - _distanceFromEdge);
					}
					else
					{
						openingsUStirrupOriginalCurves[i][j] = CurveShapeGenerator.OffsetCurveByDirection(
							openingsUStirrupOriginalCurves[i][j], offsetDirection, firstBarOffset);
					}
				}
			}
		}

		/// <summary>
		/// Adds one offset sequence per curve, produced by CurveShapeGenerator.Range from an
		/// available length, the spacing and the minimal distance. Each option changes only the
		/// available length.
		/// </summary>
		private List<IEnumerable<double>> GetUOStirrupCopyRange(List<List<Curve>> openingCurves, double spacing,
			double minDistance)
		{
			var range = new List<IEnumerable<double>>();
			foreach (var openingCurveList in openingCurves)
			{
				foreach (var curve in openingCurveList)
				{
					if (_distOption == DistanceOption.DistanceBoth)
					{
						// DistanceBoth keeps the distance from edge clear at both ends.
						var sRange = CurveShapeGenerator.Range(curve.Length - 2 * _distanceFromEdge, spacing, minDistance);
						range.Add(sRange);
					}
					else if (_distOption == DistanceOption.DistanceEqual)
					{
						var openingSideLength = curve.Length - 2 * _distanceFromEdge;
						if (openingSideLength % spacing != 0)
						{
							var barCount = Math.Floor(openingSideLength / spacing);
							var usedLength = barCount * spacing;
							// The available length here equals the used length. With the numbers
							// above, 2.0 − 2 × 0.125 = 1.75, matching the centred first bar.
							var remainingLength = (curve.Length - usedLength) / 2;
							var sRange =
								CurveShapeGenerator.Range(curve.Length - 2 * remainingLength, spacing, minDistance);
							range.Add(sRange);
						}
						else
						{
							var sRange = CurveShapeGenerator.Range(curve.Length - 2 * _distanceFromEdge, spacing,
								minDistance);
							range.Add(sRange);
						}
					}
					else
					{
						// Every other option trims the distance from edge at one end and half a
						// bar diameter at the other.
						var sRange = CurveShapeGenerator.Range(
							curve.Length - _distanceFromEdge - _rebarBarType.BarDiameter / 2,
							spacing, minDistance);
						range.Add(sRange);
					}
				}
			}

			return range;
		}

		/// <summary>
		/// Copies each opening's U once per offset in uRange[i], giving [opening][copy][segments].
		/// An empty range gives that opening an empty group.
		/// </summary>
		private List<List<List<Curve>>> GetOpenMultipleUOriginalCurves(List<List<Curve>> openUOriginalCurves,
			List<IEnumerable<double>> uRange, PositionName openingSide)
		{
			var resultCurves = new List<List<List<Curve>>>();
			for (var i = 0; i < openUOriginalCurves.Count; i++)
			{
				var groupCurves = new List<List<Curve>>();
				foreach (var untilValue in uRange[i])
				{
					var curveList = new List<Curve>();
					foreach (var originalCurve in openUOriginalCurves[i])
					{
						Curve copyCurves;
						if (openingSide == PositionName.Top || openingSide == PositionName.Bottom)
						{
							// For DistanceLast the first bar sits at the far end, so copies move
							// back along the negated direction.
							if (_distOption == DistanceOption.DistanceLast)
							{
								copyCurves = CurveShapeGenerator.OffsetCurveByDirection(originalCurve,
									_wallHorDirection.Negate(), untilValue);
							}
							else
							{
								copyCurves = CurveShapeGenerator.OffsetCurveByDirection(originalCurve,
									_wallHorDirection, untilValue);
							}

							curveList.Add(copyCurves);
						}
						else
						{
							if (_distOption == DistanceOption.DistanceLast)
							{
								copyCurves = CurveShapeGenerator.OffsetCurveByDirection(originalCurve,
									_wallVerDirection.Negate(), untilValue);
							}
							else
							{
								copyCurves = CurveShapeGenerator.OffsetCurveByDirection(originalCurve,
									_wallVerDirection, untilValue);
							}

							curveList.Add(copyCurves);
						}
					}

					groupCurves.Add(curveList);
				}

				resultCurves.Add(groupCurves);
			}

			return resultCurves;
		}

		/// <summary>
		/// Wherever an O shape exists at [i][j], the U at the same index is replaced by an empty
		/// list. This relies on both inputs being built from the same uCurves, so their shapes
		/// match.
		/// </summary>
		private void GetOpenMultipleUCurvesFilteredByOCurves(List<List<List<Curve>>> openMultipleUCurves,
			List<List<List<Curve>>> openMultipleOCurves)
		{
			for (var i = 0; i < openMultipleOCurves.Count; i++)
			{
				for (var j = 0; j < openMultipleOCurves[i].Count; j++)
				{
					if (openMultipleOCurves[i][j].Count != 0)
					{
						openMultipleUCurves[i].RemoveAt(j);
						openMultipleUCurves[i].Insert(j, new List<Curve>());
					}
				}
			}
		}
	}
}
