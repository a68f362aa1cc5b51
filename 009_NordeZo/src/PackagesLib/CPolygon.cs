/*
 * Geometry helpers on CPolygon that test and build frontiers over three-dimensional points
 * carrying an IndexOfDMU. Rib-crossing tests work only in the X-Z plane and write each sloped rib
 * as z = K·x + M. The triangle code takes a plane through three vertices from GetNormalVector. It
 * then finds where a segment's line meets that plane by solving the plane together with two planes
 * through the segment, using MathEx's Cramer solver. The three CreateFrontierProjection methods
 * collapse points that coincide in two coordinates to the one with the smallest third coordinate,
 * and CreatePareto2D_ZOX walks an X-Z point set into a staircase of rising X and falling Z. Apart
 * from calls to GetNormalVector, GetEuclidDistance and MathEx, the methods work only on their
 * arguments, and CreatePareto2D_ZOX empties the list it is given.
 */
namespace PackagesLib
{
    using System;
    using System.Collections.Generic ;

    public partial class CPolygon
    {
        /// <summary>
        /// Tests whether two ribs cross in the X-Z plane, reading only Coordinates[0] and
        /// Coordinates[2]; Y is ignored and the out point's Y stays 0. Every comparison is strict,
        /// so ribs that only touch at an end, or whose end lies on the other rib, count as not
        /// crossing. Each rib is sorted as vertical (same X), horizontal (same Z) or sloped, and
        /// each pairing gets its own branch below. The out point is filled only where a single
        /// crossing is found and otherwise stays at the origin.
        /// </summary>
        private bool TestRibsIntersection(CPolyVertex rib1_StartPoint, CPolyVertex rib1_EndPoint, CPolyVertex rib2_StartPoint, CPolyVertex rib2_EndPoint, out CPolyVertex intersectionPoint)
        {
            bool wasIntersection = false;
            // Slope K and offset M of z = K·x + M for each rib; only the branches that need a line
            // equation fill them.
            double rib1_K = 0;
            double rib1_M = 0;
            double rib2_K = 0;
            double rib2_M = 0;

            // A fresh point is allocated first so the out parameter is assigned on every return
            // path, including the early returns.
            intersectionPoint = new CPolyVertex();
            intersectionPoint.Coordinates = new double[3];
            // A rib whose ends share both X and Z is a single point in this plane and has no
            // slope, so either rib being one ends the test with false.
            if (rib1_StartPoint.Coordinates[0] == rib1_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] == rib1_EndPoint.Coordinates[2] ||
                rib2_StartPoint.Coordinates[0] == rib2_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[2] == rib2_EndPoint.Coordinates[2])
            {
                wasIntersection = false;
            }
            else
            {

                // Ribs with the same two ends, in either direction, give false rather than being
                // treated as overlapping.
                if (rib1_StartPoint.Coordinates[0] == rib2_StartPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] == rib2_StartPoint.Coordinates[2] &&
                    rib1_EndPoint.Coordinates[0] == rib2_EndPoint.Coordinates[0] && rib1_EndPoint.Coordinates[2] == rib2_EndPoint.Coordinates[2] ||
                    rib1_StartPoint.Coordinates[0] == rib2_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] == rib2_EndPoint.Coordinates[2] &&
                    rib1_EndPoint.Coordinates[0] == rib2_StartPoint.Coordinates[0] && rib1_EndPoint.Coordinates[2] == rib2_StartPoint.Coordinates[2])
                {
                    return false;
                }

                // Any shared end point also gives false, so two ribs meeting only at a common
                // vertex are never reported.
                if (rib1_StartPoint.Coordinates[0] == rib2_StartPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] == rib2_StartPoint.Coordinates[2] ||
                    rib1_StartPoint.Coordinates[0] == rib2_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] == rib2_EndPoint.Coordinates[2] ||
                    rib1_EndPoint.Coordinates[0] == rib2_StartPoint.Coordinates[0] && rib1_EndPoint.Coordinates[2] == rib2_StartPoint.Coordinates[2] ||
                    rib1_EndPoint.Coordinates[0] == rib2_EndPoint.Coordinates[0] && rib1_EndPoint.Coordinates[2] == rib2_EndPoint.Coordinates[2])
                {
                    return false;
                }
                //если первый луч примемлет первой плоскости
                if (rib1_StartPoint.Coordinates[0] == rib1_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] != rib1_EndPoint.Coordinates[2] && rib2_StartPoint.Coordinates[0] != rib2_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[2] != rib2_EndPoint.Coordinates[2])
                {
                    // rib1 is vertical and rib2 sloped; rib2's X ends differ, so this division is
                    // by a non-zero value. For rib2 from (0,0) to (4,2) in X-Z, K = (0−2)/(0−4) =
                    // 0.5 and M = 0.
                    rib2_K = (rib2_StartPoint.Coordinates[2] - rib2_EndPoint.Coordinates[2]) / (rib2_StartPoint.Coordinates[0] - rib2_EndPoint.Coordinates[0]);
                    rib2_M = rib2_StartPoint.Coordinates[2] - rib2_K * rib2_StartPoint.Coordinates[0];
                    // The vertical rib's X must lie strictly between rib2's X ends, taken in
                    // either order.
                    if ((rib1_StartPoint.Coordinates[0] > rib2_StartPoint.Coordinates[0] && rib1_StartPoint.Coordinates[0] < rib2_EndPoint.Coordinates[0])
                        || (rib1_StartPoint.Coordinates[0] > rib2_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[0] < rib2_StartPoint.Coordinates[0]))
                    {
                        // ver is rib2's Z at the vertical rib's X. With K = 0.5, M = 0 and X = 2
                        // it is 1, and there is a crossing only if 1 lies strictly inside rib1's Z
                        // span.
                        double ver = rib2_K * rib1_StartPoint.Coordinates[0] + rib2_M;
                        if ((ver > rib1_StartPoint.Coordinates[2] && ver < rib1_EndPoint.Coordinates[2]) || (ver > rib1_EndPoint.Coordinates[2] && ver < rib1_StartPoint.Coordinates[2]))
                        {
                            intersectionPoint.Coordinates[0] = rib1_StartPoint.Coordinates[0];
                            intersectionPoint.Coordinates[2] = ver;
                            wasIntersection = true;
                        }
                    }
                }
                else
                {
                    // Mirror of the case above: rib1 is sloped and rib2 vertical, so the line
                    // comes from rib1 and the X test from rib2.
                    if (rib1_StartPoint.Coordinates[0] != rib1_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] != rib1_EndPoint.Coordinates[2] && rib2_StartPoint.Coordinates[0] == rib2_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[2] != rib2_EndPoint.Coordinates[2])
                    {
                        rib1_K = (rib1_StartPoint.Coordinates[2] - rib1_EndPoint.Coordinates[2]) / (rib1_StartPoint.Coordinates[0] - rib1_EndPoint.Coordinates[0]);
                        rib1_M = rib1_StartPoint.Coordinates[2] - rib1_K * rib1_StartPoint.Coordinates[0];
                        if ((rib2_StartPoint.Coordinates[0] > rib1_StartPoint.Coordinates[0] && rib2_StartPoint.Coordinates[0] < rib1_EndPoint.Coordinates[0])
                            || (rib2_StartPoint.Coordinates[0] > rib1_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[0] < rib1_StartPoint.Coordinates[0]))
                        {
                            double ver = rib1_K * rib2_StartPoint.Coordinates[0] + rib1_M;
                            if ((ver > rib2_StartPoint.Coordinates[2] && ver < rib2_EndPoint.Coordinates[2]) || (ver > rib2_EndPoint.Coordinates[2] && ver < rib2_StartPoint.Coordinates[2]))
                            {
                                intersectionPoint.Coordinates[0] = rib2_StartPoint.Coordinates[0];
                                intersectionPoint.Coordinates[2] = ver;
                                wasIntersection = true;
                            }
                        }
                    }
                    else
                    {
                        // rib1 is horizontal and rib2 sloped; rib1's constant Z must first fall
                        // strictly inside rib2's Z span.
                        if (rib1_StartPoint.Coordinates[0] != rib1_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] == rib1_EndPoint.Coordinates[2] && rib2_StartPoint.Coordinates[0] != rib2_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[2] != rib2_EndPoint.Coordinates[2])
                        {
                            rib2_K = (rib2_StartPoint.Coordinates[2] - rib2_EndPoint.Coordinates[2]) / (rib2_StartPoint.Coordinates[0] - rib2_EndPoint.Coordinates[0]);
                            rib2_M = rib2_StartPoint.Coordinates[2] - rib2_K * rib2_StartPoint.Coordinates[0];
                            if ((rib1_StartPoint.Coordinates[2] > rib2_StartPoint.Coordinates[2] && rib1_StartPoint.Coordinates[2] < rib2_EndPoint.Coordinates[2])
                                || (rib1_StartPoint.Coordinates[2] > rib2_EndPoint.Coordinates[2] && rib1_StartPoint.Coordinates[2] < rib2_StartPoint.Coordinates[2]))
                            {
                                // Inverts z = K·x + M to x = (z − M)/K; K is non-zero because
                                // rib2's Z ends differ. For K = 0.5, M = 0 and z = 1 this gives x
                                // = 2, which must lie strictly inside rib1's X span.
                                double ver = (rib1_StartPoint.Coordinates[2] - rib2_M) / rib2_K; ;
                                if ((ver > rib1_StartPoint.Coordinates[0] && ver < rib1_EndPoint.Coordinates[0]) || (ver > rib1_EndPoint.Coordinates[0] && ver < rib1_StartPoint.Coordinates[0]))
                                {
                                    intersectionPoint.Coordinates[0] = ver;
                                    intersectionPoint.Coordinates[2] = rib1_StartPoint.Coordinates[2];
                                    wasIntersection = true;
                                }
                            }
                        }
                        else
                        {
                            // Mirror of the previous case: rib1 is sloped and rib2 horizontal.
                            if (rib1_StartPoint.Coordinates[0] != rib1_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] != rib1_EndPoint.Coordinates[2] && rib2_StartPoint.Coordinates[0] != rib2_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[2] == rib2_EndPoint.Coordinates[2])
                            {
                                rib1_K = (rib1_StartPoint.Coordinates[2] - rib1_EndPoint.Coordinates[2]) / (rib1_StartPoint.Coordinates[0] - rib1_EndPoint.Coordinates[0]);
                                rib1_M = rib1_StartPoint.Coordinates[2] - rib1_K * rib1_StartPoint.Coordinates[0];
                                if ((rib2_StartPoint.Coordinates[2] > rib1_StartPoint.Coordinates[2] && rib2_StartPoint.Coordinates[2] < rib1_EndPoint.Coordinates[2])
                                    || (rib2_StartPoint.Coordinates[2] > rib1_EndPoint.Coordinates[2] && rib2_StartPoint.Coordinates[2] < rib1_StartPoint.Coordinates[2]))
                                {
                                    double ver = (rib2_StartPoint.Coordinates[2] - rib1_M) / rib1_K; ;
                                    if ((ver > rib2_StartPoint.Coordinates[0] && ver < rib2_EndPoint.Coordinates[0]) || (ver > rib2_EndPoint.Coordinates[0] && ver < rib2_StartPoint.Coordinates[0]))
                                    {
                                        intersectionPoint.Coordinates[0] = ver;
                                        intersectionPoint.Coordinates[2] = rib2_StartPoint.Coordinates[2];
                                        wasIntersection = true;
                                    }
                                }
                            }
                            else
                            {
                                // rib1 is horizontal and rib2 vertical, so no line equation is
                                // needed. The crossing is (rib2's X, rib1's Z) when each value
                                // lies strictly inside the other rib's span.
                                if (rib1_StartPoint.Coordinates[0] != rib1_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] == rib1_EndPoint.Coordinates[2] && rib2_StartPoint.Coordinates[0] == rib2_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[2] != rib2_EndPoint.Coordinates[2])
                                {
                                    if (((rib1_StartPoint.Coordinates[2] > rib2_StartPoint.Coordinates[2] && rib1_StartPoint.Coordinates[2] < rib2_EndPoint.Coordinates[2]) || (rib1_StartPoint.Coordinates[2] > rib2_EndPoint.Coordinates[2] && rib1_StartPoint.Coordinates[2] < rib2_StartPoint.Coordinates[2]))
                                        && ((rib2_StartPoint.Coordinates[0] > rib1_StartPoint.Coordinates[0] && rib2_StartPoint.Coordinates[0] < rib1_EndPoint.Coordinates[0]) || (rib2_StartPoint.Coordinates[0] > rib1_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[0] < rib1_StartPoint.Coordinates[0])))
                                    {
                                        intersectionPoint.Coordinates[0] = rib2_StartPoint.Coordinates[0];
                                        intersectionPoint.Coordinates[2] = rib1_StartPoint.Coordinates[2];
                                        wasIntersection = true;
                                    }
                                }
                                else
                                {
                                    // rib1 is vertical and rib2 horizontal; this is the same test
                                    // with the roles exchanged.
                                    if (rib1_StartPoint.Coordinates[0] == rib1_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[2] != rib1_EndPoint.Coordinates[2] && rib2_StartPoint.Coordinates[0] != rib2_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[2] == rib2_EndPoint.Coordinates[2])
                                    {
                                        if (((rib2_StartPoint.Coordinates[2] > rib1_StartPoint.Coordinates[2] && rib2_StartPoint.Coordinates[2] < rib1_EndPoint.Coordinates[2]) || (rib2_StartPoint.Coordinates[2] > rib1_EndPoint.Coordinates[2] && rib2_StartPoint.Coordinates[2] < rib1_StartPoint.Coordinates[2]))
                                            && ((rib1_StartPoint.Coordinates[0] > rib2_StartPoint.Coordinates[0] && rib1_StartPoint.Coordinates[0] < rib2_EndPoint.Coordinates[0]) || (rib1_StartPoint.Coordinates[0] > rib2_EndPoint.Coordinates[0] && rib1_StartPoint.Coordinates[0] < rib2_StartPoint.Coordinates[0])))
                                        {
                                            intersectionPoint.Coordinates[0] = rib1_StartPoint.Coordinates[0];
                                            intersectionPoint.Coordinates[2] = rib2_StartPoint.Coordinates[2];
                                            wasIntersection = true;
                                        }
                                    }
                                    else
                                    {
                                        // Two vertical ribs cross only when they share X and their
                                        // Z ranges overlap.
                                        if (rib1_StartPoint.Coordinates[0] == rib1_EndPoint.Coordinates[0] && rib2_StartPoint.Coordinates[0] == rib2_EndPoint.Coordinates[0])
                                        {
                                            return rib1_StartPoint.Coordinates[0] == rib2_StartPoint.Coordinates[0]
                                                && RangesOverlap(rib1_StartPoint.Coordinates[2], rib1_EndPoint.Coordinates[2], rib2_StartPoint.Coordinates[2], rib2_EndPoint.Coordinates[2]);
                                        }
                                        // Only two sloped ribs or two horizontal ribs get here.
                                        // Both have differing X ends, so both slopes are finite,
                                        // and a horizontal rib gets K = 0 with M equal to its Z.
                                        rib1_K = (rib1_StartPoint.Coordinates[2] - rib1_EndPoint.Coordinates[2]) / (rib1_StartPoint.Coordinates[0] - rib1_EndPoint.Coordinates[0]);
                                        rib1_M = rib1_StartPoint.Coordinates[2] - rib1_K * rib1_StartPoint.Coordinates[0];
                                        rib2_K = (rib2_StartPoint.Coordinates[2] - rib2_EndPoint.Coordinates[2]) / (rib2_StartPoint.Coordinates[0] - rib2_EndPoint.Coordinates[0]);
                                        rib2_M = rib2_StartPoint.Coordinates[2] - rib2_K * rib2_StartPoint.Coordinates[0];

                                        // Equal slopes with different offsets are parallel lines,
                                        // which includes two horizontal ribs at different Z.
                                        if ((rib1_K == rib2_K) && rib1_M != rib2_M)
                                        {
                                            wasIntersection = false;
                                        }
                                        else
                                        {
                                            // Equal slopes and offsets mean the ribs lie on one
                                            // line. This returns true only when their X ranges
                                            // overlap, and the point is left at 0.
                                            if ((rib1_K == rib2_K) && rib1_M == rib2_M)
                                            {
                                                wasIntersection = RangesOverlap(rib1_StartPoint.Coordinates[0], rib1_EndPoint.Coordinates[0], rib2_StartPoint.Coordinates[0], rib2_EndPoint.Coordinates[0]);
                                            }
                                            else
                                            {
                                                // Solves K1·x + M1 = K2·x + M2. Example: rib1
                                                // (0,0)→(2,2) gives K1 = 1, M1 = 0, and rib2
                                                // (0,2)→(2,0) gives K2 = −1, M2 = 2. So x = (2 −
                                                // 0)/(1 + 1) = 1 and z = −1·1 + 2 = 1.
                                                intersectionPoint.Coordinates[0] = (rib2_M - rib1_M) / (rib1_K - rib2_K);
                                                intersectionPoint.Coordinates[2] = rib2_K * (rib2_M - rib1_M) / (rib1_K - rib2_K) + rib2_M;
                                                wasIntersection = false;

                                                // The point lies on both lines, so these four tests
                                                // only bound it to both ribs' X and Z spans; the
                                                // example point (1,1) passes all four. Strictness
                                                // rejects a crossing that falls exactly on a rib's
                                                // end.
                                                if ((intersectionPoint.Coordinates[0] > rib1_StartPoint.Coordinates[0] && intersectionPoint.Coordinates[0] < rib1_EndPoint.Coordinates[0])
                                            || (intersectionPoint.Coordinates[0] > rib1_EndPoint.Coordinates[0] && intersectionPoint.Coordinates[0] < rib1_StartPoint.Coordinates[0]))
                                                {
                                                    if ((intersectionPoint.Coordinates[0] > rib2_StartPoint.Coordinates[0] && intersectionPoint.Coordinates[0] < rib2_EndPoint.Coordinates[0])
                                                        || (intersectionPoint.Coordinates[0] > rib2_EndPoint.Coordinates[0] && intersectionPoint.Coordinates[0] < rib2_StartPoint.Coordinates[0]))
                                                    {
                                                        if ((intersectionPoint.Coordinates[2] > rib1_StartPoint.Coordinates[2] && intersectionPoint.Coordinates[2] < rib1_EndPoint.Coordinates[2])
                                                            || (intersectionPoint.Coordinates[2] > rib1_EndPoint.Coordinates[2] && intersectionPoint.Coordinates[2] < rib1_StartPoint.Coordinates[2]))
                                                        {
                                                            if ((intersectionPoint.Coordinates[2] > rib2_StartPoint.Coordinates[2] && intersectionPoint.Coordinates[2] < rib2_EndPoint.Coordinates[2])
                                                                || (intersectionPoint.Coordinates[2] > rib2_EndPoint.Coordinates[2] && intersectionPoint.Coordinates[2] < rib2_StartPoint.Coordinates[2]))
                                                            {
                                                                wasIntersection = true;
                                                            }
                                                        }
                                                    }
                                                }

                                            }

                                        }


                                    }

                                }
                            }


                        }
                    }


                }



            }
            return wasIntersection;

        }

        /// <summary>
        /// True when the spans a1..a2 and b1..b2, each taken in either order, share a part of
        /// positive length: the larger lower end must be strictly below the smaller upper end. For
        /// 0..2 and 3..1 the test is 1 &lt; 2, which is true. For 0..2 and 2..3 it is 2 &lt; 2,
        /// which is false, so spans touching at one value do not overlap.
        /// </summary>
        private static bool RangesOverlap(double a1, double a2, double b1, double b2)
        {
            return Math.Max(Math.Min(a1, a2), Math.Min(b1, b2)) < Math.Min(Math.Max(a1, a2), Math.Max(b1, b2));
        }

        /// <summary>
        /// Returns, in their original order, the source points whose IndexOfDMU matches no vertex
        /// among the first three Vertexes of any triangle. With an empty triangle list every source
        /// point is returned. A triangle with fewer than three vertexes makes the indexer throw.
        /// </summary>
        public List<CPolyVertex> GetFreeLeaderPoints(CPolyVertex[] sourcePoints_A, List<CPolygon> effTriangles)
        {
            List<CPolyVertex> freeLeaderPoints_A = new List<CPolyVertex>();

            bool contains;

            for (int i = 0; i < sourcePoints_A.Length; i++)
            {
                contains = false;
                for (int j = 0; j < effTriangles.Count; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        // On a match, k and j are pushed to their loop limits so both inner loops
                        // end and the next source point is checked.
                        if (sourcePoints_A[i].IndexOfDMU == effTriangles[j].Vertexes[k].IndexOfDMU)
                        {
                            k = 3;
                            contains = true;
                            j = effTriangles.Count;
                        }
                    }
                }
                if (contains == false)
                {
                    freeLeaderPoints_A.Add(sourcePoints_A[i]);
                }
            }

            return freeLeaderPoints_A;
        }

        /// <summary>
        /// Splits a normal (A, B, C) into two angles. Alpha is the tilt out of the X-Z plane, with
        /// sin = B/|n| and cos = √(A²+C²)/|n|. Phi is the direction of the X-Z part, with sin =
        /// C/√(A²+C²) and cos = A/√(A²+C²). For (3, 0, 4): |n| = 5, sin_alpha = 0, cos_alpha = 1,
        /// sin_phi = 0.8 and cos_phi = 0.6.
        /// </summary>
        private void GetVectorAndPlainIntersection(double[] normVector, out double sin_alpha, out double cos_alpha, out double sin_phi, out double cos_phi)
        {
            double A = normVector[0];
            double B = normVector[1];
            double C = normVector[2];
            cos_alpha = 0;
            sin_alpha = 0;
            // Both arms come down to a zero length, and alpha then falls back to 0 (cos 1) instead
            // of dividing by zero.
            if ((A * A + C * C == 0 && A * A + B * B + C * C == 0) || (B == 0 && A * A + B * B + C * C == 0))
            {
                sin_alpha = 0;
                cos_alpha = 1;
            }
            else
            {
                // A normal along Y (A = C = 0) gives cos_alpha = 0 and sin_alpha = ±1 here.
                cos_alpha = Math.Sqrt(A * A + C * C) / Math.Sqrt(A * A + B * B + C * C);
                sin_alpha = B / Math.Sqrt(A * A + B * B + C * C);
            }

            sin_phi = 0;
            cos_phi = 0;

            if (C == 0 || A * A + C * C == 0)
            {
                sin_phi = 0;
            }
            if (A == 0 || A * A + C * C == 0)
            {
                cos_phi = 0;
            }

            // Phi has a direction only when the normal has an X-Z part; for a normal along Y or a
            // zero normal, sin_phi and cos_phi both stay 0.
            if (A * A + C * C != 0)
            {
                sin_phi = C / Math.Sqrt(A * A + C * C);
                cos_phi = A / Math.Sqrt(A * A + C * C);
            }
        }

        /// <summary>
        /// Tests one rib against one triangle's plane. The plane A·x + B·y + C·z + D = 0 passes
        /// through vertex 0, with the normal from GetNormalVector, and h is its distance from the
        /// origin. The rib's end point and the normal's alpha and phi angles yield a value pk, and
        /// the result is true when pk does not exceed the rib length l.
        /// </summary>
        private bool TestRibIntersectsTriangle(CRib effRay, CPolygon effTriangle)
        {
            bool wasIntersection = false;
            double a = effTriangle.Vertexes[0].Coordinates[0];
            double b = effTriangle.Vertexes[0].Coordinates[1];
            double c = effTriangle.Vertexes[0].Coordinates[2];
            double[] vector = GetNormalVector(effTriangle.Vertexes[0],
                effTriangle.Vertexes[1], effTriangle.Vertexes[2]);
            double A = vector[0];
            double B = vector[1];
            double C = vector[2];
            // D puts the plane through vertex (a, b, c); for normal (0,0,1) and vertex (0,0,5), D
            // = −5 and h = 5/1 = 5.
            double D = (-1 * A * a) - (B * b) - (C * c);
            double h = Math.Abs(D) / Math.Sqrt(A * A + B * B + C * C);
            double l = GetEuclidDistance(effRay.StartPoint.Coordinates, effRay.EndPoint.Coordinates);
            double x2 = effRay.EndPoint.Coordinates[0];
            double y2 = effRay.EndPoint.Coordinates[1];
            double z2 = effRay.EndPoint.Coordinates[2];
            double xq = 0;
            double yp = 0;
            double yq = 0;
            double sin_alpha = 0;
            double cos_alpha = 0;
            double sin_phi = 0;
            double cos_phi = 0;
            double pk = 0;

            GetVectorAndPlainIntersection(vector, out sin_alpha, out cos_alpha, out sin_phi, out cos_phi);

            double tmp2 = 0;

            // For a plane y = 3 (normal (0,1,0), vertex (0,3,0)), h = 3, sin_alpha = 1 and both
            // phi terms are 0. An end point with y2 = 5 then gives i = 3, j = 2 and pk = 2. When
            // sin_alpha is 0 this division produces an infinity or NaN rather than an exception,
            // and the branch below discards it.
            double i = (h - x2 * sin_phi - z2 * cos_phi) / sin_alpha;
            double j = y2 - i;

            // With sin_alpha = 0 (a normal lying in the X-Z plane, or a zero normal) pk is forced
            // to 0, so the result is true whenever l is not below 0.
            if (sin_alpha == 0)
            {
                pk = 0;
            }
            else
            {
                pk = j * sin_alpha;
            }

            yq = pk * sin_alpha;
            tmp2 = pk * cos_alpha;
            xq = tmp2 * cos_phi;

            yp = tmp2 * sin_phi;

            // Only pk strictly above l gives false. A negative pk, such as an end point at y2 = 1
            // against the plane y = 3 (pk = −2), gives true.
            if (pk > l)
            {
                wasIntersection = false;
            }
            else
            {
                wasIntersection = true;
            }
            return wasIntersection;
        }

        /// <summary>
        /// Returns true at the first triangle that passes TestRibIntersectsTriangle without testing
        /// the rest; an empty list gives false.
        /// </summary>
        private bool TestRibAndTriangleIntersection(CRib effRay, List<CPolygon> effTriangles)
        {
            bool wasIntersection = false;
            for (int i = 0; i < effTriangles.Count; i++)
            {
                bool xy = TestRibIntersectsTriangle(effRay, effTriangles[i]);
                if (xy)
                {
                    wasIntersection = true;
                    return wasIntersection;
                }
            }
            return wasIntersection;
        }

        /// <summary>
        /// Builds a rib whose start is a new vertex moved by 0.0000001 on each of X, Y and Z, so
        /// (1, 2, 3) becomes (1.0000001, 2.0000001, 3.0000001). EndPoint is taken from the input as
        /// is, and no IndexOfDMU is set on the new start.
        /// </summary>
        public CRib ApproximateSegment(CRib segmentS)
        {
            CRib approxS = new CRib();
            approxS.StartPoint = new CPolyVertex();
            approxS.StartPoint.Coordinates = new double[3];
            approxS.EndPoint = segmentS.EndPoint;
            approxS.StartPoint.Coordinates[0] = segmentS.StartPoint.Coordinates[0] + 0.0000001;
            approxS.StartPoint.Coordinates[1] = segmentS.StartPoint.Coordinates[1] + 0.0000001;
            approxS.StartPoint.Coordinates[2] = segmentS.StartPoint.Coordinates[2] + 0.0000001;

            return approxS;
        }

        /// <summary>
        /// Finds where the line through the segment meets the triangle's plane by solving three
        /// linear equations. Row 0 is the triangle's plane, and rows 1 and 2 are two planes
        /// containing the segment, from GetSegmentEquation. The solution lies on all three planes,
        /// and nothing here checks that it falls inside the triangle or between the segment's ends.
        /// </summary>
        public double[] GetIntersectionPoint_TriangleAndSegment(CRib segment, CPolygon triangle)
        {
            double[] crossPoint = new double[3];//x,y,z
            double[] triangleNormVector = GetNormalVector(triangle.Vertexes[0], triangle.Vertexes[1], triangle.Vertexes[2]);
            double xTo = triangleNormVector[0];
            double yTo = triangleNormVector[1];
            double zTo = triangleNormVector[2];
            double pTo = triangleNormVector[3];
            double[,] matrixParameters = new double[3, 3];
            double[] matrixResults = new double[3];
            matrixParameters[0, 0] = xTo;
            matrixParameters[0, 1] = yTo;
            matrixParameters[0, 2] = zTo;
            // Row 0 reads n0·x + n1·y + n2·z = −p, with p the fourth entry from GetNormalVector.
            // GetSegmentEquation returns its rows with that sign already flipped.
            matrixResults[0] = -1 * pTo;

            double[] equation1 = new double[4];
            double[] equation2 = new double[4];

            GetSegmentEquation(segment.StartPoint, segment.EndPoint, out equation1, out equation2);

            matrixParameters[1, 0] = equation1[0];
            matrixParameters[1, 1] = equation1[1];
            matrixParameters[1, 2] = equation1[2];
            matrixResults[1] = equation1[3];

            matrixParameters[2, 0] = equation2[0];
            matrixParameters[2, 1] = equation2[1];
            matrixParameters[2, 2] = equation2[2];
            matrixResults[2] = equation2[3];

            // A false return from the solver sends control into the loop below, which ends only
            // when a solve succeeds.
            bool success = MathEx.SolveSystem_Cramer_ThreeUnknowns(matrixParameters, matrixResults, out crossPoint);

            //СИНГУЛЯРНЫЙ ПРОПУСК БЕЗ ПРОВЕРКИ
            while (!success)
            {
                double[] approx1 = new double[4];
                double[] approx2 = new double[4];

                // segment is replaced on each pass, so the shift adds up: after three passes the
                // start has moved 0.0000003 on every axis. Only rows 1 and 2 are rebuilt, and row
                // 0 keeps the triangle's plane.
                CRib approxSegment = ApproximateSegment(segment);
                segment = approxSegment;
                GetSegmentEquation(approxSegment.StartPoint, approxSegment.EndPoint, out approx1, out approx2);

                matrixParameters[1, 0] = approx1[0];
                matrixParameters[1, 1] = approx1[1];
                matrixParameters[1, 2] = approx1[2];
                matrixResults[1] = approx1[3];

                matrixParameters[2, 0] = approx2[0];
                matrixParameters[2, 1] = approx2[1];
                matrixParameters[2, 2] = approx2[2];
                matrixResults[2] = approx2[3];

                success = MathEx.SolveSystem_Cramer_ThreeUnknowns(matrixParameters, matrixResults, out crossPoint);

            }

            return crossPoint;
        }

        /// <summary>
        /// Describes the line through point1 and point2 as the meeting of two planes, each through
        /// both points and one helper point. Each plane is returned as a row [A, B, C, −D] for a
        /// linear system. The helper points are fixed except for the second one's Y, which is a
        /// quarter of the sum of the two points' Y values (Y values 2 and 6 give 2).
        /// </summary>
        public void GetSegmentEquation(CPolyVertex point1, CPolyVertex point2, out double[] equation1,
            out double[] equation2)
        {
            double sum = (point1.Coordinates[1] + point2.Coordinates[1]) / 4;
            CPolyVertex tempPoint1 = new CPolyVertex();
            tempPoint1.Coordinates = new double[3];
            tempPoint1.Coordinates[0] = 1.000001;
            tempPoint1.Coordinates[1] = 0.000001;
            tempPoint1.Coordinates[2] = 0.000001;

            CPolyVertex tempPoint2 = new CPolyVertex();
            tempPoint2.Coordinates = new double[3];
            tempPoint2.Coordinates[0] = 0.000001;
            tempPoint2.Coordinates[1] = sum;
            tempPoint2.Coordinates[2] = 1.000001;

            // If a helper point lies on the line through the two points, or both planes come out
            // the same, the rows do not pin down the line and a system built from them has no
            // single solution. GetIntersectionPoint_TriangleAndSegment then shifts the segment's
            // start and calls this again.
            double[] planeEquation1 = GetNormalVector(point1, point2, tempPoint1);
            double[] planeEquation2 = GetNormalVector(point1, point2, tempPoint2);

            double a = planeEquation1[0];
            double b = planeEquation1[1];
            double v = planeEquation1[2];
            double d = planeEquation1[3];

            double c = planeEquation2[0];
            double e = planeEquation2[1];
            double f = planeEquation2[2];
            double g = planeEquation2[3];

            equation1 = new double[4];
            equation2 = new double[4];

            equation1[0] = a;
            equation1[1] = b;
            equation1[2] = v;
            equation1[3] = -1 * d;

            equation2[0] = c;
            equation2[1] = e;
            equation2[2] = f;
            equation2[3] = -1 * g;
        }

        /// <summary>
        /// Copies the points into new vertices with their own coordinate arrays and the same
        /// IndexOfDMU. It then removes points that share both X and Z with another point, keeping
        /// the lowest Y of each group, and repeats passes until one finds no shared pair. Example:
        /// A (1,5,2), B (1,3,2) and C (4,0,0) leave B and C. Matching uses exact ==, so values that
        /// differ only by rounding stay apart.
        /// </summary>
        public List<CPolyVertex> CreateFrontierProjectionZOX(CPolyVertex[] sourcePoints_R)
        {
            List<CPolyVertex> pointsProjection = new List<CPolyVertex>();
            List<CPolyVertex> vertexesWith1X1Z = new List<CPolyVertex>();
            for (int i = 0; i < sourcePoints_R.Length; i++)
            {
                pointsProjection.Add(new CPolyVertex());
                pointsProjection[i].IndexOfDMU = sourcePoints_R[i].IndexOfDMU;
                pointsProjection[i].Coordinates = new double[3];
                pointsProjection[i].Coordinates[0] = sourcePoints_R[i].Coordinates[0];
                pointsProjection[i].Coordinates[1] = sourcePoints_R[i].Coordinates[1];
                pointsProjection[i].Coordinates[2] = sourcePoints_R[i].Coordinates[2];
            }
            bool last = false;
            bool haveSame = false;

            while (!last)
            {

                // haveSame is reset per pass, not per point. Once it is set, later points without
                // a match still enter the block below, where the group is just that point, it is
                // its own minimum and nothing is removed.
                haveSame = false;
                for (int i = 0; i < pointsProjection.Count; i++)
                {


                    vertexesWith1X1Z.Clear();
                    for (int j = 0; j < pointsProjection.Count; j++)
                    {
                        if (i != j && pointsProjection[i].Coordinates[0] == pointsProjection[j].Coordinates[0] && pointsProjection[i].Coordinates[2] == pointsProjection[j].Coordinates[2])
                        {
                            vertexesWith1X1Z.Add(pointsProjection[j]);
                            haveSame = true;
                        }
                    }
                    if (haveSame)
                    {
                        vertexesWith1X1Z.Add(pointsProjection[i]);
                        // Strict comparison gives ties on Y to the earliest group member; the
                        // group holds the matching points in list order, with point i last.
                        double minYcoordinate = Double.MaxValue;
                        int minYnumber = -1;
                        for (int j = 0; j < vertexesWith1X1Z.Count; j++)
                        {
                            if (minYcoordinate > vertexesWith1X1Z[j].Coordinates[1])
                            {
                                minYcoordinate = vertexesWith1X1Z[j].Coordinates[1];
                                minYnumber = j;
                            }
                        }
                        // The rest of the group is removed from pointsProjection by matching
                        // IndexOfDMU, not by object.
                        vertexesWith1X1Z.RemoveAt(minYnumber);

                        for (int j = 0; j < vertexesWith1X1Z.Count; j++)
                        {
                            for (int k = 0; k < pointsProjection.Count; k++)
                            {
                                if (pointsProjection[k].IndexOfDMU == vertexesWith1X1Z[j].IndexOfDMU)
                                {
                                    pointsProjection.RemoveAt(k);
                                }
                            }
                        }

                    }

                }
                // Every pass that finds a shared pair removes at least one point, so the passes
                // stop once no pair is left.
                if (haveSame)
                {
                    last = false;
                }
                else
                {
                    last = true;
                }
            }
            return pointsProjection;
        }

        /// <summary>
        /// Same procedure as the X-Z version, but points are grouped by equal X and Y and the
        /// lowest Z of each group is kept; (2,1,7) and (2,1,4) collapse to (2,1,4).
        /// </summary>
        public List<CPolyVertex> CreateFrontierProjectionYOX(CPolyVertex[] sourcePoints_R)
        {
            List<CPolyVertex> pointsProjection = new List<CPolyVertex>();
            List<CPolyVertex> vertexesWith1Y1X = new List<CPolyVertex>();
            for (int i = 0; i < sourcePoints_R.Length; i++)
            {
                pointsProjection.Add(new CPolyVertex());
                pointsProjection[i].IndexOfDMU = sourcePoints_R[i].IndexOfDMU;
                pointsProjection[i].Coordinates = new double[3];
                pointsProjection[i].Coordinates[0] = sourcePoints_R[i].Coordinates[0];
                pointsProjection[i].Coordinates[1] = sourcePoints_R[i].Coordinates[1];
                pointsProjection[i].Coordinates[2] = sourcePoints_R[i].Coordinates[2];
            }
            bool last = false;
            bool haveSame = false;

            while (!last)
            {

                haveSame = false;
                for (int i = 0; i < pointsProjection.Count; i++)
                {


                    vertexesWith1Y1X.Clear();
                    for (int j = 0; j < pointsProjection.Count; j++)
                    {
                        if (i != j && pointsProjection[i].Coordinates[1] == pointsProjection[j].Coordinates[1] && pointsProjection[i].Coordinates[0] == pointsProjection[j].Coordinates[0])
                        {
                            vertexesWith1Y1X.Add(pointsProjection[j]);
                            haveSame = true;
                        }
                    }
                    if (haveSame)
                    {
                        vertexesWith1Y1X.Add(pointsProjection[i]);
                        // Ties on Z go to the earliest group member, as in the X-Z version.
                        double minZcoordinate = Double.MaxValue;
                        int minZnumber = -1;
                        for (int j = 0; j < vertexesWith1Y1X.Count; j++)
                        {
                            if (minZcoordinate > vertexesWith1Y1X[j].Coordinates[2])
                            {
                                minZcoordinate = vertexesWith1Y1X[j].Coordinates[2];
                                minZnumber = j;
                            }
                        }
                        vertexesWith1Y1X.RemoveAt(minZnumber);

                        for (int j = 0; j < vertexesWith1Y1X.Count; j++)
                        {
                            for (int k = 0; k < pointsProjection.Count; k++)
                            {
                                if (pointsProjection[k].IndexOfDMU == vertexesWith1Y1X[j].IndexOfDMU)
                                {
                                    pointsProjection.RemoveAt(k);
                                }
                            }
                        }
                    }

                }
                if (haveSame)
                {
                    last = false;
                }
                else
                {
                    last = true;
                }
            }
            return pointsProjection;
        }

        /// <summary>
        /// метод поиска грани, проецируемой на ZOY
        /// </summary>
        /// <param name="sourcePoints_R">точки, которые надо спроецировать</param>
        /// <returns>грань, спроецированная на ZOY</returns>
        public List<CPolyVertex> CreateFrontierProjectionZOY(CPolyVertex[] sourcePoints_R)
        {
            // Grouping here is by equal Y and Z on fresh copies, and only the smallest X of each
            // group survives; (3,1,1) and (0,1,1) leave (0,1,1).
            List<CPolyVertex> pointsProjection = new List<CPolyVertex>();
            List<CPolyVertex> vertexesWith1Z1Y = new List<CPolyVertex>();
            for (int i = 0; i < sourcePoints_R.Length; i++)
            {
                pointsProjection.Add(new CPolyVertex());
                pointsProjection[i].IndexOfDMU = sourcePoints_R[i].IndexOfDMU;
                pointsProjection[i].Coordinates = new double[3];
                pointsProjection[i].Coordinates[0] = sourcePoints_R[i].Coordinates[0];
                pointsProjection[i].Coordinates[1] = sourcePoints_R[i].Coordinates[1];
                pointsProjection[i].Coordinates[2] = sourcePoints_R[i].Coordinates[2];
            }
            bool last = false;
            bool haveSame = false;

            while (!last)
            {

                haveSame = false;
                for (int i = 0; i < pointsProjection.Count; i++)
                {
                    
                    
                    vertexesWith1Z1Y.Clear();
                    for (int j = 0; j < pointsProjection.Count; j++)
                    {
                        if (i != j && pointsProjection[i].Coordinates[1] == pointsProjection[j].Coordinates[1] && pointsProjection[i].Coordinates[2] == pointsProjection[j].Coordinates[2])
                        {
                            vertexesWith1Z1Y.Add(pointsProjection[j]);
                            haveSame = true;
                        }
                    }
                    if (haveSame)
                    {
                        vertexesWith1Z1Y.Add(pointsProjection[i]);
                        double minXcoordinate = Double.MaxValue;
                        int minXnumber = -1;
                        for (int j = 0; j < vertexesWith1Z1Y.Count; j++)
                        {
                            if (minXcoordinate > vertexesWith1Z1Y[j].Coordinates[0])
                            {
                                minXcoordinate = vertexesWith1Z1Y[j].Coordinates[0];
                                minXnumber = j;
                            }
                        }
                        vertexesWith1Z1Y.RemoveAt(minXnumber);

                        for (int j = 0; j < vertexesWith1Z1Y.Count; j++)
                        {
                            for (int k = 0; k < pointsProjection.Count; k++)
                            {
                                if (pointsProjection[k].IndexOfDMU == vertexesWith1Z1Y[j].IndexOfDMU)
                                {
                                    pointsProjection.RemoveAt(k);
                                }
                            }
                        }
                    }

                }
                if (haveSame)
                {
                    last = false;
                }
                else
                {
                    last = true;
                }
            }
            return pointsProjection;
        }

        /// <summary>
        /// Each pass takes the smallest X among the remaining points. It adds that column's
        /// highest-Z point and, if different, its lowest-Z point, then keeps only the points with Z
        /// strictly below that lowest Z. After the loop, one more point is appended if the input
        /// had a point at the last added point's Z with larger X. The caller's list is left empty.
        /// </summary>
        public List<CPolyVertex> CreatePareto2D_ZOX(List<CPolyVertex> projectionPointsZOX)
        {
            List<CPolyVertex> out1 = new List<CPolyVertex>();
            // Keeps the original membership for the final step, since the loop clears and refills
            // projectionPointsZOX.
            List<CPolyVertex> projectionPoints_copy = new List<CPolyVertex>();

           

            for (int i = 0; i < projectionPointsZOX.Count; i++)
            {
                projectionPoints_copy.Add(projectionPointsZOX[i]);
            }

            List<CPolyVertex> list2d_3 = new List<CPolyVertex>();

            bool last = false;
            // Example in (X, Z): P1 (0,5), P2 (0,1), P3 (2,3), P4 (3,0), P5 (5,0). Pass 1 takes X
            // = 0, adds P1 then P2 and keeps points with Z < 1, leaving P4 and P5. Pass 2 takes X
            // = 3 and adds P4 once; nothing has Z < 0, so the loop stops and P3 never enters.
            while (!last)
            {


                // maxX ends up holding the smallest X among the remaining points.
                double maxX = Double.MaxValue;
                for (int i = 0; i < projectionPointsZOX.Count; i++)
                {
                    if (maxX > projectionPointsZOX[i].Coordinates[0])
                    {
                        maxX = projectionPointsZOX[i].Coordinates[0];
                    }
                }

                List<CPolyVertex> vertexsWithMaxX = new List<CPolyVertex>();
                vertexsWithMaxX.Clear();
                for (int i = 0; i < projectionPointsZOX.Count; i++)
                {
                    if (projectionPointsZOX[i].Coordinates[0] == maxX)
                    {
                        vertexsWithMaxX.Add(projectionPointsZOX[i]);
                    }
                }

                // Both Z scans use strict comparisons, so ties go to the earliest point of the
                // column; with one point in the column both indices land on it.
                double minZ = Double.MaxValue;
                int minNumber = -1;

                for (int i = 0; i < vertexsWithMaxX.Count; i++)
                {
                    if (minZ > vertexsWithMaxX[i].Coordinates[2])
                    {
                        minZ = vertexsWithMaxX[i].Coordinates[2];
                        minNumber = i;
                    }
                }

                double maxZ = Double.MinValue;
                int maxNumber = -1;
                for (int i = 0; i < vertexsWithMaxX.Count; i++)
                {
                    if (maxZ < vertexsWithMaxX[i].Coordinates[2])
                    {
                        maxZ = vertexsWithMaxX[i].Coordinates[2];
                        maxNumber = i;
                    }
                }

                // When the highest and lowest Z belong to the same vertex (by IndexOfDMU), it is
                // added once; otherwise the higher one goes in first.
                if (vertexsWithMaxX[maxNumber].IndexOfDMU == vertexsWithMaxX[minNumber].IndexOfDMU)
                {
                    list2d_3.Add(vertexsWithMaxX[maxNumber]);
                }
                else
                {
                    list2d_3.Add(vertexsWithMaxX[maxNumber]);
                    list2d_3.Add(vertexsWithMaxX[minNumber]);
                }



                // Only points strictly below the column's lowest Z survive, which drops the column
                // itself. The next smallest X is therefore strictly larger, so each pass moves
                // right and down.
                out1.Clear();
                for (int t = 0; t < projectionPointsZOX.Count; t++)
                {
                    if (minZ > projectionPointsZOX[t].Coordinates[2])
                    {
                        out1.Add(projectionPointsZOX[t]);
                    }
                }

                projectionPointsZOX.Clear();
                for (int i = 0; i < out1.Count; i++)
                {
                    projectionPointsZOX.Add(out1[i]);
                }
                // The loop ends when nothing lies below the last column. An empty input never gets
                // here, because indexing the empty column with −1 throws first.
                if (projectionPointsZOX.Count != 0)
                {
                    last = false;
                }
                else
                {
                    last = true;
                }
            }
            // The last added point is the lowest-Z point of the final column; in the example that
            // is P4 (3, 0).
            double maxZI = list2d_3[list2d_3.Count - 1].Coordinates[2];
            double maxXI = list2d_3[list2d_3.Count - 1].Coordinates[0];

            List<CPolyVertex> maxZP = new List<CPolyVertex>();

            // Points at exactly that Z with larger X were dropped by the loop because their Z was
            // equal to, not below, the column minimum. Here P5 (5, 0) qualifies, so the result is
            // P1, P2, P4, P5.
            for (int i = 0; i < projectionPoints_copy.Count; i++)
            {
                if ((projectionPoints_copy[i].Coordinates[2] == maxZI) && (projectionPoints_copy[i].Coordinates[0] > maxXI))
                {
                    maxZP.Add(projectionPoints_copy[i]);
                }
            }
            if (maxZP.Count != 0)
            {
                // Among several such points, the largest X is appended, with the first one winning
                // ties.
                double maxX = Double.MinValue;
                int maxIt = -1;
                for (int i = 0; i < maxZP.Count; i++)
                {
                    if (maxZP[i].Coordinates[0] > maxX)
                    {
                        maxX = maxZP[i].Coordinates[0];
                        maxIt = i;
                    }
                }
                list2d_3.Add(maxZP[maxIt]);
            }

            return list2d_3;
        }
    }
}
