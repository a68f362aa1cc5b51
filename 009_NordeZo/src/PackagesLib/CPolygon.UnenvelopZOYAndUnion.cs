/*
 * Builds and merges polygon meshes whose vertices are matched by IndexOfDMU. UnenvelopZOY projects
 * a chain of points onto the plane x = globalX and returns four things: the projected points, the
 * ribs from each point to its projection, the chain of projected ribs, and the strip
 * quadrilaterals between the chain and its projection. GetFreeLeaderEffRibs keeps the chain ribs
 * that no triangle shares. CreatePolygonByTriangles glues triangles onto polygons along shared
 * edges through TestUnionPolygonAndTriangle, which joins them with UnionPolygonAndTriangle,
 * rejects repeats with TestOldNewPolygon and requires flatness with
 * TestPlaneUnionPolygonAndTriangle. Vertices written into results are new CPolyVertex objects, not
 * the input ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PackagesLib
{
	public partial class CPolygon
	{
		#region Методы

       /// <summary>
       /// Projects each point of paretoZOY to x = globalX and builds the geometry between the chain
       /// and its projection. paretoZOY must hold at least one point, because the single-point
       /// branches read element 0. Example: points (5,1,3),(4,2,2) with globalX=0 and globalZ=10
       /// give projections (0,1,3),(0,2,2) and one chain rib (0,1,3)-&gt;(0,2,2). They also give a
       /// strip (5,1,3),(4,2,2),(0,2,2),(0,1,3) and a closing quad
       /// (4,2,10),(0,2.0001,10),(0,2.0001,2),(4,2,2).
       /// </summary>
       public void UnenvelopZOY
       (
             List<CPolyVertex> paretoZOY
           , double globalX
           , double globalZ
           , out List<CPolyVertex> pointsParetoZOY
           , out List<CRib> lineParetoZOY
           , out List<CRib> vertParetoZOY
           , out List<CPolygon> polygonsParetoZOY
       )
       {
           // Projected points keep Y, Z and IndexOfDMU and replace only X with globalX, so index i
           // here matches index i of paretoZOY.
           pointsParetoZOY = new List<CPolyVertex>();
           for (int i = 0; i < paretoZOY.Count; i++)
           {
               pointsParetoZOY.Add(new CPolyVertex());
               pointsParetoZOY[i].Coordinates = new double[3];
               pointsParetoZOY[i].IndexOfDMU = paretoZOY[i].IndexOfDMU;
               pointsParetoZOY[i].Coordinates[0] = globalX;
               pointsParetoZOY[i].Coordinates[1] = paretoZOY[i].Coordinates[1];
               pointsParetoZOY[i].Coordinates[2] = paretoZOY[i].Coordinates[2];
           }

           // One rib per point, running from the original point to its projection at the same
           // index.
           vertParetoZOY = new List<CRib>();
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

           lineParetoZOY = new List<CRib>();
               // With two or more points the chain has Count-1 ribs joining consecutive
               // projections. With one point it is a single zero-length rib from the point to
               // itself, so callers always get at least one rib.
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

           // Each quad runs original i, original i+1, projection i+1, projection i, which makes a
           // closed loop around the strip between two neighbouring points.
           polygonsParetoZOY = new List<CPolygon>();
               if (pointsParetoZOY.Count >= 2)
               {
                   for (int i = 0; i < pointsParetoZOY.Count - 1; i++)
                   {
                       List<CPolyVertex> vertexes = new List<CPolyVertex>();
                       vertexes.Add(new CPolyVertex());
                       vertexes[0].Coordinates = new double[3];
                       vertexes[0].IndexOfDMU = paretoZOY[i].IndexOfDMU;
                       vertexes[0].Coordinates[0] = paretoZOY[i].Coordinates[0];
                       vertexes[0].Coordinates[1] = paretoZOY[i].Coordinates[1];
                       vertexes[0].Coordinates[2] = paretoZOY[i].Coordinates[2];

                       vertexes.Add(new CPolyVertex());
                       vertexes[1].Coordinates = new double[3];
                       vertexes[1].IndexOfDMU = paretoZOY[i + 1].IndexOfDMU;
                       vertexes[1].Coordinates[0] = paretoZOY[i + 1].Coordinates[0];
                       vertexes[1].Coordinates[1] = paretoZOY[i + 1].Coordinates[1];
                       vertexes[1].Coordinates[2] = paretoZOY[i + 1].Coordinates[2];

                       vertexes.Add(new CPolyVertex());
                       vertexes[2].Coordinates = new double[3];
                       vertexes[2].IndexOfDMU = paretoZOY[i + 1].IndexOfDMU;
                       vertexes[2].Coordinates[0] = globalX;
                       vertexes[2].Coordinates[1] = paretoZOY[i + 1].Coordinates[1];
                       vertexes[2].Coordinates[2] = paretoZOY[i + 1].Coordinates[2];

                       vertexes.Add(new CPolyVertex());
                       vertexes[3].Coordinates = new double[3];
                       vertexes[3].IndexOfDMU = pointsParetoZOY[i].IndexOfDMU;
                       vertexes[3].Coordinates[0] = globalX;
                       vertexes[3].Coordinates[1] = pointsParetoZOY[i].Coordinates[1];
                       vertexes[3].Coordinates[2] = pointsParetoZOY[i].Coordinates[2];

                       CPolygon poly = new CPolygon();
                       poly.Vertexes = vertexes;
                       // Ribs are derived from the four vertices in their listed order, so that
                       // order fixes the edges of the quad.
                       poly.Ribs = GetRibsForPolygonByVertexes(vertexes);
                       // The value from GetRealEps lowers the Z of vertex 0 and vertex 3, the
                       // original and projected copies of point i, so that side of the strip sits
                       // tau below the chain.
                       double tau = GetRealEps(poly);
                       poly.Vertexes[0].Coordinates[2] -= tau;
                       poly.Vertexes[3].Coordinates[2] -= tau;
                       polygonsParetoZOY.Add(poly);
                   }

                   // Closing quad for the last point: it runs from the point's own Z up to globalZ
                   // on the original side and the projected side. The projected side is offset by
                   // 0.0001 in Y so its vertices do not coincide with the original ones.
                   List<CPolyVertex> vertexesLast = new List<CPolyVertex>();
                   vertexesLast.Add(new CPolyVertex());
                   vertexesLast[0].Coordinates = new double[3];
                   vertexesLast[0].IndexOfDMU = paretoZOY[paretoZOY.Count - 1].IndexOfDMU;
                   vertexesLast[0].Coordinates[0] = paretoZOY[paretoZOY.Count - 1].Coordinates[0];
                   vertexesLast[0].Coordinates[1] = paretoZOY[paretoZOY.Count - 1].Coordinates[1];
                   vertexesLast[0].Coordinates[2] = globalZ;

                   vertexesLast.Add(new CPolyVertex());
                   vertexesLast[1].Coordinates = new double[3];
                   vertexesLast[1].IndexOfDMU = paretoZOY[paretoZOY.Count - 1].IndexOfDMU;
                   vertexesLast[1].Coordinates[0] = globalX;
                   vertexesLast[1].Coordinates[1] = paretoZOY[paretoZOY.Count - 1].Coordinates[1] + 0.0001;
                   vertexesLast[1].Coordinates[2] = globalZ;

                  vertexesLast.Add(new CPolyVertex());
                   vertexesLast[2].Coordinates = new double[3];
                   vertexesLast[2].IndexOfDMU = paretoZOY[paretoZOY.Count - 1].IndexOfDMU;
                   vertexesLast[2].Coordinates[0] = globalX;
                   vertexesLast[2].Coordinates[1] = paretoZOY[paretoZOY.Count - 1].Coordinates[1] + 0.0001;
                   vertexesLast[2].Coordinates[2] = paretoZOY[paretoZOY.Count - 1].Coordinates[2];

                   vertexesLast.Add(new CPolyVertex());
                   vertexesLast[3].Coordinates = new double[3];
                   vertexesLast[3].IndexOfDMU = paretoZOY[paretoZOY.Count - 1].IndexOfDMU;
                   vertexesLast[3].Coordinates[0] = paretoZOY[paretoZOY.Count - 1].Coordinates[0];
                   vertexesLast[3].Coordinates[1] = paretoZOY[paretoZOY.Count - 1].Coordinates[1];
                   vertexesLast[3].Coordinates[2] = paretoZOY[paretoZOY.Count - 1].Coordinates[2];
                   CPolygon polyLast = new CPolygon();
                   polyLast.Vertexes = vertexesLast;
                   polyLast.Ribs = GetRibsForPolygonByVertexes(vertexesLast);
                   polygonsParetoZOY.Add(polyLast);
               }
               else
               {
                   // A single point gives a degenerate quad: the point twice, then its projection
                   // twice, with Y shifted by 0.0001. It has no area but still goes through
                   // GetRibsForPolygonByVertexes like the others.
                   List<CPolyVertex> vertexes = new List<CPolyVertex>();
                   vertexes.Add(new CPolyVertex());
                   vertexes[0].Coordinates = new double[3];
                   vertexes[0].IndexOfDMU = paretoZOY[0].IndexOfDMU;
                   vertexes[0].Coordinates[0] = paretoZOY[0].Coordinates[0];
                   vertexes[0].Coordinates[1] = paretoZOY[0].Coordinates[1];
                   vertexes[0].Coordinates[2] = paretoZOY[0].Coordinates[2];

                   vertexes.Add(new CPolyVertex());
                   vertexes[1].Coordinates = new double[3];
                   vertexes[1].IndexOfDMU = paretoZOY[0].IndexOfDMU;
                   vertexes[1].Coordinates[0] = paretoZOY[0].Coordinates[0];
                   vertexes[1].Coordinates[1] = paretoZOY[0].Coordinates[1];
                   vertexes[1].Coordinates[2] = paretoZOY[0].Coordinates[2];

                   vertexes.Add(new CPolyVertex());
                   vertexes[2].Coordinates = new double[3];
                   vertexes[2].IndexOfDMU = paretoZOY[0].IndexOfDMU;
                   vertexes[2].Coordinates[0] = globalX;
                   vertexes[2].Coordinates[1] = paretoZOY[0].Coordinates[1] + 0.0001;
                   vertexes[2].Coordinates[2] = paretoZOY[0].Coordinates[2];

                   vertexes.Add(new CPolyVertex());
                   vertexes[3].Coordinates = new double[3];
                   vertexes[3].IndexOfDMU = paretoZOY[0].IndexOfDMU;
                   vertexes[3].Coordinates[0] = globalX;
                   vertexes[3].Coordinates[1] = paretoZOY[0].Coordinates[1] + 0.0001;
                   vertexes[3].Coordinates[2] = paretoZOY[0].Coordinates[2];

                   CPolygon poly = new CPolygon();
                   poly.Vertexes = vertexes;
                   poly.Ribs = GetRibsForPolygonByVertexes(vertexes);
                   polygonsParetoZOY.Add(poly);
               }
       }

		/// <summary>
		/// Returns copies of the ribs of lineParetoYOX that are not an edge of any triangle in
		/// effTriangles. A rib counts as shared when its two IndexOfDMU values match a triangle
		/// rib's in either direction; coordinates are ignored. With no triangles, every rib is
		/// returned.
		/// </summary>
		public List<CRib> GetFreeLeaderEffRibs(List<CPolygon> effTriangles, List<CRib> lineParetoYOX)
		{
			List<CRib> freeLeaderEffRibs = new List<CRib>();
			bool yes = true;
			for (int i = 0; i < lineParetoYOX.Count; i++)
			{
				// The flag starts true for each rib and is cleared at the first triangle rib with
				// the same index pair.
				yes = true;
				for (int j = 0; j < effTriangles.Count; j++)
				{
					for (int k = 0; k < effTriangles[j].Ribs.Count; k++)
					{
						if (lineParetoYOX[i].StartPoint.IndexOfDMU == effTriangles[j].Ribs[k].StartPoint.IndexOfDMU && lineParetoYOX[i].EndPoint.IndexOfDMU == effTriangles[j].Ribs[k].EndPoint.IndexOfDMU
							|| lineParetoYOX[i].EndPoint.IndexOfDMU == effTriangles[j].Ribs[k].StartPoint.IndexOfDMU && lineParetoYOX[i].StartPoint.IndexOfDMU == effTriangles[j].Ribs[k].EndPoint.IndexOfDMU)
						{
							// Setting k, and then j, to their counts ends both inner loops as soon
							// as one match is found.
							k = effTriangles[j].Ribs.Count;
							yes = false;
						}
					}
					if (yes == false)
					{
						j = effTriangles.Count;
					}
				}
				if (yes == true)
				{
					// The kept rib is copied into new vertices, so the result does not share
					// objects with lineParetoYOX.
					CRib freeRib = new CRib();
					freeRib.StartPoint = new CPolyVertex();
					freeRib.StartPoint.IndexOfDMU = lineParetoYOX[i].StartPoint.IndexOfDMU;
					freeRib.StartPoint.Coordinates = new double[3];
					freeRib.StartPoint.Coordinates[0] = lineParetoYOX[i].StartPoint.Coordinates[0];
					freeRib.StartPoint.Coordinates[1] = lineParetoYOX[i].StartPoint.Coordinates[1];
					freeRib.StartPoint.Coordinates[2] = lineParetoYOX[i].StartPoint.Coordinates[2];
					freeRib.EndPoint = new CPolyVertex();
					freeRib.EndPoint.IndexOfDMU = lineParetoYOX[i].EndPoint.IndexOfDMU;
					freeRib.EndPoint.Coordinates = new double[3];
					freeRib.EndPoint.Coordinates[0] = lineParetoYOX[i].EndPoint.Coordinates[0];
					freeRib.EndPoint.Coordinates[1] = lineParetoYOX[i].EndPoint.Coordinates[1];
					freeRib.EndPoint.Coordinates[2] = lineParetoYOX[i].EndPoint.Coordinates[2];
					freeLeaderEffRibs.Add(freeRib);
				}
			}
			return freeLeaderEffRibs;
		}

		/// <summary>
		/// Merges triangles into larger flat polygons by repeatedly adding an adjacent triangle to
		/// a polygon, then drops polygons whose vertex indices are all in another polygon. Each
		/// pass tries every original triangle against each polygon in the working list. The first
		/// accepted union is appended, its source polygon is removed, and the pass restarts.
		/// </summary>
		public List<CPolygon> CreatePolygonByTriangles(List<CPolygon> triangles)
		{
			// The working list is a deep copy, so unions and removals never touch the caller's
			// triangles.
			List<CPolygon> new1TrianglesPolygons = new List<CPolygon>();
			//копирую в эту переменную то, что мне дали в параметре
			for (int i = 0; i < triangles.Count; i++)
			{
				CPolygon triangle = new CPolygon();
				triangle.Vertexes = new List<CPolyVertex>();
				triangle.Ribs = new List<CRib>();
				for (int j = 0; j < triangles[i].Vertexes.Count; j++)
				{
					CPolyVertex vertexik = new CPolyVertex();
					vertexik.IndexOfDMU = triangles[i].Vertexes[j].IndexOfDMU;
					vertexik.Coordinates = new double[3];
					vertexik.Coordinates[0] = triangles[i].Vertexes[j].Coordinates[0];
					vertexik.Coordinates[1] = triangles[i].Vertexes[j].Coordinates[1];
					vertexik.Coordinates[2] = triangles[i].Vertexes[j].Coordinates[2];
					triangle.Vertexes.Add(vertexik);
				}
				for (int j = 0; j < triangles[i].Ribs.Count; j++)
				{
					CRib ribik = new CRib();
					ribik.StartPoint = new CPolyVertex();
					ribik.EndPoint = new CPolyVertex();
					ribik.StartPoint.IndexOfDMU = triangles[i].Ribs[j].StartPoint.IndexOfDMU;
					ribik.EndPoint.IndexOfDMU = triangles[i].Ribs[j].EndPoint.IndexOfDMU;
					ribik.StartPoint.Coordinates = new double[3];
					ribik.EndPoint.Coordinates = new double[3];
					ribik.StartPoint.Coordinates[0] = triangles[i].Ribs[j].StartPoint.Coordinates[0];
					ribik.StartPoint.Coordinates[1] = triangles[i].Ribs[j].StartPoint.Coordinates[1];
					ribik.StartPoint.Coordinates[2] = triangles[i].Ribs[j].StartPoint.Coordinates[2];
					ribik.EndPoint.Coordinates[0] = triangles[i].Ribs[j].EndPoint.Coordinates[0];
					ribik.EndPoint.Coordinates[1] = triangles[i].Ribs[j].EndPoint.Coordinates[1];
					ribik.EndPoint.Coordinates[2] = triangles[i].Ribs[j].EndPoint.Coordinates[2];
					triangle.Ribs.Add(ribik);
				}
				new1TrianglesPolygons.Add(triangle);
			}
			bool stillUnite = false;//переменная отвечает за то, что список многоугольников еще можно объединять
			// counterok is declared outside the while loop, so it counts rejected polygons over
			// all passes. The loop stops the first time that count equals the current list size at
			// a check.
			int counterok = 0;
			while (stillUnite == false)
			{
				for (int i = 0; i < new1TrianglesPolygons.Count; i++)
				{
					bool formingFigureExists = true; //переменная отвечает за то, что нельзя для данного многоугольника найти смежный с ним треугольник таким образом, чтобы не нарушилась выпуклость всего фигуры
					for (int j = 0; j < triangles.Count; j++)
					{
						//вот тут уже проверяю возможно ли объединить два многоугольника
						CPolygon unitedPolygon = new CPolygon();
						bool oldNewPolygonTestok = true;

						// The return value is true only when the triangle shares an edge with the
						// polygon, the union is not already covered, and the union is flat. The
						// second out value is not read here.
						formingFigureExists = TestUnionPolygonAndTriangle(new1TrianglesPolygons, new1TrianglesPolygons[i], triangles[j], out unitedPolygon, out oldNewPolygonTestok);
						if (formingFigureExists == true)
						{
							stillUnite = false; //значит можно еще попробовать объединить многоугольники
							// The union is added at the end before the source polygon at i is
							// removed, so index i stays valid for RemoveAt. Setting j and i to
							// their counts ends both loops and starts a new pass from the first
							// polygon.
							new1TrianglesPolygons.Add(unitedPolygon);
							new1TrianglesPolygons.RemoveAt(i);
							j = triangles.Count;
							i = new1TrianglesPolygons.Count;
						}
					}
					// formingFigureExists is false here only when every triangle was rejected for
					// this polygon. An accepted union exits the loop with it still true.
					if (formingFigureExists == false)
					{
						counterok++;
					}
					if (counterok == new1TrianglesPolygons.Count)
					{
						stillUnite = true;
					}
				}
			}

			// Marks polygon j when the number of index matches between polygon i's vertices and
			// j's vertices reaches j's vertex count, which means all of j's vertices appear in i.
			List<int> listik = new List<int>();

			for (int i = 0; i < new1TrianglesPolygons.Count; i++)
			{
				for (int j = 0; j < new1TrianglesPolygons.Count; j++)
				{
					if (i != j)
					{
						int counter = 0;
						for (int k = 0; k < new1TrianglesPolygons[i].Vertexes.Count; k++)
						{
							for (int h = 0; h < new1TrianglesPolygons[j].Vertexes.Count; h++)
							{
								if (new1TrianglesPolygons[i].Vertexes[k].IndexOfDMU == new1TrianglesPolygons[j].Vertexes[h].IndexOfDMU)
								{
									counter++;
								}
							}
							// The match count runs across all of i's vertices checked so far. The
							// check after each k lets j be marked as soon as enough matches are
							// seen.
							if (counter == new1TrianglesPolygons[j].Vertexes.Count)
							{
								listik.Add(j);
								break;
							}
						}
					}
				}
			}

			// Removal by index shifts later elements down, so each index is removed once and from
			// the highest to the lowest.
			listik = listik.Distinct().OrderByDescending(x => x).ToList();
			for (int i = 0; i < listik.Count; i++)
			{
				int lildeleted = listik[i];
				new1TrianglesPolygons.RemoveAt(lildeleted);
			}

			return new1TrianglesPolygons;

		}

		/// <summary>
		/// Returns false when some polygon in convexPolygons has as many IndexOfDMU matches with
		/// unitedPolygon's vertices as unitedPolygon has vertices, meaning the union adds nothing
		/// new. It returns true only if no polygon reaches that count. An empty list returns false.
		/// </summary>
		private bool TestOldNewPolygon(List<CPolygon> convexPolygons, CPolygon unitedPolygon)
		{
			bool testOldNew = false;
			for (int i = 0; i < convexPolygons.Count; i++)
			{
				int counter = 0;
				for (int j = 0; j < convexPolygons[i].Vertexes.Count; j++)
				{
					for (int k = 0; k < unitedPolygon.Vertexes.Count; k++)
					{
						if (convexPolygons[i].Vertexes[j].IndexOfDMU == unitedPolygon.Vertexes[k].IndexOfDMU)
						{
							counter++;
						}

					}
				}
				// On a full match the result is fixed to false and the loop ends. Otherwise the
				// result is true for this polygon and may be overwritten by a later one.
				if (counter == unitedPolygon.Vertexes.Count)
				{
					testOldNew = false;
					i = convexPolygons.Count;
				}
				else
				{
					testOldNew = true;
				}
			}

			return testOldNew;
		}

		/// <summary>
		/// Decides whether triangle can be joined to polygon. It returns false if the triangle
		/// matches three of the polygon's ribs, shares no rib with it, or gives a union already
		/// covered by convexPolygons. Otherwise the result says whether the union is flat.
		/// newPolygon holds the union whenever the coverage test runs. FigureExists is false only
		/// when the union is already covered.
		/// </summary>
		private bool TestUnionPolygonAndTriangle(List<CPolygon> convexPolygons, CPolygon polygon, CPolygon triangle, out CPolygon newPolygon, out bool FigureExists)
		{
			//этот метод проверяет можно ли (стыкуются ли по грани) многоугольник и треугольник друг с другом и если это проверено и подтверждено, то далее проверяется насколько уникальная фигура получивается (не объединяется ли новая фигура с тем, что было из предыдущих объединений) и возвращает истину, если удалось все и ложь, если это невозможно
			bool phaResult = false;
			bool UnitedPolyIsPlane = false;
			bool uniteExists = false;
			newPolygon = new CPolygon();
			FigureExists = false;

			// Counts polygon–triangle rib pairs with the same index pair in either direction. A
			// count of 3 means all of the triangle's edges are already among the polygon's ribs,
			// so there is nothing to add.
			int counterAll = 0;
			for (int i = 0; i < polygon.Ribs.Count; i++)
			{
				for (int j = 0; j < triangle.Ribs.Count; j++)
				{
					if ((polygon.Ribs[i].StartPoint.IndexOfDMU == triangle.Ribs[j].StartPoint.IndexOfDMU && polygon.Ribs[i].EndPoint.IndexOfDMU == triangle.Ribs[j].EndPoint.IndexOfDMU)
						|| (polygon.Ribs[i].StartPoint.IndexOfDMU == triangle.Ribs[j].EndPoint.IndexOfDMU && polygon.Ribs[i].EndPoint.IndexOfDMU == triangle.Ribs[j].StartPoint.IndexOfDMU))
					{
						counterAll++;
					}
				}
			}
			if (counterAll == 3)
			{
				phaResult = false;
				FigureExists = true;
				return phaResult;
			}

			// Repeats the same rib comparison to learn whether at least one edge is shared, which
			// is the requirement for gluing along an edge.
			for (int i = 0; i < polygon.Ribs.Count; i++)
			{
				for (int j = 0; j < triangle.Ribs.Count; j++)
				{
					if ((polygon.Ribs[i].StartPoint.IndexOfDMU == triangle.Ribs[j].StartPoint.IndexOfDMU && polygon.Ribs[i].EndPoint.IndexOfDMU == triangle.Ribs[j].EndPoint.IndexOfDMU)
						|| (polygon.Ribs[i].StartPoint.IndexOfDMU == triangle.Ribs[j].EndPoint.IndexOfDMU && polygon.Ribs[i].EndPoint.IndexOfDMU == triangle.Ribs[j].StartPoint.IndexOfDMU))
					{
						uniteExists = true;
					}
				}
			}
			if (uniteExists == false)
			{
				phaResult = false;
				FigureExists = true;
				return phaResult;
			}
			else
			{
				// The union is built before the coverage and flatness tests because both tests
				// work on its vertex list.
				newPolygon = UnionPolygonAndTriangle(polygon, triangle);


				bool TestOldNewTestOk = false;

				TestOldNewTestOk = TestOldNewPolygon(convexPolygons, newPolygon);

				if (TestOldNewTestOk == false)
				{
					FigureExists = false;
					phaResult = false;
					return phaResult;
				}

				FigureExists = true;

				// Reached only for a new union. Its flatness alone decides the result, while
				// FigureExists stays true.
				UnitedPolyIsPlane = TestPlaneUnionPolygonAndTriangle(newPolygon);
				if (UnitedPolyIsPlane)
				{
					phaResult = true;
				}
				else
				{
					phaResult = false;
				}
			}
			return phaResult;
		}

		/// <summary>
		/// Joins polygon and triangle across one shared edge. It copies all vertices and ribs of
		/// both, removes one copy of each of the two duplicated vertex indices, and removes every
		/// rib joining those two indices. Example: polygon 1,2,3,4 with ribs 1-2,2-3,3-4,4-1 and
		/// triangle 3,4,5 give vertices 1,2,3,4,5 and ribs 1-2,2-3,4-1,4-5,5-3.
		/// </summary>
		private CPolygon UnionPolygonAndTriangle(CPolygon polygon, CPolygon triangle)
		{
			CPolygon newPolygonWithTriangle = new CPolygon();
			newPolygonWithTriangle.Vertexes = new List<CPolyVertex>();
			newPolygonWithTriangle.Ribs = new List<CRib>();
			//копирую полигон в новый полигон
			for (int i = 0; i < polygon.Vertexes.Count; i++)
			{
				CPolyVertex vertexik = new CPolyVertex();
				vertexik.IndexOfDMU = polygon.Vertexes[i].IndexOfDMU;
				vertexik.Coordinates = new double[3];
				vertexik.Coordinates[0] = polygon.Vertexes[i].Coordinates[0];
				vertexik.Coordinates[1] = polygon.Vertexes[i].Coordinates[1];
				vertexik.Coordinates[2] = polygon.Vertexes[i].Coordinates[2];
				newPolygonWithTriangle.Vertexes.Add(vertexik);
			}
			for (int i = 0; i < polygon.Ribs.Count; i++)
			{
				CRib ribik = new CRib();
				ribik.StartPoint = new CPolyVertex();
				ribik.EndPoint = new CPolyVertex();
				ribik.StartPoint.IndexOfDMU = polygon.Ribs[i].StartPoint.IndexOfDMU;
				ribik.EndPoint.IndexOfDMU = polygon.Ribs[i].EndPoint.IndexOfDMU;
				ribik.StartPoint.Coordinates = new double[3];
				ribik.EndPoint.Coordinates = new double[3];
				ribik.StartPoint.Coordinates[0] = polygon.Ribs[i].StartPoint.Coordinates[0];
				ribik.StartPoint.Coordinates[1] = polygon.Ribs[i].StartPoint.Coordinates[1];
				ribik.StartPoint.Coordinates[2] = polygon.Ribs[i].StartPoint.Coordinates[2];
				ribik.EndPoint.Coordinates[0] = polygon.Ribs[i].EndPoint.Coordinates[0];
				ribik.EndPoint.Coordinates[1] = polygon.Ribs[i].EndPoint.Coordinates[1];
				ribik.EndPoint.Coordinates[2] = polygon.Ribs[i].EndPoint.Coordinates[2];
				newPolygonWithTriangle.Ribs.Add(ribik);
			}
			//добавляю треугольник
			for (int i = 0; i < triangle.Vertexes.Count; i++)
			{
				CPolyVertex vertexik = new CPolyVertex();
				vertexik.IndexOfDMU = triangle.Vertexes[i].IndexOfDMU;
				vertexik.Coordinates = new double[3];
				vertexik.Coordinates[0] = triangle.Vertexes[i].Coordinates[0];
				vertexik.Coordinates[1] = triangle.Vertexes[i].Coordinates[1];
				vertexik.Coordinates[2] = triangle.Vertexes[i].Coordinates[2];
				newPolygonWithTriangle.Vertexes.Add(vertexik);
			}
			for (int i = 0; i < triangle.Ribs.Count; i++)
			{
				CRib ribik = new CRib();
				ribik.StartPoint = new CPolyVertex();
				ribik.EndPoint = new CPolyVertex();
				ribik.StartPoint.IndexOfDMU = triangle.Ribs[i].StartPoint.IndexOfDMU;
				ribik.EndPoint.IndexOfDMU = triangle.Ribs[i].EndPoint.IndexOfDMU;
				ribik.StartPoint.Coordinates = new double[3];
				ribik.EndPoint.Coordinates = new double[3];
				ribik.StartPoint.Coordinates[0] = triangle.Ribs[i].StartPoint.Coordinates[0];
				ribik.StartPoint.Coordinates[1] = triangle.Ribs[i].StartPoint.Coordinates[1];
				ribik.StartPoint.Coordinates[2] = triangle.Ribs[i].StartPoint.Coordinates[2];
				ribik.EndPoint.Coordinates[0] = triangle.Ribs[i].EndPoint.Coordinates[0];
				ribik.EndPoint.Coordinates[1] = triangle.Ribs[i].EndPoint.Coordinates[1];
				ribik.EndPoint.Coordinates[2] = triangle.Ribs[i].EndPoint.Coordinates[2];
				newPolygonWithTriangle.Ribs.Add(ribik);
			}
			// maxCommon takes the first duplicated index met. globalcounter takes the last
			// duplicated index that differs from it. Both stay 0 when nothing is duplicated.
			int counterOfCommon = 0;
			int globalcounter = 0;
			int maxCommon = 0;
			for (int i = 0; i < newPolygonWithTriangle.Vertexes.Count; i++)
			{
				for (int j = 0; j < newPolygonWithTriangle.Vertexes.Count; j++)
				{
					if (i != j)
					{
						if (newPolygonWithTriangle.Vertexes[i].IndexOfDMU == newPolygonWithTriangle.Vertexes[j].IndexOfDMU)
						{
							if (counterOfCommon == 0)
							{
								maxCommon = newPolygonWithTriangle.Vertexes[i].IndexOfDMU;
								counterOfCommon++;
							}
							else if (newPolygonWithTriangle.Vertexes[i].IndexOfDMU != maxCommon)
							{
								globalcounter = newPolygonWithTriangle.Vertexes[i].IndexOfDMU;
							}
						}
					}
				}
			}
			// Only the first vertex with each shared index is removed, so each shared index keeps
			// exactly one vertex.
			for (int i = 0; i < newPolygonWithTriangle.Vertexes.Count; i++)
			{
				if (newPolygonWithTriangle.Vertexes[i].IndexOfDMU == maxCommon)
				{
					newPolygonWithTriangle.Vertexes.RemoveAt(i);
					i = newPolygonWithTriangle.Vertexes.Count;
				}
			}
			for (int i = 0; i < newPolygonWithTriangle.Vertexes.Count; i++)
			{
				if (newPolygonWithTriangle.Vertexes[i].IndexOfDMU == globalcounter)
				{
					newPolygonWithTriangle.Vertexes.RemoveAt(i);
					i = newPolygonWithTriangle.Vertexes.Count;
				}
			}
			// The shared edge is present twice, once from the polygon and once from the triangle.
			// RemoveAt inside the for loop skips the element that moves into slot i, so passes
			// repeat until one removes nothing.
			bool ok = false;
			bool del3Rib = false;
			while (ok == false)
			{
				del3Rib = false;
				for (int i = 0; i < newPolygonWithTriangle.Ribs.Count; i++)
				{
					if ((newPolygonWithTriangle.Ribs[i].StartPoint.IndexOfDMU == maxCommon && newPolygonWithTriangle.Ribs[i].EndPoint.IndexOfDMU == globalcounter)
						|| (newPolygonWithTriangle.Ribs[i].StartPoint.IndexOfDMU == globalcounter && newPolygonWithTriangle.Ribs[i].EndPoint.IndexOfDMU == maxCommon))
					{
						newPolygonWithTriangle.Ribs.RemoveAt(i);
						del3Rib = true;
					}
				}
				if (del3Rib == false)
				{
					ok = true;
				}
			}
			return newPolygonWithTriangle;
		}


		/// <summary>
		/// Returns true when all vertices lie in one plane. It first checks for an exactly equal X,
		/// Y or Z across all vertices. Otherwise it builds a plane through every ordered triple of
		/// distinct vertices and checks each vertex's residual spread. It reads Vertexes[0], so the
		/// polygon needs at least one vertex; fewer than three vertices produce no triples and give
		/// true.
		/// </summary>
		public bool TestPlaneUnionPolygonAndTriangle(CPolygon polygon)
		{
			bool planeOk = true;
			// These axis checks use exact double equality, so they catch only planes parallel to a
			// coordinate plane with identical coordinates.
			double x = polygon.Vertexes[0].Coordinates[0];
			int helpCounter = 0;
			for (int i = 0; i < polygon.Vertexes.Count; i++)
			{
				if (x == polygon.Vertexes[i].Coordinates[0])
				{
					helpCounter++;
				}
			}
			//x не изменяется - плоскость существует
			if (helpCounter == polygon.Vertexes.Count)
			{
				planeOk = true;
				return planeOk;
			}
			double y = polygon.Vertexes[0].Coordinates[1];
			helpCounter = 0;
			for (int i = 0; i < polygon.Vertexes.Count; i++)
			{
				if (y == polygon.Vertexes[i].Coordinates[1])
				{
					helpCounter++;
				}
			}
			//y не изменяется - плоскость существует
			if (helpCounter == polygon.Vertexes.Count)
			{
				planeOk = true;
				return planeOk;
			}
			double z = polygon.Vertexes[0].Coordinates[2];
			helpCounter = 0;
			for (int i = 0; i < polygon.Vertexes.Count; i++)
			{
				if (z == polygon.Vertexes[i].Coordinates[2])
				{
					helpCounter++;
				}
			}
			//z не изменяется - плоскость существует
			if (helpCounter == polygon.Vertexes.Count)
			{
				planeOk = true;
				return planeOk;
			}

		  #region Расчеты с системой уравнений

			// Ordered triples of distinct indices: n vertices give n(n-1)(n-2) rows, for example
			// 24 rows for a quad and 60 for five vertices.
			List<int[]> indexes = new List<int[]>();
			int counterAll = polygon.Vertexes.Count;
			for (int i = 0; i < counterAll; i++)
			{
				for (int j = 0; j < counterAll; j++)
				{
					for (int k = 0; k < counterAll; k++)
					{
						if (i != j && i != k && j != k)
						{
							int[] index = { i, j, k };
							indexes.Add(index);
						}
					}
				}
			}
			double[,] epsilons = new double[indexes.Count, counterAll];
			for (int k = 0; k < epsilons.GetLength(0); k++)
			{
				int i = indexes[k][0];
				int j = indexes[k][1];
				int l = indexes[k][2];
				CPolyVertex v = new CPolyVertex();
				v.Coordinates = new double[3];
				v.IndexOfDMU = polygon.Vertexes[i].IndexOfDMU;
				v.Coordinates[0] = polygon.Vertexes[i].Coordinates[0];
				v.Coordinates[1] = polygon.Vertexes[i].Coordinates[1];
				v.Coordinates[2] = polygon.Vertexes[i].Coordinates[2];
				CPolyVertex u = new CPolyVertex();
				u.Coordinates = new double[3];
				u.IndexOfDMU = polygon.Vertexes[j].IndexOfDMU;
				u.Coordinates[0] = polygon.Vertexes[j].Coordinates[0];
				u.Coordinates[1] = polygon.Vertexes[j].Coordinates[1];
				u.Coordinates[2] = polygon.Vertexes[j].Coordinates[2];
				CPolyVertex w = new CPolyVertex();
				w.Coordinates = new double[3];
				w.IndexOfDMU = polygon.Vertexes[l].IndexOfDMU;
				w.Coordinates[0] = polygon.Vertexes[l].Coordinates[0];
				w.Coordinates[1] = polygon.Vertexes[l].Coordinates[1];
				w.Coordinates[2] = polygon.Vertexes[l].Coordinates[2];
				// The four returned values are used as A, B, C, D of the plane A*x + B*y + C*z + D
				// = 0 through v, u and w.
				double[] vectorNormali = GetNormalVector(v, u, w);
				double A = vectorNormali[0];
				double B = vectorNormali[1];
				double C = vectorNormali[2];
				double D = vectorNormali[3];
				for (int q = 0; q < counterAll; q++)
				{
					// Each cell holds a vertex's absolute residual against one triple's plane. The
					// cell for the triple's middle vertex j keeps 0.000001 instead of a residual.
					epsilons[k, q] = 0.000001;
					if (j != q)
					{
						double xnew = polygon.Vertexes[q].Coordinates[0];
						double ynew = polygon.Vertexes[q].Coordinates[1];
						double znew = polygon.Vertexes[q].Coordinates[2];
						double helpTest = A * xnew + B * ynew + C * znew + D;
						epsilons[k, q] = Math.Abs(helpTest);
					}
				}
			}
			// Per vertex, transform1 and transform2 keep the largest and smallest nonzero residual
			// over all planes. When every residual is exactly zero, both are set to 0.
			double[] transform1 = new double[epsilons.GetLength(1)];
			double[] transform2 = new double[epsilons.GetLength(1)];
			for (int i = 0; i < epsilons.GetLength(1); i++)
			{
				double oneMax = double.MinValue;
				double oneMin = double.MaxValue;
				for (int j = 0; j < epsilons.GetLength(0); j++)
				{
					if (epsilons[j, i] != 0)
					{
						if (epsilons[j, i] > 0)
						{
							if (oneMax < epsilons[j, i])
							{
								oneMax = epsilons[j, i];
							}
							if (oneMin > epsilons[j, i])
							{
								oneMin = epsilons[j, i];
							}
						}
					}
				}
				transform1[i] = oneMax;
				transform2[i] = oneMin;
				if (transform1[i] == double.MinValue)
				{
					transform1[i] = 0;
				}
				if (transform2[i] == double.MaxValue)
				{
					transform2[i] = 0;
				}
			}
			for (int i = 0; i < epsilons.GetLength(1); i++)
			{
				// A vertex fails the test when both extremes are nonzero and differ by more than
				// 0.0001. For a point off the plane, a large residual from some triple sits beside
				// the 0.000001 entry and trips this check.
				if ((transform1[i] != 0) && transform2[i] != 0 && Math.Abs(transform1[i] - transform2[i]) > 0.0001)
				{
					planeOk = false;
					return planeOk;
				}
			}

			#endregion

			// Reached when no vertex's residual spread exceeds 0.0001, so the polygon is accepted
			// as flat.
			return planeOk;
		}
	
		#endregion
	}
}
