/*
 * Builds a triangulation of a point set, treating points as positions in X and Z and matching
 * edges by the IndexOfDMU of their two end points in either direction.
 * GetTrianglesAtEllipsoid_Internal starts from one triangle and grows it. On each pass,
 * GetNearestPointToExternalSides uses IsExternal to pick the vertex that lies beyond a boundary
 * side and is nearest that side's midpoint. A triangle is built on that side, and GetExternalSides
 * recomputes the boundary as the ribs used by only one triangle. The remaining methods examine
 * pairs of triangles that share a rib, using plane normals, normal angles to OX and plane heights
 * sampled beside the shared rib.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PackagesLib
{
    public partial class EffTrianglesMaker
    {
        /// <summary>
        /// For each external side j, takes the third vertex of the triangle holding that side as an
        /// inside reference and keeps only the candidates in externalVertexes that IsExternal puts
        /// on the far side of the side. Among those, it picks the one closest to the side's
        /// midpoint. Across all sides, it returns the overall closest candidate and sets
        /// nearestSide to that side. If no side has any candidate, it returns a fresh CPolyVertex
        /// and a fresh CRib. The caller has to be ready for that case.
        /// </summary>
        private static CPolyVertex GetNearestPointToExternalSides(
            List<CPolygon> triangles, List<CRib> externalSides,
            CPolyVertex[] srcPoints_Ell, List<CPolyVertex> externalVertexes, out CRib nearestSide)
        {
            // Running minimum over all sides; the per-side minimum below is reset for each j.
            double minDistance = double.MaxValue;
            nearestSide = new CRib();
            CPolyVertex nearestPoint = new CPolyVertex();

            for (int j = 0; j < externalSides.Count; j++)
            {
                CPolyVertex midPoint = new CPolyVertex();
                // Midpoint of the side; it is the reference for the candidate distances below.
                midPoint.Coordinates[0] = (externalSides[j].StartPoint.Coordinates[0] + externalSides[j].EndPoint.Coordinates[0]) / 2;
                midPoint.Coordinates[1] = (externalSides[j].StartPoint.Coordinates[1] + externalSides[j].EndPoint.Coordinates[1]) / 2;
                midPoint.Coordinates[2] = (externalSides[j].StartPoint.Coordinates[2] + externalSides[j].EndPoint.Coordinates[2]) / 2;
                
                // Stays a fresh vertex if no triangle holds a rib matching this side.
                CPolyVertex internalPoint = new CPolyVertex();
                int n, m, l;
                for (n = 0; n < triangles.Count; n++)
                {
                    for (m = 0; m < triangles[n].Ribs.Count; m++)
                    {
                        // A rib matches the side when its end indices equal the side's in either
                        // order, so a rib stored as (5,8) matches a side (8,5).
                        if (triangles[n].Ribs[m].StartPoint.IndexOfDMU == externalSides[j].StartPoint.IndexOfDMU &&
                            triangles[n].Ribs[m].EndPoint.IndexOfDMU == externalSides[j].EndPoint.IndexOfDMU ||
                            triangles[n].Ribs[m].StartPoint.IndexOfDMU == externalSides[j].EndPoint.IndexOfDMU &&
                            triangles[n].Ribs[m].EndPoint.IndexOfDMU == externalSides[j].StartPoint.IndexOfDMU)
                        {
                            // Setting m to the rib count ends the rib scan of this triangle once a
                            // match is found; the scan over other triangles still continues, so a
                            // later owner would overwrite internalPoint.
                            m = triangles[n].Ribs.Count;
                            for (l = 0; l < triangles[n].Vertexes.Count; l++)
                            {
                                // The triangle's corner that is neither end of the side is its
                                // third vertex, the one opposite the side.
                                if (triangles[n].Vertexes[l].IndexOfDMU != externalSides[j].StartPoint.IndexOfDMU && triangles[n].Vertexes[l].IndexOfDMU != externalSides[j].EndPoint.IndexOfDMU)
                                {
                                    internalPoint = triangles[n].Vertexes[l];
                                }
                            }
                        }
                    }
                }
                
                double minDistanceToCurrSide = double.MaxValue;
                // Stays -1 when no candidate lies beyond this side, and then the side is skipped
                // below.
                int inxNearestToExternalSides = -1;
                for (int i = 0; i < externalVertexes.Count; i++)
                {
                    // Only vertices on the opposite side of the side's line from the triangle's
                    // own third corner are eligible, so the new triangle cannot overlap the one
                    // already on this side.
                    bool extern_ = IsExternal(externalVertexes[i], externalSides[j], internalPoint);
                    if (extern_)
                    {
                        double euclidDist = GetEuclidDistanceXZ(externalVertexes[i].Coordinates, midPoint.Coordinates);
                        if (minDistanceToCurrSide > euclidDist)
                        {
                            minDistanceToCurrSide = euclidDist;
                            inxNearestToExternalSides = i;
                        }
                    }                   
                }

                if (inxNearestToExternalSides >= 0)
                {
                    CPolyVertex nearestPointToNearestSide = externalVertexes[inxNearestToExternalSides];
                    double distanceL = minDistanceToCurrSide;
                    // Strict comparison, so on equal distances the earlier side in externalSides
                    // wins.
                    if (minDistance > distanceL)
                    {
                        minDistance = distanceL;
                        nearestPoint = nearestPointToNearestSide;
                        nearestSide = externalSides[j];
                    }
                }
            }
            return nearestPoint;
        }

        /// <summary>
        /// Looks for two adjacent boundary sides i and w that meet at one vertex. The far end q of
        /// w must be a vertex on the boundary lying beyond side i by IsExternal. Fills
        /// concaveTriangle with side i's two ends and q, and returns true at the first such match.
        /// Returns false, with the triangle's vertex and rib lists left empty, when no pair
        /// qualifies.
        /// </summary>
        private static bool GetConcaveTriangle_2D(List<CPolygon> triangles, List<CRib> externalSides, List<CPolyVertex> vertexesAtExternalSides, out CPolygon concaveTriangle)
        {
            bool result = false;
            // Lists are created up front so the out triangle has empty, non-null lists even when
            // the result is false.
            concaveTriangle = new CPolygon();
            concaveTriangle.Vertexes = new List<CPolyVertex>();
            concaveTriangle.Ribs = new List<CRib>();

            for (int i = 0; i < externalSides.Count; i++)
            {
                CPolyVertex midPoint = new CPolyVertex();
                midPoint.Coordinates[0] = (externalSides[i].StartPoint.Coordinates[0] + externalSides[i].EndPoint.Coordinates[0]) / 2;
                midPoint.Coordinates[1] = (externalSides[i].StartPoint.Coordinates[1] + externalSides[i].EndPoint.Coordinates[1]) / 2;
                midPoint.Coordinates[2] = (externalSides[i].StartPoint.Coordinates[2] + externalSides[i].EndPoint.Coordinates[2]) / 2;
                
                // Same inside-reference search as in GetNearestPointToExternalSides: the third
                // corner of the triangle that owns side i.
                CPolyVertex internalPoint = new CPolyVertex();
                for (int j = 0; j < triangles.Count; j++)
                {
                    for (int m = 0; m < triangles[j].Ribs.Count; m++)
                    {
                        if (triangles[j].Ribs[m].StartPoint.IndexOfDMU == externalSides[i].StartPoint.IndexOfDMU &&
                            triangles[j].Ribs[m].EndPoint.IndexOfDMU == externalSides[i].EndPoint.IndexOfDMU ||
                            triangles[j].Ribs[m].StartPoint.IndexOfDMU == externalSides[i].EndPoint.IndexOfDMU &&
                            triangles[j].Ribs[m].EndPoint.IndexOfDMU == externalSides[i].StartPoint.IndexOfDMU)
                        {

                            m = triangles[j].Ribs.Count;
                            
                            for (int n = 0; n < triangles[j].Vertexes.Count; n++)
                            {
                                if (triangles[j].Vertexes[n].IndexOfDMU != externalSides[i].StartPoint.IndexOfDMU && triangles[j].Vertexes[n].IndexOfDMU != externalSides[i].EndPoint.IndexOfDMU)
                                {
                                    internalPoint = triangles[j].Vertexes[n];
                                }
                            }

                        }
                    }
                }

                for (int q = 0; q < vertexesAtExternalSides.Count; q++)
                {
                    // The side's own end points are skipped; a triangle needs a vertex off the
                    // side.
                    if (vertexesAtExternalSides[q].IndexOfDMU != externalSides[i].StartPoint.IndexOfDMU && vertexesAtExternalSides[q].IndexOfDMU != externalSides[i].EndPoint.IndexOfDMU)
                    {
                        bool extern_ = IsExternal(vertexesAtExternalSides[q], externalSides[i], internalPoint);
                        if (extern_)
                        {
                            for (int w = 0; w < externalSides.Count; w++)
                            {
                                // This check and the next one skip w when it is side i itself,
                                // stored in either direction.
                                if (externalSides[w].StartPoint.IndexOfDMU != externalSides[i].StartPoint.IndexOfDMU || externalSides[w].EndPoint.IndexOfDMU != externalSides[i].EndPoint.IndexOfDMU)
                                {
                                    if (externalSides[w].StartPoint.IndexOfDMU != externalSides[i].EndPoint.IndexOfDMU || externalSides[w].EndPoint.IndexOfDMU != externalSides[i].StartPoint.IndexOfDMU)
                                    {
                                        // q must be an end point of w.
                                        if (vertexesAtExternalSides[q].IndexOfDMU == externalSides[w].StartPoint.IndexOfDMU ||
                                            vertexesAtExternalSides[q].IndexOfDMU == externalSides[w].EndPoint.IndexOfDMU)
                                        {
                                            // w must share an end point with side i. Together with
                                            // the check above, w and i form two boundary sides
                                            // meeting at one vertex, and q is w's other end.
                                            if (externalSides[w].StartPoint.IndexOfDMU == externalSides[i].StartPoint.IndexOfDMU ||
                                                externalSides[w].StartPoint.IndexOfDMU == externalSides[i].EndPoint.IndexOfDMU ||
                                                externalSides[w].EndPoint.IndexOfDMU == externalSides[i].StartPoint.IndexOfDMU ||
                                                externalSides[w].EndPoint.IndexOfDMU == externalSides[i].EndPoint.IndexOfDMU)
                                            {   
                                                CPolyVertex _1 = new CPolyVertex();
                                                CPolyVertex _2 = new CPolyVertex();
                                                CPolyVertex _3 = new CPolyVertex();
                                                // Exactly one of the two branches runs, because a w
                                                // sharing both ends with side i was excluded above.
                                                // In each branch, _2 is the vertex shared with w and
                                                // _1 is side i's other end. For side i (3,7) and w
                                                // (7,9), the triangle gets _1=3, _2=7 and _3=9.
                                                if (externalSides[i].StartPoint.IndexOfDMU == externalSides[w].StartPoint.IndexOfDMU || externalSides[i].StartPoint.IndexOfDMU == externalSides[w].EndPoint.IndexOfDMU)
                                                {
                                                    externalSides[i].EndPoint.CopyTo(_1);
                                                   
                                                    externalSides[i].StartPoint.CopyTo(_2);

                                                    vertexesAtExternalSides[q].CopyTo(_3);
                                                   
                                                }
                                                if (externalSides[i].EndPoint.IndexOfDMU == externalSides[w].StartPoint.IndexOfDMU || externalSides[i].EndPoint.IndexOfDMU == externalSides[w].EndPoint.IndexOfDMU)
                                                {
                                                    externalSides[i].StartPoint.CopyTo(_1);
                                                   
                                                    externalSides[i].EndPoint.CopyTo(_2);
                                                    
                                                    vertexesAtExternalSides[q].CopyTo(_3);
                                                }

                                                // Vertexes get the separate _1, _2 and _3 objects
                                                // filled by CopyTo, not the boundary vertices
                                                // themselves.
                                                concaveTriangle.Vertexes.Add(_1);
                                                concaveTriangle.Vertexes.Add(_2);
                                                concaveTriangle.Vertexes.Add(_3);

                                                // Ribs are written field by field: _1–_2 is side i,
                                                // _2–_3 runs along w, and _1–_3 is the new closing
                                                // side.
                                                CRib rib1 = new CRib();
                                                rib1.StartPoint.IndexOfDMU = _1.IndexOfDMU;
                                                rib1.StartPoint.Coordinates[0] = _1.Coordinates[0];
                                                rib1.StartPoint.Coordinates[1] = _1.Coordinates[1];
                                                rib1.StartPoint.Coordinates[2] = _1.Coordinates[2];
                                                rib1.EndPoint.IndexOfDMU = _2.IndexOfDMU;
                                                rib1.EndPoint.Coordinates[0] = _2.Coordinates[0];
                                                rib1.EndPoint.Coordinates[1] = _2.Coordinates[1];
                                                rib1.EndPoint.Coordinates[2] = _2.Coordinates[2];
                                                concaveTriangle.Ribs.Add(rib1);

                                                CRib rib2 = new CRib();
                                                rib2.StartPoint.IndexOfDMU = _2.IndexOfDMU;
                                                rib2.StartPoint.Coordinates[0] = _2.Coordinates[0];
                                                rib2.StartPoint.Coordinates[1] = _2.Coordinates[1];
                                                rib2.StartPoint.Coordinates[2] = _2.Coordinates[2];
                                                rib2.EndPoint.IndexOfDMU = _3.IndexOfDMU;
                                                rib2.EndPoint.Coordinates[0] = _3.Coordinates[0];
                                                rib2.EndPoint.Coordinates[1] = _3.Coordinates[1];
                                                rib2.EndPoint.Coordinates[2] = _3.Coordinates[2];
                                                concaveTriangle.Ribs.Add(rib2);

                                                CRib rib3 = new CRib();
                                                rib3.StartPoint.IndexOfDMU = _1.IndexOfDMU;
                                                rib3.StartPoint.Coordinates[0] = _1.Coordinates[0];
                                                rib3.StartPoint.Coordinates[1] = _1.Coordinates[1];
                                                rib3.StartPoint.Coordinates[2] = _1.Coordinates[2];
                                                rib3.EndPoint.IndexOfDMU = _3.IndexOfDMU;
                                                rib3.EndPoint.Coordinates[0] = _3.Coordinates[0];
                                                rib3.EndPoint.Coordinates[1] = _3.Coordinates[1];
                                                rib3.EndPoint.Coordinates[2] = _3.Coordinates[2];
                                                concaveTriangle.Ribs.Add(rib3);

                                                // Ends the w loop after the first triangle is built,
                                                // so only one triangle is ever added.
                                                w = externalSides.Count;                                                
                                                result = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (result)
                    {
                        // Carries the stop out through the q loop.
                        q = vertexesAtExternalSides.Count;
                    }
                }
                if (result)
                {
                    // Carries the stop out through the side loop, so the first qualifying side i
                    // decides the result.
                    i = externalSides.Count;
                }
            }
            return result;
        }

        /// <summary>
        /// Works in the X–Z plane, using 2D cross products of the side vector with the vectors from
        /// the side's start to the tested vertex and to the internal point. The result is true only
        /// when the two products have strictly opposite signs, meaning the points lie on opposite
        /// sides of the side's line. If either point lies on the line, the product is zero and the
        /// result is false. For example, take a side from (0,0) to (1,0) in (X,Z), a vertex at Z=1
        /// and an internal point at Z=-1. The products are 1 and -1, so the result is true.
        /// </summary>
        private static bool IsExternal(CPolyVertex externalVertex, CRib externalSide, CPolyVertex internalPoint)
        {
            bool result = false;

            // These two ribs only hold references to existing vertices for the subtractions below;
            // nothing is written to them.
            CRib rayToNearestVertex = new CRib();
            rayToNearestVertex.StartPoint = externalSide.StartPoint;
            rayToNearestVertex.EndPoint = externalVertex;

            CRib rayInternalPoint = new CRib();
            rayInternalPoint.StartPoint = externalSide.StartPoint;
            rayInternalPoint.EndPoint = internalPoint;

            // Only Coordinates[0] and Coordinates[2] are used; Y has no effect on the result.
            double vec1x = externalSide.EndPoint.Coordinates[0] - externalSide.StartPoint.Coordinates[0];
            double vec1z = externalSide.EndPoint.Coordinates[2] - externalSide.StartPoint.Coordinates[2];

            double vec2x = rayToNearestVertex.EndPoint.Coordinates[0] - rayToNearestVertex.StartPoint.Coordinates[0];
            double vec2z = rayToNearestVertex.EndPoint.Coordinates[2] - rayToNearestVertex.StartPoint.Coordinates[2];

            double vec3x = rayInternalPoint.EndPoint.Coordinates[0] - rayInternalPoint.StartPoint.Coordinates[0];
            double vec3z = rayInternalPoint.EndPoint.Coordinates[2] - rayInternalPoint.StartPoint.Coordinates[2];


            // Sign of the side vector crossed with the vector to the tested vertex.
            double det23 = vec1x * vec2z - vec1z * vec2x;
            // Sign of the side vector crossed with the vector to the internal point.
            double det13 = vec1x * vec3z - vec1z * vec3x;

            if (det23 * det13 < 0)
            {
                result = true;
            }
            else result = false;

            return result;
        }

        /// <summary>
        /// Collects every rib of every triangle. For each one, it counts how many ribs across all
        /// triangles match it by end indices in either direction; the count includes the rib
        /// itself. Only ribs with a count of exactly one are kept, meaning ribs used by a single
        /// triangle. The returned list holds the triangles' own CRib objects. The cost grows with
        /// the square of the rib count.
        /// </summary>
        private static List<CRib> GetExternalSides(
            List<CPolygon> triangles_Ell)
        {
            List<CRib> externalSides = new List<CRib>();
            List<CRib> sides = new List<CRib>();            
                        
            for (int i = 0; i < triangles_Ell.Count; i++)
            {
                for (int j = 0; j < triangles_Ell[i].Ribs.Count; j++)
                {
                    sides.Add(triangles_Ell[i].Ribs[j]);
                }                
            }

            for (int i = 0; i < sides.Count; i++)
            {                
                int countExtern = 0;
                for (int j = 0; j < triangles_Ell.Count; j++)
                {                    
                    for (int m = 0; m < triangles_Ell[j].Ribs.Count; m++)
                    {
                        if (sides[i].StartPoint.IndexOfDMU == triangles_Ell[j].Ribs[m].StartPoint.IndexOfDMU &&
                            sides[i].EndPoint.IndexOfDMU == triangles_Ell[j].Ribs[m].EndPoint.IndexOfDMU ||
                            sides[i].StartPoint.IndexOfDMU == triangles_Ell[j].Ribs[m].EndPoint.IndexOfDMU &&
                            sides[i].EndPoint.IndexOfDMU == triangles_Ell[j].Ribs[m].StartPoint.IndexOfDMU)
                        {
                            // A rib shared by two triangles is counted twice for each of its two
                            // copies, so neither copy becomes external.
                            countExtern++;
                        }
                    }
                }
                if (countExtern == 1)
                {
                    externalSides.Add(sides[i]);
                }
            }

            return externalSides;
        }

        /// <summary>
        /// Возвращает контейнер из выпуклых треугольников.
        /// </summary>
        private static List<CPolygon> GetTrianglesAtEllipsoid_Internal(Dictionary<int, double[]> pointsSet, int inxCurrPoint)
        {
            // Needs at least three points with distinct IndexOfDMU in the set, and inxCurrPoint
            // must be a valid index into the array built by CreateSource_R; otherwise inxEff or
            // inxEff2 stays -1 and the array access throws.
            List<CPolygon> triangles = new List<CPolygon>();
            CPolyVertex[] sortedPoints = CreateSource_R(pointsSet);
            int indexFirstSide = sortedPoints[inxCurrPoint].IndexOfDMU;
            #region первый треугольник
            // First edge: the point nearest the starting point by GetEuclidDistanceXZ, skipping
            // any point with the same IndexOfDMU.
            double minDistance = double.MaxValue;
            int inxEff = -1;
            for (int i = 0; i < sortedPoints.Length; i++)
            {
                if (sortedPoints[i].IndexOfDMU != indexFirstSide)
                {
                    double euclidDist = GetEuclidDistanceXZ(sortedPoints[inxCurrPoint].Coordinates, sortedPoints[i].Coordinates);
                    if (minDistance > euclidDist)
                    {
                        minDistance = euclidDist;
                        inxEff = i;
                    }
                }
            }

            // The third vertex of the seed triangle is the point nearest the midpoint of the first
            // edge, excluding both of that edge's end points.
            CPolyVertex midPoint = new CPolyVertex();
            midPoint.Coordinates[0] = (sortedPoints[inxCurrPoint].Coordinates[0] + sortedPoints[inxEff].Coordinates[0]) / 2;
            midPoint.Coordinates[1] = (sortedPoints[inxCurrPoint].Coordinates[1] + sortedPoints[inxEff].Coordinates[1]) / 2;
            midPoint.Coordinates[2] = (sortedPoints[inxCurrPoint].Coordinates[2] + sortedPoints[inxEff].Coordinates[2]) / 2;

            minDistance = double.MaxValue;
            int inxEff2 = -1;
            for (int i = 0; i < sortedPoints.Length; i++)
            {
                if (sortedPoints[i].IndexOfDMU != indexFirstSide && sortedPoints[i].IndexOfDMU != sortedPoints[inxEff].IndexOfDMU)
                {
                    double euclidDist = GetEuclidDistanceXZ(midPoint.Coordinates, sortedPoints[i].Coordinates);
                    if (minDistance > euclidDist)
                    {
                        minDistance = euclidDist;
                        inxEff2 = i;
                    }
                }
            }

            CPolygon firstTriangle = new CPolygon();
            firstTriangle.Vertexes = new List<CPolyVertex>();
            firstTriangle.Ribs = new List<CRib>();

            // Vertexes store the sortedPoints objects themselves, while each rib's end points are
            // filled through CopyTo into the rib's own point objects.
            firstTriangle.Vertexes.Add(sortedPoints[inxCurrPoint]);
            firstTriangle.Vertexes.Add(sortedPoints[inxEff]);
            firstTriangle.Vertexes.Add(sortedPoints[inxEff2]);

            CRib rib1 = new CRib();
            sortedPoints[inxCurrPoint].CopyTo(rib1.StartPoint);
            sortedPoints[inxEff].CopyTo(rib1.EndPoint);
            firstTriangle.Ribs.Add(rib1);

            CRib rib2 = new CRib();
            sortedPoints[inxEff].CopyTo(rib2.StartPoint);
            sortedPoints[inxEff2].CopyTo(rib2.EndPoint);
            firstTriangle.Ribs.Add(rib2);

            CRib rib3 = new CRib();
            sortedPoints[inxCurrPoint].CopyTo(rib3.StartPoint);
            sortedPoints[inxEff2].CopyTo(rib3.EndPoint);
            firstTriangle.Ribs.Add(rib3);

            triangles.Add(firstTriangle);
            #endregion

            List<CRib> externalSides = new List<CRib>();
            // At the start, every side of the single seed triangle is on the boundary.
            externalSides.Add(firstTriangle.Ribs[0]);
            externalSides.Add(firstTriangle.Ribs[1]);
            externalSides.Add(firstTriangle.Ribs[2]);

            // The loop ends only when GetExternalVertexes returns an empty list for the current
            // triangle set.
            List<CPolyVertex> vertexesAtExternalSides = GetExternalVertexes(triangles, sortedPoints);
            while (vertexesAtExternalSides.Count != 0)
            {
                CRib nearestSide = new CRib();
                // The nearestSide object created above is replaced through the out parameter.
                CPolyVertex nearestPointToExternalSides = GetNearestPointToExternalSides(triangles, externalSides, sortedPoints, vertexesAtExternalSides, out nearestSide);

                CPolygon nextTriangle = new CPolygon();
                nextTriangle.Vertexes = new List<CPolyVertex>();
                nextTriangle.Ribs = new List<CRib>();

                // The new triangle joins the found vertex to both ends of the chosen side. Its
                // ribs are vertex–start, the side itself, and vertex–end. Because the side now
                // appears in two triangles, GetExternalSides drops it from the boundary.
                nextTriangle.Vertexes.Add(nearestPointToExternalSides);
                nextTriangle.Vertexes.Add(nearestSide.StartPoint);
                nextTriangle.Vertexes.Add(nearestSide.EndPoint);

                CRib rib_1 = new CRib();
                nearestPointToExternalSides.CopyTo(rib_1.StartPoint);
                nearestSide.StartPoint.CopyTo(rib_1.EndPoint);
                nextTriangle.Ribs.Add(rib_1);

                CRib rib_2 = new CRib();
                nearestSide.StartPoint.CopyTo(rib_2.StartPoint);
                nearestSide.EndPoint.CopyTo(rib_2.EndPoint);
                nextTriangle.Ribs.Add(rib_2);

                CRib rib_3 = new CRib();
                nearestPointToExternalSides.CopyTo(rib_3.StartPoint);
                nearestSide.EndPoint.CopyTo(rib_3.EndPoint);
                nextTriangle.Ribs.Add(rib_3);

                triangles.Add(nextTriangle);

                // Both the candidate vertices and the boundary are recomputed from the whole
                // triangle set after each addition.
                vertexesAtExternalSides = GetExternalVertexes(triangles, sortedPoints);
                externalSides.Clear();
                externalSides = GetExternalSides(triangles);
            }
            return triangles;
        }

        #region testFrontiers
        /// <summary>
        /// Тестирует инвариант выпуклости для фронтириных пар треугольников.
        /// </summary>
        /// <param name="realTriangles">множество выпуклых треугольников</param>
        /// <param name="globalX">глобальный размер области по оси OX</param>
        /// <param name="globalY">глобальный размер области по оси OY</param>
        /// <param name="globalZ">глобальный размер области по оси OZ</param>
        /// <returns>true если инвариант выпуклости для фронтирной пары выполняется, иначе false</returns>
        private static bool TestFrontierConvexity(List<CPolygon> realTriangles, double globalX, double globalY, double globalZ)
        {
            // Stays true when no two triangles share a rib.
            bool result = true;
            for (int i = 0; i < realTriangles.Count; i++)
            {
                // Starting j at i and skipping i == j visits each unordered pair of triangles
                // once.
                for (int j = i; j < realTriangles.Count; j++)
                {
                    if (i != j)
                    {
                        for (int k = 0; k < realTriangles[i].Ribs.Count; k++)
                        {
                            for (int m = 0; m < realTriangles[j].Ribs.Count; m++)
                            {
                                // Triangles i and j share a rib when end indices match in either
                                // direction.
                                if (realTriangles[i].Ribs[k].StartPoint.IndexOfDMU == realTriangles[j].Ribs[m].StartPoint.IndexOfDMU &&
                                    realTriangles[i].Ribs[k].EndPoint.IndexOfDMU == realTriangles[j].Ribs[m].EndPoint.IndexOfDMU
                                    || realTriangles[i].Ribs[k].StartPoint.IndexOfDMU == realTriangles[j].Ribs[m].EndPoint.IndexOfDMU &&
                                    realTriangles[i].Ribs[k].EndPoint.IndexOfDMU == realTriangles[j].Ribs[m].StartPoint.IndexOfDMU)
                                {                                    
                                    // The shared rib is passed as a separate CRib built from
                                    // triangle i's rib, field by field.
                                    CRib currentRib = new CRib();
                                    currentRib.StartPoint.IndexOfDMU = realTriangles[i].Ribs[k].StartPoint.IndexOfDMU;
                                    currentRib.StartPoint.Coordinates[0] = realTriangles[i].Ribs[k].StartPoint.Coordinates[0];
                                    currentRib.StartPoint.Coordinates[1] = realTriangles[i].Ribs[k].StartPoint.Coordinates[1];
                                    currentRib.StartPoint.Coordinates[2] = realTriangles[i].Ribs[k].StartPoint.Coordinates[2];

                                    currentRib.EndPoint.IndexOfDMU = realTriangles[i].Ribs[k].EndPoint.IndexOfDMU;
                                    currentRib.EndPoint.Coordinates[0] = realTriangles[i].Ribs[k].EndPoint.Coordinates[0];
                                    currentRib.EndPoint.Coordinates[1] = realTriangles[i].Ribs[k].EndPoint.Coordinates[1];
                                    currentRib.EndPoint.Coordinates[2] = realTriangles[i].Ribs[k].EndPoint.Coordinates[2];

                                    // Each shared rib overwrites result. The breaks below leave
                                    // all loops on the first false, so the method returns false
                                    // for the first failing pair and true only if every shared rib
                                    // passes.
                                    bool assymConv = TestConvexityByTotalRib(realTriangles[i], realTriangles[j], currentRib, globalX, globalY, globalZ);
                                    if (!assymConv)
                                    {
                                        result = false;
                                    }
                                    else
                                    {
                                        result = true;
                                    }
                                }
                                if (!result)
                                {
                                    break;
                                }
                            }
                            if (!result)
                            {
                                break;
                            }
                        }
                    }
                    if (!result)
                    {
                        break;
                    }
                }
                if (!result)
                {
                    break;
                }
            }            
            return result;
        }

        /// <summary>
        /// Visits ordered pairs of triangles, so each shared rib is met once from each side. For a
        /// shared rib, both triangles' normals must have a positive Y component. Both normals'
        /// angles to OX must lie outside [180, 270], and TestRibEfficiency must accept the rib. A
        /// copy of the rib is then collected. Entries matching an earlier rib are removed at the
        /// end.
        /// </summary>
        private static List<CRib> TestFrontierFreeRibs(List<CPolygon> realTriangles, double globalX, double globalY, double globalZ)
        {
            List<CRib> ribs = new List<CRib>();            
            for (int i = 0; i < realTriangles.Count; i++)
            {
                for (int j = 0; j < realTriangles.Count; j++)
                {
                    if (i != j)
                    {
                        for (int k = 0; k < realTriangles[i].Ribs.Count; k++)
                        {
                            for (int m = 0; m < realTriangles[j].Ribs.Count; m++)
                            {
                                if (realTriangles[i].Ribs[k].StartPoint.IndexOfDMU == realTriangles[j].Ribs[m].StartPoint.IndexOfDMU &&
                                    realTriangles[i].Ribs[k].EndPoint.IndexOfDMU == realTriangles[j].Ribs[m].EndPoint.IndexOfDMU
                                    || realTriangles[i].Ribs[k].StartPoint.IndexOfDMU == realTriangles[j].Ribs[m].EndPoint.IndexOfDMU &&
                                    realTriangles[i].Ribs[k].EndPoint.IndexOfDMU == realTriangles[j].Ribs[m].StartPoint.IndexOfDMU)
                                {
                                    CRib currentRib = new CRib();
                                    currentRib.StartPoint.IndexOfDMU = realTriangles[i].Ribs[k].StartPoint.IndexOfDMU;
                                    currentRib.StartPoint.Coordinates[0] = realTriangles[i].Ribs[k].StartPoint.Coordinates[0];
                                    currentRib.StartPoint.Coordinates[1] = realTriangles[i].Ribs[k].StartPoint.Coordinates[1];
                                    currentRib.StartPoint.Coordinates[2] = realTriangles[i].Ribs[k].StartPoint.Coordinates[2];

                                    currentRib.EndPoint.IndexOfDMU = realTriangles[i].Ribs[k].EndPoint.IndexOfDMU;
                                    currentRib.EndPoint.Coordinates[0] = realTriangles[i].Ribs[k].EndPoint.Coordinates[0];
                                    currentRib.EndPoint.Coordinates[1] = realTriangles[i].Ribs[k].EndPoint.Coordinates[1];
                                    currentRib.EndPoint.Coordinates[2] = realTriangles[i].Ribs[k].EndPoint.Coordinates[2];

                                    CPolygon polygon = new CPolygon();
                                    // The CPolygon here is only used to call GetNormalVector and
                                    // GetAngleBetweenNormalAndOX; it holds no vertices.
                                    double[] n1 = polygon.GetNormalVector(realTriangles[i].Vertexes[0], realTriangles[i].Vertexes[1], realTriangles[i].Vertexes[2]);
                                    double[] n2 = polygon.GetNormalVector(realTriangles[j].Vertexes[0], realTriangles[j].Vertexes[1], realTriangles[j].Vertexes[2]);
                                    if (n1[1] > 0 && n2[1] > 0)
                                    {
                                        double alfa1 = polygon.GetAngleBetweenNormalAndOX(n1);
                                        double alfa2 = polygon.GetAngleBetweenNormalAndOX(n2);

                                        // The first test rejects pairs where both angles fall in
                                        // [180, 270]. The second rejects pairs where exactly one
                                        // does. So only pairs with both angles outside that range
                                        // go on. For example, 90 and 300 pass, while 200 and 90 do
                                        // not.
                                        if (!((alfa1 >= 180 && alfa1 <= 270) && (alfa2 >= 180 && alfa2 <= 270)))
                                        {
                                            if (!((alfa1 >= 180 && alfa1 <= 270) && (alfa2 < 180 || alfa2 > 270))
                                                && !((alfa1 < 180 || alfa1 > 270) && (alfa2 >= 180 && alfa2 <= 270)))
                                            {
                                                bool conv = TestRibEfficiency(realTriangles, currentRib);
                                                if (conv)
                                                {
                                                    ribs.Add(currentRib);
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
                       
            // Each shared rib was added once per ordered pair. This pass removes later entries
            // that match ribs[i] in either direction. RemoveAt shifts the following entries down,
            // and the loop bound re-reads Count on each pass.
            for (int i = 0; i < ribs.Count; i++)
            {
                for (int j = 0; j < ribs.Count; j++)
                {
                    if (i != j)
                    {
                        if (ribs[i].StartPoint.IndexOfDMU == ribs[j].StartPoint.IndexOfDMU &&
                            ribs[i].EndPoint.IndexOfDMU == ribs[j].EndPoint.IndexOfDMU ||
                            ribs[i].StartPoint.IndexOfDMU == ribs[j].EndPoint.IndexOfDMU &&
                            ribs[i].EndPoint.IndexOfDMU == ribs[j].StartPoint.IndexOfDMU)
                        {
                            ribs.RemoveAt(j);
                        }
                    }
                }
            }

            return ribs;
        }

        /// <summary>
        /// Тестирует ребро на эффективность. Ребро не является эффективным, если для проекции
        /// хотя бы одного треугольника на плоскость [Z = (z1 + z2) / 2], имеет тупой угол между главной нормалью
        /// и положительным направлением оси OX.
        /// </summary>
        /// <param name="realTriangles">множество выпуклых треугольников</param>
        /// <param name="currentRib">ребро, с которым идет работа</param>
        /// <returns>true если ребро эффективное, иначе - false</returns>
        private static bool TestRibEfficiency(
            List<CPolygon> realTriangles,                   //триангуляция
            CRib currentRib)                                //текущее ребро
        {
            // Stays true unless some triangle is hit by the test segment below.
            bool result = true;
            // The start value is always replaced by one of the two branches. When both ends have
            // equal Y, the EndPoint's Y is used.
            double y = double.MinValue;
            if (currentRib.StartPoint.Coordinates[1] < currentRib.EndPoint.Coordinates[1])
            {
                y = currentRib.StartPoint.Coordinates[1];                
            }
            else
            {
                y = currentRib.EndPoint.Coordinates[1];
            }

            // Test segment from (0, y, 0), at the rib's lower Y, to the rib's midpoint. For ends
            // at Y=2 and Y=5, it starts at (0, 2, 0).
            CRib projectRib = new CRib();
            projectRib.StartPoint.Coordinates[0] = 0;
            projectRib.StartPoint.Coordinates[1] = y;
            projectRib.StartPoint.Coordinates[2] = 0;

            projectRib.EndPoint.Coordinates[0] = (currentRib.StartPoint.Coordinates[0] + currentRib.EndPoint.Coordinates[0]) / 2;
            projectRib.EndPoint.Coordinates[1] = (currentRib.StartPoint.Coordinates[1] + currentRib.EndPoint.Coordinates[1]) / 2;
            projectRib.EndPoint.Coordinates[2] = (currentRib.StartPoint.Coordinates[2] + currentRib.EndPoint.Coordinates[2]) / 2;
            
            for (int p = 0; p < realTriangles.Count; p++)
            {
                double[] normal1 = realTriangles[p].GetNormalVector(realTriangles[p].Vertexes[0], realTriangles[p].Vertexes[1], realTriangles[p].Vertexes[2]);
                double normalAlfaToOX1 = realTriangles[p].GetAngleBetweenNormalAndOX(normal1);
                bool inters = false;
                // Only triangles whose normal angle to OX lies in [180, 270] can make the rib
                // fail.
                if (normalAlfaToOX1 >= 180 && normalAlfaToOX1 <= 270)
                {
                    CPolyVertex intersPoint = new CPolyVertex();
                    // The intersection point returned here is checked against the triangle itself,
                    // not just its plane.
                    inters = TestPlaneIntersectionBySegment(realTriangles[p], projectRib, out intersPoint);
                    if (inters)
                    {
                        bool belongs = PointBelongsToTriangle(intersPoint, realTriangles[p]);
                        if (belongs)
                        {
                            result = false;
                            // Setting p to the count stops the loop after the first blocking
                            // triangle.
                            p = realTriangles.Count;
                        }
                    }
                }
            }            
            return result;
        }

        /// <summary>
        /// Тестирует принадлежность точки плоскости треугольника.
        /// </summary>
        /// <param name="point"> тестовая точка </param>
        /// <param name="triangle"> треугольник для тестирования </param>
        /// <returns> true если точка принадлежит треугольнику, иначе false </returns>
        private static bool PointBelongsToTriangle (CPolyVertex point, CPolygon triangle)
        {
        // Compares the sum of the three values GetTriangleArea_Heron returns for the point paired
        // with each two corners against the whole triangle's value. For corners (0,0,0), (2,0,0)
        // and (0,0,2) and point (0.5,0,0.5), the parts 0.5, 1 and 0.5 add to the whole, 2, so the
        // result is true.
        bool result = false;
        // Absolute tolerance, so it is not scaled to the triangle's size.
        double eps = 0.001;
        double[] p = point.Coordinates;
        
        double[] v1 = triangle.Vertexes[0].Coordinates;                
        double[] v2 = triangle.Vertexes[1].Coordinates;                
        double[] v3 = triangle.Vertexes[2].Coordinates;
   
        double SArea = MathEx.GetTriangleArea_Heron(v1, v2, v3);
        double S1 = MathEx.GetTriangleArea_Heron(p, v1, v2);
        double S2 = MathEx.GetTriangleArea_Heron(p, v2, v3);
        double S3 = MathEx.GetTriangleArea_Heron(p, v1, v3);
         
         if (Math.Abs((S1 + S2 + S3) - SArea) < eps)
         {
             result = true;
         }
         else result = false;
         return result;
        }
        #endregion


        /// <summary>
        /// Тестирует инвариант выпуклости для фронтирной пары по общему ребру.
        /// </summary>
        /// <param name="triangle1"> первый треугольник </param>
        /// <param name="triangle2"> второй треугольник </param>
        /// <param name="totalRib"> общее ребро фронтирной пары </param>
        /// <param name="globalX"> глобальный размер области по оси OX </param>
        /// <param name="globalY"> глобальный размер области по оси OY </param>
        /// <param name="globalZ"> глобальный размер области по оси OZ </param>
        /// <returns> true если инвариант выполняется, иначе false </returns>
        private static bool TestConvexityByTotalRib
            (CPolygon triangle1, 
            CPolygon triangle2, 
            CRib totalRib,       
            double globalX,     
            double globalY,                                        
            double globalZ)
        {
            // The step is one ten-thousandth of the area size on each axis; for globalX = 100 it
            // is 0.01.
            double dX = globalX * 0.0001;            
            double dZ = globalZ * 0.0001;
        	bool result = false;
        
            CPolyVertex midPoint = new CPolyVertex ();
            midPoint.Coordinates[0] = (totalRib.StartPoint.Coordinates[0] + totalRib.EndPoint.Coordinates[0]) / 2;
            midPoint.Coordinates[1] = (totalRib.StartPoint.Coordinates[1] + totalRib.EndPoint.Coordinates[1]) / 2;
            midPoint.Coordinates[2] = (totalRib.StartPoint.Coordinates[2] + totalRib.EndPoint.Coordinates[2]) / 2;

            // YResult is the midpoint height that both averaged plane heights are compared
            // against.
            double YResult = midPoint.Coordinates [1];
            double leftX = midPoint.Coordinates[0] - dX;
            double leftZ = midPoint.Coordinates [2] - dZ;
            double rightX = midPoint.Coordinates [0] + dX;
            double rightZ = midPoint.Coordinates[2] + dZ;

            // Both distances equal the square root of (dX squared plus dZ squared), since the
            // probes are offset by exactly dX and dZ. For dX = dZ = 0.01 this is about 0.01414.
            double leftDist = Math.Sqrt(Math.Pow(leftX - midPoint.Coordinates[0], 2) + Math.Pow(leftZ - midPoint.Coordinates[2], 2));
            double rightDist = Math.Sqrt(Math.Pow(rightX - midPoint.Coordinates[0], 2) + Math.Pow(rightZ - midPoint.Coordinates[2], 2));

            CPolygon polyg = new CPolygon ();
            double[] normal1 = polyg.GetNormalVector (triangle1.Vertexes [0], triangle1.Vertexes [1], triangle1.Vertexes [2]);
            double[] normal2 = polyg.GetNormalVector (triangle2.Vertexes [0], triangle2.Vertexes [1], triangle2.Vertexes [2]);
            // Triangle1's normal gives the height at the lower-X probe, and triangle2's normal
            // gives the height at the higher-X probe.
            double YLeftValue1 = GetYAtPlane(leftX, leftZ, normal1);
            double YRightValue1 = GetYAtPlane(rightX, rightZ, normal2);

            // Second pair of probes, mirrored in Z, so each side is sampled at two points and
            // averaged.
            double revLeftX = midPoint.Coordinates[0] - dX;
            double revLeftZ = midPoint.Coordinates[2] + dZ;
            double revRightX = midPoint.Coordinates[0] + dX;
            double revRightZ = midPoint.Coordinates[2] - dZ;

            double revLeftDist = Math.Sqrt(Math.Pow(revLeftX - midPoint.Coordinates[0], 2) + Math.Pow(revLeftZ - midPoint.Coordinates[2], 2));
            double revRightDist = Math.Sqrt(Math.Pow(revRightX - midPoint.Coordinates[0], 2) + Math.Pow(revRightZ - midPoint.Coordinates[2], 2));

            // As above, the lower-X probe uses triangle1's plane and the higher-X probe uses
            // triangle2's.
            double YLeftValue2 = GetYAtPlane(revLeftX, revLeftZ, normal1);
            double YRightValue2 = GetYAtPlane(revRightX, revRightZ, normal2);

            // directAvgY is triangle1's mean height on the lower-X side, and revAvgY is
            // triangle2's mean height on the higher-X side.
            double directAvgY = (YLeftValue1 + YLeftValue2) / 2;            
            double revAvgY = (YRightValue1 + YRightValue2) / 2;            

            // All four distances are equal by construction, so both averages equal that single
            // probe distance.
            double directAvgXDist = (leftDist + revLeftDist) / 2;
            double revAvgXDist = (rightDist + revRightDist) / 2;

            // quotDir is the rise from triangle1's side up to the midpoint, and quotRev is the
            // rise from the midpoint on to triangle2's side.
            double quotDir = (midPoint.Coordinates[1] - directAvgY) / directAvgXDist;
            double quotRev = (revAvgY - midPoint.Coordinates[1]) / revAvgXDist;

            double absQuotDir = Math.Abs((midPoint.Coordinates[1] - directAvgY) / directAvgXDist);
            double absQuotRev = Math.Abs((midPoint.Coordinates[1] - revAvgY) / revAvgXDist);

            // True when the midpoint is a ridge, rising from triangle1's side and falling toward
            // triangle2's. Also true when height keeps rising across the rib, but more steeply on
            // triangle1's side. For example, with midpoint Y = 1, directAvgY = 0.99, revAvgY =
            // 0.98 and distance 0.01414, quotDir ≈ 0.707 and quotRev ≈ -1.414, so the result is
            // true.
            if ((quotDir > 0 && quotRev < 0) || ((absQuotDir > absQuotRev) && (directAvgY < YResult && YResult < revAvgY)))
            {
                result = true;
            }
            else result = false;  

        return result;
        }       
        
    }
}
