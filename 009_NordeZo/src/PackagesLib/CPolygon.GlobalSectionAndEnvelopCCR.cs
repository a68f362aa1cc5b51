/*
 * Geometry routines of CPolygon that cut an axis-aligned box and a set of 3D points into facets.
 * GetIntersectionPlane_Global builds the box's six faces from globalX, globalY and globalZ. It
 * passes them with a normal to CreateIntersectionEnvelopeByPlaneBCC and turns the returned ribs
 * into a four-vertex polygon of nearest-pair midpoints. EffEnvelopCCR sends a rib from near the
 * origin to each point into IterativeIntersectionPointSearch against a triangle lying at Y = minY.
 * It then chains the points with SortRibsListCCR and builds one facet per neighbouring pair.
 * GetIntersectionSegmentByZOX bisects a segment down to a given Y with GetYAtLine, and points are
 * matched between stages by IndexOfDMU.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PackagesLib
{
    /// <summary>
    /// Грань (фасета) на поверхности эффективности. Одна вершина - ДМЕ с наилучшими выходами.
    /// Две вершины и одно ребро - лежат на границе (output stretch max). 
    /// Оценяется вектора выходов этих ДМЕ.
    /// </summary>
    public partial class CPolygon
    {
        /// <summary>
        /// Вычислить вершины треугольника на плоскости для выделенияграней 
        /// поверхности эффективности. Нормаль к плоскости ортогональна вектору текущей позиции.
        /// </summary>
        /// <param name="normVector">Нормаль к плоскости.</param>
        /// <returns>Точки для построения фасет на плоскости (на поверхности эффективности).</returns>
        public CPolygon GetIntersectionPlane_Global(double[] normVector, double globalX, double globalY, double globalZ)
        {

            // The six quadrilaterals below are the faces of a box with corners near the origin and
            // near (globalX, globalY, globalZ). Every coordinate is either a small constant or a
            // global value plus a small constant. Faces 1 and 2 hold Y near 0 and near globalY,
            // faces 3 and 4 hold Z, and faces 5 and 6 hold X.
            CPolygon result = new CPolygon();
            result.Vertexes = new List<CPolyVertex>();
            result.Ribs = new List<CRib>();
            CPolygon rootSections_1 = new CPolygon();
            CPolygon rootSections_2 = new CPolygon();
            CPolygon rootSections_3 = new CPolygon();
            CPolygon rootSections_4 = new CPolygon();
            CPolygon rootSections_5 = new CPolygon();
            CPolygon rootSections_6 = new CPolygon();
            rootSections_1.Vertexes = new List<CPolyVertex>();
            rootSections_1.Ribs = new List<CRib>();
            rootSections_2.Vertexes = new List<CPolyVertex>();
            rootSections_2.Ribs = new List<CRib>();
            rootSections_3.Vertexes = new List<CPolyVertex>();
            rootSections_3.Ribs = new List<CRib>();
            rootSections_4.Vertexes = new List<CPolyVertex>();
            rootSections_4.Ribs = new List<CRib>();
            rootSections_5.Vertexes = new List<CPolyVertex>();
            rootSections_5.Ribs = new List<CRib>();
            rootSections_6.Vertexes = new List<CPolyVertex>();
            rootSections_6.Ribs = new List<CRib>();
            // Within each face the four vertices go round the rectangle in order. In face 1, for
            // example, the (X, Z) corners run (0, 0), (0, Z), (X, Z), (X, 0), so linking
            // neighbours gives edges and not diagonals.
            rootSections_1.Vertexes.Add(new CPolyVertex());
            rootSections_1.Vertexes[0].Coordinates[0] = 0.0001;
            rootSections_1.Vertexes[0].Coordinates[1] = 0.0002;
            rootSections_1.Vertexes[0].Coordinates[2] = 0.0003;

            rootSections_1.Vertexes.Add(new CPolyVertex());
            rootSections_1.Vertexes[1].Coordinates[0] = 0.0004;
            rootSections_1.Vertexes[1].Coordinates[1] = 0.0005;
            rootSections_1.Vertexes[1].Coordinates[2] = globalZ + 0.0006;

            rootSections_1.Vertexes.Add(new CPolyVertex());
            rootSections_1.Vertexes[2].Coordinates[0] = globalX + 0.0007;
            rootSections_1.Vertexes[2].Coordinates[1] = 0.0008;
            rootSections_1.Vertexes[2].Coordinates[2] = globalZ + 0.0009;

            rootSections_1.Vertexes.Add(new CPolyVertex());
            rootSections_1.Vertexes[3].Coordinates[0] = globalX + 0.001;
            rootSections_1.Vertexes[3].Coordinates[1] = 0.00011;
            rootSections_1.Vertexes[3].Coordinates[2] = 0.00012;

            rootSections_2.Vertexes.Add(new CPolyVertex());
            rootSections_2.Vertexes[0].Coordinates[0] = 0.00013;
            rootSections_2.Vertexes[0].Coordinates[1] = globalY + 0.00014;
            rootSections_2.Vertexes[0].Coordinates[2] = 0.00015;

            rootSections_2.Vertexes.Add(new CPolyVertex());
            rootSections_2.Vertexes[1].Coordinates[0] = 0.0017;
            rootSections_2.Vertexes[1].Coordinates[1] = globalY + 0.00018;
            rootSections_2.Vertexes[1].Coordinates[2] = globalZ + 0.00019;

            rootSections_2.Vertexes.Add(new CPolyVertex());
            rootSections_2.Vertexes[2].Coordinates[0] = globalX + 0.0002;
            rootSections_2.Vertexes[2].Coordinates[1] = globalY + 0.00021;
            rootSections_2.Vertexes[2].Coordinates[2] = globalZ + 0.00022;

            rootSections_2.Vertexes.Add(new CPolyVertex());
            rootSections_2.Vertexes[3].Coordinates[0] = globalX + 0.00023;
            rootSections_2.Vertexes[3].Coordinates[1] = globalY + 0.00024;
            rootSections_2.Vertexes[3].Coordinates[2] = 0.00025;

            rootSections_3.Vertexes.Add(new CPolyVertex());
            rootSections_3.Vertexes[0].Coordinates[0] = 0.00026;
            rootSections_3.Vertexes[0].Coordinates[1] = 0.00027;
            rootSections_3.Vertexes[0].Coordinates[2] = 0.00028;

            rootSections_3.Vertexes.Add(new CPolyVertex());
            rootSections_3.Vertexes[1].Coordinates[0] = 0.00029;
            rootSections_3.Vertexes[1].Coordinates[1] = globalY + 0.0003;
            rootSections_3.Vertexes[1].Coordinates[2] = 0.00031;

            rootSections_3.Vertexes.Add(new CPolyVertex());
            rootSections_3.Vertexes[2].Coordinates[0] = globalX + 0.00032;
            rootSections_3.Vertexes[2].Coordinates[1] = globalY + 0.00033;
            rootSections_3.Vertexes[2].Coordinates[2] = 0.00034;

            rootSections_3.Vertexes.Add(new CPolyVertex());
            rootSections_3.Vertexes[3].Coordinates[0] = globalX + 0.00035;
            rootSections_3.Vertexes[3].Coordinates[1] = 0.00036;
            rootSections_3.Vertexes[3].Coordinates[2] = 0.00037;

            rootSections_4.Vertexes.Add(new CPolyVertex());
            rootSections_4.Vertexes[0].Coordinates[0] = 0.00038;
            rootSections_4.Vertexes[0].Coordinates[1] = 0.00039;
            rootSections_4.Vertexes[0].Coordinates[2] = globalZ + 0.0004;

            rootSections_4.Vertexes.Add(new CPolyVertex());
            rootSections_4.Vertexes[1].Coordinates[0] = 0.00041;
            rootSections_4.Vertexes[1].Coordinates[1] = globalY + 0.00042;
            rootSections_4.Vertexes[1].Coordinates[2] = globalZ + 0.00043;

            rootSections_4.Vertexes.Add(new CPolyVertex());
            rootSections_4.Vertexes[2].Coordinates[0] = globalX + 0.00044;
            rootSections_4.Vertexes[2].Coordinates[1] = globalY + 0.00045;
            rootSections_4.Vertexes[2].Coordinates[2] = globalZ;

            rootSections_4.Vertexes.Add(new CPolyVertex());
            rootSections_4.Vertexes[3].Coordinates[0] = globalX + 0.00046;
            rootSections_4.Vertexes[3].Coordinates[1] = 0.00047;
            rootSections_4.Vertexes[3].Coordinates[2] = globalZ + 0.00048;

            rootSections_5.Vertexes.Add(new CPolyVertex());
            rootSections_5.Vertexes[0].Coordinates[0] = 0.00049;
            rootSections_5.Vertexes[0].Coordinates[1] = 0.0005;
            rootSections_5.Vertexes[0].Coordinates[2] = 0.00051;

            rootSections_5.Vertexes.Add(new CPolyVertex());
            rootSections_5.Vertexes[1].Coordinates[0] = 0.00052;
            rootSections_5.Vertexes[1].Coordinates[1] = globalY + 0.00053;
            rootSections_5.Vertexes[1].Coordinates[2] = 0.00054;

            rootSections_5.Vertexes.Add(new CPolyVertex());
            rootSections_5.Vertexes[2].Coordinates[0] = 0.00055;
            rootSections_5.Vertexes[2].Coordinates[1] = globalY + 0.00056;
            rootSections_5.Vertexes[2].Coordinates[2] = globalZ + 0.00057;

            rootSections_5.Vertexes.Add(new CPolyVertex());
            rootSections_5.Vertexes[3].Coordinates[0] = 0.00058;
            rootSections_5.Vertexes[3].Coordinates[1] = 0.00059;
            rootSections_5.Vertexes[3].Coordinates[2] = globalZ + 0.0006;

            rootSections_6.Vertexes.Add(new CPolyVertex());
            rootSections_6.Vertexes[0].Coordinates[0] = globalX + 0.00061;
            rootSections_6.Vertexes[0].Coordinates[1] = 0.00062;
            rootSections_6.Vertexes[0].Coordinates[2] = 0.00063;

            rootSections_6.Vertexes.Add(new CPolyVertex());
            rootSections_6.Vertexes[1].Coordinates[0] = globalX + 0.00064;
            rootSections_6.Vertexes[1].Coordinates[1] = globalY + 0.00065;
            rootSections_6.Vertexes[1].Coordinates[2] = 0.00066;

            rootSections_6.Vertexes.Add(new CPolyVertex());
            rootSections_6.Vertexes[2].Coordinates[0] = globalX + 0.00067;
            rootSections_6.Vertexes[2].Coordinates[1] = globalY + 0.00068;
            rootSections_6.Vertexes[2].Coordinates[2] = globalZ + 0.00069;

            rootSections_6.Vertexes.Add(new CPolyVertex());
            rootSections_6.Vertexes[3].Coordinates[0] = globalX + 0.0007;
            rootSections_6.Vertexes[3].Coordinates[1] = 0.00071;
            rootSections_6.Vertexes[3].Coordinates[2] = globalZ + 0.00072;
            // Each face gets four ribs: three between consecutive vertices (0-1, 1-2, 2-3) and one
            // closing rib built after the loop. Together they trace the face's boundary.
            for (int p = 1; p < rootSections_1.Vertexes.Count; p++)
            {
                CRib rTemp = new CRib();
                rTemp.StartPoint = rootSections_1.Vertexes[p - 1];
                rTemp.EndPoint = rootSections_1.Vertexes[p];
                rootSections_1.Ribs.Add(rTemp);
            }
            // The closing rib runs from vertex 0 to the last vertex, so its direction is opposite
            // to the loop order of the other three ribs.
            CRib rTemp11 = new CRib();
            rTemp11.StartPoint = rootSections_1.Vertexes[0];
            rTemp11.EndPoint = rootSections_1.Vertexes[rootSections_1.Vertexes.Count - 1];
            rootSections_1.Ribs.Add(rTemp11);
            for (int p = 1; p < rootSections_2.Vertexes.Count; p++)
            {
                CRib rTemp = new CRib();
                rTemp.StartPoint = rootSections_2.Vertexes[p - 1];
                rTemp.EndPoint = rootSections_2.Vertexes[p];
                rootSections_2.Ribs.Add(rTemp);
            }
            CRib rTemp12 = new CRib();
            rTemp12.StartPoint = rootSections_2.Vertexes[0];
            rTemp12.EndPoint = rootSections_2.Vertexes[rootSections_2.Vertexes.Count - 1];
            rootSections_2.Ribs.Add(rTemp12);
            for (int p = 1; p < rootSections_3.Vertexes.Count; p++)
            {
                CRib rTemp = new CRib();
                rTemp.StartPoint = rootSections_3.Vertexes[p - 1];
                rTemp.EndPoint = rootSections_3.Vertexes[p];
                rootSections_3.Ribs.Add(rTemp);
            }
            CRib rTemp13 = new CRib();
            rTemp13.StartPoint = rootSections_3.Vertexes[0];
            rTemp13.EndPoint = rootSections_3.Vertexes[rootSections_3.Vertexes.Count - 1];
            rootSections_3.Ribs.Add(rTemp13);
            for (int p = 1; p < rootSections_4.Vertexes.Count; p++)
            {
                CRib rTemp = new CRib();
                rTemp.StartPoint = rootSections_4.Vertexes[p - 1];
                rTemp.EndPoint = rootSections_4.Vertexes[p];
                rootSections_4.Ribs.Add(rTemp);
            }
            CRib rTemp14 = new CRib();
            rTemp14.StartPoint = rootSections_4.Vertexes[0];
            rTemp14.EndPoint = rootSections_4.Vertexes[rootSections_4.Vertexes.Count - 1];
            rootSections_4.Ribs.Add(rTemp14);
            for (int p = 1; p < rootSections_5.Vertexes.Count; p++)
            {
                CRib rTemp = new CRib();
                rTemp.StartPoint = rootSections_5.Vertexes[p - 1];
                rTemp.EndPoint = rootSections_5.Vertexes[p];
                rootSections_5.Ribs.Add(rTemp);
            }
            CRib rTemp15 = new CRib();
            rTemp15.StartPoint = rootSections_5.Vertexes[0];
            rTemp15.EndPoint = rootSections_5.Vertexes[rootSections_5.Vertexes.Count - 1];
            rootSections_5.Ribs.Add(rTemp15);
            for (int p = 1; p < rootSections_6.Vertexes.Count; p++)
            {
                CRib rTemp = new CRib();
                rTemp.StartPoint = rootSections_6.Vertexes[p - 1];
                rTemp.EndPoint = rootSections_6.Vertexes[p];
                rootSections_6.Ribs.Add(rTemp);
            }
            CRib rTemp16 = new CRib();
            rTemp16.StartPoint = rootSections_6.Vertexes[0];
            rTemp16.EndPoint = rootSections_6.Vertexes[rootSections_6.Vertexes.Count - 1];
            rootSections_6.Ribs.Add(rTemp16);
            List<CPolygon> rootSectors = new List<CPolygon>();
            rootSectors.Add(rootSections_1);
            rootSectors.Add(rootSections_2);
            rootSectors.Add(rootSections_3);
            rootSectors.Add(rootSections_4);
            rootSectors.Add(rootSections_5);
            rootSectors.Add(rootSections_6);
            List<CPolygon> facetsDownGroup = new List<CPolygon>();
            List<CPolygon> facetsUpGroup = new List<CPolygon>();
            List<CRib> isectSectorPlanePoints = new List<CRib>();
            CPolygon isectSectorTwoPlaneFacet = new CPolygon();
            bool isFacetsCreated = false;
            // The ribs returned in isectSectorPlanePoints are what the rest of this method turns
            // into the result polygon, both as its vertices and as its ribs.
            CreateIntersectionEnvelopeByPlaneBCC(rootSectors, normVector, out facetsDownGroup, out facetsUpGroup,
                out isectSectorPlanePoints, out isectSectorTwoPlaneFacet, out isFacetsCreated);
            // Both ends of every returned rib go into allPoints, so the count is always two per
            // rib and therefore even. An end shared by two ribs appears twice.
            List<CPolyVertex> allPoints = new List<CPolyVertex>();
            for (int i = 0; i < isectSectorPlanePoints.Count; i++)
            {
                allPoints.Add(isectSectorPlanePoints[i].StartPoint);
                allPoints.Add(isectSectorPlanePoints[i].EndPoint);
            }
            // Symmetric matrix of pairwise distances between the collected ends. Despite its name
            // it holds distances, not indices.
            double[,] allPointIndices = new double[allPoints.Count, allPoints.Count];
            for (int i = 0; i < allPoints.Count; i++)
            {
                for (int j = 0; j < allPoints.Count; j++)
                {
                    allPointIndices[i, j] = GetEuclidDistance(allPoints[i].Coordinates, allPoints[j].Coordinates);
                }
            }
            // For every end i, the nearest other end j is found. The j != i test keeps a point
            // from pairing with itself through the diagonal.
            List<int> anyIndices = new List<int>();
            List<double> distances = new List<double>();
            List<int[]> finalMinIndices = new List<int[]>();
            for (int i = 0; i < allPointIndices.GetLength(0); i++)
            {
                anyIndices.Clear();
                distances.Clear();
                for (int j = 0; j < allPointIndices.GetLength(1); j++)
                {
                    if (j != i)
                    {
                        anyIndices.Add(j);
                        distances.Add(allPointIndices[i, j]);
                    }
                }
                // The strict comparison keeps the lowest index among equal distances. minIndex
                // could stay -1 only with a single end, which the even count rules out. Example:
                // with ends 0 and 1 0.1 apart, ends 2 and 3 0.2 apart and all other gaps larger,
                // the pairs are [0,1], [1,0], [2,3], [3,2].
                double minValue = double.MaxValue;
                int minIndex = -1;
                for (int t = 0; t < distances.Count; t++)
                {
                    if (minValue > distances[t])
                    {
                        minValue = distances[t];
                        minIndex = anyIndices[t];
                    }
                }
                // Each entry records [i, nearest j], so mutual nearest neighbours appear twice, as
                // [a, b] and [b, a].
                int[] twoIndexes = new int[2];
                twoIndexes[0] = i;
                twoIndexes[1] = minIndex;
                finalMinIndices.Add(twoIndexes);
            }
            // Drops the mirror copy of each mutual pair: for entry i, the first later entry
            // holding the reverse pair is removed. In the example above the list shrinks to [0,1],
            // [2,3]. A pair that is not mutual (a's nearest is b, but b's nearest is c) stays,
            // next to b's own entry.
            for (int i = 0; i < finalMinIndices.Count; i++)
            {
                for (int j = i + 1; j < finalMinIndices.Count; j++)
                {
                    if (finalMinIndices[i][0] == finalMinIndices[j][1] &&
                        finalMinIndices[i][1] == finalMinIndices[j][0])
                    {
                        // Removal shifts later entries down by one. Setting j to Count right after
                        // ends the inner scan, so at most one mirror is removed per i.
                        finalMinIndices.RemoveAt(j);
                        j = finalMinIndices.Count;
                    }
                }
            }
            // Each remaining pair becomes one result vertex, the midpoint of its two ends. For
            // ends (0, 0, 1) and (0.2, 0, 1) the vertex is (0.1, 0, 1).
            for (int i = 0; i < finalMinIndices.Count; i++)
            {
                CPolyVertex newPoint = new CPolyVertex();
                newPoint.Coordinates[0] = (allPoints[finalMinIndices[i][0]].Coordinates[0] + allPoints[finalMinIndices[i][1]].Coordinates[0]) / 2.0;
                newPoint.Coordinates[1] = (allPoints[finalMinIndices[i][0]].Coordinates[1] + allPoints[finalMinIndices[i][1]].Coordinates[1]) / 2.0;
                newPoint.Coordinates[2] = (allPoints[finalMinIndices[i][0]].Coordinates[2] + allPoints[finalMinIndices[i][1]].Coordinates[2]) / 2.0;
                result.Vertexes.Add(newPoint);
            }
            // The result is rebuilt from midpoints 2, 3, 1, 0 in that order. At least four
            // midpoints are needed, or the indexing throws ArgumentOutOfRangeException, and any
            // midpoints beyond index 3 are left out.
            List<CPolyVertex> tempPoints = new List<CPolyVertex>();
            CPolyVertex po3 = new CPolyVertex();
            po3.Coordinates = result.Vertexes[2].Coordinates;
            tempPoints.Add(po3);
            CPolyVertex po4 = new CPolyVertex();
            po4.Coordinates = result.Vertexes[3].Coordinates;
            // Midpoint 3 is raised by 0.02 in Z and placed second. The other three keep their
            // midpoint coordinates.
            po4.Coordinates[2] += 0.02;
            tempPoints.Add(po4);
            CPolyVertex po1 = new CPolyVertex();
            po1.Coordinates = result.Vertexes[1].Coordinates;
            tempPoints.Add(po1);
            CPolyVertex po0 = new CPolyVertex();
            po0.Coordinates = result.Vertexes[0].Coordinates;
            tempPoints.Add(po0);
            result.Vertexes = tempPoints;
            // The returned ribs are the crossing ribs themselves, not edges between the four new
            // vertices. Ribs and Vertexes therefore describe different things, and their counts
            // need not match.
            for (int i = 0; i < isectSectorPlanePoints.Count; i++)
            {
                result.Ribs.Add(isectSectorPlanePoints[i]);
            }
            return result;
        }

        /// <summary>
        /// Интерполяция линейным уравнением плоскости по ОХОУ.
        /// </summary>
        /// <param name="pX">Координата Х целевой точки (на плоскости).</param>
        /// <param name="pZ">Координата Z целевой точки (на плоскости).</param>
        /// <param name="intX">Координата X высекающей (пересекающей плоскость границы) точки.</param>
        /// <param name="intY">Координата Y высекающей (пересекающей плоскость границы) точки.</param>
        /// <param name="intZ">Координата Z высекающей (пересекающей плоскость границы) точки.</param>
        /// <param name="centerX">Координата X центра плоскости.</param>
        /// <param name="centerY">Координата Y центра плоскости.</param>
        /// <param name="centerZ">Координата Z центра плоскости.</param>
        /// <returns>Координата Y (на плоскости) целевой точки.</returns>
        internal static double GetYAtLine(double pX, double pZ,
            double intX, double intY, double intZ,
            double centerX, double centerY, double centerZ)
        {

            // center* is the origin of the interpolation and int* its other end.
            // GetIntersectionSegmentByZOX passes its lower-Y end as center and its higher-Y end as
            // int.
            double cX = centerX;
            double cY = centerY;
            double cZ = centerZ;
            double chX = intX;
            double chY = intY;
            double chZ = intZ;
            // Equal to cY + (chY - cY) * (tx + tz) / 2, where tx and tz are how far pX and pZ lie
            // from the center toward the other point along X and along Z. For a point on the
            // segment tx = tz, so this is linear interpolation of Y. Example: center (0, 0, 0),
            // other point (2, 4, 6), pX = 1, pZ = 3 gives tx = tz = 0.5 and Y = 2. A shared X or Z
            // makes that fraction 0/0 or x/0, so the result is NaN or infinite.
            double yTemp = ((chY - cY) * ((pX - cX) / (chX - cX) + (pZ - cZ) / (chZ - cZ)) + 2 * cY) / 2.0;
            return yTemp;
        }
        /// <summary>
        /// Вернуть точку пересечения ребра с плоскостью ZOX.
        /// </summary>
        /// <param name="segment">Ребро для пересечения.</param>
        /// <param name="levelY">Координата Y, на которой вычислим вершину в проекции ZOX.</param>
        /// <param name="intersectionPoint">Точка пересечения.</param>
        /// <returns>Успешно ли вычислено.</returns>
        private bool GetIntersectionSegmentByZOX(CRib segment, double levelY, out CPolyVertex intersectionPoint)
        {

            // rZero is the Y tolerance. The search stops once the probed point's Y is within 0.001
            // of levelY, and the same value decides when two end heights count as equal.
            double rZero = 0.001;
            intersectionPoint = new CPolyVertex();
            bool result = false;
            double startIntersectionX = 0;
            double startIntersectionY = 0;
            double startIntersectionZ = 0;
            double endIntersectionX = 0;
            double endIntersectionY = 0;
            double endIntersectionZ = 0;
            double startVertexX = 0;
            double startVertexY = 0;
            double startVertexZ = 0;
            double endVertexX = 0;
            double endVertexY = 0;
            double endVertexZ = 0;
            // If both ends lie strictly below, or both strictly above, levelY, the segment cannot
            // reach it and false is returned with the freshly created intersectionPoint. An end
            // exactly at levelY counts as neither side.
            if ((segment.EndPoint.Coordinates[1] < levelY &&
                segment.StartPoint.Coordinates[1] < levelY) ||
                (segment.EndPoint.Coordinates[1] > levelY &&
                segment.StartPoint.Coordinates[1] > levelY))
            {
                result = false;
            }
            else
            {
                // In the two sloped cases the ends are ordered so the start* values hold the
                // higher-Y end and the end* values the lower one. The *Intersection copies stay
                // fixed as the line for GetYAtLine, while the *Vertex copies are narrowed by the
                // bisection.
                if (segment.StartPoint.Coordinates[1] > segment.EndPoint.Coordinates[1])
                {
                    startIntersectionX = segment.StartPoint.Coordinates[0];
                    startIntersectionY = segment.StartPoint.Coordinates[1];
                    startIntersectionZ = segment.StartPoint.Coordinates[2];

                    endIntersectionX = segment.EndPoint.Coordinates[0];
                    endIntersectionY = segment.EndPoint.Coordinates[1];
                    endIntersectionZ = segment.EndPoint.Coordinates[2];

                    startVertexX = segment.StartPoint.Coordinates[0];
                    startVertexY = segment.StartPoint.Coordinates[1];
                    startVertexZ = segment.StartPoint.Coordinates[2];

                    endVertexX = segment.EndPoint.Coordinates[0];
                    endVertexY = segment.EndPoint.Coordinates[1];
                    endVertexZ = segment.EndPoint.Coordinates[2];
                }
                else if (segment.StartPoint.Coordinates[1] < segment.EndPoint.Coordinates[1])
                {
                    // Mirror of the branch above, for a segment whose Y rises from StartPoint to
                    // EndPoint.
                    startIntersectionX = segment.EndPoint.Coordinates[0];
                    startIntersectionY = segment.EndPoint.Coordinates[1];
                    startIntersectionZ = segment.EndPoint.Coordinates[2];

                    endIntersectionX = segment.StartPoint.Coordinates[0];
                    endIntersectionY = segment.StartPoint.Coordinates[1];
                    endIntersectionZ = segment.StartPoint.Coordinates[2];

                    startVertexX = segment.EndPoint.Coordinates[0];
                    startVertexY = segment.EndPoint.Coordinates[1];
                    startVertexZ = segment.EndPoint.Coordinates[2];

                    endVertexX = segment.StartPoint.Coordinates[0];
                    endVertexY = segment.StartPoint.Coordinates[1];
                    endVertexZ = segment.StartPoint.Coordinates[2];
                }
                else if (Math.Abs(segment.StartPoint.Coordinates[1] - segment.EndPoint.Coordinates[1]) < rZero &&
                    Math.Abs(segment.StartPoint.Coordinates[1] - levelY) >= rZero)
                {
                    result = false;
                }
                else
                {
                    // Both ends lie on levelY, so the start end is itself a crossing point.
                    intersectionPoint.Coordinates[0] = segment.StartPoint.Coordinates[0];
                    intersectionPoint.Coordinates[1] = segment.StartPoint.Coordinates[1];
                    intersectionPoint.Coordinates[2] = segment.StartPoint.Coordinates[2];
                    return true;
                }

                // Bisection: each pass probes the midpoint of the bracket and moves one bracket
                // end onto it, halving the bracket. The loop ends only when the probe is within
                // rZero of levelY. Example: Y running from 1 down to 0 with levelY 0.3 probes 0.5,
                // 0.25, 0.375, 0.3125, 0.28125, 0.296875 and 0.3046875, then stops at 0.30078125.
                bool rDone = false;
                while (!rDone)
                {
                    CPolyVertex newPoint = new CPolyVertex();
                    newPoint.Coordinates[0] = (startVertexX + endVertexX) / 2.0;
                    newPoint.Coordinates[1] = (startVertexY + endVertexY) / 2.0;
                    newPoint.Coordinates[2] = (startVertexZ + endVertexZ) / 2.0;

                    // Y is re-derived from the fixed ends at the midpoint's X and Z. Because every
                    // probe lies on the segment, both fractions in GetYAtLine are equal and the
                    // value matches the probe's own Y.
                    double testLevelY = GetYAtLine(newPoint.Coordinates[0], newPoint.Coordinates[2],
                            startIntersectionX, startIntersectionY, startIntersectionZ,
                            endIntersectionX, endIntersectionY, endIntersectionZ);
                    if (double.IsNaN(testLevelY))
                    {
                        // Shared X or Z at both ends: the midpoint's own Y lies on the segment.
                        testLevelY = newPoint.Coordinates[1];
                    }
                    if (Math.Abs(testLevelY - levelY) > rZero)
                    {
                        // A probe above levelY replaces the high end and one below replaces the
                        // low end, so levelY always stays between the two bracket ends.
                        if (testLevelY > levelY)
                        {
                            startVertexX = newPoint.Coordinates[0];
                            startVertexY = newPoint.Coordinates[1];
                            startVertexZ = newPoint.Coordinates[2];
                        }
                        else
                        {
                            endVertexX = newPoint.Coordinates[0];
                            endVertexY = newPoint.Coordinates[1];
                            endVertexZ = newPoint.Coordinates[2];
                        }

                    }
                    else
                    {
                        // The accepted probe is copied out. Its Y lies within rZero of levelY, not
                        // exactly on it.
                        rDone = true;
                        intersectionPoint.Coordinates[0] = newPoint.Coordinates[0];
                        intersectionPoint.Coordinates[1] = newPoint.Coordinates[1];
                        intersectionPoint.Coordinates[2] = newPoint.Coordinates[2];
                        result = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Создать список ребер, вершины которых есть точки ДМЕ на плоскости проекции CCR.
        /// </summary>
        /// <param name="lstPoints">Список эффективных ДМЕ.</param>
        /// <returns>Пары вершин ребер ДМЕ на плоскости CCR.</returns>
        private List<CRib> CreateVertexPairs(List<CPolyVertex> lstPoints)
        {
            // Builds one rib for every unordered pair of points with the lower-index point as
            // StartPoint. n points give n(n - 1) / 2 ribs, for example 6 ribs for 4 points.
            List<CRib> resList = new List<CRib>();
            for (int i = 0; i < lstPoints.Count; i++)
            {
                // j starts at i, and the i != j test below skips the self-pair, so only pairs with
                // j > i are produced.
                for (int j = i; j < lstPoints.Count; j++)
                {
                    if (i != j)
                    {
                        CRib rb = new CRib();
                        lstPoints[i].CopyTo(rb.StartPoint);
                        lstPoints[j].CopyTo(rb.EndPoint);
                        resList.Add(rb);
                    }
                }
            }
            return resList;
        }
        /// <summary>
        /// Сортировка ДМЕ из интервала по возрастанию выпуклости фронтира на плоскости ZOX.
        /// </summary>
        /// <param name="intersectionPoints">Эффективные ДМЕ.</param>
        private List<CPolyVertex> SortRibsListCCR(List<CPolyVertex> intersectionPoints)
        {
            // Orders the points into a chain: an anchor first, then the others in the order
            // SortPointsIncreaseX gives to their distances from the anchor. Points are told apart
            // by IndexOfDMU, so each input point needs a distinct value for the anchor tests below
            // to work.
            List<CPolyVertex> lstSortedVertex = new List<CPolyVertex>();
            if (intersectionPoints.Count > 1)
            {
                // All pairs and their lengths. With exactly two points there is one pair, its
                // EndPoint becomes the anchor, and the output is that point followed by the other.
                List<CRib> ribList = CreateVertexPairs(intersectionPoints);
                List<double> distances = new List<double>();
                for (int i = 0; i < ribList.Count; i++)
                {
                    double tempLength = ribList[i].StartPoint.GetEuclidDistanceTo(ribList[i].EndPoint);
                    distances.Add(tempLength);
                }
                // Despite its name this search keeps the largest length, since it starts from
                // double.MinValue and takes any greater value. On ties the first pair in
                // CreateVertexPairs order wins. Example: A (0,0,0), B (1,0,0), C (3,0,0) give AB
                // 1, AC 3 and BC 2, so AC is chosen.
                double minDistance = double.MinValue;
                int indMin = -1;
                for (int i = 0; i < distances.Count; i++)
                {
                    if (minDistance < distances[i])
                    {
                        minDistance = distances[i];
                        indMin = i;
                    }
                }
                // The anchor is the EndPoint of that pair, which is the later of its two points in
                // input order: C in the example.
                CPolyVertex endPointMinDistance = new CPolyVertex();
                ribList[indMin].EndPoint.CopyTo(endPointMinDistance);
                // Collects every pair that contains the anchor, matched by IndexOfDMU. With
                // distinct indices this gives n - 1 ribs for n points: AC and BC in the example.
                List<CRib> lstRibShortest = new List<CRib>();
                for (int i = 0; i < ribList.Count; i++)
                {
                    if (ribList[i].StartPoint.IndexOfDMU == endPointMinDistance.IndexOfDMU ||
                        ribList[i].EndPoint.IndexOfDMU == endPointMinDistance.IndexOfDMU)
                    {
                        CRib tempRib = new CRib();
                        ribList[i].CopyTo(tempRib);
                        lstRibShortest.Add(tempRib);
                    }
                }
                List<CPolygon> lstTPolygonsWith3EqualPoints = new List<CPolygon>();
                List<CPolyVertex> lstT3Points = new List<CPolyVertex>();
                for (int i = 0; i < lstRibShortest.Count; i++)
                {
                    CPolygon equalTrianlge = new CPolygon();
                    equalTrianlge.Vertexes = new List<CPolyVertex>();
                    equalTrianlge.Ribs = new List<CRib>();
                    equalTrianlge.Vertexes.Add(new CPolyVertex());
                    equalTrianlge.Vertexes.Add(new CPolyVertex());
                    equalTrianlge.Vertexes.Add(new CPolyVertex());
                    lstRibShortest[i].StartPoint.CopyTo(equalTrianlge.Vertexes[0]);
                    lstRibShortest[i].EndPoint.CopyTo(equalTrianlge.Vertexes[1]);
                    // The third vertex is not a geometric point. Its X holds the rib length, Y and
                    // Z are -1, and IndexOfDMU holds the rib's position i in lstRibShortest.
                    CPolyVertex thirdPoint = new CPolyVertex();
                    thirdPoint.IndexOfDMU = i;
                    thirdPoint.Coordinates[0] = lstRibShortest[i].StartPoint.GetEuclidDistanceTo(lstRibShortest[i].EndPoint);
                    thirdPoint.Coordinates[1] = -1;
                    thirdPoint.Coordinates[2] = -1;
                    thirdPoint.CopyTo(equalTrianlge.Vertexes[2]);
                    lstTPolygonsWith3EqualPoints.Add(equalTrianlge);
                }
                // Only these third vertices are sorted, so the chain order comes from rib lengths
                // alone. SortPointsIncreaseX must keep each vertex's IndexOfDMU, because it is
                // used below as an index back into lstTPolygonsWith3EqualPoints.
                for (int i = 0; i < lstTPolygonsWith3EqualPoints.Count; i++)
                {
                    CPolyVertex tempPoint = new CPolyVertex();
                    lstTPolygonsWith3EqualPoints[i].Vertexes[2].CopyTo(tempPoint);
                    lstT3Points.Add(tempPoint);
                }
                List<CPolyVertex> sortedByXLst = SortPointsIncreaseX(lstT3Points);
                // The anchor goes first, then for each sorted entry the rib end that is not the
                // anchor. In the example AC has length 3 at position 0 and BC has 2 at position 1,
                // so an increasing-X sort yields C, B, A.
                CPolyVertex po0 = new CPolyVertex();
                endPointMinDistance.CopyTo(po0);
                lstSortedVertex.Add(po0);
                for (int i = 0; i < sortedByXLst.Count; i++)
                {
                    CPolyVertex pp = new CPolyVertex();
                    int indexOfDME = sortedByXLst[i].IndexOfDMU;
                    // The anchor may be either end of a rib, depending on input order, so
                    // Vertexes[0] is checked against its IndexOfDMU before the other end is
                    // chosen.
                    if (lstTPolygonsWith3EqualPoints[indexOfDME].Vertexes[0].IndexOfDMU == endPointMinDistance.IndexOfDMU)
                    {
                        lstTPolygonsWith3EqualPoints[indexOfDME].Vertexes[1].CopyTo(pp);
                    }
                    else
                    {
                        lstTPolygonsWith3EqualPoints[indexOfDME].Vertexes[0].CopyTo(pp);
                    }
                    lstSortedVertex.Add(pp);
                }
            }
            else
            {
                // With a single point it is copied through unchanged. An empty list makes
                // intersectionPoints[0] throw ArgumentOutOfRangeException, so callers must pass at
                // least one point.
                CPolyVertex ppInter = new CPolyVertex();
                intersectionPoints[0].CopyTo(ppInter);
                lstSortedVertex.Add(ppInter);
            }
            return lstSortedVertex;
        }
        /// <summary>
        /// Построить структуру поверхности эффективности.
        /// </summary>
        /// <param name="points">Вершины - ДМЕ.</param>
        /// <param name="globalX">Максимальный выход Х.</param>
        /// <param name="globalY">Максимальный выход Y - входа нет.</param>
        /// <param name="globalZ">Максимальный выход Z.</param>
        public List<CPolygon> EffEnvelopCCR(List<CPolyVertex> points, double globalX, double globalY, double globalZ)
        {
            // minY is the smallest Y among the input points, and it sets the height of the cutting
            // triangle below. For Y values 0.4, 0.7 and 0.2 it is 0.2. An empty list leaves it at
            // double.MaxValue.
            double minY = double.MaxValue;
            for (int i = 0; i < points.Count; i++)
            {
                if (minY > points[i].Coordinates[1])
                {
                    minY = points[i].Coordinates[1];
                }
            }
            // The projection loop reads these copies. The caller's points are read again only when
            // the sorted order is mapped back to full vertices.
            List<CPolyVertex> lstForSorting = new List<CPolyVertex>();
            for (int i = 0; i < points.Count; i++)
            {
                CPolyVertex tempP = new CPolyVertex();
                tempP.IndexOfDMU = points[i].IndexOfDMU;
                tempP.Coordinates[0] = points[i].Coordinates[0];
                tempP.Coordinates[1] = points[i].Coordinates[1];
                tempP.Coordinates[2] = points[i].Coordinates[2];
                lstForSorting.Add(tempP);
            }

            List<CPolygon> resFacets = new List<CPolygon>();
            // All three corners share Y = minY (minY / 1.0 equals minY), so the triangle lies in
            // the plane Y = minY. Its X and Z reach out to globalX and globalZ, and its normal is
            // what IterativeIntersectionPointSearch receives for every rib.
            CPolygon guardingTriangleOverBase = new CPolygon();
            guardingTriangleOverBase.Vertexes = new List<CPolyVertex>();
            guardingTriangleOverBase.Ribs = new List<CRib>();
            CPolyVertex po0 = new CPolyVertex();
            po0.Coordinates[0] = globalX;
            po0.Coordinates[1] = minY;
            po0.Coordinates[2] = 0.00002;
            CPolyVertex po1 = new CPolyVertex();
            po1.Coordinates[0] = 0.00003;
            po1.Coordinates[1] = minY / 1.0;
            po1.Coordinates[2] = 0.00005;
            CPolyVertex po2 = new CPolyVertex();
            po2.Coordinates[0] = 0.00006;
            po2.Coordinates[1] = minY;
            po2.Coordinates[2] = globalZ;
            guardingTriangleOverBase.Vertexes.Add(po0);
            guardingTriangleOverBase.Vertexes.Add(po1);
            guardingTriangleOverBase.Vertexes.Add(po2);
            // Every rib in both loops below starts at this point near the origin, which has the
            // same small value on each axis.
            CPolyVertex basePoint = new CPolyVertex();
            basePoint.Coordinates[0] = 0.0001;
            basePoint.Coordinates[1] = 0.0001;
            basePoint.Coordinates[2] = 0.0001;
            List<CPolyVertex> lstIntersections = new List<CPolyVertex>();
            for (int i = 0; i < lstForSorting.Count; i++)
            {
                // For each point a rib runs from basePoint to the point, and
                // IterativeIntersectionPointSearch gets that rib with the triangle's normal. The
                // result is tagged with the point's IndexOfDMU so it can be traced back after
                // sorting. The normal is recomputed each pass from the same three corners, so it
                // never changes.
                CRib putToHStripRibGlobal = new CRib();
                basePoint.CopyTo(putToHStripRibGlobal.StartPoint);
                lstForSorting[i].CopyTo(putToHStripRibGlobal.EndPoint);
                double[] normVect = GetNormalVector(guardingTriangleOverBase.Vertexes[0],
                    guardingTriangleOverBase.Vertexes[1], guardingTriangleOverBase.Vertexes[2]);
                CPolyVertex intersectionTemp = IterativeIntersectionPointSearch(normVect, putToHStripRibGlobal);
                CPolyVertex intersectionTemp2 = new CPolyVertex();

                intersectionTemp2.IndexOfDMU = lstForSorting[i].IndexOfDMU;
                intersectionTemp2.Coordinates[0] = intersectionTemp.Coordinates[0];
                intersectionTemp2.Coordinates[1] = intersectionTemp.Coordinates[1];
                intersectionTemp2.Coordinates[2] = intersectionTemp.Coordinates[2];
                lstIntersections.Add(intersectionTemp2);
            }

            // The cut points are reduced by CreateFrontierProjectionZOX and then chained by
            // SortRibsListCCR. A point left out by the projection step does not come back, because
            // the mapping below starts from the sorted list.
            CPolyVertex[] arr = lstIntersections.ToArray();
            List<CPolyVertex> projectionZOX = CreateFrontierProjectionZOX(arr);
            List<CPolyVertex> sortedByIncomingAngle = SortRibsListCCR(projectionZOX);
            // Maps the chain back to the original points by IndexOfDMU, keeping chain order. An
            // index shared by two input points adds both, and an index not found adds nothing.
            List<CPolyVertex> resSorted = new List<CPolyVertex>();
            for (int i = 0; i < sortedByIncomingAngle.Count; i++)
            {
                for (int j = 0; j < points.Count; j++)
                {
                    if (sortedByIncomingAngle[i].IndexOfDMU == points[j].IndexOfDMU)
                    {
                        CPolyVertex tempP = new CPolyVertex();
                        tempP.IndexOfDMU = points[j].IndexOfDMU;
                        tempP.Coordinates[0] = points[j].Coordinates[0];
                        tempP.Coordinates[1] = points[j].Coordinates[1];
                        tempP.Coordinates[2] = points[j].Coordinates[2];
                        resSorted.Add(tempP);
                    }
                }
            }
            // One facet per neighbouring pair in the chain, so n points give n - 1 facets. For
            // four points the pairs are 0-1, 1-2 and 2-3, and no facet joins the last point back
            // to the first.
            for (int i = 0; i < resSorted.Count - 1; i++)
            {
                // t1 and t2 come from ribs from basePoint to each of the two points, passed with
                // the three global maxima to GetIntersectionCubePlane.
                // GetIntersectionRibsCubePlane works on the pair itself, and CreateFacetCCR
                // combines t1, t2 and its point list into the facet.
                CRib ribPoint = new CRib();
                basePoint.CopyTo(ribPoint.StartPoint);
                resSorted[i].CopyTo(ribPoint.EndPoint);

                CRib ribPointInc = new CRib();
                basePoint.CopyTo(ribPointInc.StartPoint);
                resSorted[i + 1].CopyTo(ribPointInc.EndPoint);
                CPolyVertex t1 = GetIntersectionCubePlane(ribPoint, globalX, globalY, globalZ);
                CPolyVertex t2 = GetIntersectionCubePlane(ribPointInc, globalX, globalY, globalZ);
                List<CPolyVertex> intersegmentPoints = GetIntersectionRibsCubePlane(
                    resSorted[i], resSorted[i + 1], globalX, globalY, globalZ);

                List<CPolyVertex> uniquePoints = new List<CPolyVertex>();
                CPolyVertex to = new CPolyVertex();
                intersegmentPoints[0].CopyTo(to);
                uniquePoints.Add(to);
                double rZero = 0.001;
                for (int j = 1; j < intersegmentPoints.Count; j++)
                {
                    bool found = false;
                    for (int k = 0; k < uniquePoints.Count; k++)
                    {
                        double distanceDif = intersegmentPoints[j].GetEuclidDistanceTo(uniquePoints[k]);
                        if (distanceDif < rZero)
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        intersegmentPoints[j].CopyTo(to);
                        uniquePoints.Add(to);
                    }
                }
                CPolygon facet = CreateFacetCCR(t1, t2, intersegmentPoints);
                resFacets.Add(facet);
            }

            // Facets come back in chain order, with facet k joining chain points k and k + 1.
            return resFacets;
        }
    }
}
