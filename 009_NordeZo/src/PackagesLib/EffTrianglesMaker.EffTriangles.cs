/*
 * Builds a set of triangles over the input points by projecting the points onto an ellipsoid,
 * triangulating them there, and mapping each triangle vertex back to its source point by
 * IndexOfDMU. It keeps the candidate that passes the tests with the largest total area, together
 * with its free ribs. GetEffTriangles drives the search: for each column index it asks
 * GetTrianglesAtEllipsoid_Internal for a triangulation and pairs source and ellipsoid points
 * through SetLinkBetweenPoints. ApproximateRibByRelation then separates coincident coordinates,
 * and triangle and convexity tests filter the result. GetTotalArea scores each accepted candidate,
 * and GetFreeRibs, which relies on GetIntersectionSegmentByZOX, decides which candidate ribs stay
 * free. The source points are shifted by globalX and globalZ before projection, and every
 * coordinate written back into a triangle has that shift subtracted, so results come out in the
 * caller's frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PackagesLib
{
    public partial class EffTrianglesMaker
    {
        #region Methods
        /// <summary>
        /// Returns the best triangulation found and gives its free ribs through optFreeRibs. With
        /// fewer than three points it returns an empty list and only fills optFreeRibs. The global
        /// values serve both as an offset added to X and Z of the source points and as the vector
        /// whose length sizes the ellipsoid, and they are passed on unchanged to the frontier
        /// tests. Candidates are compared only by total area, and among equal areas the earliest
        /// column is kept.
        /// </summary>
        public static List<CPolygon> GetEffTriangles(Dictionary<int, double[]> sourceProblemPoints, double globalX, double globalY, double globalZ, out List<CRib> optFreeRibs)
        {
            // Starts empty and is refilled only when a candidate beats optSquare, so it stays
            // empty when no column passes the tests.
            List<CPolygon> optTriangles = new List<CPolygon>();
            // Assigned at once so the out parameter is set on every path; with zero points both
            // results stay empty.
            optFreeRibs = new List<CRib>();
            // CreateSource_R turns the dictionary into CPolyVertex entries that carry IndexOfDMU.
            // These entries are shifted in place below and reused by every column of both passes.
            CPolyVertex[] sourcePoints_R = CreateSource_R(sourceProblemPoints);
            // Fewer than three points cannot form a triangle, so they are reported as free ribs
            // and no triangles are returned.
            if (sourcePoints_R.Length < 3)
            {
                if (sourcePoints_R.Length == 2)
                {
                    // Two points become one rib running from the first to the second.
                    CRib rib = new CRib();
                    sourcePoints_R[0].CopyTo(rib.StartPoint);
                    sourcePoints_R[1].CopyTo(rib.EndPoint);
                    optFreeRibs.Add(rib);
                }
                else if (sourcePoints_R.Length == 1)
                {
                    // A single point becomes a zero-length rib whose start and end are the same
                    // point.
                    CRib rib = new CRib();
                    sourcePoints_R[0].CopyTo(rib.StartPoint);
                    sourcePoints_R[0].CopyTo(rib.EndPoint);
                    optFreeRibs.Add(rib);
                }
            }
            else
            {
                // Length of the (globalX, globalY, globalZ) vector. For example, (3, 0, 4) gives
                // 5, so the semi-axes below are 6, 11 and 6.
                double sourceMaxRadius = Math.Sqrt(globalX * globalX + globalY * globalY + globalZ * globalZ);
                double semiAxisA = sourceMaxRadius * 1.2;
                double semiAxisB = sourceMaxRadius * 2.2;
                double semiAxisC = sourceMaxRadius * 1.2;
                // The ellipsoid centre sits at twice the offset in X and Z and at zero in Y, so an
                // offset of (3, 0, 4) puts it at (6, 0, 8).
                double centerX = globalX * 2;
                double centerY = 0;
                double centerZ = globalZ * 2;
                // Moves the points in sourcePoints_R into the ellipsoid's frame. Only X and Z
                // move, which matches the centre's Y of zero. Every coordinate later written back
                // into a triangle subtracts globalX and globalZ to undo this shift.
                for (int sourceIndex = 0; sourceIndex < sourcePoints_R.Length; sourceIndex++)
                {
                    sourcePoints_R[sourceIndex].Coordinates[0] += globalX;
                    sourcePoints_R[sourceIndex].Coordinates[2] += globalZ;
                }

                // Images are collected in the same order as sourcePoints_R, so entry i here
                // belongs to source point i when the dictionary is filled below.
                List<double[]> ellipsoidPointsWithoutIndexOfDMU = new List<double[]>();
                for (int sourceIndex = 0; sourceIndex < sourcePoints_R.Length; sourceIndex++)
                {
                    // GetPointAtEllipsoid maps each shifted source point onto the ellipsoid
                    // defined by the centre and semi-axes above.
                    CPolyVertex ellipsoidPoint = GetPointAtEllipsoid(sourcePoints_R[sourceIndex], centerX, centerY, centerZ, semiAxisA, semiAxisB, semiAxisC);
                    ellipsoidPointsWithoutIndexOfDMU.Add(ellipsoidPoint.Coordinates);
                }
                // Keys are the source points' IndexOfDMU values, which the loops below use to find
                // a vertex's source point. Dictionary.Add throws ArgumentException if two source
                // points share an identifier.
                Dictionary<int, double[]> ellipsoidPoints = new Dictionary<int, double[]>();
                for (int sourceIndex = 0; sourceIndex < ellipsoidPointsWithoutIndexOfDMU.Count; sourceIndex++)
                {
                    ellipsoidPoints.Add(sourcePoints_R[sourceIndex].IndexOfDMU, ellipsoidPointsWithoutIndexOfDMU[sourceIndex]);
                }

                // Starts at the lowest double, so the first candidate that passes every test is
                // accepted even with zero total area. Later candidates must be strictly larger to
                // replace it.
                double optSquare = Double.MinValue;
                // Each column index is passed to GetTrianglesAtEllipsoid_Internal, so there is one
                // candidate per iteration and as many iterations as ellipsoid points. Each
                // iteration rebuilds its working data from ellipsoidPoints and sourcePoints_R.
                for (int column = 0; column < ellipsoidPoints.Count; column++)
                {
                    List<CPolygon> extrnlTr = GetTrianglesAtEllipsoid_Internal(ellipsoidPoints, column);
                    // A fresh conversion of ellipsoidPoints on each iteration. Each relation rib
                    // starts at a shifted source point and ends at its matched ellipsoid point,
                    // and the start coordinates are what the triangles are moved back to.
                    CPolyVertex[] newSource_R = CreateSource_R(ellipsoidPoints);
                    // Both arrays are in the shifted frame, so the distances used for matching
                    // compare points in the same coordinates.
                    List<CRib> relationsBtwPoints = SetLinkBetweenPoints(sourcePoints_R, newSource_R);

                    List<CPolyVertex> allExchangedVertes = new List<CPolyVertex>();
                    List<CPolyVertex> exchangeVertexes = new List<CPolyVertex>();
                    List<CPolygon> extrnlTr_ReturnedAtSource = new List<CPolygon>();
                    // The wrappers reuse the Vertexes and Ribs lists of extrnlTr instead of
                    // copying them, so every change below also shows in extrnlTr.
                    for (int indexOfTr = 0; indexOfTr < extrnlTr.Count; indexOfTr++)
                    {
                        CPolygon trOne = new CPolygon();
                        trOne.Vertexes = extrnlTr[indexOfTr].Vertexes;
                        trOne.Ribs = extrnlTr[indexOfTr].Ribs;
                        extrnlTr_ReturnedAtSource.Add(trOne);
                    }
                    for (int trIndex = 0; trIndex < extrnlTr_ReturnedAtSource.Count; trIndex++)
                    {
                        //For all vertexes of triangle:
                        for (int vertexIndex = 0; vertexIndex < extrnlTr_ReturnedAtSource[trIndex].Vertexes.Count; vertexIndex++)
                        {
                            //we set into the loop every point of source relation
                            for (int source_rIndex = 0; source_rIndex < relationsBtwPoints.Count; source_rIndex++)
                            {
                                //if at the sourse_r we paint the point with contemporary identifier, then we return the point at the common relation 
                                if (relationsBtwPoints[source_rIndex].StartPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].IndexOfDMU)
                                {
                                    // Writes the shifted source coordinates minus the X and Z
                                    // offset, which returns the vertex to the caller's frame. For
                                    // example, a source X of 1 with globalX 3 is held in the
                                    // relation as 4 and written back as 1.
                                    extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[0] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[0] - globalX;
                                    extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[1] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[1];
                                    extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[2] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[2] - globalZ;
                                }
                            }
                        }
                        // Rib ends receive the same mapping as the vertexes. Start and end are
                        // tested separately against every relation.
                        for (int ribIndex = 0; ribIndex < extrnlTr_ReturnedAtSource[trIndex].Ribs.Count; ribIndex++)
                        {
                            for (int source_rIndex = 0; source_rIndex < relationsBtwPoints.Count; source_rIndex++)
                            {
                                if (relationsBtwPoints[source_rIndex].StartPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.IndexOfDMU)
                                {
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[0] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[0] - globalX;
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[1] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[1];
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[2] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[2] - globalZ;
                                }
                                if (relationsBtwPoints[source_rIndex].StartPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.IndexOfDMU)
                                {
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[0] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[0] - globalX;
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[1] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[1];
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[2] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[2] - globalZ;
                                }
                            }
                        }
                        //we approach ribs of triangle to sourse points by values of relation
                        for (int ribIndex = 0; ribIndex < extrnlTr_ReturnedAtSource[trIndex].Ribs.Count; ribIndex++)
                        {
                            exchangeVertexes.Clear();
                            // The identifiers are saved first because ApproximateRibByRelation
                            // returns a newly built CRib that replaces this rib in the list, and
                            // they are written back onto it right after. Its coordinates are
                            // refilled from the triangle's vertexes in a later loop that matches
                            // rib ends to vertexes by these identifiers, so that loop must stay
                            // after this one.
                            int StartPointIndexOfDMU = extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.IndexOfDMU;
                            int EndPointIndexOfDMU = extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.IndexOfDMU;
                            extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex] = ApproximateRibByRelation(extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex], relationsBtwPoints, out exchangeVertexes);
                            extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.IndexOfDMU = StartPointIndexOfDMU;
                            extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.IndexOfDMU = EndPointIndexOfDMU;
                            // Points adjusted for every rib are gathered here. The same IndexOfDMU
                            // may appear more than once, and later entries are applied after
                            // earlier ones.
                            for (int exchVerteIndex = 0; exchVerteIndex < exchangeVertexes.Count; exchVerteIndex++)
                            {
                                allExchangedVertes.Add(exchangeVertexes[exchVerteIndex]);
                            }
                        }
                    }

                    // This second pass over the triangles runs only after all ribs are processed,
                    // so every adjusted point is known before any vertex is updated.
                    for (int trIndex = 0; trIndex < extrnlTr_ReturnedAtSource.Count; trIndex++)
                    {
                        for (int vertexIndex = 0; vertexIndex < extrnlTr_ReturnedAtSource[trIndex].Vertexes.Count; vertexIndex++)
                        {
                            for (int indexOfChanged = 0; indexOfChanged < allExchangedVertes.Count; indexOfChanged++)
                            {
                                //if vertex of Triangle has changed then
                                if (extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].IndexOfDMU == allExchangedVertes[indexOfChanged].IndexOfDMU)
                                {
                                    //vertex will copy each coordinate of point or nothing
                                    for (int coordIndex = 0; coordIndex < extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates.Length; coordIndex++)
                                    {
                                        // Only nonzero coordinates are copied.
                                        // ApproximateRibByRelation sets just the axes it adjusted
                                        // on a new CPolyVertex, and any axis holding zero here is
                                        // skipped, including one whose adjusted value is exactly
                                        // zero.
                                        if (allExchangedVertes[indexOfChanged].Coordinates[coordIndex] != 0)
                                        {
                                            extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[coordIndex] = allExchangedVertes[indexOfChanged].Coordinates[coordIndex];
                                            // Exchanged values are in the shifted frame, so X and
                                            // Z lose the offset while Y is copied as it is. For
                                            // example, an adjusted X of 4.001 with globalX 3
                                            // becomes 1.001.
                                            if (coordIndex == 0)
                                            {
                                                extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[coordIndex] -= globalX;
                                            }
                                            else if (coordIndex == 2)
                                            {
                                                extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[coordIndex] -= globalZ;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Each rib end takes its coordinates from the triangle vertex with the
                        // same IndexOfDMU. This restores the coordinates of ribs replaced by
                        // ApproximateRibByRelation and carries any adjustment over to them.
                        for (int ribIndex = 0; ribIndex < extrnlTr_ReturnedAtSource[trIndex].Ribs.Count; ribIndex++)
                        {
                            for (int vertexIndex = 0; vertexIndex < extrnlTr_ReturnedAtSource[trIndex].Vertexes.Count; vertexIndex++)
                            {
                                if (extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].IndexOfDMU)
                                {
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[0] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[0];
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[1] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[1];
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[2] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[2];
                                }
                                if (extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].IndexOfDMU)
                                {
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[0] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[0];
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[1] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[1];
                                    extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[2] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[2];
                                }
                            }
                        }
                    }

                    // Used only to call TestTrianglePPS below.
                    CPolygon oNew = new CPolygon();
                    // Candidate free ribs are taken from the full triangle set, before
                    // TestTrianglePPS drops any triangle. GetFreeRibs later checks them against
                    // the surviving triangles.
                    List<CRib> freeRibs_AtTestEff = TestFrontierFreeRibs(extrnlTr_ReturnedAtSource, globalX, globalY, globalZ);
                    // Each triangle is copied with CopyTo into a CPolygon that has its own empty
                    // lists, because extrnlTr_ReturnedAtSource is cleared and refilled from these
                    // copies.
                    List<CPolygon> trianglesCopy = new List<CPolygon>();
                    for (int index = 0; index < extrnlTr_ReturnedAtSource.Count; index++)
                    {
                        CPolygon one = new CPolygon();
                        one.Vertexes = new List<CPolyVertex>();
                        one.Ribs = new List<CRib>();
                        extrnlTr_ReturnedAtSource[index].CopyTo(one);
                        trianglesCopy.Add(one);
                    }

                    // The internal-frontier check uses the shifted source points and the external
                    // sides of the full, unfiltered triangle set. Only this first pass applies the
                    // check.
                    List<CRib> intern_FrontierRibs_Unenvelop = GetInternalFrontier_Unenvelop(sourcePoints_R, globalX, globalY, globalZ);
                    List<CRib> externalSides_Before = GetExternalSides(extrnlTr_ReturnedAtSource);
                    bool passingOfConvexity = TestInternalUnboundEffFrontier(intern_FrontierRibs_Unenvelop, externalSides_Before);

                    // When the check fails, the column is skipped and nothing from it is kept.
                    if (passingOfConvexity)
                    {
                        extrnlTr_ReturnedAtSource.Clear();

                        // Keeps only the copies whose first three vertexes TestTrianglePPS
                        // accepts, so every triangle must have at least three vertexes.
                        for (int trianIndex = 0; trianIndex < trianglesCopy.Count; trianIndex++)
                        {
                            bool oka = oNew.TestTrianglePPS(trianglesCopy[trianIndex].Vertexes[0], trianglesCopy[trianIndex].Vertexes[1], trianglesCopy[trianIndex].Vertexes[2]);
                            if (oka)
                            {
                                extrnlTr_ReturnedAtSource.Add(trianglesCopy[trianIndex]);
                            }
                        }

                        // The convexity test sees only the triangles that survived the filter, and
                        // only a passing set is scored.
                        bool passFrontierConvexity = TestFrontierConvexity(extrnlTr_ReturnedAtSource, globalX, globalY, globalZ);
                        if (passFrontierConvexity)
                        {
                            //the value is very important when all triangles has loaded to Frontier of convexity and tests have been passed
                            List<CRib> freeRibs = GetFreeRibs(freeRibs_AtTestEff, extrnlTr_ReturnedAtSource);
                            // Sum of the Heron areas of the surviving triangles. A NaN total never
                            // compares greater than optSquare, so it is never kept.
                            double square = GetTotalArea(extrnlTr_ReturnedAtSource);
                            // The comparison is strict, so an equal area from a later column does
                            // not replace the earlier best.
                            if (optSquare < square)
                            {
                                optSquare = square;
                                // The previous best is discarded in full: the triangles are
                                // cleared and optFreeRibs gets a new list, so both outputs always
                                // describe the same column.
                                optTriangles.Clear();
                                optFreeRibs = new List<CRib>();
                                // Each stored triangle gets new Vertexes and Ribs lists, but the
                                // vertex and rib objects in them are those of this iteration's
                                // copies, which are built anew on every iteration.
                                for (int tr = 0; tr < extrnlTr_ReturnedAtSource.Count; tr++)
                                {
                                    CPolygon optTr = new CPolygon();
                                    optTr.Vertexes = new List<CPolyVertex>();
                                    optTr.Ribs = new List<CRib>();
                                    for (int trVerIndex = 0; trVerIndex < extrnlTr_ReturnedAtSource[tr].Vertexes.Count; trVerIndex++)
                                    {
                                        optTr.Vertexes.Add(extrnlTr_ReturnedAtSource[tr].Vertexes[trVerIndex]);
                                    }
                                    for (int trRibIndex = 0; trRibIndex < extrnlTr_ReturnedAtSource[tr].Ribs.Count; trRibIndex++)
                                    {
                                        optTr.Ribs.Add(extrnlTr_ReturnedAtSource[tr].Ribs[trRibIndex]);
                                    }
                                    optTriangles.Add(optTr);
                                }
                                // Each free rib is rebuilt as a new CRib from its start and end
                                // points, so only the endpoints are carried over.
                                for (int freeRIndex = 0; freeRIndex < freeRibs.Count; freeRIndex++)
                                {
                                    CRib oldRib = new CRib();
                                    freeRibs[freeRIndex].StartPoint.CopyTo(oldRib.StartPoint);
                                    freeRibs[freeRIndex].EndPoint.CopyTo(oldRib.EndPoint);
                                    optFreeRibs.Add(oldRib);
                                }
                            }
                        }
                        // Emptied so nothing from this column reaches the next iteration. Stored
                        // triangles hold their own lists, so clearing this list leaves them
                        // intact.
                        extrnlTr_ReturnedAtSource.Clear();
                    }
                }
                // Fallback pass, run only when the first pass stored no triangles. It repeats the
                // same steps with two differences: AddExternalTriangles is applied to each
                // triangulation first, and the internal-frontier check is skipped.
                if (optTriangles.Count <= 0)
                {
                    //second step - internal and exsternal points
                    for (int column = 0; column < ellipsoidPoints.Count; column++)
                    {
                        List<CPolygon> extrnlTr = GetTrianglesAtEllipsoid_Internal(ellipsoidPoints, column);
                        // AddExternalTriangles is called on extrnlTr before the wrappers below
                        // take its lists. This call is the main difference from the first pass.
                        AddExternalTriangles(extrnlTr);
                        // As in the first pass, relations are rebuilt from a fresh conversion of
                        // ellipsoidPoints for every column.
                        CPolyVertex[] newSource_R = CreateSource_R(ellipsoidPoints);
                        List<CRib> relationsBtwPoints = SetLinkBetweenPoints(sourcePoints_R, newSource_R);

                        List<CPolyVertex> allExchangedVertes = new List<CPolyVertex>();
                        List<CPolyVertex> exchangeVertexes = new List<CPolyVertex>();
                        List<CPolygon> extrnlTr_ReturnedAtSource = new List<CPolygon>();
                        for (int indexOfTr = 0; indexOfTr < extrnlTr.Count; indexOfTr++)
                        {
                            CPolygon trOne = new CPolygon();
                            trOne.Vertexes = extrnlTr[indexOfTr].Vertexes;
                            trOne.Ribs = extrnlTr[indexOfTr].Ribs;
                            extrnlTr_ReturnedAtSource.Add(trOne);
                        }
                        for (int trIndex = 0; trIndex < extrnlTr_ReturnedAtSource.Count; trIndex++)
                        {
                            //For all vertexes of triangle:
                            for (int vertexIndex = 0; vertexIndex < extrnlTr_ReturnedAtSource[trIndex].Vertexes.Count; vertexIndex++)
                            {
                                //we set into the loop every point of source relation
                                for (int source_rIndex = 0; source_rIndex < relationsBtwPoints.Count; source_rIndex++)
                                {
                                    //if at the sourse_r we paint the point with contemporary identifier, then we return the point at the common relation 
                                    if (relationsBtwPoints[source_rIndex].StartPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].IndexOfDMU)
                                    {
                                        // Same mapping as the first pass: the coordinates of the
                                        // relation's source point, with the X and Z offset
                                        // removed.
                                        extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[0] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[0] - globalX;
                                        extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[1] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[1];
                                        extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[2] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[2] - globalZ;
                                    }
                                }
                            }
                            for (int ribIndex = 0; ribIndex < extrnlTr_ReturnedAtSource[trIndex].Ribs.Count; ribIndex++)
                            {
                                for (int source_rIndex = 0; source_rIndex < relationsBtwPoints.Count; source_rIndex++)
                                {
                                    if (relationsBtwPoints[source_rIndex].StartPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.IndexOfDMU)
                                    {
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[0] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[0] - globalX;
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[1] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[1];
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[2] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[2] - globalZ;
                                    }
                                    if (relationsBtwPoints[source_rIndex].StartPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.IndexOfDMU)
                                    {
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[0] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[0] - globalX;
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[1] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[1];
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[2] = relationsBtwPoints[source_rIndex].StartPoint.Coordinates[2] - globalZ;
                                    }
                                }
                            }
                            //we approach ribs of triangle to sourse points by values of relation
                            for (int ribIndex = 0; ribIndex < extrnlTr_ReturnedAtSource[trIndex].Ribs.Count; ribIndex++)
                            {
                                exchangeVertexes.Clear();
                                int StartPointIndexOfDMU = extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.IndexOfDMU;
                                int EndPointIndexOfDMU = extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.IndexOfDMU;
                                // As in the first pass, the rib is replaced by the returned CRib
                                // and gets its identifiers back. Its coordinates are restored from
                                // the vertexes further down.
                                extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex] = ApproximateRibByRelation(extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex], relationsBtwPoints, out exchangeVertexes);
                                extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.IndexOfDMU = StartPointIndexOfDMU;
                                extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.IndexOfDMU = EndPointIndexOfDMU;
                                for (int exchVerteIndex = 0; exchVerteIndex < exchangeVertexes.Count; exchVerteIndex++)
                                {
                                    allExchangedVertes.Add(exchangeVertexes[exchVerteIndex]);
                                }
                            }
                        }

                        for (int trIndex = 0; trIndex < extrnlTr_ReturnedAtSource.Count; trIndex++)
                        {
                            for (int vertexIndex = 0; vertexIndex < extrnlTr_ReturnedAtSource[trIndex].Vertexes.Count; vertexIndex++)
                            {
                                for (int indexOfChanged = 0; indexOfChanged < allExchangedVertes.Count; indexOfChanged++)
                                {
                                    //if vertex of Triangle has changed then
                                    if (extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].IndexOfDMU == allExchangedVertes[indexOfChanged].IndexOfDMU)
                                    {
                                        //vertex will copy each coordinate of point or nothing
                                        for (int coordIndex = 0; coordIndex < extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates.Length; coordIndex++)
                                        {
                                            // Same nonzero rule as the first pass: only axes
                                            // holding a nonzero value are copied, and X and Z are
                                            // then shifted back.
                                            if (allExchangedVertes[indexOfChanged].Coordinates[coordIndex] != 0)
                                            {
                                                extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[coordIndex] = allExchangedVertes[indexOfChanged].Coordinates[coordIndex];
                                                if (coordIndex == 0)
                                                {
                                                    extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[coordIndex] -= globalX;
                                                }
                                                else if (coordIndex == 2)
                                                {
                                                    extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[coordIndex] -= globalZ;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            for (int ribIndex = 0; ribIndex < extrnlTr_ReturnedAtSource[trIndex].Ribs.Count; ribIndex++)
                            {
                                for (int vertexIndex = 0; vertexIndex < extrnlTr_ReturnedAtSource[trIndex].Vertexes.Count; vertexIndex++)
                                {
                                    if (extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].IndexOfDMU)
                                    {
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[0] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[0];
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[1] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[1];
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].StartPoint.Coordinates[2] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[2];
                                    }
                                    if (extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.IndexOfDMU == extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].IndexOfDMU)
                                    {
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[0] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[0];
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[1] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[1];
                                        extrnlTr_ReturnedAtSource[trIndex].Ribs[ribIndex].EndPoint.Coordinates[2] = extrnlTr_ReturnedAtSource[trIndex].Vertexes[vertexIndex].Coordinates[2];
                                    }
                                }
                            }
                        }

                        CPolygon oNew = new CPolygon();
                        // Candidate free ribs come from the full set before filtering, as in the
                        // first pass.
                        List<CRib> freeRibs_AtTestEff = TestFrontierFreeRibs(extrnlTr_ReturnedAtSource, globalX, globalY, globalZ);
                        List<CPolygon> trianglesCopy = new List<CPolygon>();
                        for (int index = 0; index < extrnlTr_ReturnedAtSource.Count; index++)
                        {
                            CPolygon one = new CPolygon();
                            one.Vertexes = new List<CPolyVertex>();
                            one.Ribs = new List<CRib>();
                            extrnlTr_ReturnedAtSource[index].CopyTo(one);
                            trianglesCopy.Add(one);
                        }
                        // Unlike the first pass, filtering starts here without the
                        // internal-frontier check, so every column reaches TestTrianglePPS.
                        extrnlTr_ReturnedAtSource.Clear();
                        for (int trianIndex = 0; trianIndex < trianglesCopy.Count; trianIndex++)
                        {
                            bool oka = oNew.TestTrianglePPS(trianglesCopy[trianIndex].Vertexes[0], trianglesCopy[trianIndex].Vertexes[1], trianglesCopy[trianIndex].Vertexes[2]);
                            if (oka)
                            {
                                extrnlTr_ReturnedAtSource.Add(trianglesCopy[trianIndex]);
                            }
                        }

                        // Only a set that passes the convexity test is scored, and the comparison
                        // against optSquare is the same strict test as in the first pass.
                        bool passFrontierConvexity = TestFrontierConvexity(extrnlTr_ReturnedAtSource, globalX, globalY, globalZ);
                        if (passFrontierConvexity)
                        {
                            //the value is very important when all triangles has loaded to Frontier of convexity and tests have been passed
                            List<CRib> freeRibs = GetFreeRibs(freeRibs_AtTestEff, extrnlTr_ReturnedAtSource);
                            double square = GetTotalArea(extrnlTr_ReturnedAtSource);
                            if (optSquare < square)
                            {
                                optSquare = square;
                                optTriangles.Clear();
                                optFreeRibs = new List<CRib>();
                                for (int tr = 0; tr < extrnlTr_ReturnedAtSource.Count; tr++)
                                {
                                    CPolygon optTr = new CPolygon();
                                    optTr.Vertexes = new List<CPolyVertex>();
                                    optTr.Ribs = new List<CRib>();
                                    for (int trVerIndex = 0; trVerIndex < extrnlTr_ReturnedAtSource[tr].Vertexes.Count; trVerIndex++)
                                    {
                                        optTr.Vertexes.Add(extrnlTr_ReturnedAtSource[tr].Vertexes[trVerIndex]);
                                    }
                                    for (int trRibIndex = 0; trRibIndex < extrnlTr_ReturnedAtSource[tr].Ribs.Count; trRibIndex++)
                                    {
                                        optTr.Ribs.Add(extrnlTr_ReturnedAtSource[tr].Ribs[trRibIndex]);
                                    }
                                    optTriangles.Add(optTr);
                                }
                                for (int freeRIndex = 0; freeRIndex < freeRibs.Count; freeRIndex++)
                                {
                                    CRib oldRib = new CRib();
                                    freeRibs[freeRIndex].StartPoint.CopyTo(oldRib.StartPoint);
                                    freeRibs[freeRIndex].EndPoint.CopyTo(oldRib.EndPoint);
                                    optFreeRibs.Add(oldRib);
                                }
                            }
                        }
                        // Emptied before the next column, as in the first pass.
                        extrnlTr_ReturnedAtSource.Clear();
                    }
                }            
            }
            // Both results come from the same winning column. When three or more points yield no
            // scored candidate, both stay empty.
            return optTriangles;
        }
       
       
        ///<summary>
        ///The method returns segment which crosses the level
        ///level - is the level of axis OY
        ///</summary>
        private static bool GetIntersectionSegmentByZOX(CRib segment, double levelY,
                                                        out CPolyVertex intersectionPoint)
        {           
            // Uses bisection to find where the segment reaches the horizontal plane Y = levelY,
            // and returns false when both ends lie strictly on one side of it. P1 and P2 hold the
            // fixed upper and lower ends that describe the line for GetYAtLine, while P3 and P4
            // form the bracket that shrinks. eps is the tolerance for the line's Y at a midpoint.
            // A segment lying flat at exactly levelY returns its midpoint and true.
            double eps = 0.001; //точность            
            intersectionPoint = new CPolyVertex();
            bool isIntersection = false;            
            double P1x = 0;
            double P1y = 0;
            double P1z = 0;
            double P2x = 0;
            double P2y = 0;
            double P2z = 0;
            double P3x = 0;
            double P3y = 0;
            double P3z = 0;
            double P4x = 0;
            double P4y = 0;
            double P4z = 0;
            // An end lying exactly at levelY keeps the segment in play; only segments strictly
            // below or strictly above are rejected here.
            if (segment.EndPoint.Coordinates[1] < levelY && segment.StartPoint.Coordinates[1] < levelY
                || segment.EndPoint.Coordinates[1] > levelY && segment.StartPoint.Coordinates[1] > levelY)
            {
                isIntersection = false;
            }
            else
            { 
                //Чтобы удобно было искать по формулам - верх прямой - 1, низ - 2
                if (segment.StartPoint.Coordinates[1] > segment.EndPoint.Coordinates[1])
                {                    
                    P1x = segment.StartPoint.Coordinates[0];
                    P1y = segment.StartPoint.Coordinates[1];
                    P1z = segment.StartPoint.Coordinates[2];
                    P2x = segment.EndPoint.Coordinates[0];
                    P2y = segment.EndPoint.Coordinates[1];
                    P2z = segment.EndPoint.Coordinates[2];

                    // P3 and P4 start at the same two ends as P1 and P2, but only P3 and P4 are
                    // moved by the search.
                    P3x = segment.StartPoint.Coordinates[0];
                    P3y = segment.StartPoint.Coordinates[1];
                    P3z = segment.StartPoint.Coordinates[2];
                    P4x = segment.EndPoint.Coordinates[0];
                    P4y = segment.EndPoint.Coordinates[1];
                    P4z = segment.EndPoint.Coordinates[2];

                }//изменение значений, чтобы удобно было искать
                else if (segment.StartPoint.Coordinates[1] < segment.EndPoint.Coordinates[1])
                {
                    P1x = segment.EndPoint.Coordinates[0];
                    P1y = segment.EndPoint.Coordinates[1];
                    P1z = segment.EndPoint.Coordinates[2];
                    P2x = segment.StartPoint.Coordinates[0];
                    P2y = segment.StartPoint.Coordinates[1];
                    P2z = segment.StartPoint.Coordinates[2];

                    P3x = segment.EndPoint.Coordinates[0];
                    P3y = segment.EndPoint.Coordinates[1];
                    P3z = segment.EndPoint.Coordinates[2];
                    P4x = segment.StartPoint.Coordinates[0];
                    P4y = segment.StartPoint.Coordinates[1];
                    P4z = segment.StartPoint.Coordinates[2];
                }//если прямая параллельна оси ОХ, то нельзя с помощью масштабирования поймать ее                
                else if(Math.Abs(segment.StartPoint.Coordinates[1] - segment.EndPoint.Coordinates[1]) < eps
                    && Math.Abs(segment.StartPoint.Coordinates[1] - levelY) >= eps)
                {
                    isIntersection = false;
                }
                else
                {
                    // Reached when both ends have the same Y. The first check leaves this case
                    // only for a segment lying flat at levelY, and its midpoint is returned as the
                    // crossing.
                    intersectionPoint.Coordinates[0] = (segment.StartPoint.Coordinates[0] + segment.EndPoint.Coordinates[0]) / 2;
                    intersectionPoint.Coordinates[1] = (segment.StartPoint.Coordinates[1] + segment.EndPoint.Coordinates[1]) / 2;
                    intersectionPoint.Coordinates[2] = (segment.StartPoint.Coordinates[2] + segment.EndPoint.Coordinates[2]) / 2;
                    return true;
                }
                // The midpoint of P3 and P4 replaces whichever end lies on the same side of
                // levelY, halving the bracket until a midpoint's line Y is within eps of levelY.
                // For example, with ends at Y 4 and 0 and levelY 1, the first midpoint is at Y 2;
                // if GetYAtLine also gives 2 there, P3 moves to it, and the next midpoint, at Y 1,
                // is returned.
                bool isFound = false;
                while (!isFound)
                {
                    CPolyVertex pX = new CPolyVertex();
                    pX.Coordinates[0] = (P3x + P4x) / 2;
                    pX.Coordinates[1] = (P3y + P4y) / 2;
                    pX.Coordinates[2] = (P3z + P4z) / 2;                 
                    // GetYAtLine receives the midpoint's X and Z and the fixed line P1–P2, and its
                    // result, not the midpoint's own Y, decides the side.
                    double x1y = GetYAtLine(pX.Coordinates[0], pX.Coordinates[2], P1x, P1y, P1z, P2x, P2y, P2z);
                    if (double.IsNaN(x1y))
                    {
                        // Shared X or Z at both ends: the midpoint's own Y lies on the segment.
                        x1y = pX.Coordinates[1];
                    }
                    if (Math.Abs(x1y - levelY) > eps)
                    {
                        if (x1y > levelY)
                        { 
                            P3x = pX.Coordinates[0];
                            P3y = pX.Coordinates[1];
                            P3z = pX.Coordinates[2];
                        }
                        else
                        {
                            P4x = pX.Coordinates[0];
                            P4y = pX.Coordinates[1];
                            P4z = pX.Coordinates[2];
                        }
                    }
                    else
                    {
                        isFound = true;
                        // The midpoint itself is returned, not a point whose Y is set to levelY.
                        intersectionPoint.Coordinates[0] = pX.Coordinates[0];
                        intersectionPoint.Coordinates[1] = pX.Coordinates[1];
                        intersectionPoint.Coordinates[2] = pX.Coordinates[2];
                        isIntersection = true;
                    }
                }
            }
            return isIntersection;
        }        
        /// <summary>
        /// Keeps the candidate ribs that no other rib blocks. For each candidate it gathers the
        /// ribs of all triangles, drops repeats, adds the other candidates, and tests every one
        /// against the plane Y through the candidate's midpoint using GetIntersectionSegmentByZOX.
        /// A crossing with both X and Z smaller than the midpoint's blocks the candidate: midpoint
        /// (3, 1, 3) is blocked by a crossing at (1, 1, 2) but not by one at (4, 1, 0). Kept ribs
        /// are the candidate objects themselves, in their original order.
        /// </summary>
        private static List<CRib> GetFreeRibs(List<CRib> candidateFreeRibs, List<CPolygon> realTriangles)
        {
            List<CRib> freeRibs = new List<CRib>();
            List<CRib> allPoints = new List<CRib>();
            for (int rib = 0; rib < candidateFreeRibs.Count; rib++)
            {
                // The comparison list is rebuilt for every candidate because the set of other
                // candidates appended to it changes with the one under test.
                allPoints.Clear();
                for (int tr = 0; tr < realTriangles.Count; tr++)
                {
                    for (int ribIndex = 0; ribIndex < realTriangles[tr].Ribs.Count; ribIndex++)
                    {
                        allPoints.Add(realTriangles[tr].Ribs[ribIndex]);
                    }
                }
                // Two ribs joining the same pair of IndexOfDMU values, in either direction, count
                // as repeats, and the one at index oth is removed from the list.
                for (int all = 0; all < allPoints.Count; all++)
                {
                    for (int oth = 0; oth < allPoints.Count; oth++)
                    {
                        if (all != oth)
                        {
                            if (allPoints[all].StartPoint.IndexOfDMU == allPoints[oth].StartPoint.IndexOfDMU
                               && allPoints[all].EndPoint.IndexOfDMU == allPoints[oth].EndPoint.IndexOfDMU
                               || allPoints[all].StartPoint.IndexOfDMU == allPoints[oth].EndPoint.IndexOfDMU
                               && allPoints[all].EndPoint.IndexOfDMU == allPoints[oth].StartPoint.IndexOfDMU)
                            {
                                allPoints.RemoveAt(oth);
                            }
                        }
                    }
                }
                // Adds every other candidate and skips the one under test.
                for (int free = 0; free < candidateFreeRibs.Count; free++)
                {
                    if (rib != free)
                    {
                        allPoints.Add(candidateFreeRibs[free]);
                    }
                }
                CPolyVertex point = new CPolyVertex();
                point.Coordinates[0] = (candidateFreeRibs[rib].StartPoint.Coordinates[0] + candidateFreeRibs[rib].EndPoint.Coordinates[0]) / 2;
                point.Coordinates[1] = (candidateFreeRibs[rib].StartPoint.Coordinates[1] + candidateFreeRibs[rib].EndPoint.Coordinates[1]) / 2;
                point.Coordinates[2] = (candidateFreeRibs[rib].StartPoint.Coordinates[2] + candidateFreeRibs[rib].EndPoint.Coordinates[2]) / 2;
                // The test plane passes through the candidate's midpoint, so only ribs reaching
                // that Y can block it.
                double Y = point.Coordinates[1];
                bool isFree = true;                
                for (int ribI = 0; ribI < allPoints.Count; ribI++)
                {
                    CPolyVertex intersPoint = new CPolyVertex();
                    bool isIntersect = GetIntersectionSegmentByZOX(allPoints[ribI], Y, out intersPoint);
                    // The crossing must lie strictly below the midpoint in both X and Z; equality
                    // on either axis does not block.
                    if (isIntersect && point.Coordinates[0] > intersPoint.Coordinates[0]
                        && point.Coordinates[2] > intersPoint.Coordinates[2])
                    {
                        // Setting the index to Count ends the loop at the first blocking rib.
                        ribI = allPoints.Count;
                        isFree = false;
                    }                    
                }
                if (isFree)
                { 
                    freeRibs.Add(candidateFreeRibs[rib]);                                       
                }                
            }            
            return freeRibs;
        }
        /// <summary>
        /// Sums the Heron area of each triangle from its first three vertexes. An empty list gives
        /// 0, which still beats the initial optSquare in the caller.
        /// </summary>
        private static double GetTotalArea(List<CPolygon> triangles)
        {
            double square = 0;
            for (int t = 0; t < triangles.Count; t++)
            {
                double oneSquare = MathEx.GetTriangleArea_Heron(triangles[t].Vertexes[0].Coordinates,
                                                                triangles[t].Vertexes[1].Coordinates,
                                                                triangles[t].Vertexes[2].Coordinates);
                square += oneSquare;
            }
            return square;
        }
        /// <summary>
        /// Looks up the relations for the rib's two end identifiers. On each axis where the two
        /// source points share exactly the same coordinate, it raises one of them by eps so that
        /// they follow the order of their matched ellipsoid points. Each adjusted point is returned
        /// in exchangeVertexes with its identifier and only the adjusted axes set. The returned
        /// CRib is newly built and carries none of triRib's data. For example, source X 5 at both
        /// ends, with ellipsoid X 7 for the start and 6 for the end, moves the start to 5.001.
        /// </summary>
        private static CRib ApproximateRibByRelation(CRib triRib, List<CRib> relationsBtwPoints, out List<CPolyVertex> exchangeVertexes)
        {
            exchangeVertexes = new List<CPolyVertex>();

            double sourceStartX = 0;
            double sourceStartY = 0;
            double sourceStartZ = 0;

            double sourceEndX = 0;
            double sourceEndY = 0;
            double sourceEndZ = 0;

            double ellipsoidStartX = 0;
            double ellipsoidStartY = 0;
            double ellipsoidStartZ = 0;

            double ellipsoidEndX = 0;
            double ellipsoidEndY = 0;
            double ellipsoidEndZ = 0;
            double eps = 0.001;
            CPolyVertex pointOfSourcesTriangle = new CPolyVertex();
            CPolyVertex pointOfEllipsoidTriangle = new CPolyVertex();
            //selecting source start point
            for (int rib = 0; rib < relationsBtwPoints.Count; rib++)
            {
                // The start identifier's relation supplies the source start and its ellipsoid
                // partner, which is stored in the ellipsoidEnd variables. With several matches the
                // last one wins; with none, the values stay 0.
                if (relationsBtwPoints[rib].StartPoint.IndexOfDMU == triRib.StartPoint.IndexOfDMU)
                {
                    sourceStartX = relationsBtwPoints[rib].StartPoint.Coordinates[0];
                    sourceStartY = relationsBtwPoints[rib].StartPoint.Coordinates[1];
                    sourceStartZ = relationsBtwPoints[rib].StartPoint.Coordinates[2];

                    ellipsoidEndX = relationsBtwPoints[rib].EndPoint.Coordinates[0];
                    ellipsoidEndY = relationsBtwPoints[rib].EndPoint.Coordinates[1];
                    ellipsoidEndZ = relationsBtwPoints[rib].EndPoint.Coordinates[2];

                    pointOfSourcesTriangle.IndexOfDMU = relationsBtwPoints[rib].StartPoint.IndexOfDMU;
                }
            }

            //selecting source end point
            for (int rib = 0; rib < relationsBtwPoints.Count; rib++)
            {
                // The end identifier's relation supplies the source end and its ellipsoid partner,
                // which is stored in the ellipsoidStart variables.
                if (relationsBtwPoints[rib].StartPoint.IndexOfDMU == triRib.EndPoint.IndexOfDMU)
                {
                    sourceEndX = relationsBtwPoints[rib].StartPoint.Coordinates[0];
                    sourceEndY = relationsBtwPoints[rib].StartPoint.Coordinates[1];
                    sourceEndZ = relationsBtwPoints[rib].StartPoint.Coordinates[2];

                    ellipsoidStartX = relationsBtwPoints[rib].EndPoint.Coordinates[0];
                    ellipsoidStartY = relationsBtwPoints[rib].EndPoint.Coordinates[1];
                    ellipsoidStartZ = relationsBtwPoints[rib].EndPoint.Coordinates[2];

                    pointOfEllipsoidTriangle.IndexOfDMU = relationsBtwPoints[rib].StartPoint.IndexOfDMU;
                }
            }

            bool chengedPointSourceTriang = false;
            bool chengedPointEllipTriang = false;
            // Only exact equality of the source coordinates triggers an adjustment. Whichever
            // source point has the larger ellipsoid X is raised by eps, and equal partners leave
            // both unchanged.
            if (sourceStartX == sourceEndX && ellipsoidEndX > ellipsoidStartX)
            {
                sourceStartX += eps;
                pointOfSourcesTriangle.Coordinates[0] = sourceStartX;
                chengedPointSourceTriang = true;
            }
            else if (sourceStartX == sourceEndX && ellipsoidEndX < ellipsoidStartX)
            {
                sourceEndX += eps;
                pointOfEllipsoidTriangle.Coordinates[0] = sourceEndX;
                chengedPointEllipTriang = true;
            }

            // Same rule for Y. A point adjusted on several axes is still added only once, carrying
            // all of its adjusted values.
            if (sourceStartY == sourceEndY && ellipsoidEndY > ellipsoidStartY)
            {
                sourceStartY += eps;
                pointOfSourcesTriangle.Coordinates[1] = sourceStartY;
                chengedPointSourceTriang = true;
            }
            else if (sourceStartY == sourceEndY && ellipsoidEndY < ellipsoidStartY)
            {
                sourceEndY += eps;
                pointOfEllipsoidTriangle.Coordinates[1] = sourceEndY;
                chengedPointEllipTriang = true;
            }

            if (sourceStartZ == sourceEndZ && ellipsoidEndZ > ellipsoidStartZ)
            {
                sourceStartZ += eps;
                pointOfSourcesTriangle.Coordinates[2] = sourceStartZ;
                chengedPointSourceTriang = true;
            }
            else if (sourceStartZ == sourceEndZ && ellipsoidEndZ < ellipsoidStartZ)
            {
                sourceEndZ += eps;
                pointOfEllipsoidTriangle.Coordinates[2] = sourceEndZ;
                chengedPointEllipTriang = true;
            }
            // Each point is added at most once, and only if at least one axis was adjusted, so an
            // empty list means nothing changed.
            if (chengedPointSourceTriang)
            {
                exchangeVertexes.Add(pointOfSourcesTriangle);
            }
            if (chengedPointEllipTriang)
            {
                exchangeVertexes.Add(pointOfEllipsoidTriangle);
            }
            CRib a = new CRib();
            return a;
        }
        /// <summary>
        /// Pairs each source point with an ellipsoid point greedily, in the order of
        /// sourcePoints_R. It takes the remaining ellipsoid point with the smallest
        /// GetEuclidDistance, then withdraws every remaining point with that IndexOfDMU. Each pair
        /// becomes a CRib whose StartPoint and EndPoint receive the identifier and coordinates of
        /// the source point and of the ellipsoid point. Because choices are greedy, source A
        /// (0,0,0) and B (1,0,0) with ellipsoid points P (0.9,0,0) and Q (5,0,0) give A–P and B–Q,
        /// even though P is nearer to B.
        /// </summary>
        private static List<CRib> SetLinkBetweenPoints(CPolyVertex[] sourcePoints_R, CPolyVertex[] ellipsoidPoints)
        {
            List<CRib> relationsBtwPoints = new List<CRib>();
            // A separate array is shrunk as points are used, so the caller's array keeps its
            // length; its elements are the same vertex objects.
            CPolyVertex[] oldEllipsoidPoints = new CPolyVertex[ellipsoidPoints.Length];
            for (int row = 0; row < ellipsoidPoints.Length; row++)
            {
                oldEllipsoidPoints[row] = ellipsoidPoints[row];
            }
            for (int row = 0; row < sourcePoints_R.Length; row++)
            {
                double[] distances = new double[oldEllipsoidPoints.Length];
                for (int column = 0; column < oldEllipsoidPoints.Length; column++)
                {
                    double distance = GetEuclidDistance(sourcePoints_R[row].Coordinates, oldEllipsoidPoints[column].Coordinates);
                    distances[column] = distance;
                }
                double minDistance = double.MaxValue;
                int minDistanceIndex = -1;
                // The strict comparison keeps the first of equally near points. If no ellipsoid
                // point is left, the index stays -1 and the lookup below throws
                // IndexOutOfRangeException, so there must be at least as many distinct ellipsoid
                // identifiers as source points.
                for (int indexD = 0; indexD < distances.Length; indexD++)
                {
                    if (minDistance > distances[indexD])
                    {
                        minDistance = distances[indexD];
                        minDistanceIndex = indexD;
                    }
                }                
                CRib rib = new CRib();
                rib.StartPoint.IndexOfDMU = sourcePoints_R[row].IndexOfDMU;
                rib.StartPoint.Coordinates[0] = sourcePoints_R[row].Coordinates[0];
                rib.StartPoint.Coordinates[1] = sourcePoints_R[row].Coordinates[1];
                rib.StartPoint.Coordinates[2] = sourcePoints_R[row].Coordinates[2];

                rib.EndPoint.IndexOfDMU = oldEllipsoidPoints[minDistanceIndex].IndexOfDMU;
                rib.EndPoint.Coordinates[0] = oldEllipsoidPoints[minDistanceIndex].Coordinates[0];
                rib.EndPoint.Coordinates[1] = oldEllipsoidPoints[minDistanceIndex].Coordinates[1];
                rib.EndPoint.Coordinates[2] = oldEllipsoidPoints[minDistanceIndex].Coordinates[2];

                relationsBtwPoints.Add(rib);

                List<CPolyVertex> helperPoints = new List<CPolyVertex>();

                // Removing by identifier instead of by position also withdraws any other ellipsoid
                // point with the same IndexOfDMU.
                for (int ellipIndex = 0; ellipIndex < oldEllipsoidPoints.Length; ellipIndex++)
                {
                    if (oldEllipsoidPoints[ellipIndex].IndexOfDMU != oldEllipsoidPoints[minDistanceIndex].IndexOfDMU)
                    {
                        helperPoints.Add(oldEllipsoidPoints[ellipIndex]);
                    }
                }
                oldEllipsoidPoints = helperPoints.ToArray();
            }
            return relationsBtwPoints;
        }        
        #endregion Methods      
    }
}
