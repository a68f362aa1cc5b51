/*
 * Tests whether two triangles that share a rib pass a convexity check against a plane set by three
 * global values, through a chain of geometric constructions and numeric searches.
 * TestConvexityByTotalRib_B drives the work. GetAngle gives the cosine at the shared vertex with
 * the larger y, and GetNewTriangle narrows that angle until the cosine is positive.
 * GetVertexAtTriangleSide and GetPointCoordinatesByLength place one point on a side of each
 * triangle. GetTriangleHeight finds the point between those two nearest the rib midpoint, and
 * GetIntersectionGlobalPlane meets the plane along the line from the midpoint through it. Vertices
 * and ribs are matched by IndexOfDMU rather than by coordinates, and GetPointCoordinatesByLength
 * and GetTriangleHeight move the coordinates of vertex objects passed to them.
 */
using System;
using System.Collections.Generic;

namespace PackagesLib
{
	public partial class EffTrianglesMaker
	{
		/// <summary>
		/// Returns true when the plane intersection lies at least as close to the constructed point
		/// thirdVertex as to the shared rib's midpoint, and false otherwise. Both triangles must
		/// contain, by IndexOfDMU, the rib end chosen below as a vertex and totalRib as one of
		/// their ribs, because GetAngle and GetVertexAtTriangleSide look them up by index.
		/// </summary>
		static bool TestConvexityByTotalRib_B(CPolygon triangle1, CPolygon triangle2,
			CRib totalRib, double globalX, double globalY, double globalZ)
		{
			bool flag = false;

			// найдем координаты точки, лежащей посередине общего ребра двух треугольников
			CPolyVertex middlePointCoordinats = new CPolyVertex();
			// This midpoint anchors every later step: the perpendicular points, the search line
			// towards the plane and the final distance comparison all start from it.
			middlePointCoordinats.Coordinates[0] = (totalRib.StartPoint.Coordinates[0] + totalRib.EndPoint.Coordinates[0]) / 2;
			middlePointCoordinats.Coordinates[1] = (totalRib.StartPoint.Coordinates[1] + totalRib.EndPoint.Coordinates[1]) / 2;
			middlePointCoordinats.Coordinates[2] = (totalRib.StartPoint.Coordinates[2] + totalRib.EndPoint.Coordinates[2]) / 2;

			// определим угол точки, равной вершине общего ребра с наибольшей координатой y,
			// в треугольнике, одной из вершин которого является данная точка
			CPolyVertex totalVertexForTriangle1 = new CPolyVertex();
			// The rib end with the larger y is the vertex whose angle is measured in both
			// triangles, and on equal y the EndPoint is taken. Copying it into a new vertex means
			// that GetPointCoordinatesByLength, which moves its first argument during the search,
			// never works on totalRib's own points.
			if (totalRib.StartPoint.Coordinates[1] > totalRib.EndPoint.Coordinates[1])
			{
				totalVertexForTriangle1.IndexOfDMU = totalRib.StartPoint.IndexOfDMU;
				totalVertexForTriangle1.Coordinates[0] = totalRib.StartPoint.Coordinates[0];
				totalVertexForTriangle1.Coordinates[1] = totalRib.StartPoint.Coordinates[1];
				totalVertexForTriangle1.Coordinates[2] = totalRib.StartPoint.Coordinates[2];
			}
			else
			{
				totalVertexForTriangle1.IndexOfDMU = totalRib.EndPoint.IndexOfDMU;
				totalVertexForTriangle1.Coordinates[0] = totalRib.EndPoint.Coordinates[0];
				totalVertexForTriangle1.Coordinates[1] = totalRib.EndPoint.Coordinates[1];
				totalVertexForTriangle1.Coordinates[2] = totalRib.EndPoint.Coordinates[2];
			}
			// GetAngle returns a cosine, not an angle. The loops below compare it with zero, and
			// the length step divides by it, so it must end up positive.
			double angleWithMiddlePointInTriangle1 = GetAngle(triangle1, totalVertexForTriangle1);

			// пока косинус угла при этой вершине отрицателен, заменяем треугольник новым,
			// третья вершина которого лежит посередине противолежащей стороны
			CPolygon newTriangle1 = new CPolygon();
			newTriangle1.Vertexes = new List<CPolyVertex>();
			newTriangle1.Ribs = new List<CRib>();
			CPolygon oldNewTriangle1 = new CPolygon();
			oldNewTriangle1.Vertexes = new List<CPolyVertex>();
			oldNewTriangle1.Ribs = new List<CRib>();

			CPolygon newTriangle2 = new CPolygon();
			newTriangle2.Vertexes = new List<CPolyVertex>();
			newTriangle2.Ribs = new List<CRib>();
			CPolygon oldNewTriangle2 = new CPolygon();
			oldNewTriangle2.Vertexes = new List<CPolyVertex>();
			oldNewTriangle2.Ribs = new List<CRib>();

			// The loop below works only on these copies, so triangle1 is read but never replaced.
			triangle1.CopyTo(oldNewTriangle1);
			oldNewTriangle1.CopyTo(newTriangle1);
			// The loop re-tests the cosine of each new triangle, so it ends only once the cosine
			// at the shared vertex is positive. The test uses <=, so a cosine of exactly
			// zero also gives a new triangle.
			while (angleWithMiddlePointInTriangle1 <= 0)
			{
				// Each new third vertex is the midpoint of the side opposite the shared vertex, so
				// the angle there is split and gets smaller with each pass. Example: shared vertex
				// (0,0,0), other rib end (2,0,0) and third vertex (-2,2,0) give cosine -4/(2·2.83)
				// ≈ -0.71. The first new third vertex, (0,1,0), gives cosine 0, so a second pass
				// uses (1,0.5,0), the middle of (2,0,0)–(0,1,0), with cosine ≈ 0.89, and the loop
				// ends.
				newTriangle1 = GetNewTriangle(oldNewTriangle1, totalRib, totalVertexForTriangle1);
				angleWithMiddlePointInTriangle1 = GetAngle(newTriangle1, totalVertexForTriangle1);
				newTriangle1.CopyTo(oldNewTriangle1);
			}
			// The last triangle from the loop is kept here, so the side vertex below comes from
			// the same triangle as the cosine found by the loop.
			oldNewTriangle1.CopyTo(newTriangle1);

			// то же самое проделываем с другим треугольником
			double angleWithMiddlePointInTriangle2 = GetAngle(triangle2, totalVertexForTriangle1);
			// The shared vertex picked for triangle1 is also used here, so both cosines and both
			// side points are measured from one point.
			triangle2.CopyTo(oldNewTriangle2);
			oldNewTriangle2.CopyTo(newTriangle2);
			while (angleWithMiddlePointInTriangle2 <= 0)
			{
				newTriangle2 = GetNewTriangle(oldNewTriangle2, totalRib, totalVertexForTriangle1);
				angleWithMiddlePointInTriangle2 = GetAngle(newTriangle2, totalVertexForTriangle1);
				newTriangle2.CopyTo(oldNewTriangle2);
			}
			// As with triangle1, the last triangle from the loop is kept; the side vertex is
			// taken from the same triangle as the cosine.
			oldNewTriangle2.CopyTo(newTriangle2);

			// длины отрезков от вершины общего ребра, равные половине общего ребра, деленной на косинус угла
			double firstRibCoord = GetEuclidDistance(totalRib.StartPoint.Coordinates, totalRib.EndPoint.Coordinates);
			// Half the rib over a positive cosine is the distance from the shared vertex along the
			// side to where the line through the rib midpoint, at right angles to the rib in that
			// triangle's plane, meets the side. In the example above, rib length 2 and cosine
			// 0.894 give 1/0.894 ≈ 1.118, the distance to (1,0.5,0), which sits right above x = 1.
			// A non-positive cosine here would give a negative or infinite length, which is why
			// the loops run first.
			double lengthRib1 = (firstRibCoord / 2) / angleWithMiddlePointInTriangle1;
			double lengthRib2 = (firstRibCoord / 2) / angleWithMiddlePointInTriangle2;

			// получим координаты точек, лежащих на сторонах треугольников на найденных расстояниях от вершины общего ребра
			CPolyVertex triangleSideVector1 = GetVertexAtTriangleSide(newTriangle1, totalRib, totalVertexForTriangle1);
			// The point can lie beyond the side's far vertex, because GetPointCoordinatesByLength
			// steps past it in whole multiples of the side vector when the length is longer than
			// the side.
			CPolyVertex firstVertex = GetPointCoordinatesByLength(totalVertexForTriangle1, triangleSideVector1, lengthRib1);
			CPolyVertex triangleSideVector2= GetVertexAtTriangleSide(newTriangle2, totalRib, totalVertexForTriangle1);
			CPolyVertex secondVertex = GetPointCoordinatesByLength(totalVertexForTriangle1, triangleSideVector2, lengthRib2);
			// GetTriangleHeight moves firstVertex and secondVertex in place while halving the
			// segment between them, and neither is read again afterwards. The result is, within
			// its tolerance, the point of that segment nearest the rib midpoint.
			CPolyVertex thirdVertex = GetTriangleHeight(middlePointCoordinats, firstVertex, secondVertex);

			// найдем пересечение прямой, проходящей через середину общего ребра и найденную точку, с глобальной плоскостью
			CPolyVertex intersecPoint = GetIntersectionGlobalPlane(globalX, globalY, globalZ, middlePointCoordinats, thirdVertex);

			// найдем радиусы эллипсоида вдоль осей x, y, z
			double sphereRadius = Math.Sqrt(globalX * globalX + globalY * globalY + globalZ * globalZ);
			double radiusX = sphereRadius * 1.2;
			double radiusY = sphereRadius * 2.2;
			double radiusZ = sphereRadius * 1.2;

			// координаты центра эллипсоида
			double sphereXCoordinate = globalX * 2;
			double sphereYCoordinate = 0;
			double sphereZCoordinate = globalZ * 2;

			// пересчитаем координаты середины общего ребра в соответствие со сдвигом
			CPolyVertex realCoordFirstVertex = new CPolyVertex();
			middlePointCoordinats.CopyTo(realCoordFirstVertex);
			realCoordFirstVertex.Coordinates[0] += globalX;
			realCoordFirstVertex.Coordinates[2] += globalZ;

			// получим точку на эллипсоиде, соответствующую середине общего ребра, и вернем ее к исходным координатам
			CPolyVertex pointAtEllipsoid = GetPointAtEllipsoid(realCoordFirstVertex,
				sphereXCoordinate, sphereYCoordinate, sphereZCoordinate,
				radiusX, radiusY, radiusZ);
			pointAtEllipsoid.Coordinates[0] -= globalX;
			pointAtEllipsoid.Coordinates[2] -= globalZ;

			// если точка пересечения дальше от середины общего ребра, чем от найденной точки, то треугольники не выпуклы
			double distFirstEff = GetEuclidDistance(intersecPoint.Coordinates, middlePointCoordinats.Coordinates);
			double distThIntersec = GetEuclidDistance(intersecPoint.Coordinates, thirdVertex.Coordinates);

			// Equal distances fall to the else branch, so a tie returns true.
			if (distFirstEff > distThIntersec)
			{
				flag = false;
			}
			else
			{
				flag = true;
			}

			return flag;
		}
		/// <summary>
		/// Builds a fresh triangle from the two rib ends and the midpoint of the side opposite
		/// totalVertex, and leaves the input triangle unchanged. Vertices come in the order
		/// StartPoint, EndPoint, midpoint, and rib 0 is the shared rib. This is the layout that
		/// GetAngle and GetVertexAtTriangleSide search, so for such a triangle
		/// GetVertexAtTriangleSide always returns the midpoint vertex.
		/// </summary>
		static CPolygon GetNewTriangle(CPolygon triangle,
			CRib totalRib, CPolyVertex totalVertex)
		{
			// третьей вершиной нового треугольника будет середина стороны, противолежащей общей вершине
			CPolyVertex middleCoordinatVectex = new CPolyVertex();
			// The negated index differs from totalVertex's index whenever that index is nonzero,
			// so the next pass of GetAngle and GetNewTriangle finds the shared vertex among the
			// two rib ends and not at the midpoint.
			middleCoordinatVectex.IndexOfDMU = -1 * totalVertex.IndexOfDMU;
			// These are three separate ifs, not else-ifs, so if several vertices carried the same
			// index, the last match would set the midpoint. If none matches, the midpoint keeps
			// the coordinates a new CPolyVertex starts with.
			if (triangle.Vertexes[0].IndexOfDMU == totalVertex.IndexOfDMU)
			{
				middleCoordinatVectex.Coordinates[0] = (triangle.Vertexes[1].Coordinates[0]
					+ triangle.Vertexes[2].Coordinates[0]) / 2;
				middleCoordinatVectex.Coordinates[1] = (triangle.Vertexes[1].Coordinates[1]
					+ triangle.Vertexes[2].Coordinates[1]) / 2;
				middleCoordinatVectex.Coordinates[2] = (triangle.Vertexes[1].Coordinates[2]
					+ triangle.Vertexes[2].Coordinates[2]) / 2;
			}
			if (triangle.Vertexes[1].IndexOfDMU == totalVertex.IndexOfDMU)
			{
				middleCoordinatVectex.Coordinates[0] = (triangle.Vertexes[0].Coordinates[0] 
					+ triangle.Vertexes[2].Coordinates[0]) / 2;
				middleCoordinatVectex.Coordinates[1] = (triangle.Vertexes[0].Coordinates[1]
					+ triangle.Vertexes[2].Coordinates[1]) / 2;
				middleCoordinatVectex.Coordinates[2] = (triangle.Vertexes[0].Coordinates[2]
					+ triangle.Vertexes[2].Coordinates[2]) / 2;
			}
			if (triangle.Vertexes[2].IndexOfDMU == totalVertex.IndexOfDMU)
			{
				middleCoordinatVectex.Coordinates[0] = (triangle.Vertexes[0].Coordinates[0]
					+ triangle.Vertexes[1].Coordinates[0]) / 2;
				middleCoordinatVectex.Coordinates[1] = (triangle.Vertexes[0].Coordinates[1]
					+ triangle.Vertexes[1].Coordinates[1]) / 2;
				middleCoordinatVectex.Coordinates[2] = (triangle.Vertexes[0].Coordinates[2]
					+ triangle.Vertexes[1].Coordinates[2]) / 2;
			}
			CPolygon newTriangle = new CPolygon();
			newTriangle.Vertexes = new List<CPolyVertex>();
			newTriangle.Ribs = new List<CRib>();

			// первой вершиной нашего нового треугольника будет первая вершина общего ребра
			CPolyVertex newVertex1 = new CPolyVertex();
			newVertex1.IndexOfDMU = totalRib.StartPoint.IndexOfDMU;
			newVertex1.Coordinates[0] = totalRib.StartPoint.Coordinates[0];
			newVertex1.Coordinates[1] = totalRib.StartPoint.Coordinates[1];
			newVertex1.Coordinates[2] = totalRib.StartPoint.Coordinates[2];
			newTriangle.Vertexes.Add(newVertex1);

			// второй вершиной будет вторая вершина общего ребра
			CPolyVertex newVertex2 = new CPolyVertex();
			newVertex2.IndexOfDMU = totalRib.EndPoint.IndexOfDMU;
			newVertex2.Coordinates[0] = totalRib.EndPoint.Coordinates[0];
			newVertex2.Coordinates[1] = totalRib.EndPoint.Coordinates[1];
			newVertex2.Coordinates[2] = totalRib.EndPoint.Coordinates[2];
			newTriangle.Vertexes.Add(newVertex2);

			// третья вершина - найденная середина стороны
			CPolyVertex newVertex3 = new CPolyVertex();
			newVertex3.IndexOfDMU = middleCoordinatVectex.IndexOfDMU;
			newVertex3.Coordinates[0] = middleCoordinatVectex.Coordinates[0];
			newVertex3.Coordinates[1] = middleCoordinatVectex.Coordinates[1];
			newVertex3.Coordinates[2] = middleCoordinatVectex.Coordinates[2];
			newTriangle.Vertexes.Add(newVertex3);

			// первое ребро - это общее ребро
			CRib newRib1 = new CRib();
			newRib1.StartPoint.IndexOfDMU = newVertex1.IndexOfDMU;
			newRib1.StartPoint.Coordinates[0] = newVertex1.Coordinates[0];
			newRib1.StartPoint.Coordinates[1] = newVertex1.Coordinates[1];
			newRib1.StartPoint.Coordinates[2] = newVertex1.Coordinates[2];
			newRib1.EndPoint.IndexOfDMU = newVertex2.IndexOfDMU;
			newRib1.EndPoint.Coordinates[0] = newVertex2.Coordinates[0];
			newRib1.EndPoint.Coordinates[1] = newVertex2.Coordinates[1];
			newRib1.EndPoint.Coordinates[2] = newVertex2.Coordinates[2];
			newTriangle.Ribs.Add(newRib1);

			// второе ребро связывает вторую вершину с третьей
			CRib newRib2 = new CRib();
			newRib2.StartPoint.IndexOfDMU = newVertex2.IndexOfDMU;
			newRib2.StartPoint.Coordinates[0] = newVertex2.Coordinates[0];
			newRib2.StartPoint.Coordinates[1] = newVertex2.Coordinates[1];
			newRib2.StartPoint.Coordinates[2] = newVertex2.Coordinates[2];
			newRib2.EndPoint.IndexOfDMU = newVertex3.IndexOfDMU;
			newRib2.EndPoint.Coordinates[0] = newVertex3.Coordinates[0];
			newRib2.EndPoint.Coordinates[1] = newVertex3.Coordinates[1];
			newRib2.EndPoint.Coordinates[2] = newVertex3.Coordinates[2];
			newTriangle.Ribs.Add(newRib2);

			// третье ребро связывает первую вершину с третьей
			CRib newRib3 = new CRib();
			newRib3.StartPoint.IndexOfDMU = newVertex1.IndexOfDMU;
			newRib3.StartPoint.Coordinates[0] = newVertex1.Coordinates[0];
			newRib3.StartPoint.Coordinates[1] = newVertex1.Coordinates[1];
			newRib3.StartPoint.Coordinates[2] = newVertex1.Coordinates[2];
			newRib3.EndPoint.IndexOfDMU = newVertex3.IndexOfDMU;
			newRib3.EndPoint.Coordinates[0] = newVertex3.Coordinates[0];
			newRib3.EndPoint.Coordinates[1] = newVertex3.Coordinates[1];
			newRib3.EndPoint.Coordinates[2] = newVertex3.Coordinates[2];
			newTriangle.Ribs.Add(newRib3);

			return newTriangle;
		}

		// Функция, возвращающая точку на луче v1 - v2, находящуюся на расстоянии length от v1
		static CPolyVertex GetPointCoordinatesByLength(CPolyVertex v1, CPolyVertex v2, double length)
		{
			double epsilon = 0.001;
			CPolyVertex v3 = new CPolyVertex();
			double oldX = v1.Coordinates[0];
			double oldY = v1.Coordinates[1];
			double oldZ = v1.Coordinates[2];
			v3.Coordinates[0] = oldX;
			v3.Coordinates[1] = oldY;
			v3.Coordinates[2] = oldZ;
			double startX = v1.Coordinates[0];
			double startY = v1.Coordinates[1];
			double startZ = v1.Coordinates[2];
			double directionX = v2.Coordinates[0] - v1.Coordinates[0];
			double directionY = v2.Coordinates[1] - v1.Coordinates[1];
			double directionZ = v2.Coordinates[2] - v1.Coordinates[2];
			// First the far end v2_1 is pushed out to v1 + cnt·(v2 − v1) for cnt = 1, 2, 3, …
			// until it is at least length away from the start. The pass with cnt = 1 lands on v2
			// again. Example: v1 at the origin, v2 at (1,0,0) and length 2.5 stop at (3,0,0). v2
			// must differ from v1 whenever length exceeds their distance, because every step is a
			// multiple of v2 − v1.
			int cnt = 1;
			CPolyVertex v2_1 = new CPolyVertex();
			v2_1.IndexOfDMU = v2.IndexOfDMU;
			v2_1.Coordinates[0] = v2.Coordinates[0];
			v2_1.Coordinates[1] = v2.Coordinates[1];
			v2_1.Coordinates[2] = v2.Coordinates[2];

			double currentLength = GetEuclidDistance(v3.Coordinates, v2_1.Coordinates);
			while (currentLength < length)
			{
				double newXi = startX + cnt * directionX;
				double newYi = startY + cnt * directionY;
				double newZi = startZ + cnt * directionZ;
				v2_1.Coordinates[0] = newXi;
				v2_1.Coordinates[1] = newYi;
				v2_1.Coordinates[2] = newZi;
				currentLength = GetEuclidDistance(v2_1.Coordinates, v3.Coordinates);
				cnt += 1;
			}

			CPolyVertex v4 = new CPolyVertex();
			double middleLength = GetEuclidDistance(v3.Coordinates, v2_1.Coordinates);
			// Then the bracket from v1 (the near end, moved in place) to v2_1 (the far end) is
			// halved. The midpoint replaces whichever end keeps length between the two distances
			// from the fixed start v3, and the loop stops once the far end is within epsilon of
			// length. In the example the bracket 0..3 becomes 1.5..3, then 2.25..3, then
			// 2.25..2.625, and so on.
			while (Math.Abs(length - middleLength) > epsilon)
			{
				v4.Coordinates[0] = (v1.Coordinates[0] + v2_1.Coordinates[0]) / 2;
				v4.Coordinates[1] = (v1.Coordinates[1] + v2_1.Coordinates[1]) / 2;
				v4.Coordinates[2] = (v1.Coordinates[2] + v2_1.Coordinates[2]) / 2;
				middleLength = GetEuclidDistance(v3.Coordinates, v4.Coordinates);
				if (middleLength < length)
				{
					v1.Coordinates[0] = v4.Coordinates[0];
					v1.Coordinates[1] = v4.Coordinates[1];
					v1.Coordinates[2] = v4.Coordinates[2];
				}
				else
				{
					v2_1.Coordinates[0] = v4.Coordinates[0];
					v2_1.Coordinates[1] = v4.Coordinates[1];
					v2_1.Coordinates[2] = v4.Coordinates[2];
				}
				middleLength = GetEuclidDistance(v3.Coordinates, v2_1.Coordinates);
			}
			// The returned point is the middle of the final bracket, not the far end itself.
			v4.Coordinates[0] = (v1.Coordinates[0] + v2_1.Coordinates[0]) / 2;
			v4.Coordinates[1] = (v1.Coordinates[1] + v2_1.Coordinates[1]) / 2;
			v4.Coordinates[2] = (v1.Coordinates[2] + v2_1.Coordinates[2]) / 2;
			// v1 is the caller's object and was moved during the search. Putting back its start
			// coordinates matters because TestConvexityByTotalRib_B passes the same
			// totalVertexForTriangle1 to a second call.
			v1.Coordinates[0] = oldX;
			v1.Coordinates[1] = oldY;
			v1.Coordinates[2] = oldZ;

			return v4;
		}

		// Функция, возвращающая основание высоты треугольника, опущенной из точки v1
		static CPolyVertex GetTriangleHeight(CPolyVertex v1, CPolyVertex v2, CPolyVertex v3)
		{
			double epsilon = 0.001;
			CPolyVertex middleVertex = new CPolyVertex();
			middleVertex.Coordinates[0] = (v2.Coordinates[0] + v3.Coordinates[0]) / 2;
			middleVertex.Coordinates[1] = (v2.Coordinates[1] + v3.Coordinates[1]) / 2;
			middleVertex.Coordinates[2] = (v2.Coordinates[2] + v3.Coordinates[2]) / 2;
			double side1 = GetEuclidDistance(v1.Coordinates, v2.Coordinates);
			double side2 = GetEuclidDistance(v1.Coordinates, v3.Coordinates);
			double side3 = GetEuclidDistance(v1.Coordinates, middleVertex.Coordinates);
			// middleSide is the mean distance from v1 to the two ends minus its distance to their
			// midpoint. Distance from a point along a line is convex, so this is never negative,
			// and it goes towards zero as the segment shrinks.
			double middleSide = (side1 + side2) / 2 - side3;

			while (middleSide > epsilon)
			{
				// Each pass moves the end farther from v1 onto the midpoint. This halves the
				// segment and keeps the nearest point inside it, and on equal distances v3 is
				// moved. v2 and v3 are the caller's objects and are not restored. Example: v1
				// (0,1,0), v2 (-1,0,0), v3 (3,0,0) give a gap of about 0.87. v3 moves to (1,0,0)
				// and then to (0,0,0), v2 then moves to (-0.5,0,0), and the midpoint closes in on
				// (0,0,0).
				if (side1 > side2)
				{
					v2.Coordinates[0] = middleVertex.Coordinates[0];
					v2.Coordinates[1] = middleVertex.Coordinates[1];
					v2.Coordinates[2] = middleVertex.Coordinates[2];
				}
				else
				{
					v3.Coordinates[0] = middleVertex.Coordinates[0];
					v3.Coordinates[1] = middleVertex.Coordinates[1];
					v3.Coordinates[2] = middleVertex.Coordinates[2];
				}
				middleVertex.Coordinates[0] = (v2.Coordinates[0] + v3.Coordinates[0]) / 2;
				middleVertex.Coordinates[1] = (v2.Coordinates[1] + v3.Coordinates[1]) / 2;
				middleVertex.Coordinates[2] = (v2.Coordinates[2] + v3.Coordinates[2]) / 2;
				side1 = GetEuclidDistance(v1.Coordinates, v2.Coordinates);
				side2 = GetEuclidDistance(v1.Coordinates, v3.Coordinates);
				side3 = GetEuclidDistance(v1.Coordinates, middleVertex.Coordinates);
				middleSide = (side1 + side2) / 2 - side3;
			}

			return middleVertex;
		}

		/// <summary>
		/// Solves a·x + b·y + c·z + d = 0 for y, with a, b, c and d taken from the first four
		/// entries of normVector. A zero b gives an infinite or NaN result under double division.
		/// </summary>
		static double GetYAtPlane(double x, double z, double[] normVector)
		{
			double a = normVector[0];
			double b = normVector[1];
			double c = normVector[2];
			double d = normVector[3];

			double coord_y = (-1) * ((a * x + c * z + d) / b);
			return coord_y;
		}

		/// <summary>
		/// Searches for where the line through src_v1 and src_v2 meets a plane set by the global
		/// values, and returns a point found to about epsilon. It works on copies of both points,
		/// so the caller's vertices keep their coordinates.
		/// </summary>
		static CPolyVertex GetIntersectionGlobalPlane(double globalX, double globalY, double globalZ, CPolyVertex src_v1, CPolyVertex src_v2)
		{
			CPolyVertex v1 = new CPolyVertex();
			v1.Coordinates[0] = src_v1.Coordinates[0];
			v1.Coordinates[1] = src_v1.Coordinates[1];
			v1.Coordinates[2] = src_v1.Coordinates[2];
			CPolyVertex v2 = new CPolyVertex();
			v2.Coordinates[0] = src_v2.Coordinates[0];
			v2.Coordinates[1] = src_v2.Coordinates[1];
			v2.Coordinates[2] = src_v2.Coordinates[2];

			// Погрешность определения пересечения с плоскостью
			double epsilon = 0.001;
			// Инициализация плоскости
			CPolygon plane = new CPolygon();
			// The three points lie close to the plane y = globalY + x + z. The first is at height
			// globalY over the origin, and the others rise by globalX at x = globalX and by
			// globalZ at z = globalZ, with epsilon in place of zero in the remaining coordinate.
			CPolyVertex v1_1 = new CPolyVertex();
			v1_1.Coordinates[0] = 0;
			v1_1.Coordinates[1] = globalY;
			v1_1.Coordinates[2] = 0;
			CPolyVertex v2_1 = new CPolyVertex();
			v2_1.Coordinates[0] = globalX;
			v2_1.Coordinates[1] = globalY + globalX;
			v2_1.Coordinates[2] = epsilon;
			CPolyVertex v3_1 = new CPolyVertex();
			v3_1.Coordinates[0] = epsilon;
			v3_1.Coordinates[1] = globalY + globalZ;
			v3_1.Coordinates[2] = globalZ;
			double[] normVector = plane.GetNormalVector(v1_1, v2_1, v3_1);

			// These endpoint values stay fixed for the whole search, so every GetYAtLine call
			// below receives the original pair of points even after v1 and v2 move.
			double p1x = v1.Coordinates[0];
			double p1y = v1.Coordinates[1];
			double p1z = v1.Coordinates[2];
			double p2x = v2.Coordinates[0];
			double p2y = v2.Coordinates[1];
			double p2z = v2.Coordinates[2];

			// проверим, лежат ли концы отрезка по одну сторону от плоскости
			double coord1 = GetYAtPlane(v1.Coordinates[0], v1.Coordinates[2], normVector);
			double coord2 = GetYAtLine(v1.Coordinates[0], v1.Coordinates[2],
				p1x, p1y, p1z, p2x, p2y, p2z);
			double coord3 = GetYAtPlane(v2.Coordinates[0], v2.Coordinates[2], normVector);
			double coord4 = GetYAtLine(v2.Coordinates[0], v2.Coordinates[2],
				p1x, p1y, p1z, p2x, p2y, p2z);
			int trueMonotone = 0;
			if ((coord1 - coord2) * (coord3 - coord4) > 0)
			{
				trueMonotone = 1;
			}
			else
			{
				trueMonotone = -1;
			}

			int multiplyer = 1;
			double distX = v2.Coordinates[0] - v1.Coordinates[0];
			double distY = v2.Coordinates[1] - v1.Coordinates[1];
			double distZ = v2.Coordinates[2] - v1.Coordinates[2];
			// While the signs agree, v2 is pushed out to v1 + multiplyer·(original v2 − v1) with
			// multiplyer 1, 2, 4, 8, …, doubling the reach each pass, and the first pass puts v2
			// back where it started. The loop ends only once the gaps differ in sign or one of
			// them is zero.
			while (trueMonotone == 1)
			{
				v2.Coordinates[0] = v1.Coordinates[0] + multiplyer * distX;
				v2.Coordinates[1] = v1.Coordinates[1] + multiplyer * distY;
				v2.Coordinates[2] = v1.Coordinates[2] + multiplyer * distZ;
				multiplyer *= 2;
				coord1 = GetYAtPlane(v1.Coordinates[0], v1.Coordinates[2], normVector);
				coord2 = GetYAtLine(v1.Coordinates[0], v1.Coordinates[2],
					p1x, p1y, p1z, p2x, p2y, p2z);
				coord3 = GetYAtPlane(v2.Coordinates[0], v2.Coordinates[2], normVector);
				coord4 = GetYAtLine(v2.Coordinates[0], v2.Coordinates[2],
					p1x, p1y, p1z, p2x, p2y, p2z);
				if ((coord1 - coord2) * (coord3 - coord4) > 0)
				{
					trueMonotone = 1;
				}
				else
				{
					trueMonotone = -1;
				}
			}

			double distanceBetweenVertexes = GetEuclidDistance(v1.Coordinates, v2.Coordinates);

			// найденное пересечение
			CPolyVertex middlePoint = new CPolyVertex();
			// Shrinks the bracket. Each end moves to the quarter point beside it, halfway to the
			// midpoint, but only when the absolute gap there is smaller than at the end itself.
			// All gaps are recomputed every pass because either end may have moved, and the loop
			// stops once the ends are within epsilon of each other.
			while (distanceBetweenVertexes > epsilon)
			{
				middlePoint.Coordinates[0] = (v1.Coordinates[0] + v2.Coordinates[0]) / 2;
				middlePoint.Coordinates[1] = (v1.Coordinates[1] + v2.Coordinates[1]) / 2;
				middlePoint.Coordinates[2] = (v1.Coordinates[2] + v2.Coordinates[2]) / 2;
				// точки посередине между концами отрезка и его серединой
				CPolyVertex v3 = new CPolyVertex();
				v3.Coordinates[0] = (v1.Coordinates[0] + middlePoint.Coordinates[0]) / 2;
				v3.Coordinates[1] = (v1.Coordinates[1] + middlePoint.Coordinates[1]) / 2;
				v3.Coordinates[2] = (v1.Coordinates[2] + middlePoint.Coordinates[2]) / 2;
				CPolyVertex v4 = new CPolyVertex();
				v4.Coordinates[0] = (v2.Coordinates[0] + middlePoint.Coordinates[0]) / 2;
				v4.Coordinates[1] = (v2.Coordinates[1] + middlePoint.Coordinates[1]) / 2;
				v4.Coordinates[2] = (v2.Coordinates[2] + middlePoint.Coordinates[2]) / 2;
				coord1 = GetYAtPlane(v1.Coordinates[0], v1.Coordinates[2], normVector);
				coord2 = GetYAtLine(v1.Coordinates[0], v1.Coordinates[2],
					p1x, p1y, p1z, p2x, p2y, p2z);
				coord3 = GetYAtPlane(v2.Coordinates[0], v2.Coordinates[2], normVector);
				coord4 = GetYAtLine(v2.Coordinates[0], v2.Coordinates[2],
					p1x, p1y, p1z, p2x, p2y, p2z);

				double coord1_1 = GetYAtPlane(v3.Coordinates[0], v3.Coordinates[2], normVector);
				double coord2_1 = GetYAtLine(v3.Coordinates[0], v3.Coordinates[2],
					p1x, p1y, p1z, p2x, p2y, p2z);

				double coord3_1 = GetYAtPlane(v4.Coordinates[0], v4.Coordinates[2], normVector);
				double coord4_1 = GetYAtLine(v4.Coordinates[0], v4.Coordinates[2],
					p1x, p1y, p1z, p2x, p2y, p2z);

				// если отклонение от плоскости меньше предыдущего, то сдвигаем конец отрезка
				if (Math.Abs(coord1 - coord2) > Math.Abs(coord1_1 - coord2_1))
				{
					v1.Coordinates[0] = v3.Coordinates[0];
					v1.Coordinates[1] = v3.Coordinates[1];
					v1.Coordinates[2] = v3.Coordinates[2];
				}
				if (Math.Abs(coord3 - coord4) > Math.Abs(coord3_1 - coord4_1))
				{
					v2.Coordinates[0] = v4.Coordinates[0];
					v2.Coordinates[1] = v4.Coordinates[1];
					v2.Coordinates[2] = v4.Coordinates[2];
				}

				distanceBetweenVertexes = GetEuclidDistance(v1.Coordinates, v2.Coordinates);

			}
			// This is computed again after the loop because, when the ends start within epsilon,
			// the loop body never runs and middlePoint would otherwise keep a new vertex's
			// coordinates.
			middlePoint.Coordinates[0] = (v1.Coordinates[0] + v2.Coordinates[0]) / 2;
			middlePoint.Coordinates[1] = (v1.Coordinates[1] + v2.Coordinates[1]) / 2;
			middlePoint.Coordinates[2] = (v1.Coordinates[2] + v2.Coordinates[2]) / 2;

			return middlePoint;
		}

		// Функция, возвращающая вершину треугольника triangle, не лежащую на общем ребре, на стороне, выходящей из вершины totalVertex
		static CPolyVertex GetVertexAtTriangleSide(CPolygon triangle,
			CRib totalRib, CPolyVertex totalVertex)
		{
			// Ribs are matched by IndexOfDMU in either direction, so a rib stored from EndPoint to
			// StartPoint still counts as the shared rib. The other two ribs are then checked in
			// index order for one with totalVertex at either end, and its opposite end is copied
			// out. If nothing matches, a new CPolyVertex is returned with nothing copied into it.
			CPolyVertex resVertex = new CPolyVertex();
			if ((triangle.Ribs[0].StartPoint.IndexOfDMU == totalRib.StartPoint.IndexOfDMU &&
					triangle.Ribs[0].EndPoint.IndexOfDMU == totalRib.EndPoint.IndexOfDMU)
				|| (triangle.Ribs[0].StartPoint.IndexOfDMU == totalRib.EndPoint.IndexOfDMU &&
					triangle.Ribs[0].EndPoint.IndexOfDMU == totalRib.StartPoint.IndexOfDMU))
			{
				if (triangle.Ribs[1].StartPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[1].EndPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[1].EndPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[1].EndPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[1].EndPoint.Coordinates[2];
				}
				else if (triangle.Ribs[1].EndPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[1].StartPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[1].StartPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[1].StartPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[1].StartPoint.Coordinates[2];
				}
				else if (triangle.Ribs[2].StartPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[2].EndPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[2].EndPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[2].EndPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[2].EndPoint.Coordinates[2];
				}
				else if (triangle.Ribs[2].EndPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[2].StartPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[2].StartPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[2].StartPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[2].StartPoint.Coordinates[2];
				}
			}
			else if ((triangle.Ribs[1].StartPoint.IndexOfDMU == totalRib.StartPoint.IndexOfDMU &&
					triangle.Ribs[1].EndPoint.IndexOfDMU == totalRib.EndPoint.IndexOfDMU)
				|| (triangle.Ribs[1].StartPoint.IndexOfDMU == totalRib.EndPoint.IndexOfDMU &&
					triangle.Ribs[1].EndPoint.IndexOfDMU == totalRib.StartPoint.IndexOfDMU))
			{
				if (triangle.Ribs[0].StartPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[0].EndPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[0].EndPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[0].EndPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[0].EndPoint.Coordinates[2];
				}
				else if (triangle.Ribs[0].EndPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[0].StartPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[0].StartPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[0].StartPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[0].StartPoint.Coordinates[2];
				}
				else if (triangle.Ribs[2].StartPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[2].EndPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[2].EndPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[2].EndPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[2].EndPoint.Coordinates[2];
				}
				else if (triangle.Ribs[2].EndPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[2].StartPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[2].StartPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[2].StartPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[2].StartPoint.Coordinates[2];
				}
			}
			else if ((triangle.Ribs[2].StartPoint.IndexOfDMU == totalRib.StartPoint.IndexOfDMU &&
					triangle.Ribs[2].EndPoint.IndexOfDMU == totalRib.EndPoint.IndexOfDMU)
				|| (triangle.Ribs[2].StartPoint.IndexOfDMU == totalRib.EndPoint.IndexOfDMU &&
					triangle.Ribs[2].EndPoint.IndexOfDMU == totalRib.StartPoint.IndexOfDMU))
			{
				if (triangle.Ribs[0].StartPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[0].EndPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[0].EndPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[0].EndPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[0].EndPoint.Coordinates[2];
				}
				else if (triangle.Ribs[0].EndPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[0].StartPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[0].StartPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[0].StartPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[0].StartPoint.Coordinates[2];
				}
				else if (triangle.Ribs[1].StartPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[1].EndPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[1].EndPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[1].EndPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[1].EndPoint.Coordinates[2];
				}
				else if (triangle.Ribs[1].EndPoint.IndexOfDMU == totalVertex.IndexOfDMU)
				{
					resVertex.IndexOfDMU = triangle.Ribs[1].StartPoint.IndexOfDMU;
					resVertex.Coordinates[0] = triangle.Ribs[1].StartPoint.Coordinates[0];
					resVertex.Coordinates[1] = triangle.Ribs[1].StartPoint.Coordinates[1];
					resVertex.Coordinates[2] = triangle.Ribs[1].StartPoint.Coordinates[2];
				}
			}

			return resVertex;
		}
		/// <summary>
		/// Returns the cosine of the angle at totalVertex: the dot product of the two side vectors
		/// over the product of their lengths. The result runs from -1 to 1, and a value of 0 or
		/// below means a right or obtuse angle. The other two vertices are taken in list order
		/// after the first index match. The side vectors start from totalVertex's own coordinates,
		/// not the matched vertex's, and a zero-length side makes the divisor zero.
		/// </summary>
		static double GetAngle(CPolygon triangle, CPolyVertex totalVertex)
		{
			CPolyVertex v2 = new CPolyVertex();
			CPolyVertex v3 = new CPolyVertex();
			if (triangle.Vertexes[0].IndexOfDMU == totalVertex.IndexOfDMU)
			{
				v2.IndexOfDMU = triangle.Vertexes[1].IndexOfDMU;
				v2.Coordinates[0] = triangle.Vertexes[1].Coordinates[0];
				v2.Coordinates[1] = triangle.Vertexes[1].Coordinates[1];
				v2.Coordinates[2] = triangle.Vertexes[1].Coordinates[2];
				v3.IndexOfDMU = triangle.Vertexes[2].IndexOfDMU;
				v3.Coordinates[0] = triangle.Vertexes[2].Coordinates[0];
				v3.Coordinates[1] = triangle.Vertexes[2].Coordinates[1];
				v3.Coordinates[2] = triangle.Vertexes[2].Coordinates[2];
			}
			else if (triangle.Vertexes[1].IndexOfDMU == totalVertex.IndexOfDMU)
			{
				v2.IndexOfDMU = triangle.Vertexes[0].IndexOfDMU;
				v2.Coordinates[0] = triangle.Vertexes[0].Coordinates[0];
				v2.Coordinates[1] = triangle.Vertexes[0].Coordinates[1];
				v2.Coordinates[2] = triangle.Vertexes[0].Coordinates[2];
				v3.IndexOfDMU = triangle.Vertexes[2].IndexOfDMU;
				v3.Coordinates[0] = triangle.Vertexes[2].Coordinates[0];
				v3.Coordinates[1] = triangle.Vertexes[2].Coordinates[1];
				v3.Coordinates[2] = triangle.Vertexes[2].Coordinates[2];
			}
			else if (triangle.Vertexes[2].IndexOfDMU == totalVertex.IndexOfDMU)
			{
				v2.IndexOfDMU = triangle.Vertexes[0].IndexOfDMU;
				v2.Coordinates[0] = triangle.Vertexes[0].Coordinates[0];
				v2.Coordinates[1] = triangle.Vertexes[0].Coordinates[1];
				v2.Coordinates[2] = triangle.Vertexes[0].Coordinates[2];
				v3.IndexOfDMU = triangle.Vertexes[1].IndexOfDMU;
				v3.Coordinates[0] = triangle.Vertexes[1].Coordinates[0];
				v3.Coordinates[1] = triangle.Vertexes[1].Coordinates[1];
				v3.Coordinates[2] = triangle.Vertexes[1].Coordinates[2];
			}

			// найдем длину стороны v1 - v2
			double xy = GetEuclidDistance(totalVertex.Coordinates, v2.Coordinates);

			// найдем длину стороны v1 - v3
			double xy1 = GetEuclidDistance(totalVertex.Coordinates, v3.Coordinates);

			// найдем скалярное произведение по координатам
			double x = v2.Coordinates[0] - totalVertex.Coordinates[0];
			double y = v2.Coordinates[1] - totalVertex.Coordinates[1];
			double z = v2.Coordinates[2] - totalVertex.Coordinates[2];

			double xy_x11 = v3.Coordinates[0] - totalVertex.Coordinates[0];
			double xyy11 = v3.Coordinates[1] - totalVertex.Coordinates[1];
			double xyz11 = v3.Coordinates[2] - totalVertex.Coordinates[2];

			double aa = x * xy_x11 + y * xyy11 + z * xyz11;

			double res = aa / (xy * xy1);

			return res;
		}

		/// <summary>
		/// Appends every triangle from CreateAdditionalTriangles_2 to the list the caller passed
		/// in, so the caller sees the additions. The new list is built before any triangle is
		/// appended, so the generator never sees its own output.
		/// </summary>
		private static void AddExternalTriangles(List<CPolygon> ellTriangles)
		{
			List<CPolygon> newTriangles = CreateAdditionalTriangles_2(ellTriangles);
			for (int i = 0; i < newTriangles.Count; i++)
			{
				ellTriangles.Add(newTriangles[i] );
			}
		}
	}
}
