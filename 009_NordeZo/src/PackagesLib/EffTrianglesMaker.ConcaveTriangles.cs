/*
 * Builds candidate triangles from pairs of frontier sides that share an endpoint, and keeps only
 * those that pass an angle test done in the XZ plane. It also builds a list of ribs from triangles
 * produced by three 2D projections, and compares two rib lists by their DMU indices.
 * GetConcaveTriangles_2 chains the side-pair search into TestConcaveTriangle, which calls
 * TestTwoSegmentsIntersect_2D once per other side. GetInternalFrontier_Unenvelop runs the same
 * projection, Pareto and frontier pipeline on the ZOX, YOX and ZOY planes. It then snaps the
 * resulting triangle edges back onto the input points. Sides and ribs are matched only through
 * IndexOfDMU, except in the snapping step, which matches by coordinate distance.
 */
using System;
using System.Collections.Generic;

namespace PackagesLib
{
    public partial class EffTrianglesMaker
    {
        /// <summary>
        /// Scans every ordered pair of sides in two passes and returns the triangles that survive
        /// TestConcaveTriangle; an empty list gives an empty result. In every triangle, Vertexes[1]
        /// is the endpoint the two sides share and Vertexes[0] and Vertexes[2] are their far ends.
        /// Ribs[0] runs from Vertexes[0] to Vertexes[1], so it is always side i in one orientation
        /// or the other, which TestConcaveTriangle relies on to skip side i.
        /// </summary>
        private static List<CPolygon> GetConcaveTriangles_2(List<CRib> externalSides)
        {
            List<CPolygon> outputVector = new List<CPolygon>();


            // for each pair of externalEffSides
            for (int i = 0; i < externalSides.Count; i++)
            {
                // j covers the whole list, including i and earlier indices, so each pair of
                // adjacent sides is visited twice. For sides (1,2) and (2,3), pair (i,j) yields
                // triangle 1,2,3 in this pass and pair (j,i) yields 3,2,1 in the second pass; both
                // are kept unless the filter removes them.
                for (int j = 0; j < externalSides.Count; j++)
                {
                    // Skips pairs whose start and end indices are identical, which covers i == j
                    // and any side listed twice in the same direction.
                    if (externalSides[i].StartPoint.IndexOfDMU != externalSides[j].StartPoint.IndexOfDMU
                        || externalSides[i].EndPoint.IndexOfDMU != externalSides[j].EndPoint.IndexOfDMU)
                    {
                        // Skips a side paired with its own reverse, since both endpoints would be
                        // shared and no third vertex exists.
                        if (externalSides[i].StartPoint.IndexOfDMU != externalSides[j].EndPoint.IndexOfDMU
                            || externalSides[i].EndPoint.IndexOfDMU != externalSides[j].StartPoint.IndexOfDMU)
                        {
                            // not common starting point
                            if (externalSides[i].EndPoint.IndexOfDMU == externalSides[j].StartPoint.IndexOfDMU)
                            {
                                // Case where side i ends where side j starts: the triangle is
                                // i.start, the shared point, then j.end.
                                CPolygon triangle = new CPolygon();
                                triangle.Vertexes = new List<CPolyVertex>();
                                triangle.Ribs = new List<CRib>();

                                // Each vertex is a new CPolyVertex that gets the index and the
                                // three coordinate values assigned one by one; this relies on
                                // Coordinates holding at least three elements.
                                CPolyVertex vertex_1 = new CPolyVertex();
                                vertex_1.IndexOfDMU = externalSides[i].StartPoint.IndexOfDMU;
                                vertex_1.Coordinates[0] = externalSides[i].StartPoint.Coordinates[0];
                                vertex_1.Coordinates[1] = externalSides[i].StartPoint.Coordinates[1];
                                vertex_1.Coordinates[2] = externalSides[i].StartPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_1);

                                CPolyVertex vertex_2 = new CPolyVertex();
                                vertex_2.IndexOfDMU = externalSides[i].EndPoint.IndexOfDMU;
                                vertex_2.Coordinates[0] = externalSides[i].EndPoint.Coordinates[0];
                                vertex_2.Coordinates[1] = externalSides[i].EndPoint.Coordinates[1];
                                vertex_2.Coordinates[2] = externalSides[i].EndPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_2);

                                CPolyVertex vertex_3 = new CPolyVertex();
                                vertex_3.IndexOfDMU = externalSides[j].EndPoint.IndexOfDMU;
                                vertex_3.Coordinates[0] = externalSides[j].EndPoint.Coordinates[0];
                                vertex_3.Coordinates[1] = externalSides[j].EndPoint.Coordinates[1];
                                vertex_3.Coordinates[2] = externalSides[j].EndPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_3);

                                // Ribs are added in the order v1→v2, v2→v3, v1→v3; here Ribs[0] is
                                // side i in its given direction.
                                CRib segment1 = new CRib();
                                // point 1
                                segment1.StartPoint.IndexOfDMU = vertex_1.IndexOfDMU;
                                segment1.StartPoint.Coordinates[0] = vertex_1.Coordinates[0];
                                segment1.StartPoint.Coordinates[1] = vertex_1.Coordinates[1];
                                segment1.StartPoint.Coordinates[2] = vertex_1.Coordinates[2];
                                // point 2
                                segment1.EndPoint.IndexOfDMU = vertex_2.IndexOfDMU;
                                segment1.EndPoint.Coordinates[0] = vertex_2.Coordinates[0];
                                segment1.EndPoint.Coordinates[1] = vertex_2.Coordinates[1];
                                segment1.EndPoint.Coordinates[2] = vertex_2.Coordinates[2];

                                triangle.Ribs.Add(segment1);

                                CRib segment2 = new CRib();
                                // point 2
                                segment2.StartPoint.IndexOfDMU = vertex_2.IndexOfDMU;
                                segment2.StartPoint.Coordinates[0] = vertex_2.Coordinates[0];
                                segment2.StartPoint.Coordinates[1] = vertex_2.Coordinates[1];
                                segment2.StartPoint.Coordinates[2] = vertex_2.Coordinates[2];
                                // point 3
                                segment2.EndPoint.IndexOfDMU = vertex_3.IndexOfDMU;
                                segment2.EndPoint.Coordinates[0] = vertex_3.Coordinates[0];
                                segment2.EndPoint.Coordinates[1] = vertex_3.Coordinates[1];
                                segment2.EndPoint.Coordinates[2] = vertex_3.Coordinates[2];

                                triangle.Ribs.Add(segment2);

                                CRib segment3 = new CRib();
                                // point 1
                                segment3.StartPoint.IndexOfDMU = vertex_1.IndexOfDMU;
                                segment3.StartPoint.Coordinates[0] = vertex_1.Coordinates[0];
                                segment3.StartPoint.Coordinates[1] = vertex_1.Coordinates[1];
                                segment3.StartPoint.Coordinates[2] = vertex_1.Coordinates[2];
                                // point 3
                                segment3.EndPoint.IndexOfDMU = vertex_3.IndexOfDMU;
                                segment3.EndPoint.Coordinates[0] = vertex_3.Coordinates[0];
                                segment3.EndPoint.Coordinates[1] = vertex_3.Coordinates[1];
                                segment3.EndPoint.Coordinates[2] = vertex_3.Coordinates[2];

                                triangle.Ribs.Add(segment3);

                                outputVector.Add(triangle);
                            }

                            // now test if the common ending point is a common point
                            if (externalSides[i].EndPoint.IndexOfDMU == externalSides[j].EndPoint.IndexOfDMU)
                            {
                                // Case where both sides end at the same point; j.start becomes the
                                // third vertex. This check is independent of the one above, so
                                // both fire only if side j starts and ends at the same index.
                                CPolygon triangle = new CPolygon();
                                triangle.Vertexes = new List<CPolyVertex>();
                                triangle.Ribs = new List<CRib>();

                                CPolyVertex vertex_1 = new CPolyVertex();
                                vertex_1.IndexOfDMU = externalSides[i].StartPoint.IndexOfDMU;
                                vertex_1.Coordinates[0] = externalSides[i].StartPoint.Coordinates[0];
                                vertex_1.Coordinates[1] = externalSides[i].StartPoint.Coordinates[1];
                                vertex_1.Coordinates[2] = externalSides[i].StartPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_1);

                                CPolyVertex vertex_2 = new CPolyVertex();
                                vertex_2.IndexOfDMU = externalSides[i].EndPoint.IndexOfDMU;
                                vertex_2.Coordinates[0] = externalSides[i].EndPoint.Coordinates[0];
                                vertex_2.Coordinates[1] = externalSides[i].EndPoint.Coordinates[1];
                                vertex_2.Coordinates[2] = externalSides[i].EndPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_2);

                                CPolyVertex vertex_3 = new CPolyVertex();
                                vertex_3.IndexOfDMU = externalSides[j].StartPoint.IndexOfDMU;
                                vertex_3.Coordinates[0] = externalSides[j].StartPoint.Coordinates[0];
                                vertex_3.Coordinates[1] = externalSides[j].StartPoint.Coordinates[1];
                                vertex_3.Coordinates[2] = externalSides[j].StartPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_3);

                                CRib segment1 = new CRib();
                                // point 1
                                segment1.StartPoint.IndexOfDMU = vertex_1.IndexOfDMU;
                                segment1.StartPoint.Coordinates[0] = vertex_1.Coordinates[0];
                                segment1.StartPoint.Coordinates[1] = vertex_1.Coordinates[1];
                                segment1.StartPoint.Coordinates[2] = vertex_1.Coordinates[2];
                                // point 2
                                segment1.EndPoint.IndexOfDMU = vertex_2.IndexOfDMU;
                                segment1.EndPoint.Coordinates[0] = vertex_2.Coordinates[0];
                                segment1.EndPoint.Coordinates[1] = vertex_2.Coordinates[1];
                                segment1.EndPoint.Coordinates[2] = vertex_2.Coordinates[2];

                                triangle.Ribs.Add(segment1);

                                CRib segment2 = new CRib();
                                // point 2
                                segment2.StartPoint.IndexOfDMU = vertex_2.IndexOfDMU;
                                segment2.StartPoint.Coordinates[0] = vertex_2.Coordinates[0];
                                segment2.StartPoint.Coordinates[1] = vertex_2.Coordinates[1];
                                segment2.StartPoint.Coordinates[2] = vertex_2.Coordinates[2];
                                // point 3
                                segment2.EndPoint.IndexOfDMU = vertex_3.IndexOfDMU;
                                segment2.EndPoint.Coordinates[0] = vertex_3.Coordinates[0];
                                segment2.EndPoint.Coordinates[1] = vertex_3.Coordinates[1];
                                segment2.EndPoint.Coordinates[2] = vertex_3.Coordinates[2];

                                triangle.Ribs.Add(segment2);

                                CRib segment3 = new CRib();
                                // point 1
                                segment3.StartPoint.IndexOfDMU = vertex_1.IndexOfDMU;
                                segment3.StartPoint.Coordinates[0] = vertex_1.Coordinates[0];
                                segment3.StartPoint.Coordinates[1] = vertex_1.Coordinates[1];
                                segment3.StartPoint.Coordinates[2] = vertex_1.Coordinates[2];
                                // point 3
                                segment3.EndPoint.IndexOfDMU = vertex_3.IndexOfDMU;
                                segment3.EndPoint.Coordinates[0] = vertex_3.Coordinates[0];
                                segment3.EndPoint.Coordinates[1] = vertex_3.Coordinates[1];
                                segment3.EndPoint.Coordinates[2] = vertex_3.Coordinates[2];

                                triangle.Ribs.Add(segment3);

                                outputVector.Add(triangle);
                            }
                        }
                    }
                }
            }

            // now the second case: exist a common startingPoint


            // for each pair of externalEffSides
            for (int i = 0; i < externalSides.Count; i++)
            {
                for (int j = 0; j < externalSides.Count; j++)
                {
                    // Same two exclusions as in the first pass, so identical and reversed side
                    // pairs are also skipped here.
                    if (externalSides[i].StartPoint.IndexOfDMU != externalSides[j].StartPoint.IndexOfDMU
                        || externalSides[i].EndPoint.IndexOfDMU != externalSides[j].EndPoint.IndexOfDMU)
                    {
                        if (externalSides[i].StartPoint.IndexOfDMU != externalSides[j].EndPoint.IndexOfDMU
                            || externalSides[i].EndPoint.IndexOfDMU != externalSides[j].StartPoint.IndexOfDMU)
                        {
                            // Case where both sides start at the same point. The shared point is
                            // placed second so it stays Vertexes[1], which makes Ribs[0] side i
                            // reversed.
                            if (externalSides[i].StartPoint.IndexOfDMU == externalSides[j].StartPoint.IndexOfDMU)
                            {
                                CPolygon triangle = new CPolygon();
                                triangle.Vertexes = new List<CPolyVertex>();
                                triangle.Ribs = new List<CRib>();

                                CPolyVertex vertex_1 = new CPolyVertex();
                                vertex_1.IndexOfDMU = externalSides[i].EndPoint.IndexOfDMU;
                                vertex_1.Coordinates[0] = externalSides[i].EndPoint.Coordinates[0];
                                vertex_1.Coordinates[1] = externalSides[i].EndPoint.Coordinates[1];
                                vertex_1.Coordinates[2] = externalSides[i].EndPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_1);

                                CPolyVertex vertex_2 = new CPolyVertex();
                                vertex_2.IndexOfDMU = externalSides[i].StartPoint.IndexOfDMU;
                                vertex_2.Coordinates[0] = externalSides[i].StartPoint.Coordinates[0];
                                vertex_2.Coordinates[1] = externalSides[i].StartPoint.Coordinates[1];
                                vertex_2.Coordinates[2] = externalSides[i].StartPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_2);

                                CPolyVertex vertex_3 = new CPolyVertex();
                                vertex_3.IndexOfDMU = externalSides[j].EndPoint.IndexOfDMU;
                                vertex_3.Coordinates[0] = externalSides[j].EndPoint.Coordinates[0];
                                vertex_3.Coordinates[1] = externalSides[j].EndPoint.Coordinates[1];
                                vertex_3.Coordinates[2] = externalSides[j].EndPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_3);


                                CRib segment1 = new CRib();
                                // point 1
                                segment1.StartPoint.IndexOfDMU = vertex_1.IndexOfDMU;
                                segment1.StartPoint.Coordinates[0] = vertex_1.Coordinates[0];
                                segment1.StartPoint.Coordinates[1] = vertex_1.Coordinates[1];
                                segment1.StartPoint.Coordinates[2] = vertex_1.Coordinates[2];
                                // point 2
                                segment1.EndPoint.IndexOfDMU = vertex_2.IndexOfDMU;
                                segment1.EndPoint.Coordinates[0] = vertex_2.Coordinates[0];
                                segment1.EndPoint.Coordinates[1] = vertex_2.Coordinates[1];
                                segment1.EndPoint.Coordinates[2] = vertex_2.Coordinates[2];

                                triangle.Ribs.Add(segment1);

                                CRib segment2 = new CRib();
                                // point 2
                                segment2.StartPoint.IndexOfDMU = vertex_2.IndexOfDMU;
                                segment2.StartPoint.Coordinates[0] = vertex_2.Coordinates[0];
                                segment2.StartPoint.Coordinates[1] = vertex_2.Coordinates[1];
                                segment2.StartPoint.Coordinates[2] = vertex_2.Coordinates[2];
                                // point 3
                                segment2.EndPoint.IndexOfDMU = vertex_3.IndexOfDMU;
                                segment2.EndPoint.Coordinates[0] = vertex_3.Coordinates[0];
                                segment2.EndPoint.Coordinates[1] = vertex_3.Coordinates[1];
                                segment2.EndPoint.Coordinates[2] = vertex_3.Coordinates[2];

                                triangle.Ribs.Add(segment2);

                                CRib segment3 = new CRib();
                                // point 1
                                segment3.StartPoint.IndexOfDMU = vertex_1.IndexOfDMU;
                                segment3.StartPoint.Coordinates[0] = vertex_1.Coordinates[0];
                                segment3.StartPoint.Coordinates[1] = vertex_1.Coordinates[1];
                                segment3.StartPoint.Coordinates[2] = vertex_1.Coordinates[2];
                                // point 3
                                segment3.EndPoint.IndexOfDMU = vertex_3.IndexOfDMU;
                                segment3.EndPoint.Coordinates[0] = vertex_3.Coordinates[0];
                                segment3.EndPoint.Coordinates[1] = vertex_3.Coordinates[1];
                                segment3.EndPoint.Coordinates[2] = vertex_3.Coordinates[2];

                                triangle.Ribs.Add(segment3);

                                outputVector.Add(triangle);
                            }

                            // Case where side i starts where side j ends; j.start becomes the
                            // third vertex, and the shared point is again Vertexes[1].
                            if (externalSides[i].StartPoint.IndexOfDMU == externalSides[j].EndPoint.IndexOfDMU)
                            {
                                CPolygon triangle = new CPolygon();
                                triangle.Vertexes = new List<CPolyVertex>();
                                triangle.Ribs = new List<CRib>();

                                CPolyVertex vertex_1 = new CPolyVertex();
                                vertex_1.IndexOfDMU = externalSides[i].EndPoint.IndexOfDMU;
                                vertex_1.Coordinates[0] = externalSides[i].EndPoint.Coordinates[0];
                                vertex_1.Coordinates[1] = externalSides[i].EndPoint.Coordinates[1];
                                vertex_1.Coordinates[2] = externalSides[i].EndPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_1);

                                CPolyVertex vertex_2 = new CPolyVertex();
                                vertex_2.IndexOfDMU = externalSides[i].StartPoint.IndexOfDMU;
                                vertex_2.Coordinates[0] = externalSides[i].StartPoint.Coordinates[0];
                                vertex_2.Coordinates[1] = externalSides[i].StartPoint.Coordinates[1];
                                vertex_2.Coordinates[2] = externalSides[i].StartPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_2);

                                CPolyVertex vertex_3 = new CPolyVertex();
                                vertex_3.IndexOfDMU = externalSides[j].StartPoint.IndexOfDMU;
                                vertex_3.Coordinates[0] = externalSides[j].StartPoint.Coordinates[0];
                                vertex_3.Coordinates[1] = externalSides[j].StartPoint.Coordinates[1];
                                vertex_3.Coordinates[2] = externalSides[j].StartPoint.Coordinates[2];
                                triangle.Vertexes.Add(vertex_3);

                                CRib segment1 = new CRib();
                                // point 1
                                segment1.StartPoint.IndexOfDMU = vertex_1.IndexOfDMU;
                                segment1.StartPoint.Coordinates[0] = vertex_1.Coordinates[0];
                                segment1.StartPoint.Coordinates[1] = vertex_1.Coordinates[1];
                                segment1.StartPoint.Coordinates[2] = vertex_1.Coordinates[2];
                                // point 2
                                segment1.EndPoint.IndexOfDMU = vertex_2.IndexOfDMU;
                                segment1.EndPoint.Coordinates[0] = vertex_2.Coordinates[0];
                                segment1.EndPoint.Coordinates[1] = vertex_2.Coordinates[1];
                                segment1.EndPoint.Coordinates[2] = vertex_2.Coordinates[2];

                                triangle.Ribs.Add(segment1);

                                CRib segment2 = new CRib();
                                // point 2
                                segment2.StartPoint.IndexOfDMU = vertex_2.IndexOfDMU;
                                segment2.StartPoint.Coordinates[0] = vertex_2.Coordinates[0];
                                segment2.StartPoint.Coordinates[1] = vertex_2.Coordinates[1];
                                segment2.StartPoint.Coordinates[2] = vertex_2.Coordinates[2];
                                // point 3
                                segment2.EndPoint.IndexOfDMU = vertex_3.IndexOfDMU;
                                segment2.EndPoint.Coordinates[0] = vertex_3.Coordinates[0];
                                segment2.EndPoint.Coordinates[1] = vertex_3.Coordinates[1];
                                segment2.EndPoint.Coordinates[2] = vertex_3.Coordinates[2];

                                triangle.Ribs.Add(segment2);

                                CRib segment3 = new CRib();
                                // point 1
                                segment3.StartPoint.IndexOfDMU = vertex_1.IndexOfDMU;
                                segment3.StartPoint.Coordinates[0] = vertex_1.Coordinates[0];
                                segment3.StartPoint.Coordinates[1] = vertex_1.Coordinates[1];
                                segment3.StartPoint.Coordinates[2] = vertex_1.Coordinates[2];
                                // point 3
                                segment3.EndPoint.IndexOfDMU = vertex_3.IndexOfDMU;
                                segment3.EndPoint.Coordinates[0] = vertex_3.Coordinates[0];
                                segment3.EndPoint.Coordinates[1] = vertex_3.Coordinates[1];
                                segment3.EndPoint.Coordinates[2] = vertex_3.Coordinates[2];

                                triangle.Ribs.Add(segment3);

                                outputVector.Add(triangle);
                            }
                        }

                    }
                }
            }

            // finally, check if each triangle is convex

            for (int i = 0; i < outputVector.Count; i++)
            {
                // TestConcaveTriangle returns true when no qualifying side is crossed, and only
                // triangles for which it returns false are removed.
                bool isConvex = TestConcaveTriangle(outputVector[i], externalSides);

                if (!isConvex)
                {
                    // Removing shifts the next triangle into slot i, and the decrement makes the
                    // loop test that triangle. Without it, the element after each removal would be
                    // skipped.
                    outputVector.RemoveAt(i);
                    i--;
                }
            }


            return outputVector;
        }

        /// <summary>
        /// Verify if each triangle is a concave triangle!
        /// </summary>
        /// <param name="tstTriangle"></param>
        /// <param name="externalSides"></param>
        /// <returns></returns>
        private static bool TestConcaveTriangle(CPolygon tstTriangle, List<CRib> externalSides)
        {
            // Stays false if no side qualifies, for example when the list holds only the side that
            // equals Ribs[0]; such a triangle is then removed by the caller.
            bool isConcave = false;

            // Each qualifying side sets isConcave, and the first one that intersects the test
            // segment sets it to false and ends the loop, so the list order does not change the
            // result.
            for (int k = 0; k < externalSides.Count; k++)
            {
                // Together with the next check, this excludes the side equal to Ribs[0] in either
                // direction, which is side i from the triangle's construction.
                if (externalSides[k].StartPoint.IndexOfDMU != tstTriangle.Ribs[0].StartPoint.IndexOfDMU
                || externalSides[k].EndPoint.IndexOfDMU != tstTriangle.Ribs[0].EndPoint.IndexOfDMU)
                {
                    if (externalSides[k].StartPoint.IndexOfDMU != tstTriangle.Ribs[0].EndPoint.IndexOfDMU
                    || externalSides[k].EndPoint.IndexOfDMU != tstTriangle.Ribs[0].StartPoint.IndexOfDMU)
                    {
                        // The test segment runs from the shared vertex to the midpoint of the two
                        // far ends. For example, far ends (0,0,0) and (2,0,0) give a midpoint of
                        // (1,0,0). The midpoint's IndexOfDMU is left at its default, because only
                        // coordinates are used.
                        CPolyVertex midPoint = new CPolyVertex();
                        midPoint.Coordinates[0] = (tstTriangle.Vertexes[0].Coordinates[0] + tstTriangle.Vertexes[2].Coordinates[0]) / 2.0;
                        midPoint.Coordinates[1] = (tstTriangle.Vertexes[0].Coordinates[1] + tstTriangle.Vertexes[2].Coordinates[1]) / 2.0;
                        midPoint.Coordinates[2] = (tstTriangle.Vertexes[0].Coordinates[2] + tstTriangle.Vertexes[2].Coordinates[2]) / 2.0;

                        // The shared vertex is passed as v1 and the midpoint as v2, so the angles
                        // are measured at the midpoint.
                        bool inter = TestTwoSegmentsIntersect_2D(tstTriangle.Vertexes[1], midPoint, externalSides[k]);

                        if (inter) // oposto de concave triangle => non convex triangle
                        {
                            isConcave = false;
                            break;
                        }
                        else
                        {
                            isConcave = true;
                        }

                    }
                }

            }

            return isConcave;
        }

        /// <summary>
        /// Projects all points onto the XZ plane by zeroing Y and measures angles at v2. The result
        /// is true when the angle at v2 between the rib's two endpoints is at least as large as
        /// both angles between the v1→v2 direction and each endpoint direction. For example, with
        /// v2=(0,0), rib ends (-1,1) and (1,1), and v1=(0,-1), the angles are 90°, 45° and 45°, so
        /// the result is true. With v1=(0,1), the last two are 135°, so the result is false.
        /// </summary>
        private static bool TestTwoSegmentsIntersect_2D(CPolyVertex v1,
            CPolyVertex v2, CRib ribToIntersect)
        {
            bool intersect = false;
            // first, create the Plane XOZ
            CRib segment1 = new CRib();
            // create the first Rib
            segment1.StartPoint.IndexOfDMU = v2.IndexOfDMU;
            segment1.StartPoint.Coordinates[0] = v2.Coordinates[0];
            segment1.StartPoint.Coordinates[1] = 0.0;
            segment1.StartPoint.Coordinates[2] = v2.Coordinates[2];

            segment1.EndPoint.IndexOfDMU = ribToIntersect.StartPoint.IndexOfDMU;
            segment1.EndPoint.Coordinates[0] = ribToIntersect.StartPoint.Coordinates[0];
            segment1.EndPoint.Coordinates[1] = 0.0;
            segment1.EndPoint.Coordinates[2] = ribToIntersect.StartPoint.Coordinates[2];

            CRib segment2 = new CRib();
            // create the second Rib
            segment2.StartPoint.IndexOfDMU = v2.IndexOfDMU;
            segment2.StartPoint.Coordinates[0] = v2.Coordinates[0];
            segment2.StartPoint.Coordinates[1] = 0.0;
            segment2.StartPoint.Coordinates[2] = v2.Coordinates[2];

            segment2.EndPoint.IndexOfDMU = ribToIntersect.EndPoint.IndexOfDMU;
            segment2.EndPoint.Coordinates[0] = ribToIntersect.EndPoint.Coordinates[0];
            segment2.EndPoint.Coordinates[1] = 0.0;
            segment2.EndPoint.Coordinates[2] = ribToIntersect.EndPoint.Coordinates[2];


            CRib segment3 = new CRib();
            // create the third Rib
            segment3.StartPoint.IndexOfDMU = v1.IndexOfDMU;
            segment3.StartPoint.Coordinates[0] = v1.Coordinates[0];
            segment3.StartPoint.Coordinates[1] = 0.0;
            segment3.StartPoint.Coordinates[2] = v1.Coordinates[2];

            segment3.EndPoint.IndexOfDMU = v2.IndexOfDMU;
            segment3.EndPoint.Coordinates[0] = v2.Coordinates[0];
            segment3.EndPoint.Coordinates[1] = 0.0;
            segment3.EndPoint.Coordinates[2] = v2.Coordinates[2];

            // create the vector of any side of the triangle
            double segX = segment1.EndPoint.Coordinates[0] - segment1.StartPoint.Coordinates[0];
            // The vectors are seg = rib start − v2, oR = rib end − v2 and e1 = v2 − v1; their Y
            // components are always zero after the projection.
            double segY = segment1.EndPoint.Coordinates[1] - segment1.StartPoint.Coordinates[1];
            double segZ = segment1.EndPoint.Coordinates[2] - segment1.StartPoint.Coordinates[2];

            double oRx = segment2.EndPoint.Coordinates[0] - segment2.StartPoint.Coordinates[0];
            double oRy = segment2.EndPoint.Coordinates[1] - segment2.StartPoint.Coordinates[1];
            double oRz = segment2.EndPoint.Coordinates[2] - segment2.StartPoint.Coordinates[2];

            double e1x = segment3.EndPoint.Coordinates[0] - segment3.StartPoint.Coordinates[0];
            double e1y = segment3.EndPoint.Coordinates[1] - segment3.StartPoint.Coordinates[1];
            double e1z = segment3.EndPoint.Coordinates[2] - segment3.StartPoint.Coordinates[2];

            // second, compute the lengths of the segments

            double segRecta = GetEuclidDistance(segment1.StartPoint.Coordinates, segment1.EndPoint.Coordinates);
            // These distances are used as the vector lengths in the cosine denominators below, so
            // a zero length divides by zero.
            double segO = GetEuclidDistance(segment2.StartPoint.Coordinates, segment2.EndPoint.Coordinates);
            double segEa = GetEuclidDistance(segment3.StartPoint.Coordinates, segment3.EndPoint.Coordinates);

            // third, compute the internal product

            double sumPrimRecO = segX * oRx + segY * oRy + segZ * oRz;
            // Math.Acos returns an angle between 0 and π, and it returns NaN for a NaN ratio or
            // for a ratio just outside ±1 caused by rounding.
            double LrLoCosAlfa = sumPrimRecO / (segRecta * segO);
            double alfa = Math.Acos(LrLoCosAlfa);
            // angleRecta0 is the angle the rib subtends when seen from v2.
            double angleRecta0 = MathEx.RadToDeg(alfa);

            double sumprimRecEa = segX * e1x + segY * e1y + segZ * e1z;
            double LrLeaCosAlfa = sumprimRecEa / (segRecta * segEa);
            double beta = Math.Acos(LrLeaCosAlfa);
            // angleRectaEa is the angle between the direction to the rib start and e1; angleOEa
            // below is the same for the rib end.
            double angleRectaEa = MathEx.RadToDeg(beta);

            double sumO_Ea = oRx * e1x + oRy * e1y + oRz * e1z;
            double LoLeaCosAlfa = sumO_Ea / (segO * segEa);
            double lamda = Math.Acos(LoLeaCosAlfa);
            double angleOEa = MathEx.RadToDeg(lamda);

            // If either comparison angle is NaN, neither branch below runs and maiorAngulo keeps
            // double.MinValue, so any non-NaN angleRecta0 then gives true.
            double maiorAngulo = double.MinValue;

            if (angleRectaEa < angleOEa)
            {
                maiorAngulo = angleOEa;
            }
            else if (angleRectaEa >= angleOEa)
            {
                maiorAngulo = angleRectaEa;
            }

            // The >= makes a tie count as an intersection; a NaN angleRecta0 always gives false.
            if (angleRecta0 >= maiorAngulo)
            {
                intersect = true;
            }
            else
            {
                intersect = false;
            }

            return intersect;
        }

        /// <summary>
        /// Function used to test if a segment is intersecting the plane of a triangle
        /// </summary>
        /// <param name="triangle">Triangle to Test</param>
        /// <param name="segment">one CRib (from point A=startPoint to point B=endPoint)</param>
        /// <param name="intersectionPoint">Point where the segment meets the plane</param>
        /// <returns></returns>
        private static bool TestPlaneIntersectionBySegment(CPolygon triangle, CRib segment,
         out CPolyVertex intersectionPoint)
        {
            // This value is always replaced, because GetIntersectionRibByPlane must assign its out
            // parameter before it returns.
            intersectionPoint = new CPolyVertex();

            bool answer = false;

            // The plane normal comes from the first three vertexes, so the triangle needs at least
            // three.
            double[] normalVec = triangle.GetNormalVector(
            triangle.Vertexes[0], triangle.Vertexes[1], triangle.Vertexes[2]);

            bool planeIntersect = triangle.GetIntersectionRibByPlane(segment, normalVec,
                out intersectionPoint);

            answer = planeIntersect;
            return answer;
        }

        /// <summary>
        /// Function to get the internal Frontier using the Unenvelop processes
        /// </summary>
        /// <param name="bestPoints_R"></param>
        /// <returns></returns>
        public static List<CRib> GetInternalFrontier_Unenvelop(CPolyVertex[] bestPoints_R, double globalX, double globalY, double globalZ)
        {
            // Maximum distance at which a triangle edge endpoint is treated as one of the
            // bestPoints_R entries.
            double toleranceLimit = 1e-3;

            // first use the Z & X rules
            CPolygon auxProj = new CPolygon();
            // Each plane runs the same three steps in order: project the points, reduce them with
            // CreateParetoSlater2D, then build the 2D efficient frontier that feeds the Unenvelop
            // call.
            List<CPolyVertex> frontierXOZ = auxProj.CreateFrontierProjectionZOX(bestPoints_R);
            List<CPolyVertex> paretoProjZOX = auxProj.CreateParetoSlater2D_ZOX(frontierXOZ);
            List<CPolyVertex> effBoundZOX = auxProj.CreateEffFrontier2D_ZOX(paretoProjZOX);

            List<CPolyVertex> auxOutputPointsZOX = new List<CPolyVertex>();
            List<CRib> auxOutputRibsZOX = new List<CRib>();
            List<CRib> auxOutRibs1ZOX = new List<CRib>();
            List<CPolygon> auxOutTriansZOX = new List<CPolygon>();

            // The out arguments replace the empty lists created just above; only the triangle list
            // from each plane is used afterwards.
            UnenvelopZOX_InternalFrontier(effBoundZOX, globalX, globalZ, out auxOutputPointsZOX,
                out auxOutputRibsZOX, out auxOutRibs1ZOX, out auxOutTriansZOX);

            // second region: X-Y Axis
            List<CPolyVertex> frontierXOY = auxProj.CreateFrontierProjectionYOX(bestPoints_R);

            List<CPolyVertex> paretoProjYOX = auxProj.CreateParetoSlater2D_YOX(frontierXOY);

            List<CPolyVertex> effBoundYOX = auxProj.CreateEffFrontier2D_YOX(paretoProjYOX);

            List<CPolyVertex> auxOutputPointsYOX = new List<CPolyVertex>();
            List<CRib> auxOutputRibsYOX = new List<CRib>();
            List<CRib> auxOutRibs1YOX = new List<CRib>();
            List<CPolygon> auxOutTriansYOX = new List<CPolygon>();

            UnenvelopYOX_InternalFrontier(effBoundYOX, globalX, globalZ, out auxOutputPointsYOX,
                out auxOutputRibsYOX, out auxOutRibs1YOX, out auxOutTriansYOX);

            // finally the Z-Y rule
            List<CPolyVertex> frontierZOY = auxProj.CreateFrontierProjectionZOY(bestPoints_R);

            List<CPolyVertex> paretoProjZOY = auxProj.CreateParetoSlater2D_ZOY(frontierZOY);

            List<CPolyVertex> effBoundZOY = auxProj.CreateEffFrontier2D_ZOY(paretoProjZOY);

            List<CPolyVertex> auxOutputPointsZOY = new List<CPolyVertex>();
            List<CRib> auxOutputRibsZOY = new List<CRib>();
            List<CRib> auxOutRibs1ZOY = new List<CRib>();
            List<CPolygon> auxOutTriansZOY = new List<CPolygon>();

            UnenvelopZOY_InternalFrontier(effBoundZOY, globalX, globalZ, out auxOutputPointsZOY,
                out auxOutputRibsZOY, out auxOutRibs1ZOY, out auxOutTriansZOY);

            // now join all triangles and get the unbound internal frontier
            List<CPolygon> triansAll = new List<CPolygon>();

            // Triangles are gathered in the order ZOX, YOX, ZOY, which sets the order of the ribs
            // in the result.
            for (int i = 0; i < auxOutTriansZOX.Count; i++)
            {
                triansAll.Add(auxOutTriansZOX[i]);
            }

            for (int i = 0; i < auxOutTriansYOX.Count; i++)
            {
                triansAll.Add(auxOutTriansYOX[i]);
            }

            for (int i = 0; i < auxOutTriansZOY.Count; i++)
            {
                triansAll.Add(auxOutTriansZOY[i]);
            }

            // Declared outside the loops, so indexStartRib keeps its last value until a new match
            // replaces it; the flags are reset for each rib.
            int indexStartRib = 0;
            int indexEndRib = 0;
            bool testSubIndex1 = false;
            bool testSubIndex2 = false;

            List<CRib> unboundIfrFront = new List<CRib>();

            for (int i = 0; i < triansAll.Count; i++)
            {
                for (int j = 0; j < triansAll[i].Ribs.Count; j++)
                {
                    testSubIndex1 = false; testSubIndex2 = false;

                    // search for the start point
                    for (int existDMUInsideSegm = 0; existDMUInsideSegm < bestPoints_R.Length; existDMUInsideSegm++)
                    {
                        // Takes the lowest-index best point within the tolerance, because of the
                        // break.
                        double dist = GetEuclidDistance(triansAll[i].Ribs[j].StartPoint.Coordinates,
                            bestPoints_R[existDMUInsideSegm].Coordinates);

                        if (dist < toleranceLimit)
                        {
                            indexStartRib = existDMUInsideSegm;
                            testSubIndex1 = true;

                            break;
                        }
                    }
                    // search for the ending point
                    for (int existDMUInsideSegm = 0; existDMUInsideSegm < bestPoints_R.Length; existDMUInsideSegm++)
                    {

                        // Skips the point chosen for the start, so both ends of a rib cannot snap
                        // to the same best point.
                        if (existDMUInsideSegm != indexStartRib)
                        {
                            double dist = GetEuclidDistance(triansAll[i].Ribs[j].EndPoint.Coordinates,
                                bestPoints_R[existDMUInsideSegm].Coordinates);

                            if (dist < toleranceLimit)
                            {
                                indexEndRib = existDMUInsideSegm;
                                testSubIndex2 = true;
                                break;
                            }
                        }
                    }
                    // A rib is kept only if both ends matched; edges with an end away from every
                    // best point are dropped. An edge shared by two triangles is added once per
                    // triangle.
                    if (testSubIndex1)
                    {
                        if (testSubIndex2)
                        {
                            // Both endpoints come from bestPoints_R through CopyTo, not from the
                            // triangle edge, so the output uses the input points' data.
                            CRib auxRib = new CRib();
                            bestPoints_R[indexStartRib].CopyTo(auxRib.StartPoint);
                            bestPoints_R[indexEndRib].CopyTo(auxRib.EndPoint);
                            unboundIfrFront.Add(auxRib);
                        }
                    }
                }
            }
            return unboundIfrFront;
        }

        /// <summary>
        /// Returns true when both lists have the same count and the number of matching pairs equals
        /// that count. Two ribs match when their DMU indices agree in either direction. Two empty
        /// lists give true.
        /// </summary>
        private static bool TestInternalUnboundEffFrontier(List<CRib> internalRibsUnbound, List<CRib> externalRibs_effFrontier)
        {
            bool isIfrEqualsEfr = false;

            // Differing counts give false without any comparison.
            if (internalRibsUnbound.Count != externalRibs_effFrontier.Count)
            {
                isIfrEqualsEfr = false;
            }
            else
            {
                int indexEqual = 0;

                for (int i = 0; i < internalRibsUnbound.Count; i++)
                {
                    for (int k = 0; k < externalRibs_effFrontier.Count; k++)
                    {
                        // && binds tighter than ||, so this accepts the same side in either
                        // direction.
                        if (internalRibsUnbound[i].StartPoint.IndexOfDMU == externalRibs_effFrontier[k].StartPoint.IndexOfDMU
                            && internalRibsUnbound[i].EndPoint.IndexOfDMU == externalRibs_effFrontier[k].EndPoint.IndexOfDMU
                            || internalRibsUnbound[i].StartPoint.IndexOfDMU == externalRibs_effFrontier[k].EndPoint.IndexOfDMU
                            && internalRibsUnbound[i].EndPoint.IndexOfDMU == externalRibs_effFrontier[k].StartPoint.IndexOfDMU)
                        {
                            // Matches are counted over all pairs, so a rib matching several
                            // entries counts more than once. For example, internal {A,A} against
                            // external {A,B} gives 2 and returns true.
                            indexEqual++;
                        }
                    }
                }
                // Counts are equal in this branch, so both tests reduce to indexEqual equal to
                // that count.
                if (indexEqual == internalRibsUnbound.Count && indexEqual == externalRibs_effFrontier.Count)
                {
                    isIfrEqualsEfr = true;
                }
            }

            return isIfrEqualsEfr;
        }

    }
}
