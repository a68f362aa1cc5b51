/*
 * Builds display geometry around a frontier given as an ordered list of 3D points, in two static
 * methods that share one rib builder. Each Unenvelop method copies the input points onto a base
 * plane: Y = 0 for the ZOX variant, Z = globalZ for the YOX variant. It then returns four new
 * lists: the projected points, segments from each input point to its projection, segments joining
 * neighbouring projections, and quadrilateral faces. The faces lie between the frontier and its
 * projections, with extra faces added at the frontier's ends. Every face gets its edges from
 * GetRibsForPolygonByVertexes_InternalFrontier, which closes the vertex ring. The input list is
 * only read, and both methods need at least one point.
 */
using System.Collections.Generic;
using CDispAnl;
using MatrixAlgebra;

namespace PackagesLib
{
	public partial class EffTrianglesMaker
	{
		/// <summary>
		/// Turns a vertex ring into its closed edge loop. Rib i runs from vertex i to vertex i + 1,
		/// and the last rib wraps from the final vertex back to vertex 0, so four vertices yield
		/// ribs 0→1, 1→2, 2→3, 3→0. The ribs hold the list's own vertex objects, not copies, so
		/// moving a vertex moves its ribs. One vertex gives a single rib from the point to itself.
		/// An empty list fails at index -1 when the closing rib is filled.
		/// </summary>
		static private List<CRib> GetRibsForPolygonByVertexes_InternalFrontier(
			List<CPolyVertex> points)
		{
			List<CRib> ribs = new List<CRib>();
			// Stopping at Count - 1 keeps i + 1 inside the list; the wrapping rib is added
			// separately after the loop.
			for(int i = 0; i < points.Count - 1; i++)
			{
				ribs.Add(new CRib());
				ribs[i].StartPoint = points[i];
				ribs[i].EndPoint = points[i + 1];
			}
			ribs.Add(new CRib());
			// The closing rib sits at index Count - 1 because the loop added exactly Count - 1
			// ribs before it.
			ribs[points.Count - 1].StartPoint = points[points.Count - 1];
			ribs[points.Count - 1].EndPoint = points[0];
			return ribs;
		}

		/// <summary>
		/// Projects a frontier onto the plane Y = 0 and builds its wireframe and faces. The
		/// projected points feed both segment lists and the faces, so they are built first. dl,
		/// derived from the largest coordinate, must be known before any face is made. globalZ sets
		/// the bottom of the face at the first point, and globalX sets the far end of the face at
		/// the last point. paretoZOX needs at least one point with three coordinates; an empty list
		/// fails in the single-point branch.
		/// </summary>
		static private void UnenvelopZOX_InternalFrontier(
			List<CPolyVertex> paretoZOX,
			double globalX,
			double globalZ,
			out List<CPolyVertex> pointsParetoZOX,
			out List<CRib> lineParetoZOX,
			out List<CRib> vertParetoZOX,
			out List<CPolygon> polygonsParetoZOX)
		{
			// получить множество точек pointsParetoZOX
			pointsParetoZOX = new List<CPolyVertex>();
			for (int i = 0; i < paretoZOX.Count; i++)
			{
				pointsParetoZOX.Add(new CPolyVertex());
				pointsParetoZOX[i].Coordinates = new double[3];
				pointsParetoZOX[i].IndexOfDMU = paretoZOX[i].IndexOfDMU;
				pointsParetoZOX[i].Coordinates[0] = paretoZOX[i].Coordinates[0];
				// Only Y is flattened; X, Z and the DMU index carry over, so projected point i
				// matches input point i by position.
				pointsParetoZOX[i].Coordinates[1] = 0;
				pointsParetoZOX[i].Coordinates[2] = paretoZOX[i].Coordinates[2];
			}

			// получить список вертикальных отрезков vertParetoZOX
			vertParetoZOX = new List<CRib>();
			for (int i = 0; i < paretoZOX.Count; i++)
			{
				vertParetoZOX.Add(new CRib());
				
				// Both ends are fresh copies rather than references into paretoZOX or
				// pointsParetoZOX, so later edits to those lists leave these segments unchanged.
				// The end copies projection i, so the segment drops from the input point to Y = 0
				// with X and Z fixed.
				vertParetoZOX[i].StartPoint = new CPolyVertex();
				vertParetoZOX[i].StartPoint.Coordinates = new double[3];
				vertParetoZOX[i].StartPoint.IndexOfDMU = paretoZOX[i].IndexOfDMU;
				vertParetoZOX[i].StartPoint.Coordinates[0] = paretoZOX[i].Coordinates[0];
				vertParetoZOX[i].StartPoint.Coordinates[1] = paretoZOX[i].Coordinates[1];
				vertParetoZOX[i].StartPoint.Coordinates[2] = paretoZOX[i].Coordinates[2];

				vertParetoZOX[i].EndPoint = new CPolyVertex();
				vertParetoZOX[i].EndPoint.Coordinates = new double[3];
				vertParetoZOX[i].EndPoint.IndexOfDMU = pointsParetoZOX[i].IndexOfDMU;
				vertParetoZOX[i].EndPoint.Coordinates[0] = pointsParetoZOX[i].Coordinates[0];
				vertParetoZOX[i].EndPoint.Coordinates[1] = pointsParetoZOX[i].Coordinates[1];
				vertParetoZOX[i].EndPoint.Coordinates[2] = pointsParetoZOX[i].Coordinates[2];
			}

			// получить класс линии границы лежащей на ОХ lineParetoZOX
			lineParetoZOX = new List<CRib>();
			// For n projected points this yields n - 1 segments in input order, point i to point i
			// + 1.
			if(pointsParetoZOX.Count >= 2)
			{
				for (int i = 0; i < pointsParetoZOX.Count - 1; i++)
				{
					lineParetoZOX.Add(new CRib());

					lineParetoZOX[i].StartPoint = new CPolyVertex();
					lineParetoZOX[i].StartPoint.IndexOfDMU =
						pointsParetoZOX[i].IndexOfDMU;
					lineParetoZOX[i].StartPoint.Coordinates = new double[3];
					lineParetoZOX[i].StartPoint.Coordinates[0] =
						pointsParetoZOX[i].Coordinates[0];
					lineParetoZOX[i].StartPoint.Coordinates[1] =
						pointsParetoZOX[i].Coordinates[1];
					lineParetoZOX[i].StartPoint.Coordinates[2] =
						pointsParetoZOX[i].Coordinates[2];

					lineParetoZOX[i].EndPoint = new CPolyVertex();
					lineParetoZOX[i].EndPoint.IndexOfDMU =
						pointsParetoZOX[i + 1].IndexOfDMU;
					lineParetoZOX[i].EndPoint.Coordinates = new double[3];
					lineParetoZOX[i].EndPoint.Coordinates[0] =
						pointsParetoZOX[i + 1].Coordinates[0];
					lineParetoZOX[i].EndPoint.Coordinates[1] =
						pointsParetoZOX[i + 1].Coordinates[1];
					lineParetoZOX[i].EndPoint.Coordinates[2] =
						pointsParetoZOX[i + 1].Coordinates[2];
				}
			}
			else
			{
				// Если граница состоит из одной точки, то строим
				// такой линейный отрезок, который её проходит.
				lineParetoZOX.Add(new CRib());

				// A count below 2 reaches here. A single point gives a zero-length segment that
				// starts and ends at it, so the list is never empty. An empty input also lands
				// here and fails on element 0.
				lineParetoZOX[0].StartPoint = new CPolyVertex();
				lineParetoZOX[0].StartPoint.IndexOfDMU =
					pointsParetoZOX[0].IndexOfDMU;
				lineParetoZOX[0].StartPoint.Coordinates = new double[3];
				lineParetoZOX[0].StartPoint.Coordinates[0] =
					pointsParetoZOX[0].Coordinates[0];
				lineParetoZOX[0].StartPoint.Coordinates[1] =
					pointsParetoZOX[0].Coordinates[1];
				lineParetoZOX[0].StartPoint.Coordinates[2] =
					pointsParetoZOX[0].Coordinates[2];

				lineParetoZOX[0].EndPoint = new CPolyVertex();
				lineParetoZOX[0].EndPoint.IndexOfDMU =
					pointsParetoZOX[0].IndexOfDMU;
				lineParetoZOX[0].EndPoint.Coordinates = new double[3];
				lineParetoZOX[0].EndPoint.Coordinates[0] =
					pointsParetoZOX[0].Coordinates[0];
				lineParetoZOX[0].EndPoint.Coordinates[1] =
					pointsParetoZOX[0].Coordinates[1];
				lineParetoZOX[0].EndPoint.Coordinates[2] =
					pointsParetoZOX[0].Coordinates[2];
			}

			// Строим проекции по осям ОХ и ОУ
			// определяем размер наибольшей границы для
			// построения проекций наборов отрезков pointsParetoZOX но OX
			// и pointsParetoZOX по OУ.
			// Для этого считаем сначала наибольший элемент по Y:
			double maxY = double.MinValue;
			// Each per-axis maximum starts at double.MinValue, so after any input point it holds
			// that axis's largest coordinate.
			for (int i = 0; i < paretoZOX.Count; i++)
			{
				if (maxY < paretoZOX[i].Coordinates[1])
				{
					maxY = paretoZOX[i].Coordinates[1];
				}
			}
			// аналогично наибольший элемент по Х;
			double maxX = double.MinValue;
			for (int i = 0; i < paretoZOX.Count; i++)
			{
				if (maxX < paretoZOX[i].Coordinates[0])
				{
					maxX = paretoZOX[i].Coordinates[0];
				}
			}
			// аналогично наибольший элемент по Z;
			double maxZ = double.MinValue;
			for (int i = 0; i < paretoZOX.Count; i++)
			{
				if (maxZ < paretoZOX[i].Coordinates[2])
				{
					maxZ = paretoZOX[i].Coordinates[2];
				}
			}
			// определяем наибольший из всех посчитанных элементов fMaxEl.
			List<double> maxElList = new List<double>();
			// The three per-axis maxima are compared again so that fMaxEl is the largest
			// coordinate of any input point on any axis.
			maxElList.Add(maxX);
			maxElList.Add(maxY);
			maxElList.Add(maxZ);
			double fMaxEl = double.MinValue;
			for (int i = 0; i < maxElList.Count; i++)
			{
				if (fMaxEl < maxElList[i])
				{
					fMaxEl = maxElList[i];
				}
			}
			// Пусть длина отрезка для проекции равна dl что так же
			// является константой для смещения граней.
			double dl = 0.0001 * fMaxEl / 20.0;

			// dl equals fMaxEl × 0.000005: a largest coordinate of 40 gives 0.0002, a small
			// fraction of the data's extent. dl takes the sign of fMaxEl, so data negative on
			// every axis shifts the faces the other way.
			polygonsParetoZOX = new List<CPolygon>();

			// Face i has four corners in order: projection i moved by -dl in X and Z, input i,
			// input i + 1, and projection i + 1 moved by -dl in X and Z. Example: inputs (1,2,3)
			// and (4,5,6) with dl 0.0002 give (0.9998,0,2.9998), (1,2,3), (4,5,6),
			// (3.9998,0,5.9998).
			if(pointsParetoZOX.Count >= 2)
			{
				// если точек две или больше, то
				// будет несколько граней.
				for (int i = 0; i < pointsParetoZOX.Count - 1; i++)
				{
					// Each face gets its own new vertex list, and its ribs share these objects, so
					// no two faces share vertex instances.
					List<CPolyVertex> polVer = new List<CPolyVertex>();

					// Первая точка
					polVer.Add(new CPolyVertex());
					polVer[0].Coordinates = new double[3];
					polVer[0].IndexOfDMU = pointsParetoZOX[i].IndexOfDMU;
					polVer[0].Coordinates[0] = pointsParetoZOX[i].Coordinates[0] - dl;
					polVer[0].Coordinates[1] = pointsParetoZOX[i].Coordinates[1];
					polVer[0].Coordinates[2] = pointsParetoZOX[i].Coordinates[2] - dl;

					// Вторая точка
					polVer.Add(new CPolyVertex());
					polVer[1].Coordinates = new double[3];
                    // The upper corners come straight from paretoZOX, so they keep the input's Y
                    // while the lower corners lie on Y = 0.
                    polVer[1].IndexOfDMU = paretoZOX[i].IndexOfDMU;
                    polVer[1].Coordinates[0] = paretoZOX[i].Coordinates[0];
					polVer[1].Coordinates[1] = paretoZOX[i].Coordinates[1];
					polVer[1].Coordinates[2] = paretoZOX[i].Coordinates[2];

					// Третья точка
					polVer.Add(new CPolyVertex());
					polVer[2].Coordinates = new double[3];
                    polVer[2].IndexOfDMU = paretoZOX[i + 1].IndexOfDMU;
                    polVer[2].Coordinates[0] = paretoZOX[i + 1].Coordinates[0];
					polVer[2].Coordinates[1] = paretoZOX[i + 1].Coordinates[1];
					polVer[2].Coordinates[2] = paretoZOX[i + 1].Coordinates[2];

					// Четвёртая точка
					polVer.Add(new CPolyVertex());
					polVer[3].Coordinates = new double[3];
                    polVer[3].IndexOfDMU = pointsParetoZOX[i + 1].IndexOfDMU;
					polVer[3].Coordinates[0] = pointsParetoZOX[i + 1].Coordinates[0] - dl;
					polVer[3].Coordinates[1] = pointsParetoZOX[i + 1].Coordinates[1];
					polVer[3].Coordinates[2] = pointsParetoZOX[i + 1].Coordinates[2] - dl;

					CPolygon pol = new CPolygon();
					pol.Vertexes = polVer;
					pol.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(polVer);
					polygonsParetoZOX.Add(pol);
				}
			}
			else
			{
				// если точка одна то будет одна грань, которая
				// проходит через неё.
				List<CPolyVertex> polVer = new List<CPolyVertex>();

				// Первая точка
				polVer.Add(new CPolyVertex());
				// With one point, the corners are two copies of its projection and two of the
				// point itself, with no dl shift. The face has zero area and collapses onto the
				// segment from the point down to Y = 0.
				polVer[0].Coordinates = new double[3];
				polVer[0].IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
				polVer[0].Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
				polVer[0].Coordinates[1] = pointsParetoZOX[0].Coordinates[1];
				polVer[0].Coordinates[2] = pointsParetoZOX[0].Coordinates[2];

				// Вторая точка
				polVer.Add(new CPolyVertex());
				polVer[1].Coordinates = new double[3];
                polVer[1].IndexOfDMU = paretoZOX[0].IndexOfDMU;
                polVer[1].Coordinates[0] = paretoZOX[0].Coordinates[0];
				polVer[1].Coordinates[1] = paretoZOX[0].Coordinates[1];
				polVer[1].Coordinates[2] = paretoZOX[0].Coordinates[2];

				// Третья точка
				polVer.Add(new CPolyVertex());
				polVer[2].Coordinates = new double[3];
                polVer[2].IndexOfDMU = paretoZOX[0].IndexOfDMU;
                polVer[2].Coordinates[0] = paretoZOX[0].Coordinates[0];
				polVer[2].Coordinates[1] = paretoZOX[0].Coordinates[1];
				polVer[2].Coordinates[2] = paretoZOX[0].Coordinates[2];

				// Четвертая точка
				polVer.Add(new CPolyVertex());
				polVer[3].Coordinates = new double[3];
                polVer[3].IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
				polVer[3].Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
				polVer[3].Coordinates[1] = pointsParetoZOX[0].Coordinates[1];
				polVer[3].Coordinates[2] = pointsParetoZOX[0].Coordinates[2];

				CPolygon pol = new CPolygon();
				pol.Vertexes = polVer;
				pol.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(polVer);

				polygonsParetoZOX.Add(pol);
			}

			// От первой вершины paretoZOX надо спустить
			// грань вниз. Для этого строим по первой точке
			// точку на уровне globalZ, а затем ещё
			// три точки грани.
			List<CPolyVertex> polVer0 = new List<CPolyVertex>();

			// Первая точка
			polVer0.Add(new CPolyVertex());
			// The face at the first point spans X from x0 to x0 + dl and Z from globalZ up to the
			// point's own Z. Its corners at x0 lie on Y = 0, while those at x0 + dl take the
			// point's Y. Example: first point (1,2,3), globalZ 0 and dl 0.0002 give (1,0,0),
			// (1.0002,2,0), (1.0002,2,3), (1,0,3).
			polVer0[0].Coordinates = new double[3];
			polVer0[0].IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
			polVer0[0].Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
			polVer0[0].Coordinates[1] = 0d;
			polVer0[0].Coordinates[2] = globalZ;


			// Вторая точка
			polVer0.Add(new CPolyVertex());
			polVer0[1].Coordinates = new double[3];
			polVer0[1].IndexOfDMU = polVer0[0].IndexOfDMU;
			polVer0[1].Coordinates[0] = polVer0[0].Coordinates[0] + dl;
			polVer0[1].Coordinates[1] = paretoZOX[0].Coordinates[1];
			polVer0[1].Coordinates[2] = polVer0[0].Coordinates[2];


			// Третья точка
			polVer0.Add(new CPolyVertex());
			polVer0[2].Coordinates = new double[3];
			polVer0[2].IndexOfDMU = polVer0[0].IndexOfDMU;
			polVer0[2].Coordinates[0] = polVer0[0].Coordinates[0] + dl;
			polVer0[2].Coordinates[1] = paretoZOX[0].Coordinates[1];
			polVer0[2].Coordinates[2] = paretoZOX[0].Coordinates[2];


			// Четвёртая точка
			polVer0.Add(new CPolyVertex());
			polVer0[3].Coordinates = new double[3];
			polVer0[3].IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
			polVer0[3].Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
			polVer0[3].Coordinates[1] = 0d;
			polVer0[3].Coordinates[2] = paretoZOX[0].Coordinates[2];

			CPolygon pol0 = new CPolygon();
			pol0.Vertexes = polVer0;
			pol0.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(polVer0);
			polygonsParetoZOX.Add(pol0);

			// Для последней точки также строится
			// грань до globalX, чтобы точка не потерялась как
			// отдельный элемент.
			List<CPolyVertex> polVer1 = new List<CPolyVertex>();

			// Первая точка
			polVer1.Add(new CPolyVertex());
			// The end face's corners are the last projection lowered by dl in Z, the last input
			// point, that point moved out to X = globalX, and the lowered projection at globalX.
			// Example: last point (4,5,6), globalX 10 and dl 0.0002 give (4,0,5.9998), (4,5,6),
			// (10,5,6), (10,0,5.9998).
			polVer1[0].Coordinates = new double[3];
			polVer1[0].IndexOfDMU = pointsParetoZOX[pointsParetoZOX.Count - 1].IndexOfDMU;
			polVer1[0].Coordinates[0] = pointsParetoZOX[pointsParetoZOX.Count - 1].Coordinates[0];
			polVer1[0].Coordinates[1] = 0d;
			polVer1[0].Coordinates[2] = pointsParetoZOX[pointsParetoZOX.Count - 1].Coordinates[2] - dl;

			// Вторая точка
			polVer1.Add(new CPolyVertex());
			polVer1[1].Coordinates = new double[3];
			polVer1[1].IndexOfDMU =	pointsParetoZOX[pointsParetoZOX.Count - 1].IndexOfDMU;
			polVer1[1].Coordinates[0] =
				pointsParetoZOX[pointsParetoZOX.Count - 1].Coordinates[0];
			// Indexing paretoZOX with pointsParetoZOX.Count - 1 reaches the last input, because
			// both lists were built with the same length.
			polVer1[1].Coordinates[1] = paretoZOX[pointsParetoZOX.Count - 1].Coordinates[1];
			polVer1[1].Coordinates[2] =	pointsParetoZOX[pointsParetoZOX.Count - 1].Coordinates[2];

			// Третья точка
			polVer1.Add(new CPolyVertex());
			polVer1[2].Coordinates = new double[3];
			polVer1[2].IndexOfDMU = pointsParetoZOX[pointsParetoZOX.Count - 1].IndexOfDMU;
			polVer1[2].Coordinates[0] = globalX;
			polVer1[2].Coordinates[1] = paretoZOX[pointsParetoZOX.Count - 1].Coordinates[1];
			polVer1[2].Coordinates[2] =	pointsParetoZOX[pointsParetoZOX.Count - 1].Coordinates[2];


			// Четвёртая точка
			polVer1.Add(new CPolyVertex());
			polVer1[3].Coordinates = new double[3];
			polVer1[3].IndexOfDMU =	pointsParetoZOX[pointsParetoZOX.Count - 1].IndexOfDMU;
			polVer1[3].Coordinates[0] = globalX;
			polVer1[3].Coordinates[1] = 0d;
			polVer1[3].Coordinates[2] = pointsParetoZOX[pointsParetoZOX.Count - 1].Coordinates[2] - dl;

			CPolygon pol1 = new CPolygon();
			pol1.Vertexes = polVer1;
			pol1.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(polVer1);
			// Appended last, after the first-point face, so polygonsParetoZOX holds max(n - 1, 1)
			// strip faces followed by these two end faces.
			polygonsParetoZOX.Add(pol1);
		}
		
		/// <summary>
		/// Разлепить YOX
		/// </summary>
		/// <param name="paretoYOX"></param>
		/// <param name="globalX"></param>
		/// <param name="globalZ"></param>
		/// <param name="pointsParetoYOX"></param>
		/// <param name="lineParetoYOX"></param>
		/// <param name="vertParetoYOX"></param>
		/// <param name="polygonsParetoYOX"></param>
		static private void UnenvelopYOX_InternalFrontier(
			List<CPolyVertex> paretoYOX,
			double globalX,
			double globalZ,
			out List<CPolyVertex> pointsParetoYOX,
			out List<CRib> lineParetoYOX,
			out List<CRib> vertParetoYOX,
			out List<CPolygon> polygonsParetoYOX)
		{
			// Для каждого элемента paretoYOX заводится
            // точка CPolyVertex в pointsParetoYOX
			pointsParetoYOX = new List<CPolyVertex>();
			// Projects the frontier onto the plane Z = globalZ rather than Y = 0, carrying over X,
			// Y and the DMU index. globalZ therefore sets the base of every strip face as well as
			// of the end face. paretoYOX needs at least one point, because the single-point
			// branches and the end face read element 0 and the last element.
			for (int i = 0; i < paretoYOX.Count; i++)
			{
				pointsParetoYOX.Add(new CPolyVertex());
				pointsParetoYOX[i].Coordinates = new double[3];

				pointsParetoYOX[i].IndexOfDMU = paretoYOX[i].IndexOfDMU;
				pointsParetoYOX[i].Coordinates[0] = paretoYOX[i].Coordinates[0];
				pointsParetoYOX[i].Coordinates[1] = paretoYOX[i].Coordinates[1];
				// Every projected point takes globalZ, so they all lie in one plane whatever their
				// input Z.
				pointsParetoYOX[i].Coordinates[2] = globalZ;
			}

			// Строятся вертикальные рёбра между множествами
			// paretoYOX и pointsParetoYOX как CRib vertParetoYOX
			vertParetoYOX = new List<CRib>();
			// Each segment runs from input point i to its projection at globalZ. Both ends are
			// fresh copies, so the segments stay independent of pointsParetoYOX.
			for (int i = 0; i < paretoYOX.Count; i++)
			{
				vertParetoYOX.Add(new CRib());

				vertParetoYOX[i].StartPoint = new CPolyVertex();
				vertParetoYOX[i].StartPoint.Coordinates = new double[3];
				vertParetoYOX[i].StartPoint.IndexOfDMU =
					paretoYOX[i].IndexOfDMU;
				vertParetoYOX[i].StartPoint.Coordinates[0] =
					paretoYOX[i].Coordinates[0];
				vertParetoYOX[i].StartPoint.Coordinates[1] =
					paretoYOX[i].Coordinates[1];
				vertParetoYOX[i].StartPoint.Coordinates[2] =
					paretoYOX[i].Coordinates[2];

				vertParetoYOX[i].EndPoint = new CPolyVertex();
				vertParetoYOX[i].EndPoint.Coordinates = new double[3];
				vertParetoYOX[i].EndPoint.IndexOfDMU =
					pointsParetoYOX[i].IndexOfDMU;
				vertParetoYOX[i].EndPoint.Coordinates[0] =
					pointsParetoYOX[i].Coordinates[0];
				vertParetoYOX[i].EndPoint.Coordinates[1] =
					pointsParetoYOX[i].Coordinates[1];
				vertParetoYOX[i].EndPoint.Coordinates[2] =
					pointsParetoYOX[i].Coordinates[2];
			}

			// Строятся рёбра lineParetoYOX между соседними
			// точками pointsParetoYOX.
			lineParetoYOX = new List<CRib>();
            // This follows the ZOX pattern: n - 1 segments between neighbouring projections, or
            // one zero-length segment for a single point.
            if(pointsParetoYOX.Count >= 2)
            {
                for (int i = 0; i < pointsParetoYOX.Count - 1; i++)
                {
                    lineParetoYOX.Add(new CRib());

                    lineParetoYOX[i].StartPoint = new CPolyVertex();
                    lineParetoYOX[i].StartPoint.IndexOfDMU =
                        pointsParetoYOX[i].IndexOfDMU;
                    lineParetoYOX[i].StartPoint.Coordinates = new double[3];
                    lineParetoYOX[i].StartPoint.Coordinates[0] =
                        pointsParetoYOX[i].Coordinates[0];
                    lineParetoYOX[i].StartPoint.Coordinates[1] =
                        pointsParetoYOX[i].Coordinates[1];
                    lineParetoYOX[i].StartPoint.Coordinates[2] =
                        pointsParetoYOX[i].Coordinates[2];

                    lineParetoYOX[i].EndPoint = new CPolyVertex();
                    lineParetoYOX[i].EndPoint.IndexOfDMU =
                        pointsParetoYOX[i + 1].IndexOfDMU;
                    lineParetoYOX[i].EndPoint.Coordinates = new double[3];
                    lineParetoYOX[i].EndPoint.Coordinates[0] =
                        pointsParetoYOX[i + 1].Coordinates[0];
                    lineParetoYOX[i].EndPoint.Coordinates[1] =
                        pointsParetoYOX[i + 1].Coordinates[1];
                    lineParetoYOX[i].EndPoint.Coordinates[2] =
                        pointsParetoYOX[i + 1].Coordinates[2];
                }
            }
            else
            {
                // Если граница состоит из одной точки, то строим
                // такой линейный отрезок, который её проходит.
                lineParetoYOX.Add(new CRib());

                // An empty input also reaches this branch and fails on element 0.
                lineParetoYOX[0].StartPoint = new CPolyVertex();
                lineParetoYOX[0].StartPoint.IndexOfDMU =
                    pointsParetoYOX[0].IndexOfDMU;
                lineParetoYOX[0].StartPoint.Coordinates = new double[3];
                lineParetoYOX[0].StartPoint.Coordinates[0] =
                    pointsParetoYOX[0].Coordinates[0];
                lineParetoYOX[0].StartPoint.Coordinates[1] =
                    pointsParetoYOX[0].Coordinates[1];
                lineParetoYOX[0].StartPoint.Coordinates[2] =
                    pointsParetoYOX[0].Coordinates[2];

                lineParetoYOX[0].EndPoint = new CPolyVertex();
                lineParetoYOX[0].EndPoint.IndexOfDMU =
                    pointsParetoYOX[0].IndexOfDMU;
                lineParetoYOX[0].EndPoint.Coordinates = new double[3];
                lineParetoYOX[0].EndPoint.Coordinates[0] =
                    pointsParetoYOX[0].Coordinates[0];
                lineParetoYOX[0].EndPoint.Coordinates[1] =
                    pointsParetoYOX[0].Coordinates[1];
                lineParetoYOX[0].EndPoint.Coordinates[2] =
                    pointsParetoYOX[0].Coordinates[2];
            }

			// Полигоны строятся параллельно OZ между точками
			// paretoYOX и pointsParetoYOX.
			polygonsParetoYOX = new List<CPolygon>();

            if(pointsParetoYOX.Count >= 2)
            {
                // Если точек по границе больше чем одна,
                // получится несколько граней
                for (int i = 0; i < pointsParetoYOX.Count - 1; i++)
                {
                    // добавляются точки по грани
                    List<CPolyVertex> polVer = new List<CPolyVertex>();

                    // Первая точка
                    polVer.Add(new CPolyVertex());
                    // Face i has four corners in order: projection i, projection i + 1, input i +
                    // 1, and a corner with projection i's X and Y plus input i's Z, which equals
                    // input point i. No dl offset is used here. Example: inputs (1,2,3) and
                    // (4,5,6) with globalZ 0 give (1,2,0), (4,5,0), (4,5,6), (1,2,3).
                    polVer[0].Coordinates = new double[3];
                    polVer[0].IndexOfDMU =
                        pointsParetoYOX[i].IndexOfDMU;
                    polVer[0].Coordinates[0] =
                        pointsParetoYOX[i].Coordinates[0];
                    polVer[0].Coordinates[1] =
                        pointsParetoYOX[i].Coordinates[1];
                    polVer[0].Coordinates[2] =
                        pointsParetoYOX[i].Coordinates[2];

                    // Вторая точка
                    polVer.Add(new CPolyVertex());
                    polVer[1].Coordinates = new double[3];
                    polVer[1].IndexOfDMU = paretoYOX[i].IndexOfDMU;
                    polVer[1].Coordinates[0] =
                        paretoYOX[i + 1].Coordinates[0];
                    polVer[1].Coordinates[1] =
                        paretoYOX[i + 1].Coordinates[1];
                    polVer[1].Coordinates[2] =
                        pointsParetoYOX[i + 1].Coordinates[2];

                    // Третья точка
                    polVer.Add(new CPolyVertex());
                    polVer[2].Coordinates = new double[3];
                    polVer[2].IndexOfDMU =
                        paretoYOX[i + 1].IndexOfDMU;
                    polVer[2].Coordinates[0] =
                        paretoYOX[i + 1].Coordinates[0];
                    polVer[2].Coordinates[1] =
                        paretoYOX[i + 1].Coordinates[1];
                    polVer[2].Coordinates[2] =
                        paretoYOX[i + 1].Coordinates[2];

                    // Четвёртая точка
                    polVer.Add(new CPolyVertex());
                    polVer[3].Coordinates = new double[3];
                    polVer[3].IndexOfDMU = pointsParetoYOX[i].IndexOfDMU;
                    polVer[3].Coordinates[0] =
                        pointsParetoYOX[i].Coordinates[0];
                    polVer[3].Coordinates[1] =
                        pointsParetoYOX[i].Coordinates[1];
                    polVer[3].Coordinates[2] =
                        paretoYOX[i].Coordinates[2];

                    // Vertexes and Ribs come from the same list, so each rib's ends are this
                    // face's own corners.
                    CPolygon pol = new CPolygon();
                    pol.Vertexes = polVer;
                    pol.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(polVer);
                    polygonsParetoYOX.Add(pol);
                }
            }
            else
            {
                // Если по границе только одна вершина,
                // надо создать дополнительные грани с ней, чтобы
                // она не визулизировалась как отдельное ребро.
                List<CPolyVertex> polVer = new List<CPolyVertex>();

                // Первая точка
                polVer.Add(new CPolyVertex());
                // With one point, the face uses a fixed Y offset of 0.0001 rather than a scaled
                // dl. Two identical corners sit at (x0, y0 + 0.0001, globalZ) and two copy the
                // input point. Example: point (1,2,3) with globalZ 0 gives (1,2.0001,0) twice and
                // (1,2,3) twice, a thin sloped segment.
                polVer[0].Coordinates = new double[3];
                polVer[0].IndexOfDMU = pointsParetoYOX[0].IndexOfDMU;
                polVer[0].Coordinates[0] = pointsParetoYOX[0].Coordinates[0];
                polVer[0].Coordinates[1] = pointsParetoYOX[0].Coordinates[1] + 0.0001;
                polVer[0].Coordinates[2] = pointsParetoYOX[0].Coordinates[2];

                // Вторая точка
                polVer.Add(new CPolyVertex());
                polVer[1].Coordinates = new double[3];
                polVer[1].IndexOfDMU = pointsParetoYOX[0].IndexOfDMU;
                polVer[1].Coordinates[0] = pointsParetoYOX[0].Coordinates[0];
                polVer[1].Coordinates[1] = pointsParetoYOX[0].Coordinates[1] + 0.0001;
                polVer[1].Coordinates[2] = pointsParetoYOX[0].Coordinates[2];

                // Третья точка
                polVer.Add(new CPolyVertex());
                polVer[2].Coordinates = new double[3];
                polVer[2].IndexOfDMU = paretoYOX[0].IndexOfDMU;
                polVer[2].Coordinates[0] = paretoYOX[0].Coordinates[0];
                polVer[2].Coordinates[1] = paretoYOX[0].Coordinates[1];
                polVer[2].Coordinates[2] = paretoYOX[0].Coordinates[2];

                // Четвёртая точка
                polVer.Add(new CPolyVertex());
                polVer[3].Coordinates = new double[3];
                polVer[3].IndexOfDMU = paretoYOX[0].IndexOfDMU;
                polVer[3].Coordinates[0] = paretoYOX[0].Coordinates[0];
                polVer[3].Coordinates[1] = paretoYOX[0].Coordinates[1];
                polVer[3].Coordinates[2] = paretoYOX[0].Coordinates[2];

                CPolygon pol = new CPolygon();
                pol.Vertexes = polVer;
                pol.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(polVer);
                polygonsParetoYOX.Add(pol);
            }

			// От последней точки границы строится грань,
			// уходящая до globalX.
			List<CPolyVertex> polVer0 = new List<CPolyVertex>();

			// Первая точка
			polVer0.Add(new CPolyVertex());
			// The end face spans X from the last point to globalX and Z from globalZ up to that
			// point's Z. Corners at the point's X are raised 0.0001 in Y, while corners at globalX
			// keep its Y. Example: last point (4,5,6), globalX 10 and globalZ 0 give (4,5.0001,0),
			// (10,5,0), (10,5,6), (4,5.0001,6).
			polVer0[0].Coordinates = new double[3];
			polVer0[0].IndexOfDMU = paretoYOX[paretoYOX.Count - 1].IndexOfDMU;
			polVer0[0].Coordinates[0] = pointsParetoYOX[pointsParetoYOX.Count - 1].Coordinates[0];
			polVer0[0].Coordinates[1] = pointsParetoYOX[pointsParetoYOX.Count - 1].Coordinates[1] + 0.0001;
			polVer0[0].Coordinates[2] = globalZ;

			// Вторая точка
			polVer0.Add(new CPolyVertex());
			polVer0[1].Coordinates = new double[3];
			// Every corner of the end face takes its DMU index from the last input point.
			polVer0[1].IndexOfDMU = paretoYOX[paretoYOX.Count - 1].IndexOfDMU;
			polVer0[1].Coordinates[0] = globalX;
            polVer0[1].Coordinates[1] = pointsParetoYOX[pointsParetoYOX.Count - 1].Coordinates[1];
			polVer0[1].Coordinates[2] = globalZ;


			// Третья точка
			polVer0.Add(new CPolyVertex());
			polVer0[2].Coordinates = new double[3];
			polVer0[2].IndexOfDMU = paretoYOX[paretoYOX.Count - 1].IndexOfDMU;
			polVer0[2].Coordinates[0] = globalX;
			polVer0[2].Coordinates[1] = paretoYOX[paretoYOX.Count - 1].Coordinates[1];
			polVer0[2].Coordinates[2] = paretoYOX[paretoYOX.Count - 1].Coordinates[2];


			// Четвёртая точка
			polVer0.Add(new CPolyVertex());
			polVer0[3].Coordinates = new double[3];
			polVer0[3].IndexOfDMU = paretoYOX[paretoYOX.Count - 1].IndexOfDMU;
			polVer0[3].Coordinates[0] = paretoYOX[paretoYOX.Count - 1].Coordinates[0];
			polVer0[3].Coordinates[1] = paretoYOX[paretoYOX.Count - 1].Coordinates[1] + 0.0001;
			polVer0[3].Coordinates[2] = paretoYOX[paretoYOX.Count - 1].Coordinates[2];

			CPolygon pol0 = new CPolygon();
			pol0.Vertexes = polVer0;
			pol0.Ribs = GetRibsForPolygonByVertexes_InternalFrontier(polVer0);
			// Appended last, so polygonsParetoYOX holds max(n - 1, 1) strip faces followed by this
			// one end face; unlike the ZOX variant, no face is added at the first point.
			polygonsParetoYOX.Add(pol0);
		}
	}
}
