/*
 * Builds the starting pieces of a triangulated efficiency surface over DMU points, where index 0
 * and index 2 of each point's coordinates are the values compared, and IndexOfDMU links every
 * copied vertex back to its source. GetEffTriangles_Ellipsoid_Internal drives the work: it turns a
 * key-to-coordinates dictionary into vertex arrays and gets an approximated point set. It then
 * asks GetInitialRib for a starting rib taken from the ZOX efficient frontier and calls
 * SetTriangles again and again, feeding each call deep copies of the ribs, frontier polygons and
 * next rib from the previous call, until SetTriangles reports that the figure is finished.
 * Afterwards it builds the YOX Pareto surface and matches it against the triangles to get the free
 * leader ribs. UnenvelopZOY_InternalFrontier projects a frontier onto the plane X = globalX, and
 * the other helpers are point tests and set operations keyed by IndexOfDMU, with no static state
 * shared between them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PackagesLib;
namespace PackagesLib
{
    public partial class EffTrianglesMaker
    {
        /// <summary>
        /// Projects each frontier vertex onto the plane X = globalX and returns four views: the
        /// projected points, the ribs joining each vertex to its projection, the ribs chaining the
        /// projections in list order, and quads filling the strip between consecutive vertices and
        /// their projections, plus one closing quad at the last vertex. Every output vertex is a
        /// new object, so paretoZOY is not modified here. The list must hold at least one vertex,
        /// because the fewer-than-two branches read element 0.
        /// </summary>
        private static void UnenvelopZOY_InternalFrontier(List<CPolyVertex> paretoZOY,
            double globalX, double globalZ, out List<CPolyVertex> pointsParetoZOY,
                    out List<CRib> lineParetoZOY, out List<CRib> vertParetoZOY, 
                    out List<CPolygon> polygonsParetoZOY)
        {
            //Для ребер вертикальной и горизонтальной проекций эффективной поверхности
            //Вершины эффективной поверхности, проецируемые на ребра вертикальной проекции
            pointsParetoZOY = new List<CPolyVertex>();
            // Each projected point keeps the DMU index and the Y and Z of its source, and only X
            // is replaced: with globalX = 10, the point (4, 2, 7) becomes (10, 2, 7).
            for (int i = 0; i < paretoZOY.Count; i++)
            {
                pointsParetoZOY.Add(new CPolyVertex());
                pointsParetoZOY[i].Coordinates = new double[3];
                pointsParetoZOY[i].IndexOfDMU = paretoZOY[i].IndexOfDMU;
                pointsParetoZOY[i].Coordinates[0] = globalX;
                pointsParetoZOY[i].Coordinates[1] = paretoZOY[i].Coordinates[1];
                pointsParetoZOY[i].Coordinates[2] = paretoZOY[i].Coordinates[2];
            }
            //Ребра, соединяющие вершины и их проекции
            vertParetoZOY = new List<CRib>();
            // StartPoint copies the original vertex and EndPoint copies its projection at the same
            // index, so vertParetoZOY[i] is the segment from point i straight across to X =
            // globalX.
            for (int i = 0; i < paretoZOY.Count; i++)
            {
                vertParetoZOY.Add(new CRib());
                vertParetoZOY[i].StartPoint = new CPolyVertex();
                vertParetoZOY[i].StartPoint.Coordinates = new double[3];
                vertParetoZOY[i].StartPoint.IndexOfDMU = paretoZOY[i].IndexOfDMU;
                vertParetoZOY[i].StartPoint.Coordinates[0] = paretoZOY[i].Coordinates[0];
                vertParetoZOY[i].StartPoint.Coordinates[1] = paretoZOY[i].Coordinates[1];
                vertParetoZOY[i].StartPoint.Coordinates[2] = paretoZOY[i].Coordinates[2];

                vertParetoZOY[i].EndPoint = new CPolyVertex();
                vertParetoZOY[i].EndPoint.Coordinates = new double[3];
                vertParetoZOY[i].EndPoint.IndexOfDMU = pointsParetoZOY[i].IndexOfDMU;
                vertParetoZOY[i].EndPoint.Coordinates[0] = pointsParetoZOY[i].Coordinates[0];
                vertParetoZOY[i].EndPoint.Coordinates[1] = pointsParetoZOY[i].Coordinates[1];
                vertParetoZOY[i].EndPoint.Coordinates[2] = pointsParetoZOY[i].Coordinates[2];
            }

            //Проекция ребер эффективной поверхности вертикальной проекции
            //на ребра горизонтальной проекции
            lineParetoZOY = new List<CRib>();
            // With n projected points there are n - 1 chain ribs, each from point i to point i + 1
            // in the order paretoZOY gives, so the input order decides the shape of the chain.
            if (pointsParetoZOY.Count >= 2)
            {
                for (int i = 0; i < pointsParetoZOY.Count - 1; i++)
                {
                    lineParetoZOY.Add(new CRib());
                    lineParetoZOY[i].StartPoint = new CPolyVertex();
                    lineParetoZOY[i].StartPoint.IndexOfDMU = pointsParetoZOY[i].IndexOfDMU;
                    lineParetoZOY[i].StartPoint.Coordinates = new double[3];
                    lineParetoZOY[i].StartPoint.Coordinates[0] = pointsParetoZOY[i].Coordinates[0];
                    lineParetoZOY[i].StartPoint.Coordinates[1] = pointsParetoZOY[i].Coordinates[1];
                    lineParetoZOY[i].StartPoint.Coordinates[2] = pointsParetoZOY[i].Coordinates[2];

                    lineParetoZOY[i].EndPoint = new CPolyVertex();
                    lineParetoZOY[i].EndPoint.IndexOfDMU = pointsParetoZOY[i + 1].IndexOfDMU;
                    lineParetoZOY[i].EndPoint.Coordinates = new double[3];
                    lineParetoZOY[i].EndPoint.Coordinates[0] = pointsParetoZOY[i + 1].Coordinates[0];
                    lineParetoZOY[i].EndPoint.Coordinates[1] = pointsParetoZOY[i + 1].Coordinates[1];
                    lineParetoZOY[i].EndPoint.Coordinates[2] = pointsParetoZOY[i + 1].Coordinates[2];
                }
            }
            else
            {
                // A single point still yields one rib, with both ends at that point, so the
                // returned list is never empty.
                lineParetoZOY.Add(new CRib());
                lineParetoZOY[0].StartPoint = new CPolyVertex();
                lineParetoZOY[0].StartPoint.IndexOfDMU = pointsParetoZOY[0].IndexOfDMU;
                lineParetoZOY[0].StartPoint.Coordinates = new double[3];
                lineParetoZOY[0].StartPoint.Coordinates[0] = pointsParetoZOY[0].Coordinates[0];
                lineParetoZOY[0].StartPoint.Coordinates[1] = pointsParetoZOY[0].Coordinates[1];
                lineParetoZOY[0].StartPoint.Coordinates[2] = pointsParetoZOY[0].Coordinates[2];

                lineParetoZOY[0].EndPoint = new CPolyVertex();
                lineParetoZOY[0].EndPoint.IndexOfDMU = pointsParetoZOY[0].IndexOfDMU;
                lineParetoZOY[0].EndPoint.Coordinates = new double[3];
                lineParetoZOY[0].EndPoint.Coordinates[0] = pointsParetoZOY[0].Coordinates[0];
                lineParetoZOY[0].EndPoint.Coordinates[1] = pointsParetoZOY[0].Coordinates[1];
                lineParetoZOY[0].EndPoint.Coordinates[2] = pointsParetoZOY[0].Coordinates[2];
            }

            //Для граней вертикальной и горизонтальной проекций эффективной поверхности
            polygonsParetoZOY = new List<CPolygon>();
            // Quads follow the same two cases as the chain ribs: one quad for each consecutive
            // pair when there are two or more points, otherwise one degenerate quad.
            if (pointsParetoZOY.Count >= 2)
            {
                for (int i = 0; i < pointsParetoZOY.Count - 1; i++)
                {
                    // The vertex order walks around the quad: vertex i, vertex i + 1, the
                    // projection of i + 1, then the projection of i. Each pair of neighbouring
                    // list entries is therefore an edge of the quad.
                    List<CPolyVertex> poly = new List<CPolyVertex>();
                    poly.Add(new CPolyVertex());
                    poly[0].Coordinates = new double[3];
                    poly[0].IndexOfDMU = paretoZOY[i].IndexOfDMU;
                    poly[0].Coordinates[0] = paretoZOY[i].Coordinates[0];
                    poly[0].Coordinates[1] = paretoZOY[i].Coordinates[1];
                    poly[0].Coordinates[2] = paretoZOY[i].Coordinates[2];
                    poly.Add(new CPolyVertex());
                    poly[1].Coordinates = new double[3];
                    poly[1].IndexOfDMU = paretoZOY[i].IndexOfDMU;
                    poly[1].Coordinates[0] = paretoZOY[i + 1].Coordinates[0];
                    poly[1].Coordinates[1] = paretoZOY[i + 1].Coordinates[1];
                    poly[1].Coordinates[2] = paretoZOY[i + 1].Coordinates[2];
                    poly.Add(new CPolyVertex());
                    poly[2].Coordinates = new double[3];
                    poly[2].IndexOfDMU = paretoZOY[i + 1].IndexOfDMU;
                    poly[2].Coordinates[0] = globalX;
                    // The projected corners of each quad sit 0.0001 higher in Y than the matching
                    // points in pointsParetoZOY, so they do not share coordinates with the chain
                    // ribs' ends.
                    poly[2].Coordinates[1] = paretoZOY[i + 1].Coordinates[1] + 0.0001;
                    poly[2].Coordinates[2] = paretoZOY[i + 1].Coordinates[2];
                    poly.Add(new CPolyVertex());
                    poly[3].Coordinates = new double[3];
                    poly[3].IndexOfDMU = pointsParetoZOY[i].IndexOfDMU;
                    poly[3].Coordinates[0] = globalX;
                    poly[3].Coordinates[1] = pointsParetoZOY[i].Coordinates[1] + 0.0001;
                    poly[3].Coordinates[2] = pointsParetoZOY[i].Coordinates[2];

                    CPolygon tr = new CPolygon();
                    tr.Vertexes = poly;
                    //Формирование ребер выпуклого многоугольника
                    tr.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(poly);
                    polygonsParetoZOY.Add(tr);
                }

                // The closing quad at the last vertex spans from Z = globalZ up to that vertex's
                // Z, between its own X and globalX. For example, last vertex (4, 2, 7) with
                // globalX = 10 and globalZ = 0 gives corners (4, 2, 0), (10, 2.0001, 0), (10,
                // 2.0001, 7) and (4, 2, 7).
                List<CPolyVertex> poly1 = new List<CPolyVertex>();
                poly1.Add(new CPolyVertex());
                poly1[0].Coordinates = new double[3];
                poly1[0].IndexOfDMU = paretoZOY[paretoZOY.Count - 1].IndexOfDMU;
                poly1[0].Coordinates[0] = paretoZOY[paretoZOY.Count - 1].Coordinates[0];
                poly1[0].Coordinates[1] = paretoZOY[paretoZOY.Count - 1].Coordinates[1];
                poly1[0].Coordinates[2] = globalZ;
                poly1.Add(new CPolyVertex());
                poly1[1].Coordinates = new double[3];
                poly1[1].IndexOfDMU = paretoZOY[paretoZOY.Count - 1].IndexOfDMU;
                poly1[1].Coordinates[0] = globalX;
                poly1[1].Coordinates[1] = paretoZOY[paretoZOY.Count - 1].Coordinates[1] + 0.0001;
                poly1[1].Coordinates[2] = globalZ;
                poly1.Add(new CPolyVertex());
                poly1[2].Coordinates = new double[3];
                poly1[2].IndexOfDMU = paretoZOY[paretoZOY.Count - 1].IndexOfDMU;
                poly1[2].Coordinates[0] = globalX;
                poly1[2].Coordinates[1] = paretoZOY[paretoZOY.Count - 1].Coordinates[1] + 0.0001;
                poly1[2].Coordinates[2] = paretoZOY[paretoZOY.Count - 1].Coordinates[2];
                poly1.Add(new CPolyVertex());
                poly1[3].Coordinates = new double[3];
                poly1[3].IndexOfDMU = paretoZOY[paretoZOY.Count - 1].IndexOfDMU;
                poly1[3].Coordinates[0] = paretoZOY[paretoZOY.Count - 1].Coordinates[0];
                poly1[3].Coordinates[1] = paretoZOY[paretoZOY.Count - 1].Coordinates[1];
                poly1[3].Coordinates[2] = paretoZOY[paretoZOY.Count - 1].Coordinates[2];

                CPolygon tr1 = new CPolygon();
                tr1.Vertexes = poly1;
                // The closing quad is added after all the pair quads, so it is always the last
                // polygon in the list.
                tr1.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(poly1);
                polygonsParetoZOY.Add(tr1);
            }
            else
            {
                // With one point, the quad has two identical copies of the point and two identical
                // projected corners, so it collapses to a segment from the point to its
                // projection.
                List<CPolyVertex> poly1 = new List<CPolyVertex>();
                poly1.Add(new CPolyVertex());
                poly1[0].Coordinates = new double[3];
                poly1[0].IndexOfDMU = paretoZOY[0].IndexOfDMU;
                poly1[0].Coordinates[0] = paretoZOY[0].Coordinates[0];
                poly1[0].Coordinates[1] = paretoZOY[0].Coordinates[1];
                poly1[0].Coordinates[2] = paretoZOY[0].Coordinates[2];
                poly1.Add(new CPolyVertex());
                poly1[1].Coordinates = new double[3];
                poly1[1].IndexOfDMU = paretoZOY[0].IndexOfDMU;
                poly1[1].Coordinates[0] = paretoZOY[0].Coordinates[0];
                poly1[1].Coordinates[1] = paretoZOY[0].Coordinates[1];
                poly1[1].Coordinates[2] = paretoZOY[0].Coordinates[2];
                poly1.Add(new CPolyVertex());
                poly1[2].Coordinates = new double[3];
                poly1[2].IndexOfDMU = paretoZOY[0].IndexOfDMU;
                poly1[2].Coordinates[0] = globalX;
                poly1[2].Coordinates[1] = paretoZOY[0].Coordinates[1] + 0.0001;
                poly1[2].Coordinates[2] = paretoZOY[0].Coordinates[2];
                poly1.Add(new CPolyVertex());
                poly1[3].Coordinates = new double[3];
                poly1[3].IndexOfDMU = paretoZOY[0].IndexOfDMU;
                poly1[3].Coordinates[0] = globalX;
                poly1[3].Coordinates[1] = paretoZOY[0].Coordinates[1] + 0.0001;
                poly1[3].Coordinates[2] = paretoZOY[0].Coordinates[2];

                CPolygon tr1 = new CPolygon();
                tr1.Vertexes = poly1;
                tr1.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(poly1);
                polygonsParetoZOY.Add(tr1);
            }
        }

        /// <summary>
        /// Метод для получения первого эффективного многогранника
        /// </summary>
        /// <param name="sourcePoints_A"></param>
        /// <param name="initRib"></param>
        /// <returns></returns>
        public static bool GetInitialRib(CPolyVertex[] sourcePoints_A, out CRib initRib)
        {
            // Returns true, with initRib set, for the first ZOX frontier rib on which
            // CreateNewPointForTriangle succeeds. Otherwise it returns false, with initRib left as
            // the last rib tried, or as a rib collapsed onto one point.
            bool isOriginCrossEdges = false;
            //Проверка, чтобы число DMU было как минимум 2
            if (sourcePoints_A.Length < 2)
            {
                // With fewer than two points, both ends of the rib are point 0 itself (the same
                // object, not a copy) and the result is false. The array must not be empty,
                // because element 0 is read.
                initRib = new CRib();
                initRib.StartPoint = sourcePoints_A[0];
                initRib.EndPoint = sourcePoints_A[0];
                isOriginCrossEdges = false;
            }
            else
            {
                // polyhedrons stays empty here and is passed unchanged to every
                // CreateNewPointForTriangle call.
                List<CPolygon> polyhedrons = new List<CPolygon>();
                initRib = new CRib();
                List<CRib> totRibs = new List<CRib>();
                CPolygon newPolygon = new CPolygon();

                // The source points pass through three CPolygon steps in turn: projection onto
                // ZOX, the Pareto-Slater step on that projection, then the efficient frontier of
                // the result. The ribs below join consecutive entries of that final list.
                List<CPolyVertex> frontierPoints_A_ZOX = newPolygon.CreateFrontierProjectionZOX(sourcePoints_A);
                List<CPolyVertex> paretoPoints_A_ZOX = newPolygon.CreateParetoSlater2D_ZOX(frontierPoints_A_ZOX);
                List<CPolyVertex> effFrontierZOX = newPolygon.CreateEffFrontier2D_ZOX(paretoPoints_A_ZOX);


                //Построение единичных ребер для первого многогранника
                for (int i = 0; i < effFrontierZOX.Count - 1; i++)
                {
                    // Each rib is a fresh copy of two consecutive frontier points, so the X shift
                    // below never changes effFrontierZOX itself.
                    CRib rib = new CRib();
                    rib.StartPoint = new CPolyVertex();
                    rib.StartPoint.Coordinates = new double[3];
                    rib.StartPoint.IndexOfDMU = effFrontierZOX[i].IndexOfDMU;
                    rib.StartPoint.Coordinates[0] = effFrontierZOX[i].Coordinates[0];
                    rib.StartPoint.Coordinates[1] = effFrontierZOX[i].Coordinates[1];
                    rib.StartPoint.Coordinates[2] = effFrontierZOX[i].Coordinates[2];
                    rib.EndPoint = new CPolyVertex();
                    rib.EndPoint.Coordinates = new double[3];
                    rib.EndPoint.IndexOfDMU = effFrontierZOX[i + 1].IndexOfDMU;
                    rib.EndPoint.Coordinates[0] = effFrontierZOX[i + 1].Coordinates[0];
                    rib.EndPoint.Coordinates[1] = effFrontierZOX[i + 1].Coordinates[1];
                    rib.EndPoint.Coordinates[2] = effFrontierZOX[i + 1].Coordinates[2];

                    // This first AvgTrianglePoint (X = 0, with the start's Y and Z) is replaced by
                    // avg in both branches below.
                    rib.AvgTrianglePoint = new CPolyVertex();
                    rib.AvgTrianglePoint.Coordinates = new double[3];
                    rib.AvgTrianglePoint.Coordinates[0] = 0;
                    rib.AvgTrianglePoint.Coordinates[1] = rib.StartPoint.Coordinates[1];
                    rib.AvgTrianglePoint.Coordinates[2] = rib.StartPoint.Coordinates[2];

                    CPolyVertex avg = new CPolyVertex();
                    avg.Coordinates = new double[3];
                    // A rib whose ends differ in X by less than 0.001 is treated as vertical. Its
                    // start moves 2.002 to the left in X, avg is placed 0.002 to the right of the
                    // new start at the midpoint Z, and the angle is fixed at 90.0002 instead of
                    // being computed. For example, ends at X = 5.0 and X = 5.0005 give a start at
                    // X = 2.998 and avg at X = 3.0.
                    if (Math.Abs(rib.StartPoint.Coordinates[0] - rib.EndPoint.Coordinates[0]) < 0.001)
                    {
                        rib.StartPoint.Coordinates[0] = rib.StartPoint.Coordinates[0] - 2.002;
                        avg.Coordinates[0] = rib.StartPoint.Coordinates[0] + 0.002;
                        avg.Coordinates[2] = (rib.StartPoint.Coordinates[2] + rib.EndPoint.Coordinates[2]) / 2;
                        rib.AvgTrianglePoint = avg;
                        rib.RibAngleWithAvgPoint = 90.0002;
                    }
                    else
                    {
                        // Otherwise avg is offset by 0.002 in X from the start and by 0.002 in Z
                        // from the end, and GetBeta(avg) supplies the rib's angle. In both
                        // branches avg's Y stays 0, because its array is freshly allocated.
                        avg.Coordinates[0] = rib.StartPoint.Coordinates[0] + 0.002;
                        avg.Coordinates[2] = rib.EndPoint.Coordinates[2] + 0.002;
                        rib.AvgTrianglePoint = avg;
                        double angl = rib.GetBeta(avg);
                        rib.RibAngleWithAvgPoint = angl;
                    }
                    totRibs.Add(rib);
                }

                // If the frontier had fewer than two points, totRibs is empty and this loop does
                // nothing, so initRib stays the empty CRib made above and false is returned.
                CPolyVertex avgPoint = new CPolyVertex();
                for (int i = 0; i < totRibs.Count; i++)
                {
                    CRib totRib = totRibs[i];
                    //Формирование по очереди полигонов для ребер
                    initRib = new CRib();
                    // initRib copies only the endpoints of the current rib, including any X shift
                    // applied above; its AvgTrianglePoint and angle are not copied.
                    initRib.StartPoint = new CPolyVertex();
                    initRib.StartPoint.Coordinates = new double[3];
                    initRib.StartPoint.IndexOfDMU = totRibs[i].StartPoint.IndexOfDMU;
                    initRib.StartPoint.Coordinates[0] = totRibs[i].StartPoint.Coordinates[0];
                    initRib.StartPoint.Coordinates[1] = totRibs[i].StartPoint.Coordinates[1];
                    initRib.StartPoint.Coordinates[2] = totRibs[i].StartPoint.Coordinates[2];
                    initRib.EndPoint = new CPolyVertex();
                    initRib.EndPoint.Coordinates = new double[3];
                    initRib.EndPoint.IndexOfDMU = totRibs[i].EndPoint.IndexOfDMU;
                    initRib.EndPoint.Coordinates[0] = totRibs[i].EndPoint.Coordinates[0];
                    initRib.EndPoint.Coordinates[1] = totRibs[i].EndPoint.Coordinates[1];
                    initRib.EndPoint.Coordinates[2] = totRibs[i].EndPoint.Coordinates[2];

                    //Формирование начального многогранника
                    bool isPointMaxTri = newPolygon.CreateNewPointForTriangle(totRib, totRib,
                        sourcePoints_A, polyhedrons, out avgPoint);

                    // Setting i to totRibs.Count ends the loop at the first success, so initRib
                    // keeps that rib. When every call fails, initRib ends as a copy of the last
                    // rib and the flag stays false.
                    if (isPointMaxTri)
                    {
                        isOriginCrossEdges = true;
                        i = totRibs.Count;
                    }
                    else
                    {
                        isOriginCrossEdges = false;
                    }
                }
            }
            // The same false result covers both the fewer-than-two case and the case where no rib
            // succeeds.
            return isOriginCrossEdges;
        }

        /// <summary>
        /// Метод для определения точки с лучшими входами и выходами
        /// </summary>
        /// <param name="point"></param>
        /// <param name="pointsSet"></param>
        /// <returns></returns>
        public static bool BestPoint(CPolyVertex point, CPolyVertex[] pointsSet)
        {
            // A point stops being best as soon as some point in the set is strictly smaller in
            // both Coordinates[0] and Coordinates[2]; index 1 is ignored. For example, (3, _, 4)
            // compared with (2, _, 1) gives false, but compared with (2, _, 5) or (3, _, 1) it
            // stays true. An empty set leaves the result true, and so does the point itself being
            // in the set, because both tests are strict.
            bool isBest = true;
            for (int i = 0; i < pointsSet.Length; i++)
            {
                if (point.Coordinates[2] > pointsSet[i].Coordinates[2] && point.Coordinates[0] > pointsSet[i].Coordinates[0])
                {
                    isBest = false;
                }
            }
            return isBest;
        }

        /// <summary>
        /// Builds one CPolyVertex per dictionary entry, in the dictionary's key enumeration order,
        /// with IndexOfDMU set to the key and the coordinates copied element by element. Only the
        /// first of the two arrays built is returned.
        /// </summary>
        public static CPolyVertex[] CreateSource_R(Dictionary<int, double[]> pointsSet)
        {
            CPolyVertex[] pointsEfficiencyEtalons = new CPolyVertex[pointsSet.Values.Count];
            CPolyVertex[] pointsEfficiencyGenuine = new CPolyVertex[pointsSet.Values.Count];
            int[] keys = new int[pointsSet.Keys.Count];
            // The keys are copied once, so index i pairs each new vertex with the same key in both
            // arrays.
            pointsSet.Keys.CopyTo(keys, 0);
            double sumEfficiencyInputs = 0, sumEfficiencyOutputs = 0;

            for (int i = 0; i < pointsSet.Values.Count; i++)
            {
                pointsEfficiencyEtalons[i] = new CPolyVertex();
                pointsEfficiencyGenuine[i] = new CPolyVertex();
                pointsEfficiencyEtalons[i].IndexOfDMU = keys[i];
                pointsEfficiencyGenuine[i].IndexOfDMU = keys[i];

                double[] newCoordsEtal = new double[3];
                double[] newCoordsGen = new double[3];
                // TryGetValue's out parameter replaces the freshly allocated arrays with the
                // dictionary's own array for that key, so both variables read the same values. The
                // copy loop below therefore runs over that array's length, not over 3.
                pointsSet.TryGetValue(keys[i], out newCoordsEtal);
                pointsSet.TryGetValue(keys[i], out newCoordsGen);

                for (int k = 0; k < newCoordsGen.Length; k++)
                {
                    // The values are written into each vertex's existing Coordinates array, which
                    // this method does not allocate. Each CPolyVertex must therefore already hold
                    // an array at least as long as the dictionary value.
                    pointsEfficiencyEtalons[i].Coordinates[k] = newCoordsEtal[k];
                    pointsEfficiencyGenuine[i].Coordinates[k] = newCoordsGen[k];
                }

                sumEfficiencyInputs += pointsEfficiencyGenuine[i].Coordinates[0];
                sumEfficiencyOutputs += pointsEfficiencyGenuine[i].Coordinates[2];
            }
            return pointsEfficiencyEtalons;
        }

        /// <summary>
        /// Метод определения первоначальных треугольников для построения
        /// для внутренней части эффективной поверхности
        /// </summary>
        /// <param name="pointsSet"></param>
        /// <param name="globalX"></param>
        /// <param name="globalY"></param>
        /// <param name="globalZ"></param>
        /// <returns></returns>
        private static List<CPolygon> GetEffTriangles_Ellipsoid_Internal(Dictionary<int, double[]> pointsSet,
            double globalX, double globalY, double globalZ, out List<CRib> freeLeaderEffRibs)
        {
            // The result is the last TrianglesWithLeader list returned by SetTriangles, or an
            // empty list when no initial rib is found. freeLeaderEffRibs always comes from
            // GetFreeLeaderEffRibs, with the initial rib appended when no rib is found. epsilon is
            // used only by GetSourceApproximation.
            double epsilon = 1e-9;

            // polyhedrons starts empty for the first SetTriangles call and is afterwards rebuilt
            // from the frontier polygons each call returns.
            List<CPolygon> polyhedrons = new List<CPolygon>();
            List<CPolygon> TrianglesWithLeader = new List<CPolygon>();
            freeLeaderEffRibs = new List<CRib>();

            //Полиэдр
            CPolygon polygon = new CPolygon();

            //Создание матрицы (в объекте класса) для старта алгоритма построения полигонального
            //приближения для внутренней части выпуклого эллипсоида

            CPolyVertex[] sourcePoints_Ell = new CPolyVertex[pointsSet.Values.Count];
            CPolyVertex[] sourcePoints_A = new CPolyVertex[pointsSet.Values.Count];
            int[] keys = new int[pointsSet.Keys.Count];
            pointsSet.Keys.CopyTo(keys, 0);

            // Both arrays receive the dictionary's own coordinate array through TryGetValue. As a
            // result, sourcePoints_A[i], sourcePoints_Ell[i] and the dictionary entry all share
            // one array, and a write through any of them is seen by all three.
            for (int i = 0; i < pointsSet.Values.Count; i++)
            {
                sourcePoints_A[i] = new CPolyVertex();
                sourcePoints_Ell[i] = new CPolyVertex();
                sourcePoints_A[i].IndexOfDMU = keys[i];
                sourcePoints_Ell[i].IndexOfDMU = keys[i];

                double[] newCoords = new double[3];
                double[] newCoords1 = new double[3];
                pointsSet.TryGetValue(keys[i], out newCoords);
                pointsSet.TryGetValue(keys[i], out newCoords1);

                sourcePoints_Ell[i].Coordinates = newCoords;
                sourcePoints_A[i].Coordinates = newCoords1;
            }

            CPolyVertex point = new CPolyVertex();
            point.Coordinates = new double[3];
            point.Coordinates[0] = 0;
            point.Coordinates[2] = 0;

            // The Ell array built above is replaced by GetSourceApproximation's result, so from
            // here on the two arrays are separate. The YOX surface below is still built from
            // sourcePoints_A.
            sourcePoints_Ell = GetSourceApproximation(sourcePoints_A, epsilon);
            //Формирование первой грани для начала алгоритма
            CRib initRib = new CRib();
            // GetInitialRib returns a copy holding only endpoints; the code below sets its average
            // point, angle and IsResearched flag before the loop.
            bool isMainOK = GetInitialRib(sourcePoints_Ell, out initRib);

            //Создание полиэдра для выпуклой эллипсоидальной оболочки
            //Порождение тетраэдрами
            if (isMainOK)
            {
                //Формирование первой грани
                List<CRib> rts = new List<CRib>();
                CPolyVertex avgP = new CPolyVertex();
                avgP.Coordinates = new double[3];
                // This is the same vertical-rib rule as in GetInitialRib, but with 0.0002 offsets
                // instead of 0.002. A rib already shifted in GetInitialRib differs by about 2.002
                // in X, so it takes the else branch here: ends at 5.0 and 5.0005 arrive as 2.998
                // and 5.0005.
                if (Math.Abs(initRib.StartPoint.Coordinates[0] - initRib.EndPoint.Coordinates[0]) < 0.001)
                {
                    initRib.StartPoint.Coordinates[0] = initRib.StartPoint.Coordinates[0] - 2.002;
                    avgP.Coordinates[0] = initRib.StartPoint.Coordinates[0] + 0.0002;
                    avgP.Coordinates[2] = (initRib.StartPoint.Coordinates[2] + initRib.EndPoint.Coordinates[2]) / 2;
                    initRib.AvgTrianglePoint = avgP;
                    initRib.RibAngleWithAvgPoint = 90.0002;
                }
                else
                {
                    avgP.Coordinates[0] = initRib.StartPoint.Coordinates[0] + 0.0002;
                    avgP.Coordinates[2] = initRib.EndPoint.Coordinates[2] + 0.0002;
                    initRib.AvgTrianglePoint = avgP;
                    double angl = initRib.GetBeta(avgP);
                    initRib.RibAngleWithAvgPoint = angl;
                }
                // The starting rib enters rts marked as not yet researched, as the only rib for
                // the first pass.
                initRib.IsResearched = false;
                rts.Add(initRib);

                List<CRib> totalRibs = new List<CRib>();
                List<CPolygon> frontierPolygons = new List<CPolygon>();
                CRib ribMic = new CRib();

                bool isEndOfFigure = false;
                // Each pass gives SetTriangles the current rib, the pending ribs, the approximated
                // points and the frontier polygons. The loop ends only when SetTriangles returns
                // true; nothing here limits the number of passes.
                while (!isEndOfFigure)
                {
                    //Если вершина добавлена последней в многогранную фигуру,
                    //то условие isOK вернет true
                    //В ином случае при каждой итерации будет формироваться новая 
                    //грань вместе с соответствующими ей ребрами и происходить упорядочивание
                    //точек графика фронтира эффективности

                    //Метод для формирования треугольников вдоль очередного ребра
                    //В TotRibs формируем ребра для текущего цикла
                    //В TrianglesWithLeader формируем треугольники с точкой отсчета
                    isEndOfFigure = polygon.SetTriangles(initRib, rts, sourcePoints_Ell, polyhedrons, out totalRibs,
                        out ribMic, out frontierPolygons, out TrianglesWithLeader);
                    // rts is emptied and refilled from totalRibs, so the next call receives
                    // exactly the ribs the last call returned. They arrive as new objects carrying
                    // the endpoints, average point, angle and IsResearched flag.
                    rts.Clear();
                    //Циклы ниже переносят ребра в TotRibs в ribs для массива
                    //Ребра формируются для следующего цикла
                    for (int i = 0; i < totalRibs.Count; i++)
                    {
                        CRib newRibK = new CRib();
                        newRibK.StartPoint = new CPolyVertex();
                        newRibK.StartPoint.IndexOfDMU = totalRibs[i].StartPoint.IndexOfDMU;
                        newRibK.StartPoint.Coordinates = new double[3];
                        newRibK.StartPoint.Coordinates[0] = totalRibs[i].StartPoint.Coordinates[0];
                        newRibK.StartPoint.Coordinates[1] = totalRibs[i].StartPoint.Coordinates[1];
                        newRibK.StartPoint.Coordinates[2] = totalRibs[i].StartPoint.Coordinates[2];
                        newRibK.EndPoint = new CPolyVertex();
                        newRibK.EndPoint.IndexOfDMU = totalRibs[i].EndPoint.IndexOfDMU;
                        newRibK.EndPoint.Coordinates = new double[3];
                        newRibK.EndPoint.Coordinates[0] = totalRibs[i].EndPoint.Coordinates[0];
                        newRibK.EndPoint.Coordinates[1] = totalRibs[i].EndPoint.Coordinates[1];
                        newRibK.EndPoint.Coordinates[2] = totalRibs[i].EndPoint.Coordinates[2];
                        newRibK.AvgTrianglePoint = new CPolyVertex();
                        newRibK.AvgTrianglePoint.Coordinates = new double[3];
                        newRibK.AvgTrianglePoint.Coordinates[0] = totalRibs[i].AvgTrianglePoint.Coordinates[0];
                        newRibK.AvgTrianglePoint.Coordinates[1] = totalRibs[i].AvgTrianglePoint.Coordinates[1];
                        newRibK.AvgTrianglePoint.Coordinates[2] = totalRibs[i].AvgTrianglePoint.Coordinates[2];
                        newRibK.RibAngleWithAvgPoint = totalRibs[i].RibAngleWithAvgPoint;
                        newRibK.IsResearched = totalRibs[i].IsResearched;
                        rts.Add(newRibK);
                    }

                    // polyhedrons is likewise rebuilt as deep copies of frontierPolygons. These
                    // copies keep only the vertices and the rib endpoints, not the ribs' average
                    // points or angles.
                    polyhedrons.Clear();
                    for (int i = 0; i < frontierPolygons.Count; i++)
                    {
                        CPolygon newPuk = new CPolygon();
                        newPuk.Vertexes = new List<CPolyVertex>();
                        newPuk.Ribs = new List<CRib>();
                        for (int j = 0; j < frontierPolygons[i].Vertexes.Count; j++)
                        {
                            CPolyVertex rsk = new CPolyVertex();
                            rsk.IndexOfDMU = frontierPolygons[i].Vertexes[j].IndexOfDMU;
                            rsk.Coordinates = new double[3];
                            rsk.Coordinates[0] = frontierPolygons[i].Vertexes[j].Coordinates[0];
                            rsk.Coordinates[1] = frontierPolygons[i].Vertexes[j].Coordinates[1];
                            rsk.Coordinates[2] = frontierPolygons[i].Vertexes[j].Coordinates[2];
                            newPuk.Vertexes.Add(rsk);
                        }
                        for (int j = 0; j < frontierPolygons[i].Ribs.Count; j++)
                        {
                            CRib rbk = new CRib();
                            rbk.StartPoint = new CPolyVertex();
                            rbk.StartPoint.IndexOfDMU = frontierPolygons[i].Ribs[j].StartPoint.IndexOfDMU;
                            rbk.StartPoint.Coordinates = new double[3];
                            rbk.StartPoint.Coordinates[0] = frontierPolygons[i].Ribs[j].StartPoint.Coordinates[0];
                            rbk.StartPoint.Coordinates[1] = frontierPolygons[i].Ribs[j].StartPoint.Coordinates[1];
                            rbk.StartPoint.Coordinates[2] = frontierPolygons[i].Ribs[j].StartPoint.Coordinates[2];
                            rbk.EndPoint = new CPolyVertex();
                            rbk.EndPoint.IndexOfDMU = frontierPolygons[i].Ribs[j].EndPoint.IndexOfDMU;
                            rbk.EndPoint.Coordinates = new double[3];
                            rbk.EndPoint.Coordinates[0] = frontierPolygons[i].Ribs[j].EndPoint.Coordinates[0];
                            rbk.EndPoint.Coordinates[1] = frontierPolygons[i].Ribs[j].EndPoint.Coordinates[1];
                            rbk.EndPoint.Coordinates[2] = frontierPolygons[i].Ribs[j].EndPoint.Coordinates[2];
                            newPuk.Ribs.Add(rbk);
                        }
                        polyhedrons.Add(newPuk);
                    }

                    //Создание ребра, выходящего из объекта rib для входа в метод
                    //Для объекта типа CRib, формируемого после основного цикла
                    initRib.StartPoint = new CPolyVertex();
                    // Only the endpoints of initRib are taken from ribMic for the next pass; its
                    // AvgTrianglePoint, angle and IsResearched are not reassigned here.
                    initRib.StartPoint.IndexOfDMU = ribMic.StartPoint.IndexOfDMU;
                    initRib.StartPoint.Coordinates = new double[3];
                    initRib.StartPoint.Coordinates[0] = ribMic.StartPoint.Coordinates[0];
                    initRib.StartPoint.Coordinates[1] = ribMic.StartPoint.Coordinates[1];
                    initRib.StartPoint.Coordinates[2] = ribMic.StartPoint.Coordinates[2];
                    initRib.EndPoint = new CPolyVertex();
                    initRib.EndPoint.IndexOfDMU = ribMic.EndPoint.IndexOfDMU;
                    initRib.EndPoint.Coordinates = new double[3];
                    initRib.EndPoint.Coordinates[0] = ribMic.EndPoint.Coordinates[0];
                    initRib.EndPoint.Coordinates[1] = ribMic.EndPoint.Coordinates[1];
                    initRib.EndPoint.Coordinates[2] = ribMic.EndPoint.Coordinates[2];
                }
            }
            //Формирование матрицы точек, описывающей эффективную поверхность
            List<CPolyVertex> pointsParetoSlaterZOX = polygon.CreateFrontierProjectionYOX(sourcePoints_A);
            // This part runs whether or not the loop ran. The unapproximated points are projected
            // onto YOX, passed through the Pareto-Slater step, and unfolded into points, ribs and
            // polygons at globalX and globalZ.
            List<CPolyVertex> frontierParetoSlaterZOX = polygon.CreateParetoSlater2D_YOX(pointsParetoSlaterZOX);

            List<CPolyVertex> pointParetoSlater3D = new List<CPolyVertex>();
            List<CRib> lineParetoSlater3D = new List<CRib>();
            List<CRib> lineParetoSlaterHor = new List<CRib>();
            List<CPolygon> polyParetoSlater3D = new List<CPolygon>();
            //Определение ребер, вершин, полигонов воронковидной поверхности
            polygon.UnenvelopYOX(frontierParetoSlaterZOX, globalX, globalZ, out pointParetoSlater3D,
                out lineParetoSlater3D, out lineParetoSlaterHor, out polyParetoSlater3D);

            //Нужно чтобы все оставшиеся в массиве ребра строились для ВИФ и ему подобным
            freeLeaderEffRibs = polygon.GetFreeLeaderEffRibs(TrianglesWithLeader, lineParetoSlater3D);

            //Цикл, в котором устанавливается связь между неэффективными ребрами
            //И ребрами, которые строит алгоритм
            for (int i = 0; i < freeLeaderEffRibs.Count; i++)
            {
                // For each free rib, both ends take the coordinates of the approximated point with
                // the same IndexOfDMU, written into the rib's existing arrays. A rib with no
                // matching index keeps its coordinates. Because of the else-if, when both ends
                // share one index only the start is updated.
                int startIndex = freeLeaderEffRibs[i].StartPoint.IndexOfDMU;
                int endIndex = freeLeaderEffRibs[i].EndPoint.IndexOfDMU;
                for (int k = 0; k < sourcePoints_Ell.Length; k++)
                {
                    if (sourcePoints_Ell[k].IndexOfDMU == startIndex)
                    {
                        freeLeaderEffRibs[i].StartPoint.Coordinates[0] = sourcePoints_Ell[k].Coordinates[0];
                        freeLeaderEffRibs[i].StartPoint.Coordinates[1] = sourcePoints_Ell[k].Coordinates[1];
                        freeLeaderEffRibs[i].StartPoint.Coordinates[2] = sourcePoints_Ell[k].Coordinates[2];
                    }
                    else if (sourcePoints_Ell[k].IndexOfDMU == endIndex)
                    {
                        freeLeaderEffRibs[i].EndPoint.Coordinates[0] = sourcePoints_Ell[k].Coordinates[0];
                        freeLeaderEffRibs[i].EndPoint.Coordinates[1] = sourcePoints_Ell[k].Coordinates[1];
                        freeLeaderEffRibs[i].EndPoint.Coordinates[2] = sourcePoints_Ell[k].Coordinates[2];
                    }
                }
            }


            // If no initial rib was found, the loop never ran and TrianglesWithLeader is still the
            // empty list made at the start. The fallback rib from GetInitialRib is then reported
            // as a free rib; with fewer than two points, both of its ends are the same source
            // vertex.
            if (!isMainOK)
            {
                freeLeaderEffRibs.Add(initRib);
            }

            //Возвращается лист треугольников для частной части эффективной поверхности
            //При условии, что у ДМУ неэффективны входы или выходы или ее входы и выходы

            return TrianglesWithLeader;
        }

        /// <summary>
        /// Метод для определения неэффективных вершин для области эффективности
        /// Weak Invariant Free
        /// Принимает список треугольников неэффективных ДМУ и массив всех ДМУ
        /// Возвращает лист объектов, описывющих единичные неэффективные ДМУ
        /// </summary>
        /// <param name="triangles"></param>
        /// <param name="srcPoints_Ell"></param>
        /// <returns></returns>
        private static List<CPolyVertex> GetExternalVertexes(List<CPolygon> triangles, CPolyVertex[] srcPoints_Ell)
        {
            //Лист удаленных в merge точек
            //по сути вершины описанного эллипса, которые не вошли в эффективную поверхность
            List<CPolyVertex> removedPoints = new List<CPolyVertex>();

            //Проверка массива на наличие необходимой вершины
            for (int i = 0; i < srcPoints_Ell.Length; i++)
            {
                // A source point counts as present when any vertex of any triangle has its
                // IndexOfDMU; coordinates are not compared. Setting k and j to their limits stops
                // both inner loops at the first match.
                bool pointIsPresent = false;
                for (int j = 0; j < triangles.Count; j++)
                {
                    for (int k = 0; k < triangles[j].Vertexes.Count; k++)
                    {
                        if (triangles[j].Vertexes[k].IndexOfDMU == srcPoints_Ell[i].IndexOfDMU)
                        {
                            pointIsPresent = true;
                            k = triangles[j].Vertexes.Count;
                        }
                    }
                    if (pointIsPresent)
                    {
                        j = triangles.Count;
                    }
                }
                // Points that are not found are added as the original objects, in source order.
                // With no triangles, every point is returned.
                if (!pointIsPresent)
                {
                    removedPoints.Add(srcPoints_Ell[i]);
                }
            }
            return removedPoints;
        }

        /// <summary>
        /// Collects the distinct endpoints of the given sides by IndexOfDMU, keeping the first
        /// occurrence of each. The returned items are the ribs' own endpoint objects, not copies.
        /// </summary>
        private static List<CPolyVertex> GetVertexesAtExternalSides(List<CRib> externalSides)
        {
            List<CPolyVertex> removedVertexes = new List<CPolyVertex>();

            //Формирование из сторон массива вершин
            for (int i = 0; i < externalSides.Count; i++)
            {
                // Both ends of each side are added, in side order, so a shared corner appears
                // twice before the duplicate pass. For example, sides (A, B) and (B, C) give A, B,
                // B, C, which becomes A, B, C.
                removedVertexes.Add(externalSides[i].StartPoint);
                removedVertexes.Add(externalSides[i].EndPoint);
            }
            //Удаление дубликатов из массива вершин
            for (int i = 0; i < removedVertexes.Count; i++)
            {
                for (int j = i + 1; j < removedVertexes.Count; j++)
                {
                    if (i != j)
                    {
                        if (removedVertexes[i].IndexOfDMU == removedVertexes[j].IndexOfDMU)
                        {
                            // Removing at j shifts the next item into slot j, so j-- makes the
                            // loop test that slot again. Two vertices with the same index but
                            // different coordinates count as duplicates. The work grows with the
                            // square of the number of vertices.
                            removedVertexes.RemoveAt(j);
                            j--;
                        }
                    }
                }
            }
            return removedVertexes;
        }
    }
}
