namespace PackagesLib {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Сласс для граней, которые находятся в полигоне. <br/>
    /// Имена свойств: класс граней - <see cref="CRib"/> ; точки - <see cref="CPolyVertex"/>.
    /// </summary>
    public partial class CPolygon {
        /// <summary>
        /// Функция проверки точки который лежит в плоскости треугольника в 3D-пространстве.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="triangle"></param>
        /// <returns></returns>
        public static bool PointBelongsToTriangle3D(double[] point, CPolygon triangle) {
            // Starts true so that a hit in any single projection keeps it; only the combined miss
            // below clears it.
            bool result = true;

            double pointX = point[0];
            double pointY = point[2];
            // Проекции 2D треугольника
            Polygon2D triangleByPlaneXOY = new Polygon2D();
            triangleByPlaneXOY.Points = new List<Point2D>();
            triangleByPlaneXOY.Ribs = new List<Rib2D>();
            for(int i = 0; i < triangle.Vertexes.Count; i++) {
                triangleByPlaneXOY.Points.Add(new Point2D());
                triangleByPlaneXOY.Points[i].Coordinates = new double[2];
                triangleByPlaneXOY.Points[i].Coordinates[0] = triangle.Vertexes[i].Coordinates[0];
                // The first projection keeps coordinates 0 and 2 of each vertex, dropping
                // coordinate 1.
                triangleByPlaneXOY.Points[i].Coordinates[1] = triangle.Vertexes[i].Coordinates[2];
            }
            // Ribs are projected separately from vertexes, so the 2D polygon gets as many ribs as
            // the triangle has, even if that count differs from the vertex count.
            for(int i = 0; i < triangle.Ribs.Count; i++) {
                triangleByPlaneXOY.Ribs.Add(new Rib2D());
                triangleByPlaneXOY.Ribs[i].StartPoint = new Point2D();
                triangleByPlaneXOY.Ribs[i].EndPoint = new Point2D();
                triangleByPlaneXOY.Ribs[i].StartPoint.Coordinates = new double[2];
                triangleByPlaneXOY.Ribs[i].EndPoint.Coordinates = new double[2];
                triangleByPlaneXOY.Ribs[i].StartPoint.Coordinates[0] = triangle.Ribs[i].StartPoint.Coordinates[0];
                triangleByPlaneXOY.Ribs[i].StartPoint.Coordinates[1] = triangle.Ribs[i].StartPoint.Coordinates[2];
                triangleByPlaneXOY.Ribs[i].EndPoint.Coordinates[0] = triangle.Ribs[i].EndPoint.Coordinates[0];
                triangleByPlaneXOY.Ribs[i].EndPoint.Coordinates[1] = triangle.Ribs[i].EndPoint.Coordinates[2];
            }
            bool pointBelongsToTriangleByPlaneXOY = PointBelongsToPolygon2D(new double[] { pointX, pointY }, triangleByPlaneXOY);

            pointX = point[2];
            pointY = point[1];
            // Проекции 2D треугольника
            Polygon2D triangleByPlaneYOZ = new Polygon2D();
            triangleByPlaneYOZ.Points = new List<Point2D>();
            triangleByPlaneYOZ.Ribs = new List<Rib2D>();
            for(int i = 0; i < triangle.Vertexes.Count; i++) {
                triangleByPlaneYOZ.Points.Add(new Point2D());
                triangleByPlaneYOZ.Points[i].Coordinates = new double[2];
                // The second projection keeps coordinates 2 and 1 in that order, so its first 2D
                // axis is coordinate 2 and its second is coordinate 1.
                triangleByPlaneYOZ.Points[i].Coordinates[0] = triangle.Vertexes[i].Coordinates[2];
                triangleByPlaneYOZ.Points[i].Coordinates[1] = triangle.Vertexes[i].Coordinates[1];
            }
            for(int i = 0; i < triangle.Ribs.Count; i++) {
                triangleByPlaneYOZ.Ribs.Add(new Rib2D());
                triangleByPlaneYOZ.Ribs[i].StartPoint = new Point2D();
                triangleByPlaneYOZ.Ribs[i].EndPoint = new Point2D();
                triangleByPlaneYOZ.Ribs[i].StartPoint.Coordinates = new double[2];
                triangleByPlaneYOZ.Ribs[i].EndPoint.Coordinates = new double[2];
                triangleByPlaneYOZ.Ribs[i].StartPoint.Coordinates[0] = triangle.Ribs[i].StartPoint.Coordinates[2];
                triangleByPlaneYOZ.Ribs[i].StartPoint.Coordinates[1] = triangle.Ribs[i].StartPoint.Coordinates[1];
                triangleByPlaneYOZ.Ribs[i].EndPoint.Coordinates[0] = triangle.Ribs[i].EndPoint.Coordinates[2];
                triangleByPlaneYOZ.Ribs[i].EndPoint.Coordinates[1] = triangle.Ribs[i].EndPoint.Coordinates[1];
            }
            bool pointBelongsToTriangleByPlaneYOZ = PointBelongsToPolygon2D(new double[] { pointX, pointY }, triangleByPlaneYOZ);

            pointX = point[0];
            pointY = point[1];
            // Проекции 2D треугольника
            Polygon2D triangleByPlaneXOZ = new Polygon2D();
            triangleByPlaneXOZ.Points = new List<Point2D>();
            triangleByPlaneXOZ.Ribs = new List<Rib2D>();
            for(int i = 0; i < triangle.Vertexes.Count; i++) {
                triangleByPlaneXOZ.Points.Add(new Point2D());
                triangleByPlaneXOZ.Points[i].Coordinates = new double[2];
                // The third projection keeps coordinates 0 and 1, dropping coordinate 2.
                triangleByPlaneXOZ.Points[i].Coordinates[0] = triangle.Vertexes[i].Coordinates[0];
                triangleByPlaneXOZ.Points[i].Coordinates[1] = triangle.Vertexes[i].Coordinates[1];
            }
            for(int i = 0; i < triangle.Ribs.Count; i++) {
                triangleByPlaneXOZ.Ribs.Add(new Rib2D());
                triangleByPlaneXOZ.Ribs[i].StartPoint = new Point2D();
                triangleByPlaneXOZ.Ribs[i].EndPoint = new Point2D();
                triangleByPlaneXOZ.Ribs[i].StartPoint.Coordinates = new double[2];
                triangleByPlaneXOZ.Ribs[i].EndPoint.Coordinates = new double[2];
                triangleByPlaneXOZ.Ribs[i].StartPoint.Coordinates[0] = triangle.Ribs[i].StartPoint.Coordinates[0];
                triangleByPlaneXOZ.Ribs[i].StartPoint.Coordinates[1] = triangle.Ribs[i].StartPoint.Coordinates[1];
                triangleByPlaneXOZ.Ribs[i].EndPoint.Coordinates[0] = triangle.Ribs[i].EndPoint.Coordinates[0];
                triangleByPlaneXOZ.Ribs[i].EndPoint.Coordinates[1] = triangle.Ribs[i].EndPoint.Coordinates[1];
            }
            bool pointBelongsToTriangleByPlaneXOZ = PointBelongsToPolygon2D(new double[] { pointX, pointY }, triangleByPlaneXOZ);

            // The point counts as inside if any one of the three projections contains it; false is
            // returned only when all three 2D tests fail.
            if(!pointBelongsToTriangleByPlaneXOY && !pointBelongsToTriangleByPlaneYOZ && !pointBelongsToTriangleByPlaneXOZ) {
                result = false;
            }
            return result;
        }

        /// <summary> Итеративный поиск точки пересечения ребра с плоскостью. </summary>
        /// <param name="rib"></param>
        /// <param name="normVector"></param>
        /// <returns></returns>
        private CPolyVertex IterativeIntersectionPointSearch(double[] normVector, CRib rib) {
            // The rib is expected to hold 3D points; normVector holds four values in the order nx,
            // ny, nz, w of the plane nx*x + ny*y + nz*z + w = 0.
            double euclidRibLength = GetEuclidDistance(rib.StartPoint.Coordinates, rib.EndPoint.Coordinates);
            double pointDistanceEps = 0.00001;
            double normVectorX = normVector[0];
            double normVectorY = normVector[1];
            double normVectorZ = normVector[2];
            double normVectorW = normVector[3];

            #region Точки ребра

            CPolyVertex startPoint = rib.StartPoint;
            CPolyVertex endPoint = rib.EndPoint;
            CPolyVertex midPoint = new CPolyVertex();
            int outerIterLimit = 100000;
            int outerIterCounter = 0;
            bool outerSearchIsCompleted = false;
            double currentDeviationXOX = 0d;
            double currentDeviationYOY = 0d;
            double currentDeviationZOZ = 0d;
            #endregion Точки ребра

            #region Поиск по ОY

            while(!outerSearchIsCompleted) {
                midPoint.Coordinates[0] = (startPoint.Coordinates[0] + endPoint.Coordinates[0]) / 2;
                midPoint.Coordinates[1] = (startPoint.Coordinates[1] + endPoint.Coordinates[1]) / 2;
                midPoint.Coordinates[2] = (startPoint.Coordinates[2] + endPoint.Coordinates[2]) / 2;

                CPolyVertex quart1 = new CPolyVertex();
                CPolyVertex quart2 = new CPolyVertex();
                quart1.Coordinates[0] = (startPoint.Coordinates[0] + midPoint.Coordinates[0]) / 2;
                quart1.Coordinates[1] = (startPoint.Coordinates[1] + midPoint.Coordinates[1]) / 2;
                quart1.Coordinates[2] = (startPoint.Coordinates[2] + midPoint.Coordinates[2]) / 2;
                quart2.Coordinates[0] = (midPoint.Coordinates[0] + endPoint.Coordinates[0]) / 2;
                quart2.Coordinates[1] = (midPoint.Coordinates[1] + endPoint.Coordinates[1]) / 2;
                quart2.Coordinates[2] = (midPoint.Coordinates[2] + endPoint.Coordinates[2]) / 2;

                // Solving the plane equation nx*x + ny*y + nz*z + w = 0 for y; the vertical gap
                // between a quarter point and its y on the plane measures how far that point is
                // from the plane along Y. For the plane y - 2 = 0 (0,1,0,-2) and a quarter at y =
                // 5, the plane y is 2 and the gap is 3.
                double newYQuart1 = -((normVectorX * quart1.Coordinates[0] + normVectorZ * quart1.Coordinates[2] + normVectorW) / normVectorY);
                double newYQuart2 = -((normVectorX * quart2.Coordinates[0] + normVectorZ * quart2.Coordinates[2] + normVectorW) / normVectorY);
                
                CPolyVertex quartWithChangedYQuart1 = new CPolyVertex();
                quartWithChangedYQuart1.Coordinates[0] = quart1.Coordinates[0];
                quartWithChangedYQuart1.Coordinates[1] = newYQuart1;
                quartWithChangedYQuart1.Coordinates[2] = quart1.Coordinates[2];

                CPolyVertex quartWithChangedYQuart2 = new CPolyVertex();
                quartWithChangedYQuart2.Coordinates[0] = quart2.Coordinates[0];
                quartWithChangedYQuart2.Coordinates[1] = newYQuart2;
                quartWithChangedYQuart2.Coordinates[2] = quart2.Coordinates[2];

                double distanceNormQuart1 = GetEuclidDistance(quart1.Coordinates, quartWithChangedYQuart1.Coordinates);
                double distanceNormQuart2 = GetEuclidDistance(quart2.Coordinates, quartWithChangedYQuart2.Coordinates);

                // The quarter closer to the plane keeps its side: the far end is pulled in to the
                // opposite quarter point, so each step drops a quarter of the segment on the side
                // whose quarter point lies farther from the plane.
                if(distanceNormQuart1 < distanceNormQuart2) {
                    endPoint = quart2;
                } else {
                    startPoint = quart1;
                }
                double newY = midPoint.Coordinates[1];
                double norm = -(normVectorX * midPoint.Coordinates[0] + normVectorZ * midPoint.Coordinates[2] + normVectorW) / normVectorY;
                CPolyVertex c = new CPolyVertex();
                c.Coordinates[0] = midPoint.Coordinates[0];
                c.Coordinates[1] = norm;
                c.Coordinates[2] = midPoint.Coordinates[2];
                double distanceNorm2 = GetEuclidDistance(midPoint.Coordinates, c.Coordinates);

                currentDeviationYOY = distanceNorm2;
                // The search stops once the midpoint lies within 0.00001 of the plane along the
                // solved axis.
                if(distanceNorm2 < pointDistanceEps) {
                    outerSearchIsCompleted = true;
                } else {
                    outerSearchIsCompleted = false;
                }
                // The counter may reach outerIterLimit + 1 before the loop stops, so after a run
                // that hits the limit the check below sees a counter not less than the limit and
                // falls through.
                if(outerIterCounter > outerIterLimit) {
                    outerSearchIsCompleted = true;
                } else {
                    outerIterCounter++;
                }

                // The midpoint is recomputed from the narrowed ends after the test, so the point
                // returned is the midpoint of the latest interval, not the one that was measured.
                midPoint.Coordinates[0] = (startPoint.Coordinates[0] + endPoint.Coordinates[0]) / 2;
                midPoint.Coordinates[1] = (startPoint.Coordinates[1] + endPoint.Coordinates[1]) / 2;
                midPoint.Coordinates[2] = (startPoint.Coordinates[2] + endPoint.Coordinates[2]) / 2;
            }
            // The Y solve is used first; only if it did not converge within the limit does the
            // method restart from the full edge and solve along X, then along Z.
            if(outerIterCounter < outerIterLimit && currentDeviationYOY < pointDistanceEps) {
                return midPoint;
            }
            #endregion Поиск по ОY

            #region Поиск по ОX
            // Each axis search starts again from the original rib ends, discarding the narrowing
            // of the previous search.
            startPoint = rib.StartPoint;
            endPoint = rib.EndPoint;
            midPoint = new CPolyVertex();
            outerIterCounter = 0;

            outerSearchIsCompleted = false;
            while(!outerSearchIsCompleted) {
                midPoint.Coordinates[0] = (startPoint.Coordinates[0] + endPoint.Coordinates[0]) / 2;
                midPoint.Coordinates[1] = (startPoint.Coordinates[1] + endPoint.Coordinates[1]) / 2;
                midPoint.Coordinates[2] = (startPoint.Coordinates[2] + endPoint.Coordinates[2]) / 2;
                CPolyVertex quart1 = new CPolyVertex();
                CPolyVertex quart2 = new CPolyVertex();
                quart1.Coordinates[0] = (startPoint.Coordinates[0] + midPoint.Coordinates[0]) / 2;
                quart1.Coordinates[1] = (startPoint.Coordinates[1] + midPoint.Coordinates[1]) / 2;
                quart1.Coordinates[2] = (startPoint.Coordinates[2] + midPoint.Coordinates[2]) / 2;
                quart2.Coordinates[0] = (midPoint.Coordinates[0] + endPoint.Coordinates[0]) / 2;
                quart2.Coordinates[1] = (midPoint.Coordinates[1] + endPoint.Coordinates[1]) / 2;
                quart2.Coordinates[2] = (midPoint.Coordinates[2] + endPoint.Coordinates[2]) / 2;

                // Same step as the Y search, now solving the plane equation for x, so it divides
                // by the x component of the normal.
                double newXQart1 = -((normVectorY * quart1.Coordinates[1] + normVectorZ * quart1.Coordinates[2] + normVectorW) / normVectorX);
                double newXQuart2 = -((normVectorY * quart2.Coordinates[1] + normVectorZ * quart2.Coordinates[2] + normVectorW) / normVectorX);
                CPolyVertex quartWithChangedXQuart1 = new CPolyVertex();
                quartWithChangedXQuart1.Coordinates[0] = newXQart1;
                quartWithChangedXQuart1.Coordinates[1] = quart1.Coordinates[1];
                quartWithChangedXQuart1.Coordinates[2] = quart1.Coordinates[2];

                CPolyVertex quartWithChangedXQuart2 = new CPolyVertex();
                quartWithChangedXQuart2.Coordinates[0] = newXQuart2;
                quartWithChangedXQuart2.Coordinates[1] = quart2.Coordinates[1];
                quartWithChangedXQuart2.Coordinates[2] = quart2.Coordinates[2];

                double distanceNormQuart1 = GetEuclidDistance(quart1.Coordinates, quartWithChangedXQuart1.Coordinates);
                double distanceNormQuart2 = GetEuclidDistance(quart2.Coordinates, quartWithChangedXQuart2.Coordinates);

                if(distanceNormQuart1 < distanceNormQuart2) {
                    endPoint = quart2;
                } else {
                    startPoint = quart1;
                }
                double newX = midPoint.Coordinates[0];
                double norm = -(normVectorY * midPoint.Coordinates[1] + normVectorZ * midPoint.Coordinates[2] + normVectorW) / normVectorX;
                CPolyVertex c = new CPolyVertex();
                c.Coordinates[0] = norm;
                c.Coordinates[1] = midPoint.Coordinates[1];
                c.Coordinates[2] = midPoint.Coordinates[2];
                double distanceNorm2 = GetEuclidDistance(midPoint.Coordinates, c.Coordinates);
                currentDeviationXOX = distanceNorm2;
                if(distanceNorm2 < pointDistanceEps) {
                    outerSearchIsCompleted = true;
                } else {
                    outerSearchIsCompleted = false;
                }
                if(outerIterCounter > outerIterLimit) {
                    outerSearchIsCompleted = true;
                } else {
                    outerIterCounter++;
                }

                midPoint.Coordinates[0] = (startPoint.Coordinates[0] + endPoint.Coordinates[0]) / 2;
                midPoint.Coordinates[1] = (startPoint.Coordinates[1] + endPoint.Coordinates[1]) / 2;
                midPoint.Coordinates[2] = (startPoint.Coordinates[2] + endPoint.Coordinates[2]) / 2;
            }
            if(outerIterCounter < outerIterLimit && currentDeviationXOX < pointDistanceEps) {
                return midPoint;
            }
            #endregion Поиск по ОX

            #region Поиск по OZ
            startPoint = rib.StartPoint;
            endPoint = rib.EndPoint;
            midPoint = new CPolyVertex();
            outerIterCounter = 0;

            outerSearchIsCompleted = false;
            while(!outerSearchIsCompleted) {
                midPoint.Coordinates[0] = (startPoint.Coordinates[0] + endPoint.Coordinates[0]) / 2;
                midPoint.Coordinates[1] = (startPoint.Coordinates[1] + endPoint.Coordinates[1]) / 2;
                midPoint.Coordinates[2] = (startPoint.Coordinates[2] + endPoint.Coordinates[2]) / 2;
                CPolyVertex quart1 = new CPolyVertex();
                CPolyVertex quart2 = new CPolyVertex();
                quart1.Coordinates[0] = (startPoint.Coordinates[0] + midPoint.Coordinates[0]) / 2;
                quart1.Coordinates[1] = (startPoint.Coordinates[1] + midPoint.Coordinates[1]) / 2;
                quart1.Coordinates[2] = (startPoint.Coordinates[2] + midPoint.Coordinates[2]) / 2;
                quart2.Coordinates[0] = (midPoint.Coordinates[0] + endPoint.Coordinates[0]) / 2;
                quart2.Coordinates[1] = (midPoint.Coordinates[1] + endPoint.Coordinates[1]) / 2;
                quart2.Coordinates[2] = (midPoint.Coordinates[2] + endPoint.Coordinates[2]) / 2;

                // Same step again solving for z, dividing by the z component of the normal.
                double newZQart1 = -((normVectorX * quart1.Coordinates[0] + normVectorY * quart1.Coordinates[1] + normVectorW) / normVectorZ);
                double newZQuart2 = -((normVectorX * quart2.Coordinates[0] + normVectorY * quart2.Coordinates[1] + normVectorW) / normVectorZ);
                CPolyVertex quartWithChangedZQuart1 = new CPolyVertex();
                quartWithChangedZQuart1.Coordinates[0] = quart1.Coordinates[0];
                quartWithChangedZQuart1.Coordinates[1] = quart1.Coordinates[1];
                quartWithChangedZQuart1.Coordinates[2] = newZQart1;

                CPolyVertex quartWithChangedZQuart2 = new CPolyVertex();
                quartWithChangedZQuart2.Coordinates[0] = quart2.Coordinates[0];
                quartWithChangedZQuart2.Coordinates[1] = quart2.Coordinates[1];
                quartWithChangedZQuart2.Coordinates[2] = newZQuart2;

                double distanceNormQuart1 = GetEuclidDistance(quart1.Coordinates, quartWithChangedZQuart1.Coordinates);
                double distanceNormQuart2 = GetEuclidDistance(quart2.Coordinates, quartWithChangedZQuart2.Coordinates);

                if(distanceNormQuart1 < distanceNormQuart2) {
                    endPoint = quart2;
                } else {
                    startPoint = quart1;
                }
                double newZ = midPoint.Coordinates[2];
                double norm = -(normVectorX * midPoint.Coordinates[0] + normVectorY * midPoint.Coordinates[1] + normVectorW) / normVectorZ;
                CPolyVertex c = new CPolyVertex();
                c.Coordinates[0] = midPoint.Coordinates[0];
                c.Coordinates[1] = midPoint.Coordinates[1];
                c.Coordinates[2] = norm;
                double distanceNorm2 = GetEuclidDistance(midPoint.Coordinates, c.Coordinates);
                currentDeviationZOZ = distanceNorm2;
                if(distanceNorm2 < pointDistanceEps) {
                    outerSearchIsCompleted = true;
                } else {
                    outerSearchIsCompleted = false;
                }
                if(outerIterCounter > outerIterLimit) {
                    outerSearchIsCompleted = true;
                } else {
                    outerIterCounter++;
                }

                midPoint.Coordinates[0] = (startPoint.Coordinates[0] + endPoint.Coordinates[0]) / 2;
                midPoint.Coordinates[1] = (startPoint.Coordinates[1] + endPoint.Coordinates[1]) / 2;
                midPoint.Coordinates[2] = (startPoint.Coordinates[2] + endPoint.Coordinates[2]) / 2;
            }
            if(outerIterCounter < outerIterLimit && currentDeviationZOZ < pointDistanceEps) {
                return midPoint;
            }
            #endregion Поиск по OZ

            // If none of the three searches converged, the midpoint of the last Z interval is
            // returned as is, with no signal that it missed the tolerance.
            return midPoint;
        }

        /// <summary>
        /// Функция определения положения ребра относительно системы координат.
        /// </summary>
        /// <param name="rib"></param>
        /// <returns></returns>
        public int AnalyzeRibLocation(CRib rib) {
            // The tolerance is absolute, 0.001 in coordinate units, regardless of the rib length.
            double eps = 0.001;
            int typeOfIntersectionRib = 6;

            #region Данные ребра

            double startPointX = rib.StartPoint.Coordinates[0];
            double startPointY = rib.StartPoint.Coordinates[1];
            double startPointZ = rib.StartPoint.Coordinates[2];
            double endPointX = rib.EndPoint.Coordinates[0];
            double endPointY = rib.EndPoint.Coordinates[1];
            double endPointZ = rib.EndPoint.Coordinates[2];

            #endregion Данные ребра

            #region Перебор случаев

            // Order matters: a rib whose ends differ only along X (same Y and Z within 0.001)
            // gives 0, along Z only gives 1, along Y only gives 2; only then are the
            // single-coordinate matches tested, so an edge matching two coordinates never reaches
            // codes 3 to 5.
            if(Math.Abs(endPointZ - startPointZ) < eps && Math.Abs(endPointY - startPointY) < eps) {
                typeOfIntersectionRib = 0;
            } else if(Math.Abs(endPointX - startPointX) < eps && Math.Abs(endPointY - startPointY) < eps) {
                typeOfIntersectionRib = 1;
            } else if(Math.Abs(endPointX - startPointX) < eps && Math.Abs(endPointZ - startPointZ) < eps) {
                typeOfIntersectionRib = 2;
            } else if(Math.Abs(endPointY - startPointY) < eps) {
                // 3 means the ends share Y, 4 share Z, 5 share X; 6 means every coordinate changes
                // by at least 0.001.
                typeOfIntersectionRib = 3;
            } else if(Math.Abs(endPointZ - startPointZ) < eps) {
                typeOfIntersectionRib = 4;
            } else if(Math.Abs(endPointX - startPointX) < eps) {
                typeOfIntersectionRib = 5;
            } else {
                typeOfIntersectionRib = 6;
            }

            #endregion Перебор случаев

            return typeOfIntersectionRib;
        }

        /// <summary>
        /// Функция определения положения плоскости относительно системы координат.
        /// </summary>
        /// <param name="normVector"></param>
        /// <returns></returns>
        public int AnalyzePlaneLocation(double[] normVector) {
            double eps = 0.001;
            int typeOfPlane = 5;

            #region Нормированный вектор

            // Absolute values are taken for the tests against eps; codes 3 and 4 use the signed
            // constant and z component.
            double xOXCoef = Math.Abs(normVector[0]);
            double yOYCoef = Math.Abs(normVector[1]);
            double zOZCoef = Math.Abs(normVector[2]);
            double doConst = Math.Abs(normVector[3]);

            #endregion Нормированный вектор

            #region Перебор случаев

            // With x and z components near zero the normal points along Y; code 0 is checked
            // first, so a normal near zero in all three components also gets 0.
            if(xOXCoef < eps && zOZCoef < eps) {
                typeOfPlane = 0; // ЗОХ
            } else if(xOXCoef < eps && yOYCoef < eps) {
                typeOfPlane = 1; // YOX
            } else if(yOYCoef < eps && zOZCoef < eps) {
                typeOfPlane = 2; // ZOY
            } else if(yOYCoef < eps && -1 * (normVector[3] / normVector[2]) < eps) {
                typeOfPlane = 3;
            } else if(yOYCoef < eps && -1 * (normVector[3] / normVector[2]) > eps) {
                typeOfPlane = 4;
            } else {
                typeOfPlane = 5;
            }

            #endregion Перебор случаев

            return typeOfPlane;
        }

        /// <summary>
        /// Функция взаимодействия ребра и z0y.
        /// </summary>
        /// <param name="rib"></param>
        /// <param name="normVector"></param>
        /// <param name="intersectionPoint"></param>
        /// <returns></returns>
        public bool IntersectRibByZOY(CRib rib, double[] normVector, out CPolyVertex intersectionPoint) {
            bool isWasIntersected = false;
            intersectionPoint = new CPolyVertex();
            return isWasIntersected;
        }

        /// <summary>
        /// Функция взаимодействия ребра и z0x.
        /// </summary>
        /// <param name="rib"></param>
        /// <param name="normVector"></param>
        /// <param name="intersectionPoint"></param>
        /// <returns></returns>
        public bool IntersectRibByZOX(CRib rib, double[] normVector, out CPolyVertex intersectionPoint) {
            bool isWasIntersected = false;
            intersectionPoint = new CPolyVertex();
            return isWasIntersected;
        }

        /// <summary>
        /// Функция взаимодействия ребра и y0x.
        /// </summary>
        /// <param name="rib"></param>
        /// <param name="normVector"></param>
        /// <param name="intersectionPoint"></param>
        /// <returns></returns>
        public bool IntersectRibByYOX(CRib rib, double[] normVector, out CPolyVertex intersectionPoint) {
            bool isWasIntersected = false;
            intersectionPoint = new CPolyVertex();
            return isWasIntersected;
        }

        /// <summary>
        /// Функция пересения ребра и плоскости, которая не параллельна ни одной координатной плоскости.
        /// </summary>
        /// <param name="rib"></param>
        /// <param name="normVector"></param>
        /// <param name="intersectionPoint"></param>
        /// <returns></returns>
        public bool GetIntersectionRibByPlane(CRib rib, double[] normVector, out CPolyVertex intersectionPoint) {
            // Requires a nonzero y component of the normal, since three points on the plane are
            // built by solving for y.
            bool isWasIntersected = false;
            double eps = 0.01;
            #region Точки плоскости

            CPolyVertex point1 = new CPolyVertex();
            point1.Coordinates = new double[3];
            // The three helper points have fixed x and z near the unit triangle corners; their y
            // values are solved from the plane so that they lie on it and define it for the
            // triangle-segment test.
            point1.Coordinates[0] = 1.0001;
            point1.Coordinates[2] = 0.0002;

            CPolyVertex point2 = new CPolyVertex();
            point2.Coordinates = new double[3];
            point2.Coordinates[0] = 0.0003;
            point2.Coordinates[2] = 0.0004;

            CPolyVertex point3 = new CPolyVertex();
            point3.Coordinates = new double[3];
            point3.Coordinates[0] = 0.0005;
            point3.Coordinates[2] = 1.0006;

            double normVectorX = normVector[0];
            double normVectorY = normVector[1];
            double normVectorZ = normVector[2];
            double normVectorW = normVector[3];

            point1.Coordinates[1] = -1 * ((normVectorX * point1.Coordinates[0] + normVectorZ * point1.Coordinates[2] + normVectorW) / normVectorY);
            point2.Coordinates[1] = -1 * ((normVectorX * point2.Coordinates[0] + normVectorZ * point2.Coordinates[2] + normVectorW) / normVectorY);
            point3.Coordinates[1] = -1 * ((normVectorX * point3.Coordinates[0] + normVectorZ * point3.Coordinates[2] + normVectorW) / normVectorY);
            #endregion Точки плоскости

            #region Определение координат точки пересечения
            CPolygon triangle = new CPolygon();
            triangle.Vertexes = new List<CPolyVertex>();
            triangle.Vertexes.Add(point1);
            triangle.Vertexes.Add(point2);
            triangle.Vertexes.Add(point3);

            double[] intersectionPointCoordinates = GetIntersectionPoint_TriangleAndSegment(rib, triangle);

            #endregion Определение координат точки пересечения

            #region Увеличение точности определения пересечения
            // When the rib barely changes in x (within 0.01), the x of the found point is replaced
            // by the mean x of the rib ends.
            if(Math.Abs(rib.StartPoint.Coordinates[0] - rib.EndPoint.Coordinates[0]) <= eps) {
                intersectionPointCoordinates[0] = (rib.StartPoint.Coordinates[0] + rib.EndPoint.Coordinates[0]) / 2;
            }
            #endregion Увеличение точности определения пересечения

            #region Определение пересечения
            double euclidRibLength = GetEuclidDistance(rib.StartPoint.Coordinates, rib.EndPoint.Coordinates);
            double euclidRibLengthStart = GetEuclidDistance(rib.StartPoint.Coordinates, intersectionPointCoordinates);
            double euclidRibLengthEnd = GetEuclidDistance(rib.EndPoint.Coordinates, intersectionPointCoordinates);
            double euclidRibLengthStartPlusEnd = euclidRibLengthStart + euclidRibLengthEnd;
            // distanceMismatch is computed but the decision below uses the absolute difference;
            // for a zero-length rib this division gives NaN or infinity without affecting the
            // result.
            double distanceMismatch = Math.Abs(euclidRibLengthStartPlusEnd - euclidRibLength) / Math.Abs(euclidRibLength);
            // The found point lies on the segment when the distances to both ends add up to the
            // rib length within 0.01. For a rib of length 10 and a point at 4 and 6 from the ends
            // the sum is 10 and it counts as a hit; a point beyond an end gives a larger sum.
            if(Math.Abs(euclidRibLengthStartPlusEnd - euclidRibLength) <= eps) {
                isWasIntersected = true;
                // On a hit the returned point comes from the bisection search, not from the
                // triangle-segment result; on a miss the out value is null.
                intersectionPoint = IterativeIntersectionPointSearch(normVector, rib);
            } else {
                isWasIntersected = false;
                intersectionPoint = null;
            }
            #endregion Определение пересечения

            return isWasIntersected;
        }

        /// <summary>
        /// Функция пересения ребра и плоскости.
        /// </summary>
        /// <param name="rib"></param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <param name="point3"></param>
        /// <param name="intersectionPoint"></param>
        /// <returns></returns>
        public bool GetIntersectionRibByPlane_Isocost(CRib rib, CPolyVertex point1, CPolyVertex point2, CPolyVertex point3, out CPolyVertex intersectionPoint) {
            bool isWasIntersected = false;
            double eps = 0.001;

            #region Определение плоскости
            double[] normVector = GetNormalVector(point1, point2, point3);
            double normVectorX = normVector[0];
            double normVectorY = normVector[1];
            double normVectorZ = normVector[2];
            double normVectorW = normVector[3];
            #endregion Определение плоскости

            #region Определение координат точки пересечения
            CPolygon triangle = new CPolygon();
            triangle.Vertexes = new List<CPolyVertex>();
            triangle.Vertexes.Add(point1);
            triangle.Vertexes.Add(point2);
            triangle.Vertexes.Add(point3);

            double[] intersectionPointCoordinates = GetIntersectionPoint_TriangleAndSegment(rib, triangle);
            #endregion Определение координат точки пересечения

            #region Увеличение точности определения пересечения
            // Same x correction as in GetIntersectionRibByPlane, but with the tighter tolerance of
            // 0.001.
            if(Math.Abs(rib.StartPoint.Coordinates[0] - rib.EndPoint.Coordinates[0]) <= eps) {
                intersectionPointCoordinates[0] = (rib.StartPoint.Coordinates[0] + rib.EndPoint.Coordinates[0]) / 2;
            }
            #endregion Увеличение точности определения пересечения

            #region Определение пересечения

            double euclidRibLength = GetEuclidDistance(rib.StartPoint.Coordinates, rib.EndPoint.Coordinates);
            double euclidRibLengthStart = GetEuclidDistance(rib.StartPoint.Coordinates, intersectionPointCoordinates);
            double euclidRibLengthEnd = GetEuclidDistance(rib.EndPoint.Coordinates, intersectionPointCoordinates);
            double euclidRibLengthStartPlusEnd = euclidRibLengthStart + euclidRibLengthEnd;
            double distanceMismatch = Math.Abs(euclidRibLengthStartPlusEnd - euclidRibLength) / Math.Abs(euclidRibLength);
            if(Math.Abs(euclidRibLengthStartPlusEnd - euclidRibLength) <= eps) {
                isWasIntersected = true;
                intersectionPoint = IterativeIntersectionPointSearch(normVector, rib);
            } else {
                isWasIntersected = false;
                intersectionPoint = null;
            }
            #endregion Определение пересечения

            return isWasIntersected;
        }

        /// <summary>
        /// Вычисление положения точки относительно плоскости.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="normVector"></param>
        /// <returns></returns>
        public bool PointLeftOrRightByPlane(CPolyVertex point, double[] normVector) {
            bool pointIsLeft = false;
            double pointX = point.Coordinates[0];
            double pointY = point.Coordinates[1];
            double pointZ = point.Coordinates[2];

            double normVectorX = normVector[0];
            double normVectorY = normVector[1];
            double normVectorZ = normVector[2];
            double normVectorW = normVector[3];
            #region Перебор случаев

            // A zero normal vector skips every case and the result stays false.
            if(normVectorX != 0d || normVectorY != 0d || normVectorZ != 0d) {
                if(normVectorX == 0d && normVectorY == 0d && normVectorZ != 0d) {
                    // In this branch only z is nonzero, so the point is left when the plane lies
                    // above it along Z, as in the mixed X-and-Z branch below.
                    double ziPlane = -(normVectorX * pointX + normVectorY * pointY + normVectorW) / normVectorZ;
                    if(ziPlane > pointZ) {
                        pointIsLeft = true;
                    } else {
                        pointIsLeft = false;
                    }
                } else if(normVectorX == 0d && normVectorY != 0d && normVectorZ == 0d) {
                    double yiPlane = -(normVectorX * pointX + normVectorZ * pointZ + normVectorW) / normVectorY;
                    // In the Y-only, Y-and-Z and X-and-Y branches the point is left when the plane
                    // lies above it along Y.
                    if(yiPlane > pointY) {
                        pointIsLeft = true;
                    } else {
                        pointIsLeft = false;
                    }
                } else if(normVectorX == 0d && normVectorY != 0d && normVectorZ != 0d) {
                    double yiPlane = -(normVectorX * pointX + normVectorZ * pointZ + normVectorW) / normVectorY;
                    if(yiPlane > pointY) {
                        pointIsLeft = true;
                    } else {
                        pointIsLeft = false;
                    }
                } else if(normVectorX != 0d && normVectorY == 0d && normVectorZ == 0d) {
                    double xiPlane = -(normVectorY * pointY + normVectorZ * pointZ + normVectorW) / normVectorX;
                    // In the X-only branch the point is left when the plane lies above it along X.
                    if(xiPlane > pointX) {
                        pointIsLeft = true;
                    } else {
                        pointIsLeft = false;
                    }
                } else if(normVectorX != 0d && normVectorY == 0d && normVectorZ != 0d) {
                    double ziPlane = -(normVectorX * pointX + normVectorY * pointY + normVectorW) / normVectorZ;
                    // With x and z nonzero and y zero the point is left when the plane lies above
                    // it along Z.
                    if(ziPlane > pointZ) {
                        pointIsLeft = true;
                    } else {
                        pointIsLeft = false;
                    }
                } else if(normVectorX != 0d && normVectorY != 0d && normVectorZ == 0d) {
                    double yiPlane = -(normVectorX * pointX + normVectorZ * pointZ + normVectorW) / normVectorY;
                    if(yiPlane > pointY) {
                        pointIsLeft = true;
                    } else {
                        pointIsLeft = false;
                    }
                } else {
                    // With all three components nonzero, left requires all three conditions at
                    // once: the point above the plane along Y, below it along X, above it along Z;
                    // any other mix gives false.
                    double xiPlane = -(normVectorY * pointY + normVectorZ * pointZ + normVectorW) / normVectorX;
                    double yiPlane = -(normVectorX * pointX + normVectorZ * pointZ + normVectorW) / normVectorY;
                    double ziPlane = -(normVectorX * pointX + normVectorY * pointY + normVectorW) / normVectorZ;
                    if(yiPlane < pointY && xiPlane > pointX && ziPlane < pointZ) {
                        pointIsLeft = true;
                    } else {
                        pointIsLeft = false;
                    }
                }
            }
            #endregion Перебор случаев
            return pointIsLeft;
        }

        /// <summary>
        /// Определение слева или справа плоскость от точки.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="normVector"></param>
        /// <returns></returns>
        public PointPosition GetPointPosition(CPolyVertex point, double[] normVector) {
            // Left is the default, kept when both offset distances are equal.
            PointPosition result = PointPosition.Left;

            #region Определение плоскости

            double normVectorX = normVector[0];
            double normVectorY = normVector[1];
            double normVectorZ = normVector[2];
            double normVectorW = normVector[3];

            // The axis runs from the point one normal vector's length in the normal direction, so
            // the segment always points along the normal.
            CPolyVertex pointForRotationOX = new CPolyVertex();
            pointForRotationOX.Coordinates[0] = point.Coordinates[0] + normVectorX;
            pointForRotationOX.Coordinates[1] = point.Coordinates[1] + normVectorY;
            pointForRotationOX.Coordinates[2] = point.Coordinates[2] + normVectorZ;
            // ОСЬ точки и точки нормали к плоскости
            CRib axeRib = new CRib();
            for(int i = 0; i < point.Coordinates.Length; i++) {
                axeRib.StartPoint.Coordinates[i] = point.Coordinates[i];
            }
            for(int i = 0; i < point.Coordinates.Length; i++) {
                axeRib.EndPoint.Coordinates[i] = pointForRotationOX.Coordinates[i];
            }
            // Вершины треугольника
            CPolyVertex p1 = new CPolyVertex();
            p1.Coordinates[0] = pointForRotationOX.Coordinates[0];
            p1.Coordinates[1] = point.Coordinates[1];
            p1.Coordinates[2] = pointForRotationOX.Coordinates[2];
            CPolyVertex p2 = new CPolyVertex();
            p2.Coordinates = new double[3];
            p2.Coordinates[0] = 1.001;
            p2.Coordinates[2] = 0.0002;
            CPolyVertex p3 = new CPolyVertex();
            p3.Coordinates = new double[3];
            p3.Coordinates[0] = 0.0003;
            p3.Coordinates[2] = 0.0004;
            CPolyVertex p4 = new CPolyVertex();
            p4.Coordinates = new double[3];
            p4.Coordinates[0] = 0.0005;
            p4.Coordinates[2] = 1.0006;
            // Like the plane triangle in GetIntersectionRibByPlane, this needs a nonzero y
            // component of the normal.
            p2.Coordinates[1] = -1 * ((normVectorX * p2.Coordinates[0] + normVectorZ * p2.Coordinates[2] + normVectorW) / normVectorY);
            p3.Coordinates[1] = -1 * ((normVectorX * p3.Coordinates[0] + normVectorZ * p3.Coordinates[2] + normVectorW) / normVectorY);
            p4.Coordinates[1] = -1 * ((normVectorX * p4.Coordinates[0] + normVectorZ * p4.Coordinates[2] + normVectorW) / normVectorY);

            // Допуск
            double eps = 0.000001;
            CPolyVertex p1_Copy = new CPolyVertex();
            CPolyVertex p2_Copy = new CPolyVertex();
            CPolyVertex p3_Copy = new CPolyVertex();
            CPolyVertex p4_Copy = new CPolyVertex();
            CPolyVertex p5_Copy = new CPolyVertex();
            CPolyVertex p6_Copy = new CPolyVertex();
            // On ties the checks run X, then Y, then Z, so equal magnitudes pick the earlier axis.
            if(Math.Abs(normVectorX) >= Math.Abs(normVectorY) && Math.Abs(normVectorX) >= Math.Abs(normVectorZ)) {
                p1_Copy.Coordinates[0] = -1 * ((normVectorY * p2.Coordinates[1] + normVectorZ * p2.Coordinates[2] + (normVectorW - eps)) / normVectorX);
                p2_Copy.Coordinates[0] = -1 * ((normVectorY * p3.Coordinates[1] + normVectorZ * p3.Coordinates[2] + (normVectorW - eps)) / normVectorX);
                p3_Copy.Coordinates[0] = -1 * ((normVectorY * p4.Coordinates[1] + normVectorZ * p4.Coordinates[2] + (normVectorW - eps)) / normVectorX);
                p4_Copy.Coordinates[0] = -1 * ((normVectorY * p2.Coordinates[1] + normVectorZ * p2.Coordinates[2] + (normVectorW + eps)) / normVectorX);
                p5_Copy.Coordinates[0] = -1 * ((normVectorY * p3.Coordinates[1] + normVectorZ * p3.Coordinates[2] + (normVectorW + eps)) / normVectorX);
                p6_Copy.Coordinates[0] = -1 * ((normVectorY * p4.Coordinates[1] + normVectorZ * p4.Coordinates[2] + (normVectorW + eps)) / normVectorX);
                p1_Copy.Coordinates[1] = p2.Coordinates[1];
                p1_Copy.Coordinates[2] = p2.Coordinates[2];
                p4_Copy.Coordinates[1] = p2.Coordinates[1];
                p4_Copy.Coordinates[2] = p2.Coordinates[2];

                p2_Copy.Coordinates[1] = p3.Coordinates[1];
                p2_Copy.Coordinates[2] = p3.Coordinates[2];
                p5_Copy.Coordinates[1] = p3.Coordinates[1];
                p5_Copy.Coordinates[2] = p3.Coordinates[2];

                p3_Copy.Coordinates[1] = p4.Coordinates[1];
                p3_Copy.Coordinates[2] = p4.Coordinates[2];
                p6_Copy.Coordinates[1] = p4.Coordinates[1];
                p6_Copy.Coordinates[2] = p4.Coordinates[2];
            } else if(Math.Abs(normVectorY) >= Math.Abs(normVectorZ) && Math.Abs(normVectorY) >= Math.Abs(normVectorX)) {
                p1_Copy.Coordinates[1] = -1 * ((normVectorX * p2.Coordinates[0] + normVectorZ * p2.Coordinates[2] + (normVectorW - eps)) / normVectorY);
                p2_Copy.Coordinates[1] = -1 * ((normVectorX * p3.Coordinates[0] + normVectorZ * p3.Coordinates[2] + (normVectorW - eps)) / normVectorY);
                p3_Copy.Coordinates[1] = -1 * ((normVectorX * p4.Coordinates[0] + normVectorZ * p4.Coordinates[2] + (normVectorW - eps)) / normVectorY);
                p4_Copy.Coordinates[1] = -1 * ((normVectorX * p2.Coordinates[0] + normVectorZ * p2.Coordinates[2] + (normVectorW + eps)) / normVectorY);
                p5_Copy.Coordinates[1] = -1 * ((normVectorX * p3.Coordinates[0] + normVectorZ * p3.Coordinates[2] + (normVectorW + eps)) / normVectorY);
                p6_Copy.Coordinates[1] = -1 * ((normVectorX * p4.Coordinates[0] + normVectorZ * p4.Coordinates[2] + (normVectorW + eps)) / normVectorY);
                p1_Copy.Coordinates[0] = p2.Coordinates[0];
                p1_Copy.Coordinates[2] = p2.Coordinates[2];
                p4_Copy.Coordinates[0] = p2.Coordinates[0];
                p4_Copy.Coordinates[2] = p2.Coordinates[2];

                p2_Copy.Coordinates[0] = p3.Coordinates[0];
                p2_Copy.Coordinates[2] = p3.Coordinates[2];
                p5_Copy.Coordinates[0] = p3.Coordinates[0];
                p5_Copy.Coordinates[2] = p3.Coordinates[2];

                p3_Copy.Coordinates[0] = p4.Coordinates[0];
                p3_Copy.Coordinates[2] = p4.Coordinates[2];
                p6_Copy.Coordinates[0] = p4.Coordinates[0];
                p6_Copy.Coordinates[2] = p4.Coordinates[2];
            } else if(Math.Abs(normVectorZ) >= Math.Abs(normVectorX) && Math.Abs(normVectorZ) >= Math.Abs(normVectorY)) {
                p1_Copy.Coordinates[2] = -1 * ((normVectorX * p2.Coordinates[0] + normVectorY * p2.Coordinates[1] + (normVectorW - eps)) / normVectorZ);
                p2_Copy.Coordinates[2] = -1 * ((normVectorX * p3.Coordinates[0] + normVectorY * p3.Coordinates[1] + (normVectorW - eps)) / normVectorZ);
                p3_Copy.Coordinates[2] = -1 * ((normVectorX * p4.Coordinates[0] + normVectorY * p4.Coordinates[1] + (normVectorW - eps)) / normVectorZ);
                p4_Copy.Coordinates[2] = -1 * ((normVectorX * p2.Coordinates[0] + normVectorY * p2.Coordinates[1] + (normVectorW + eps)) / normVectorZ);
                p5_Copy.Coordinates[2] = -1 * ((normVectorX * p3.Coordinates[0] + normVectorY * p3.Coordinates[1] + (normVectorW + eps)) / normVectorZ);
                p6_Copy.Coordinates[2] = -1 * ((normVectorX * p4.Coordinates[0] + normVectorY * p4.Coordinates[1] + (normVectorW + eps)) / normVectorZ);
                p1_Copy.Coordinates[0] = p2.Coordinates[0];
                p1_Copy.Coordinates[1] = p2.Coordinates[1];
                p4_Copy.Coordinates[0] = p2.Coordinates[0];
                p4_Copy.Coordinates[1] = p2.Coordinates[1];

                p2_Copy.Coordinates[0] = p3.Coordinates[0];
                p2_Copy.Coordinates[1] = p3.Coordinates[1];
                p5_Copy.Coordinates[0] = p3.Coordinates[0];
                p5_Copy.Coordinates[1] = p3.Coordinates[1];

                p3_Copy.Coordinates[0] = p4.Coordinates[0];
                p3_Copy.Coordinates[1] = p4.Coordinates[1];
                p6_Copy.Coordinates[0] = p4.Coordinates[0];
                p6_Copy.Coordinates[1] = p4.Coordinates[1];
            }
            // Треугольники из вершин
            CPolygon centralTriangle = new CPolygon();
            centralTriangle.Vertexes = new List<CPolyVertex>();
            centralTriangle.Vertexes.Add(p2);
            centralTriangle.Vertexes.Add(p3);
            centralTriangle.Vertexes.Add(p4);
            CPolygon offsetTriangle2 = new CPolygon();
            offsetTriangle2.Vertexes = new List<CPolyVertex>();
            offsetTriangle2.Vertexes.Add(p4_Copy);
            offsetTriangle2.Vertexes.Add(p5_Copy);
            offsetTriangle2.Vertexes.Add(p6_Copy);
            CPolygon offsetTriangle1 = new CPolygon();
            offsetTriangle1.Vertexes = new List<CPolyVertex>();
            offsetTriangle1.Vertexes.Add(p1_Copy);
            offsetTriangle1.Vertexes.Add(p2_Copy);
            offsetTriangle1.Vertexes.Add(p3_Copy);
            // Определение точек пересечения
            double[] intersectionPointOriginal = GetIntersectionPoint_TriangleAndSegment(axeRib, centralTriangle);
            double[] intersectionPointOffset1 = GetIntersectionPoint_TriangleAndSegment(axeRib, offsetTriangle1);
            double[] intersectionPointOffset2 = GetIntersectionPoint_TriangleAndSegment(axeRib, offsetTriangle2);
            // Определение расстояний
            double distance1 = GetEuclidDistance(point.Coordinates, intersectionPointOffset1);
            double distance2 = GetEuclidDistance(point.Coordinates, intersectionPointOffset2);
            // Определение свойств
            if(distance1 > distance2) {
                result = PointPosition.Right;
            } else if(distance1 < distance2) {
                result = PointPosition.Left;
            }

            #endregion Определение плоскости

            return result;
        }

        /// <summary>
        /// The new point goes first in the returned list, followed by all old points in their
        /// order; a point closer than 0.001 to any old point is left out and pointIsAdded stays
        /// false.
        /// </summary>
        private List<CPolyVertex> AddNewPointForIntersectionRib(List<CPolyVertex> oldPointsList, CPolyVertex pointToAdd, out bool pointIsAdded) {
            pointIsAdded = false;
            List<CPolyVertex> result = new List<CPolyVertex>();
            bool isSimilarPoints = false;
            double eps = 0.001;
            #region Проверка подобия точек

            // The loop does not stop at the first near match; every old point is checked anyway.
            for(int i = 0; i < oldPointsList.Count; i++) {
                double distanceBetweenVertexes = GetEuclidDistance(oldPointsList[i].Coordinates, pointToAdd.Coordinates);
                if(distanceBetweenVertexes < eps) {
                    isSimilarPoints = true;
                }
            }
            if(!isSimilarPoints) {
                result.Add(pointToAdd);
                pointIsAdded = true;
            }

            #endregion Проверка подобия точек

            #region Запись новых точек
            // The old list is not changed; a new list is always returned, even when nothing is
            // added.
            for(int i = 0; i < oldPointsList.Count; i++) {
                result.Add(oldPointsList[i]);
            }
            #endregion Запись новых точек

            return result;
        }
    }
}
