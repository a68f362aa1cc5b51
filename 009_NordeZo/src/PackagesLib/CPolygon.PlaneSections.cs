/*
 * Splits planar polygons by a cutting plane into the pieces on each side, collects the resulting
 * cut segments, and separately builds closing polygons from vertices chosen by coordinate
 * extremes. The per-polygon split methods walk each rib and ask GetIntersectionRibByPlane, or its
 * three-point variant, for a crossing point. A crossing rib is broken into two half-ribs, and
 * every piece is sorted into the left or right result by GetPointPosition of its original
 * endpoint. The envelope methods run one split variant over a list and gather the halves and cut
 * ribs. GetIntersectionPolygon runs the BCC envelope over five groups of polygons and merges their
 * cut ribs into one polygon with near-duplicate vertices removed. CreatePolygonZOX,
 * CreatePolygonYOX and CreatePolygonZOY do not touch the splitting path.
 */
using System;
using System.Collections.Generic;

namespace PackagesLib
{
	public partial class CPolygon
	{
		/// <summary>
		/// Cuts one polygon by the plane given by normVector. A crossing rib is split at its
		/// crossing point into two ribs that both end at that point; every other rib goes whole to
		/// one side. The first new crossing point starts intersectionRib, and each later one ends
		/// it and appends it to both halves. Returns true exactly when both halves received at
		/// least one rib, whatever was cut.
		/// </summary>
		public bool CreateIntersectionPolygonByPlaneBCC( CPolygon polygon, double[] normVector, out CPolygon polygonLeft, out CPolygon polygonRight, out CRib intersectionRib )
		{
			// Both halves start with empty rib and vertex lists, so callers always get usable
			// objects, even when nothing is cut.
			polygonLeft = new CPolygon();
			polygonLeft.Ribs = new List<CRib>();
			polygonLeft.Vertexes = new List<CPolyVertex>();
			polygonRight = new CPolygon();
			polygonRight.Ribs = new List<CRib>();
			polygonRight.Vertexes = new List<CPolyVertex>();
			intersectionRib = new CRib();
			bool ok = false;
			bool intersection = false;
			// intersectionVertexes holds the crossing points gathered so far and is passed to
			// AddNewPointForIntersectionRib, whose newPoint flag decides whether a crossing is
			// used. countFirstDot records whether the start of intersectionRib is already set.
			List<CPolyVertex> intersectionVertexes = new List<CPolyVertex>();
			List<CPolyVertex> newIntersectionVertexes = new List<CPolyVertex>();
			int countFirstDot = 0;
			// Example: triangle AB, BC, CA with A on the left and B, C on the right, crossing at P
			// on AB and Q on CA. AB gives AP left and BP right, and P starts the cut. BC goes
			// whole to the right. CA gives CQ right and AQ left, and Q ends the cut. Left ends as
			// AP, AQ, PQ; right ends as BP, BC, CQ, PQ.
			for ( int i = 0; i < polygon.Ribs.Count; i++ )
			{
				CPolyVertex pOut = new CPolyVertex();
				intersection = GetIntersectionRibByPlane( polygon.Ribs[ i ], normVector, out pOut );
				if ( intersection )
				{
					intersection = false;
					bool newPoint = false;
					// The returned list replaces the contents of intersectionVertexes element by
					// element, so the same list object is passed on for the next rib.
					newIntersectionVertexes = AddNewPointForIntersectionRib( intersectionVertexes, pOut, out newPoint );
					intersectionVertexes.Clear();
					for ( int p = 0; p < newIntersectionVertexes.Count; p++ )
					{
						intersectionVertexes.Add( newIntersectionVertexes[ p ] );
					}
					// Only a crossing flagged as new splits the rib. A crossing not flagged new
					// leaves this rib out of both halves, because the else branch below is reached
					// only when there is no crossing.
					if ( newPoint )
					{
						// rib1 runs from the rib's start to the cut and rib2 from its end to the
						// cut, so both share pOut as EndPoint. Each piece is placed by its own
						// original endpoint.
						CRib rib1 = new CRib();
						rib1.StartPoint = polygon.Ribs[ i ].StartPoint;
						rib1.EndPoint = pOut;
						CRib rib2 = new CRib();
						rib2.StartPoint = polygon.Ribs[ i ].EndPoint;
						rib2.EndPoint = pOut;
						// Any position other than Left, whatever other values PointPosition has,
						// sends the piece to the right half.
						PointPosition ppo = GetPointPosition( rib1.StartPoint, normVector );
						if ( ppo == PointPosition.Left )
						{
							// Vertex lists get both endpoints of every rib added, so a vertex
							// shared by two ribs appears twice.
							polygonLeft.Vertexes.Add( rib1.StartPoint );
							polygonLeft.Vertexes.Add( rib1.EndPoint );
							polygonLeft.Ribs.Add( rib1 );
						}
						else
						{
							polygonRight.Vertexes.Add( rib1.StartPoint );
							polygonRight.Vertexes.Add( rib1.EndPoint );
							polygonRight.Ribs.Add( rib1 );
						}
						ppo = GetPointPosition( rib2.StartPoint, normVector );
						if ( ppo == PointPosition.Left )
						{
							polygonLeft.Vertexes.Add( rib2.StartPoint );
							polygonLeft.Vertexes.Add( rib2.EndPoint );
							polygonLeft.Ribs.Add( rib2 );
						}
						else
						{
							polygonRight.Vertexes.Add( rib2.StartPoint );
							polygonRight.Vertexes.Add( rib2.EndPoint );
							polygonRight.Ribs.Add( rib2 );
						}
						// The first new crossing is copied coordinate by coordinate into the
						// StartPoint object intersectionRib already holds. It takes the IndexOfDMU
						// of the crossed rib's start point.
						if ( countFirstDot == 0 )
						{
							for ( int z = 0; z < pOut.Coordinates.Length; z++ )
							{
								intersectionRib.StartPoint.Coordinates[ z ] = pOut.Coordinates[ z ];
							}
							intersectionRib.StartPoint.IndexOfDMU = polygon.Ribs[ i ].StartPoint.IndexOfDMU;
							countFirstDot++;
						}
						else
						{
							// Every new crossing after the first lands here. EndPoint becomes pOut
							// itself, not a copy, so setting IndexOfDMU also changes the vertex
							// that rib1 and rib2 end at. intersectionRib is appended to both
							// halves once per such point.
							intersectionRib.EndPoint = pOut;
							intersectionRib.EndPoint.IndexOfDMU = polygon.Ribs[ i ].EndPoint.IndexOfDMU;
							ok = true;
							polygonLeft.Ribs.Add( intersectionRib );
							polygonRight.Ribs.Add( intersectionRib );
						}
					}
				}
				else
				{
					// With no crossing the rib is kept whole, on the side GetPointPosition gives
					// for its start point; the end point is not tested.
					PointPosition ppo = GetPointPosition( polygon.Ribs[ i ].StartPoint, normVector );
					if ( ppo == PointPosition.Left )
					{
						polygonLeft.Vertexes.Add( polygon.Ribs[ i ].StartPoint );
						polygonLeft.Vertexes.Add( polygon.Ribs[ i ].EndPoint );
						polygonLeft.Ribs.Add( polygon.Ribs[ i ] );
					}
					else
					{
						polygonRight.Vertexes.Add( polygon.Ribs[ i ].StartPoint );
						polygonRight.Vertexes.Add( polygon.Ribs[ i ].EndPoint );
						polygonRight.Ribs.Add( polygon.Ribs[ i ] );
					}
				}
			}

			// One empty side makes the result false. If fewer than two new crossings were found,
			// intersectionRib is still appended as it stands, with only what was filled in, and
			// the result is true.
			if ( polygonLeft.Ribs.Count == 0 || polygonRight.Ribs.Count == 0 )
			{
				ok = false;
			}
			else
			{
				if ( !ok )
				{
					polygonLeft.Ribs.Add( intersectionRib );
					polygonRight.Ribs.Add( intersectionRib );
				}
				ok = true;
			}

			return ok;
		}
		/// <summary>
		/// Same split as CreateIntersectionPolygonByPlaneBCC, with the plane given by three points.
		/// Crossings come from GetIntersectionRibByPlane_Isocost with p1, p2, p3. Sides are still
		/// judged by GetPointPosition, using the normal that GetNormalVector derives from those
		/// points. The return value and out values follow the same rules.
		/// </summary>
		public bool CreateIntersectionPolygonByPlaneBCC_Isocost( CPolygon polygon, CPolyVertex p1, CPolyVertex p2, CPolyVertex p3, out CPolygon polygonLeft, out CPolygon polygonRight, out CRib intersectionRib )
		{
			// The normal is computed once and reused for every side test in the loop.
			double[] normVector = GetNormalVector( p1, p2, p3 );

			polygonLeft = new CPolygon();
			polygonLeft.Ribs = new List<CRib>();
			polygonLeft.Vertexes = new List<CPolyVertex>();
			polygonRight = new CPolygon();
			polygonRight.Ribs = new List<CRib>();
			polygonRight.Vertexes = new List<CPolyVertex>();
			intersectionRib = new CRib();
			bool ok = false;
			bool intersection = false;
			List<CPolyVertex> intersectionVertexes = new List<CPolyVertex>();
			List<CPolyVertex> newIntersectionVertexes = new List<CPolyVertex>();
			int countFirstDot = 0;
			for ( int i = 0; i < polygon.Ribs.Count; i++ )
			{
				CPolyVertex pOut = new CPolyVertex();
				intersection = GetIntersectionRibByPlane_Isocost( polygon.Ribs[ i ], p1, p2, p3, out pOut );
				if ( intersection )
				{
					intersection = false;
					bool newPoint = false;
					newIntersectionVertexes = AddNewPointForIntersectionRib( intersectionVertexes, pOut, out newPoint );
					intersectionVertexes.Clear();
					for ( int p = 0; p < newIntersectionVertexes.Count; p++ )
					{
						intersectionVertexes.Add( newIntersectionVertexes[ p ] );
					}
					// As in the BCC version, a crossing not flagged new drops this rib from both
					// halves.
					if ( newPoint )
					{
						CRib rib1 = new CRib();
						rib1.StartPoint = polygon.Ribs[ i ].StartPoint;
						rib1.EndPoint = pOut;
						CRib rib2 = new CRib();
						rib2.StartPoint = polygon.Ribs[ i ].EndPoint;
						rib2.EndPoint = pOut;
						PointPosition ppo = GetPointPosition( rib1.StartPoint, normVector );
						if ( ppo == PointPosition.Left )
						{
							polygonLeft.Vertexes.Add( rib1.StartPoint );
							polygonLeft.Vertexes.Add( rib1.EndPoint );
							polygonLeft.Ribs.Add( rib1 );
						}
						else
						{
							polygonRight.Vertexes.Add( rib1.StartPoint );
							polygonRight.Vertexes.Add( rib1.EndPoint );
							polygonRight.Ribs.Add( rib1 );
						}
						ppo = GetPointPosition( rib2.StartPoint, normVector );
						if ( ppo == PointPosition.Left )
						{
							polygonLeft.Vertexes.Add( rib2.StartPoint );
							polygonLeft.Vertexes.Add( rib2.EndPoint );
							polygonLeft.Ribs.Add( rib2 );
						}
						else
						{
							polygonRight.Vertexes.Add( rib2.StartPoint );
							polygonRight.Vertexes.Add( rib2.EndPoint );
							polygonRight.Ribs.Add( rib2 );
						}
						if ( countFirstDot == 0 )
						{
							for ( int z = 0; z < pOut.Coordinates.Length; z++ )
							{
								intersectionRib.StartPoint.Coordinates[ z ] = pOut.Coordinates[ z ];
							}
							intersectionRib.StartPoint.IndexOfDMU = polygon.Ribs[ i ].StartPoint.IndexOfDMU;
							countFirstDot++;
						}
						else
						{
							intersectionRib.EndPoint = pOut;
							intersectionRib.EndPoint.IndexOfDMU = polygon.Ribs[ i ].EndPoint.IndexOfDMU;
							ok = true;
							polygonLeft.Ribs.Add( intersectionRib );
							polygonRight.Ribs.Add( intersectionRib );
						}
					}
				}
				else
				{
					PointPosition ppo = GetPointPosition( polygon.Ribs[ i ].StartPoint, normVector );
					if ( ppo == PointPosition.Left )
					{
						polygonLeft.Vertexes.Add( polygon.Ribs[ i ].StartPoint );
						polygonLeft.Vertexes.Add( polygon.Ribs[ i ].EndPoint );
						polygonLeft.Ribs.Add( polygon.Ribs[ i ] );
					}
					else
					{
						polygonRight.Vertexes.Add( polygon.Ribs[ i ].StartPoint );
						polygonRight.Vertexes.Add( polygon.Ribs[ i ].EndPoint );
						polygonRight.Ribs.Add( polygon.Ribs[ i ] );
					}
				}
			}

			if ( polygonLeft.Ribs.Count == 0 || polygonRight.Ribs.Count == 0 )
			{
				ok = false;
			}
			else
			{
				if ( !ok )
				{
					polygonLeft.Ribs.Add( intersectionRib );
					polygonRight.Ribs.Add( intersectionRib );
				}
				ok = true;
			}

			return ok;
		}
		/// <summary>
		/// Cuts one polygon like the BCC variant but without filtering repeated crossing points.
		/// The first crossing's coordinates go into intersectionRib.StartPoint, and each later one
		/// overwrites the coordinates of EndPoint, so the last crossing wins. Success is judged
		/// differently: the result is true when any recorded point has all three coordinates above
		/// 0.001, and then intersectionRib is added to both halves. Whether each half got ribs is
		/// not checked.
		/// </summary>
		public bool CreateIntersectionPolygonByPlaneCCR( CPolygon polygon, double[] normVector, out CPolygon polygonLeft, out CPolygon polygonRight, out CRib intersectionRib )
		{
			polygonLeft = new CPolygon();
			polygonLeft.Ribs = new List<CRib>();
			polygonLeft.Vertexes = new List<CPolyVertex>();
			polygonRight = new CPolygon();
			polygonRight.Ribs = new List<CRib>();
			polygonRight.Vertexes = new List<CPolyVertex>();
			intersectionRib = new CRib();
			bool ok = false;
			bool intersection = false;
			int numberDot = 0;
			List<CPolyVertex> intersectionVertexes = new List<CPolyVertex>();

			for ( int i = 0; i < polygon.Ribs.Count; i++ )
			{
				CPolyVertex pOut = new CPolyVertex();
				intersection = GetIntersectionRibByPlane( polygon.Ribs[ i ], normVector, out pOut );
				// The out point of every rib, crossing or not, is recorded. A null one is replaced
				// by a point at the origin, which can never pass the positivity test below.
				if ( pOut == null )
				{
					CPolyVertex nullP = new CPolyVertex();
					nullP.Coordinates[ 0 ] = 0;
					nullP.Coordinates[ 1 ] = 0;
					nullP.Coordinates[ 2 ] = 0;
					intersectionVertexes.Add( nullP );
				}
				else intersectionVertexes.Add( pOut );
				// Unlike the BCC variant, every reported crossing splits its rib, even one equal
				// to an earlier point.
				if ( intersection )
				{
					CRib rib1 = new CRib();
					rib1.StartPoint = polygon.Ribs[ i ].StartPoint;
					rib1.EndPoint = pOut;
					CRib rib2 = new CRib();
					rib2.StartPoint = polygon.Ribs[ i ].EndPoint;
					rib2.EndPoint = pOut;
					PointPosition ppo = GetPointPosition( rib1.StartPoint, normVector );
					if ( ppo == PointPosition.Left )
					{
						polygonLeft.Vertexes.Add( rib1.StartPoint );
						polygonLeft.Vertexes.Add( rib1.EndPoint );
						polygonLeft.Ribs.Add( rib1 );
					}
					else
					{
						polygonRight.Vertexes.Add( rib1.StartPoint );
						polygonRight.Vertexes.Add( rib1.EndPoint );
						polygonRight.Ribs.Add( rib1 );
					}
					ppo = GetPointPosition( rib2.StartPoint, normVector );
					if ( ppo == PointPosition.Left )
					{
						polygonLeft.Vertexes.Add( rib2.StartPoint );
						polygonLeft.Vertexes.Add( rib2.EndPoint );
						polygonLeft.Ribs.Add( rib2 );
					}
					else
					{
						polygonRight.Vertexes.Add( rib2.StartPoint );
						polygonRight.Vertexes.Add( rib2.EndPoint );
						polygonRight.Ribs.Add( rib2 );
					}
					if ( numberDot == 0 )
					{
						for ( int z = 0; z < pOut.Coordinates.Length; z++ )
						{
							intersectionRib.StartPoint.Coordinates[ z ] = pOut.Coordinates[ z ];
						}
						intersectionRib.StartPoint.IndexOfDMU = polygon.Ribs[ i ].StartPoint.IndexOfDMU;
						numberDot++;
					}
					else
					{
						// Later crossings copy coordinates into the existing EndPoint instead of
						// sharing pOut, so the IndexOfDMU below changes only intersectionRib's
						// end.
						for ( int z = 0; z < pOut.Coordinates.Length; z++ )
						{
							intersectionRib.EndPoint.Coordinates[ z ] = pOut.Coordinates[ z ];
						}
						intersectionRib.EndPoint.IndexOfDMU = polygon.Ribs[ i ].EndPoint.IndexOfDMU;
					}
				}
				else
				{
					PointPosition ppo = GetPointPosition( polygon.Ribs[ i ].StartPoint, normVector );
					if ( ppo == PointPosition.Left )
					{
						polygonLeft.Vertexes.Add( polygon.Ribs[ i ].StartPoint );
						polygonLeft.Vertexes.Add( polygon.Ribs[ i ].EndPoint );
						polygonLeft.Ribs.Add( polygon.Ribs[ i ] );
					}
					else
					{
						polygonRight.Vertexes.Add( polygon.Ribs[ i ].StartPoint );
						polygonRight.Vertexes.Add( polygon.Ribs[ i ].EndPoint );
						polygonRight.Ribs.Add( polygon.Ribs[ i ] );
					}
				}
			}
			// The loop stops at the first point with x, y and z all above eps by jumping i to the
			// end; otherwise ok ends false. Example: (0,0,0), (0.5,0.2,0.0005), (1,2,3) gives true
			// on the third point, and the first two alone give false.
			double eps = 0.001;
			for ( int i = 0; i < intersectionVertexes.Count; i++ )
			{
				double[] c = intersectionVertexes[ i ].Coordinates;
				if ( c[ 0 ] > eps && c[ 1 ] > eps && c[ 2 ] > eps )
				{
					ok = true;
					i = intersectionVertexes.Count;
				}
				else ok = false;
			}

			// On failure intersectionRib is not added, so both halves hold only split and whole
			// ribs.
			if ( ok )
			{
				polygonLeft.Ribs.Add( intersectionRib );
				polygonRight.Ribs.Add( intersectionRib );
			}
			return ok;
		}
		/// <summary>
		/// Builds a closed polygon from every vertex in polygonsParetoZOX whose y is exactly 0, in
		/// list order with repeats kept. A corner at (largest x, 0, largest z) over all input
		/// vertices comes first. Ribs join consecutive vertices, and a final rib joins the corner
		/// to the last vertex.
		/// </summary>
		public CPolygon CreatePolygonZOX( List<CPolygon> polygonsParetoZOX )
		{
			CPolygon pol = new CPolygon();
			pol.Vertexes = new List<CPolyVertex>();
			pol.Ribs = new List<CRib>();
			List<CPolyVertex> vertexes = new List<CPolyVertex>();
			// double.MinValue starts the maxima so any real coordinate replaces them. With no
			// input vertices they stay at double.MinValue.
			double xmax = double.MinValue;
			double zmax = double.MinValue;
			for ( int i = 0; i < polygonsParetoZOX.Count; i++ )
			{
				for ( int j = 0; j < polygonsParetoZOX[ i ].Vertexes.Count; j++ )
				{
					if ( xmax < polygonsParetoZOX[ i ].Vertexes[ j ].Coordinates[ 0 ] )
					{
						xmax = polygonsParetoZOX[ i ].Vertexes[ j ].Coordinates[ 0 ];
					}
					if ( zmax < polygonsParetoZOX[ i ].Vertexes[ j ].Coordinates[ 2 ] )
					{
						zmax = polygonsParetoZOX[ i ].Vertexes[ j ].Coordinates[ 2 ];
					}
				}
			}
			for ( int i = 0; i < polygonsParetoZOX.Count; i++ )
			{
				for ( int j = 0; j < polygonsParetoZOX[ i ].Vertexes.Count; j++ )
				{
					// The test is exact equality, so a y of 1e-12 is left out.
					if ( polygonsParetoZOX[ i ].Vertexes[ j ].Coordinates[ 1 ] == 0 )
					{
						vertexes.Add( polygonsParetoZOX[ i ].Vertexes[ j ] );
					}
				}
			}
			CPolyVertex p = new CPolyVertex();
			p.Coordinates[ 0 ] = xmax;
			p.Coordinates[ 1 ] = 0;
			p.Coordinates[ 2 ] = zmax;
			pol.Vertexes.Add( p );

			for ( int i = 0; i < vertexes.Count; i++ )
			{
				pol.Vertexes.Add( vertexes[ i ] );
			}
			// With n collected vertices the polygon has n+1 vertices and n+1 ribs: n chain ribs
			// plus the closing one. With none, the lone corner gets a closing rib from itself to
			// itself.
			for ( int i = 1; i < pol.Vertexes.Count; i++ )
			{
				CRib rib = new CRib();
				rib.StartPoint = pol.Vertexes[ i - 1 ];
				rib.EndPoint = pol.Vertexes[ i ];
				pol.Ribs.Add( rib );
			}
			// The closing rib runs from the first vertex to the last, against the chain's
			// direction.
			CRib ribR = new CRib();
			ribR.StartPoint = pol.Vertexes[ 0 ];
			ribR.EndPoint = pol.Vertexes[ pol.Vertexes.Count - 1 ];
			pol.Ribs.Add( ribR );

			return pol;
		}
		/// <summary>
		/// Builds a closed polygon from the vertices lying exactly at the largest z over all input
		/// polygons. It starts at (smallest x among those vertices, 0, zmax - 0.0001) and passes
		/// through the collected vertices in list order. It ends at (xmax - 0.0001, 0.0001, zmax -
		/// 0.0001) and then closes back to the start.
		/// </summary>
		public CPolygon CreatePolygonYOX( List<CPolygon> polygonsParetoYOX )
		{
			CPolygon pol = new CPolygon();
			pol.Vertexes = new List<CPolyVertex>();
			pol.Ribs = new List<CRib>();
			List<CPolyVertex> vertexes = new List<CPolyVertex>();
			double xmax = double.MinValue;
			double zmax = double.MinValue;
			for ( int i = 0; i < polygonsParetoYOX.Count; i++ )
			{
				for ( int j = 0; j < polygonsParetoYOX[ i ].Vertexes.Count; j++ )
				{
					if ( xmax < polygonsParetoYOX[ i ].Vertexes[ j ].Coordinates[ 0 ] )
					{
						xmax = polygonsParetoYOX[ i ].Vertexes[ j ].Coordinates[ 0 ];
					}
					if ( zmax < polygonsParetoYOX[ i ].Vertexes[ j ].Coordinates[ 2 ] )
					{
						zmax = polygonsParetoYOX[ i ].Vertexes[ j ].Coordinates[ 2 ];
					}
				}
			}
			for ( int i = 0; i < polygonsParetoYOX.Count; i++ )
			{
				for ( int j = 0; j < polygonsParetoYOX[ i ].Vertexes.Count; j++ )
				{
					// zmax comes from these same vertices, so any non-empty input yields at least
					// one match. Coordinates equal to zmax only after rounding do not match.
					if ( polygonsParetoYOX[ i ].Vertexes[ j ].Coordinates[ 2 ] == zmax )
					{
						vertexes.Add( polygonsParetoYOX[ i ].Vertexes[ j ] );
					}
				}
			}
			// Strict comparison keeps the first vertex on ties: with x values 3, 1, 1 the index is
			// 1. An empty input leaves indexMinOf1 at -1, and indexing vertexes then throws
			// ArgumentOutOfRangeException.
			double xMinOf1 = double.MaxValue;
			int indexMinOf1 = -1;
			for ( int i = 0; i < vertexes.Count; i++ )
			{
				if ( xMinOf1 > vertexes[ i ].Coordinates[ 0 ] )
				{
					xMinOf1 = vertexes[ i ].Coordinates[ 0 ];
					indexMinOf1 = i;
				}
			}
			CPolyVertex p = new CPolyVertex();
			p.Coordinates[ 0 ] = vertexes[ indexMinOf1 ].Coordinates[ 0 ];
			p.Coordinates[ 1 ] = 0;
			p.Coordinates[ 2 ] = zmax - 0.0001;
			pol.Vertexes.Add( p );
			for ( int i = 0; i < vertexes.Count; i++ )
			{
				pol.Vertexes.Add( vertexes[ i ] );
			}
			// The end point sits 0.0001 inside xmax and zmax and 0.0001 above y = 0.
			CPolyVertex p2 = new CPolyVertex();
			p2.Coordinates[ 0 ] = xmax - 0.0001;
			p2.Coordinates[ 1 ] = 0.0001;
			p2.Coordinates[ 2 ] = zmax - 0.0001;
			pol.Vertexes.Add( p2 );
			for ( int i = 1; i < pol.Vertexes.Count; i++ )
			{
				CRib rib = new CRib();
				rib.StartPoint = pol.Vertexes[ i - 1 ];
				rib.EndPoint = pol.Vertexes[ i ];
				pol.Ribs.Add( rib );
			}
			CRib ribR = new CRib();
			ribR.StartPoint = pol.Vertexes[ 0 ];
			ribR.EndPoint = pol.Vertexes[ pol.Vertexes.Count - 1 ];
			pol.Ribs.Add( ribR );

			return pol;
		}
		/// <summary>
		/// Mirrors CreatePolygonYOX with x and z trading roles. It collects vertices lying exactly
		/// at the largest x and starts at (xMax - 0.0001, 0, smallest z among them). It ends at
		/// (xMax - 0.0001, 0, zMax - 0.0001), where zMax is taken over all input vertices, then
		/// closes back. Both added points have y = 0.
		/// </summary>
		public CPolygon CreatePolygonZOY( List<CPolygon> polygonsParetoZOY )
		{
			CPolygon pol = new CPolygon();
			pol.Vertexes = new List<CPolyVertex>();
			pol.Ribs = new List<CRib>();
			List<CPolyVertex> vertexes = new List<CPolyVertex>();
			double xMax = double.MinValue;
			double zMax = double.MinValue;
			for ( int i = 0; i < polygonsParetoZOY.Count; i++ )
			{
				for ( int j = 0; j < polygonsParetoZOY[ i ].Vertexes.Count; j++ )
				{
					if ( xMax < polygonsParetoZOY[ i ].Vertexes[ j ].Coordinates[ 0 ] )
					{
						xMax = polygonsParetoZOY[ i ].Vertexes[ j ].Coordinates[ 0 ];
					}
					if ( zMax < polygonsParetoZOY[ i ].Vertexes[ j ].Coordinates[ 2 ] )
					{
						zMax = polygonsParetoZOY[ i ].Vertexes[ j ].Coordinates[ 2 ];
					}
				}
			}
			for ( int i = 0; i < polygonsParetoZOY.Count; i++ )
			{
				for ( int j = 0; j < polygonsParetoZOY[ i ].Vertexes.Count; j++ )
				{
					if ( polygonsParetoZOY[ i ].Vertexes[ j ].Coordinates[ 0 ] == xMax )
					{
						vertexes.Add( polygonsParetoZOY[ i ].Vertexes[ j ] );
					}
				}
			}
			// Strict comparison keeps the first vertex on ties. The same empty-input behaviour as
			// in CreatePolygonYOX applies.
			double zMinOf1 = double.MaxValue;
			int indexMinOf1 = -1;
			for ( int i = 0; i < vertexes.Count; i++ )
			{
				if ( zMinOf1 > vertexes[ i ].Coordinates[ 2 ] )
				{
					zMinOf1 = vertexes[ i ].Coordinates[ 2 ];
					indexMinOf1 = i;
				}
			}
			CPolyVertex p = new CPolyVertex();
			p.Coordinates[ 0 ] = xMax - 0.0001;
			p.Coordinates[ 1 ] = 0;
			p.Coordinates[ 2 ] = vertexes[ indexMinOf1 ].Coordinates[ 2 ];
			pol.Vertexes.Add( p );
			for ( int i = 0; i < vertexes.Count; i++ )
			{
				pol.Vertexes.Add( vertexes[ i ] );
			}
			CPolyVertex p2 = new CPolyVertex();
			p2.Coordinates[ 0 ] = xMax - 0.0001;
			p2.Coordinates[ 1 ] = 0;
			p2.Coordinates[ 2 ] = zMax - 0.0001;
			pol.Vertexes.Add( p2 );
			for ( int i = 1; i < pol.Vertexes.Count; i++ )
			{
				CRib rib = new CRib();
				rib.StartPoint = pol.Vertexes[ i - 1 ];
				rib.EndPoint = pol.Vertexes[ i ];
				pol.Ribs.Add( rib );
			}
			CRib ribR = new CRib();
			ribR.StartPoint = pol.Vertexes[ 0 ];
			ribR.EndPoint = pol.Vertexes[ pol.Vertexes.Count - 1 ];
			pol.Ribs.Add( ribR );

			return pol;
		}
		/// <summary>
		/// Applies CreateIntersectionPolygonByPlaneBCC to each polygon in turn. Halves are appended
		/// for every polygon, cut or not, so polygonsLeft and polygonsRight stay index-aligned with
		/// polygons. intersectionRibs gets a rib only where the split returned true, so its indices
		/// do not line up. IntersectionPolygons is true if any split succeeded.
		/// </summary>
		public void CreateIntersectionEnvelopeByPlaneBCC( List<CPolygon> polygons, double[] normVector, out List<CPolygon> polygonsLeft, out List<CPolygon> polygonsRight, out List<CRib> intersectionRibs, out CPolygon intersectionPolygon, out bool IntersectionPolygons )
		{
			polygonsLeft = new List<CPolygon>();
			polygonsRight = new List<CPolygon>();
			intersectionRibs = new List<CRib>();
			intersectionPolygon = new CPolygon();
			IntersectionPolygons = false;
			for ( int i = 0; i < polygons.Count; i++ )
			{
				CPolygon newPolygonLeft = new CPolygon();
				CPolygon newPolygonRight = new CPolygon();
				CRib newIntersectionRib = new CRib();
				bool newIntersectionPolygon = CreateIntersectionPolygonByPlaneBCC( polygons[ i ], normVector, out newPolygonLeft, out newPolygonRight, out newIntersectionRib );
				polygonsLeft.Add( newPolygonLeft );
				polygonsRight.Add( newPolygonRight );
				if ( newIntersectionPolygon )
				{
					intersectionRibs.Add( newIntersectionRib );
					IntersectionPolygons = true;
				}
			}
		}
		/// <summary>
		/// Same loop as CreateIntersectionEnvelopeByPlaneBCC, with the plane given by p1, p2, p3
		/// and each polygon split by CreateIntersectionPolygonByPlaneBCC_Isocost.
		/// </summary>
		public void CreateIntersectionEnvelopeByPlaneBCC_Isocost( List<CPolygon> polygons, CPolyVertex p1, CPolyVertex p2, CPolyVertex p3, out List<CPolygon> polygonsLeft, out List<CPolygon> polygonsRight, out List<CRib> intersectionRibs, out CPolygon intersectionPolygon, out bool IntersectionPolygons )
		{
			polygonsLeft = new List<CPolygon>();
			polygonsRight = new List<CPolygon>();
			intersectionRibs = new List<CRib>();
			intersectionPolygon = new CPolygon();
			IntersectionPolygons = false;
			for ( int i = 0; i < polygons.Count; i++ )
			{
				CPolygon newPolygonLeft = new CPolygon();
				CPolygon newPolygonRight = new CPolygon();
				CRib newIntersectionRib = new CRib();
				bool newIntersectionPolygon = CreateIntersectionPolygonByPlaneBCC_Isocost( polygons[ i ], p1, p2, p3, out newPolygonLeft, out newPolygonRight, out newIntersectionRib );
				polygonsLeft.Add( newPolygonLeft );
				polygonsRight.Add( newPolygonRight );
				if ( newIntersectionPolygon )
				{
					intersectionRibs.Add( newIntersectionRib );
					IntersectionPolygons = true;
				}
			}
		}
		/// <summary>
		/// Same loop using CreateIntersectionPolygonByPlaneCCR, so a rib is collected only for
		/// polygons whose recorded crossing points include one with every coordinate above 0.001.
		/// </summary>
		public void CreateIntersectionEnvelopeByPlaneCCR( List<CPolygon> polygons, double[] normVector, out List<CPolygon> polygonsLeft, out List<CPolygon> polygonsRight, out List<CRib> intersectionRibs, out CPolygon intersectionPolygon, out bool IntersectionPolygons )
		{
			polygonsLeft = new List<CPolygon>();
			polygonsRight = new List<CPolygon>();
			intersectionRibs = new List<CRib>();
			intersectionPolygon = new CPolygon();
			IntersectionPolygons = false;
			for ( int i = 0; i < polygons.Count; i++ )
			{
				CPolygon newPolygonLeft = new CPolygon();
				CPolygon newPolygonRight = new CPolygon();
				CRib newIntersectionRib = new CRib();
				bool newIntersectionPolygon = CreateIntersectionPolygonByPlaneCCR( polygons[ i ], normVector, out newPolygonLeft, out newPolygonRight, out newIntersectionRib );
				polygonsLeft.Add( newPolygonLeft );
				polygonsRight.Add( newPolygonRight );
				if ( newIntersectionPolygon )
				{
					intersectionRibs.Add( newIntersectionRib );
					IntersectionPolygons = true;
				}
			}
		}
		/// <summary>
		/// Cuts five groups by one plane with the BCC split, keeps only their cut ribs and merges
		/// them into one polygon. The left and right halves returned by the envelope calls are not
		/// used further.
		/// </summary>
		public CPolygon GetIntersectionPolygon(
			double[] normVector,
			List<CPolygon> effTriangles,
			List<CPolygon> polygonsParetoZOX,
			List<CPolygon> polygonsParetoYOX,
			List<CPolygon> polygonsParetoZOY,
			CPolygon downPolygonZOX,
			CPolygon backPolygonYOX,
			CPolygon rightPolygonZOY
		)
		{
			List<CPolygon> leftPolsFromEffTriangles = new List<CPolygon>();
			List<CPolygon> rightPolsFromEffTriangles = new List<CPolygon>();
			List<CRib> ribsFromEffTriangles = new List<CRib>();
			CPolygon intRibsFromEffTriangles = new CPolygon();
			bool intersectedFromEffTriangles = false;
			CreateIntersectionEnvelopeByPlaneBCC( effTriangles, normVector, out leftPolsFromEffTriangles, out rightPolsFromEffTriangles, out ribsFromEffTriangles, out intRibsFromEffTriangles, out intersectedFromEffTriangles );

			List<CPolygon> leftPolsFromParetoZOX = new List<CPolygon>();
			List<CPolygon> rightPolsFromParetoZOX = new List<CPolygon>();
			List<CRib> ribsFromParetoZOX = new List<CRib>();
			CPolygon intRibsFromParetoZOX = new CPolygon();
			bool intersectedFromParetoZOX = false;
			CreateIntersectionEnvelopeByPlaneBCC( polygonsParetoZOX, normVector, out leftPolsFromParetoZOX, out rightPolsFromParetoZOX, out ribsFromParetoZOX, out intRibsFromParetoZOX, out intersectedFromParetoZOX );

			List<CPolygon> leftPolsFromParetoYOX = new List<CPolygon>();
			List<CPolygon> rightPolsFromParetoYOX = new List<CPolygon>();
			List<CRib> ribsFromParetoYOX = new List<CRib>();
			CPolygon intRibsFromParetoYOX = new CPolygon();
			bool intersectedFromParetoYOX = false;
			CreateIntersectionEnvelopeByPlaneBCC( polygonsParetoYOX, normVector, out leftPolsFromParetoYOX, out rightPolsFromParetoYOX, out ribsFromParetoYOX, out intRibsFromParetoYOX, out intersectedFromParetoYOX );

			List<CPolygon> leftPolsFromParetoZOY = new List<CPolygon>();
			List<CPolygon> rightPolsFromParetoZOY = new List<CPolygon>();
			List<CRib> ribsFromParetoZOY = new List<CRib>();
			CPolygon intRibsFromParetoZOY = new CPolygon();
			bool intersectedFromParetoZOY = false;
			CreateIntersectionEnvelopeByPlaneBCC( polygonsParetoZOY, normVector, out leftPolsFromParetoZOY, out rightPolsFromParetoZOY, out ribsFromParetoZOY, out intRibsFromParetoZOY, out intersectedFromParetoZOY );

			// The three screen polygons are cut as one list, in the order down, back, right.
			List<CPolygon> polygons = new List<CPolygon>();
			polygons.Add( downPolygonZOX );
			polygons.Add( backPolygonYOX );
			polygons.Add( rightPolygonZOY );

			List<CPolygon> leftPolsFromScreens = new List<CPolygon>();
			List<CPolygon> rightPolsFromScreens = new List<CPolygon>();
			List<CRib> ribsFromScreens = new List<CRib>();
			CPolygon intRibsFromScreens = new CPolygon();
			bool intersectedFromScreens = false;
			CreateIntersectionEnvelopeByPlaneBCC( polygons, normVector, out leftPolsFromScreens, out rightPolsFromScreens, out ribsFromScreens, out intRibsFromScreens, out intersectedFromScreens );

			CPolygon intPolygon = new CPolygon();
			intPolygon.Vertexes = new List<CPolyVertex>();
			intPolygon.Ribs = new List<CRib>();
			// Ribs are appended group by group in a fixed order: effTriangles, then the ZOX, YOX
			// and ZOY Pareto groups, then the screens. The vertex order below follows this.
			for ( int i = 0; i < ribsFromEffTriangles.Count; i++ )
			{
				intPolygon.Ribs.Add( ribsFromEffTriangles[ i ] );
			}
			for ( int i = 0; i < ribsFromParetoZOX.Count; i++ )
			{
				intPolygon.Ribs.Add( ribsFromParetoZOX[ i ] );
			}
			for ( int i = 0; i < ribsFromParetoYOX.Count; i++ )
			{
				intPolygon.Ribs.Add( ribsFromParetoYOX[ i ] );
			}
			for ( int i = 0; i < ribsFromParetoZOY.Count; i++ )
			{
				intPolygon.Ribs.Add( ribsFromParetoZOY[ i ] );
			}
			for ( int i = 0; i < ribsFromScreens.Count; i++ )
			{
				intPolygon.Ribs.Add( ribsFromScreens[ i ] );
			}
			// Each rib contributes its start point and then its end point, so shared cut points
			// appear several times before the pass below.
			for ( int i = 0; i < intPolygon.Ribs.Count; i++ )
			{
				intPolygon.Vertexes.Add( intPolygon.Ribs[ i ].StartPoint );
				intPolygon.Vertexes.Add( intPolygon.Ribs[ i ].EndPoint );
			}
			// A vertex is dropped when any later vertex lies within eps on all three axes, and i--
			// rechecks the element that shifts into its slot, so the last vertex of each
			// near-equal group survives. Example: A(0,0,0), B(1,0,0), A'(0.0005,0,0): A goes
			// because of A', leaving B, A'. Ribs are left untouched and still reference dropped
			// vertices.
			double eps = 0.001;
			for ( int i = 0; i < intPolygon.Vertexes.Count; i++ )
			{
				for ( int j = i + 1; j < intPolygon.Vertexes.Count; j++ )
				{
					if ( Math.Abs( intPolygon.Vertexes[ i ].Coordinates[ 0 ] - intPolygon.Vertexes[ j ].Coordinates[ 0 ] ) < eps &&
						Math.Abs( intPolygon.Vertexes[ i ].Coordinates[ 1 ] - intPolygon.Vertexes[ j ].Coordinates[ 1 ] ) < eps &&
						Math.Abs( intPolygon.Vertexes[ i ].Coordinates[ 2 ] - intPolygon.Vertexes[ j ].Coordinates[ 2 ] ) < eps )
					{
						intPolygon.Vertexes.RemoveAt( i );
						i--;
						break;
					}
				}
			}
			return intPolygon;
		}
	}
}
