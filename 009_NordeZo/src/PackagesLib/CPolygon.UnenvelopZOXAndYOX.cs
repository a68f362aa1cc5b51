/*
 * Builds the 3D geometry that draws a set of vertices together with their projection onto a flat
 * plane. UnenvelopZOX projects the input onto y = 0 and UnenvelopYOX onto z = globalZ. Each
 * Unenvelop method returns four lists: the projected points, a drop rib from each input vertex to
 * its projection, a polyline through consecutive projections, and quads. The quads fill the band
 * between the input chain and its projection, plus one or two walls that run out to globalX or
 * globalZ. Edges of every quad come from GetRibsForPolygonByVertexes. CorrectParetoYOX is
 * separate: it returns copies of its input only when the input has three or fewer vertices, and an
 * empty list otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace PackagesLib {
	public partial class CPolygon {
		/// <summary>
		/// Every output list is parallel to paretoZOX by index, so pointsParetoZOX[i] and
		/// vertParetoZOX[i] belong to input vertex i. paretoZOX must hold at least one vertex,
		/// because the single-point branches and the end walls read index 0 and Count-1 directly;
		/// an empty list throws ArgumentOutOfRangeException.
		/// </summary>
		public void UnenvelopZOX(List<CPolyVertex> paretoZOX,double globalX,double globalZ,out List<CPolyVertex> pointsParetoZOX,
			out List<CRib> lineParetoZOX,out List<CRib> vertParetoZOX,out List<CPolygon> polygonsParetoZOX) {
			// Each projection keeps x, z and the DMU index of its source and sets y to 0, so (10,
			// 7, 20) becomes (10, 0, 20).
			pointsParetoZOX = new List<CPolyVertex>();
			for (int h = 0;h<paretoZOX.Count;h++) {
				CPolyVertex newPoint = new CPolyVertex();
				newPoint.Coordinates = new double[3];
				newPoint.IndexOfDMU = paretoZOX[h].IndexOfDMU;
				newPoint.Coordinates[0] = paretoZOX[h].Coordinates[0];
				newPoint.Coordinates[1] = 0;
				newPoint.Coordinates[2] = paretoZOX[h].Coordinates[2];
				pointsParetoZOX.Add(newPoint);
			}
			// This must run after pointsParetoZOX is filled, because each rib pairs input vertex i
			// with projection i by index. The rib runs from the original height down to y = 0.
			vertParetoZOX = new List<CRib>();
			for (int i = 0;i<paretoZOX.Count;i++) {
				CRib rib = new CRib();
				rib.StartPoint = new CPolyVertex();
				rib.StartPoint.Coordinates = new double[3];
				rib.StartPoint.IndexOfDMU = paretoZOX[i].IndexOfDMU;
				rib.StartPoint.Coordinates[0] = paretoZOX[i].Coordinates[0];
				rib.StartPoint.Coordinates[1] = paretoZOX[i].Coordinates[1];
				rib.StartPoint.Coordinates[2] = paretoZOX[i].Coordinates[2];
				rib.EndPoint = new CPolyVertex();
				rib.EndPoint.Coordinates = new double[3];
				rib.EndPoint.IndexOfDMU = pointsParetoZOX[i].IndexOfDMU;
				rib.EndPoint.Coordinates[0] = pointsParetoZOX[i].Coordinates[0];
				rib.EndPoint.Coordinates[1] = pointsParetoZOX[i].Coordinates[1];
				rib.EndPoint.Coordinates[2] = pointsParetoZOX[i].Coordinates[2];
				vertParetoZOX.Add(rib);
			}
			lineParetoZOX = new List<CRib>();
			// With two or more points, each rib links projection j to projection j+1, giving
			// Count-1 ribs. With exactly one point, a single zero-length rib is made from
			// projection 0 to itself, so the list is never empty.
			if (pointsParetoZOX.Count >= 2) {
				for (int j = 0;j<pointsParetoZOX.Count-1;j++) {
					// Создаем ребро
					CRib rib = new CRib();
					rib.StartPoint = new CPolyVertex();
					rib.StartPoint.IndexOfDMU = pointsParetoZOX[j].IndexOfDMU;
					rib.StartPoint.Coordinates =  new double[3];
					rib.StartPoint.Coordinates[0] = pointsParetoZOX[j].Coordinates[0];
					rib.StartPoint.Coordinates[1] = pointsParetoZOX[j].Coordinates[1];
					rib.StartPoint.Coordinates[2] = pointsParetoZOX[j].Coordinates[2];
					rib.EndPoint = new CPolyVertex();
					rib.EndPoint.IndexOfDMU = pointsParetoZOX[j+1].IndexOfDMU;
					rib.EndPoint.Coordinates = new double[3];
					rib.EndPoint.Coordinates[0] = pointsParetoZOX[j+1].Coordinates[0];
					rib.EndPoint.Coordinates[1] = pointsParetoZOX[j+1].Coordinates[1];
					rib.EndPoint.Coordinates[2] = pointsParetoZOX[j+1].Coordinates[2];

					// Добавляем это ребро в общий список
					lineParetoZOX.Add(rib);
				}
			} else {
					// Создаем ребро
					CRib rib = new CRib();
					rib.StartPoint = new CPolyVertex();
					rib.StartPoint.IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
					rib.StartPoint.Coordinates =  new double[3];
					rib.StartPoint.Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
					rib.StartPoint.Coordinates[1] = pointsParetoZOX[0].Coordinates[1];
					rib.StartPoint.Coordinates[2] = pointsParetoZOX[0].Coordinates[2];
					rib.EndPoint = new CPolyVertex();
					rib.EndPoint.IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
					rib.EndPoint.Coordinates = new double[3];
					rib.EndPoint.Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
					rib.EndPoint.Coordinates[1] = pointsParetoZOX[0].Coordinates[1];
					rib.EndPoint.Coordinates[2] = pointsParetoZOX[0].Coordinates[2];

					// Добавляем это ребро в общий список
					lineParetoZOX.Add(rib);
			}
			// The offsets are 0.2 percent of the global extents. For example, globalX = 500 and
			// globalZ = 1000 give globalXEps = 1 and globalZEps = 2.
			double globalXEps = globalX*0.002;
			double globalZEps = globalZ*0.002;

			polygonsParetoZOX = new List<CPolygon>();
			if (pointsParetoZOX.Count >= 2) {
				// One quad per consecutive pair, with corners in the order projection k, input k,
				// input k+1, projection k+1. This order walks around the vertical strip under the
				// segment between the two input vertices.
				for (int k = 0;k<pointsParetoZOX.Count-1;k++) {
					List<CPolyVertex> vert = new List<CPolyVertex>();
					vert.Add(new CPolyVertex());
					vert[0].Coordinates = new double[3];
					vert[0].IndexOfDMU = pointsParetoZOX[k].IndexOfDMU;
					vert[0].Coordinates[0] = pointsParetoZOX[k].Coordinates[0];
					vert[0].Coordinates[1] = pointsParetoZOX[k].Coordinates[1];
					vert[0].Coordinates[2] = pointsParetoZOX[k].Coordinates[2];
					vert.Add(new CPolyVertex());
					vert[1].Coordinates = new double[3];
					vert[1].IndexOfDMU = paretoZOX[k].IndexOfDMU;
					vert[1].Coordinates[0] = paretoZOX[k].Coordinates[0];
					vert[1].Coordinates[1] = paretoZOX[k].Coordinates[1];
					vert[1].Coordinates[2] = paretoZOX[k].Coordinates[2];
					vert.Add(new CPolyVertex());
					vert[2].Coordinates = new double[3];
					vert[2].IndexOfDMU = paretoZOX[k+1].IndexOfDMU;
					vert[2].Coordinates[0] = paretoZOX[k+1].Coordinates[0];
					vert[2].Coordinates[1] = paretoZOX[k+1].Coordinates[1];
					vert[2].Coordinates[2] = paretoZOX[k+1].Coordinates[2];
					vert.Add(new CPolyVertex());
					vert[3].Coordinates = new double[3];
					vert[3].IndexOfDMU = pointsParetoZOX[k+1].IndexOfDMU;
					vert[3].Coordinates[0] = pointsParetoZOX[k+1].Coordinates[0];
					vert[3].Coordinates[1] = pointsParetoZOX[k+1].Coordinates[1];
					vert[3].Coordinates[2] = pointsParetoZOX[k+1].Coordinates[2];
					CPolygon poly = new CPolygon();
					poly.Vertexes = vert;
					// The ribs are built from the corners as they stand here, before the offsets
					// below are applied to corners 0 and 3.
					poly.Ribs = GetRibsForPolygonByVertexes(vert);

					// Only the two corners lying on y = 0 are moved, by minus the offsets in x and
					// z. With the offsets above, projection (10, 0, 20) becomes (9, 0, 18), while
					// the input corners stay in place.
					poly.Vertexes[0].Coordinates[0] = poly.Vertexes[0].Coordinates[0] - globalXEps;
					poly.Vertexes[0].Coordinates[2] = poly.Vertexes[0].Coordinates[2] - globalZEps;

					poly.Vertexes[3].Coordinates[0] = poly.Vertexes[3].Coordinates[0] - globalXEps;
					poly.Vertexes[3].Coordinates[2] = poly.Vertexes[3].Coordinates[2] - globalZEps;
					
					polygonsParetoZOX.Add(poly);
				}
			} else {
				// With a single point, the quad collapses into a segment: corners 0 and 3 are the
				// projection and corners 1 and 2 are the input vertex. No offsets are applied in
				// this case.
				List<CPolyVertex> vert = new List<CPolyVertex>();
				vert.Add(new CPolyVertex());
				vert[0].Coordinates = new double[3];
				vert[0].IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
				vert[0].Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
				vert[0].Coordinates[1] = pointsParetoZOX[0].Coordinates[1];
				vert[0].Coordinates[2] = pointsParetoZOX[0].Coordinates[2];
				vert.Add(new CPolyVertex());
				vert[1].Coordinates = new double[3];
				vert[1].IndexOfDMU = paretoZOX[0].IndexOfDMU;
				vert[1].Coordinates[0] = paretoZOX[0].Coordinates[0];
				vert[1].Coordinates[1] = paretoZOX[0].Coordinates[1];
				vert[1].Coordinates[2] = paretoZOX[0].Coordinates[2];
				vert.Add(new CPolyVertex());
				vert[2].Coordinates = new double[3];
				vert[2].IndexOfDMU = paretoZOX[0].IndexOfDMU;
				vert[2].Coordinates[0] = paretoZOX[0].Coordinates[0];
				vert[2].Coordinates[1] = paretoZOX[0].Coordinates[1];
				vert[2].Coordinates[2] = paretoZOX[0].Coordinates[2];
				vert.Add(new CPolyVertex());
				vert[3].Coordinates = new double[3];
				vert[3].IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
				vert[3].Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
				vert[3].Coordinates[1] = pointsParetoZOX[0].Coordinates[1];
				vert[3].Coordinates[2] = pointsParetoZOX[0].Coordinates[2];
				CPolygon poly = new CPolygon();
				poly.Vertexes = vert;
				poly.Ribs = GetRibsForPolygonByVertexes(vert);
					
				polygonsParetoZOX.Add(poly);
			
			}

			// This wall lies in the plane x = x of the first point. It spans z from the first
			// point's z up to globalZ and y from 0 up to the first input vertex's height. For
			// example, the first input (10, 7, 20) with globalZ = 1000 gives corners (10,0,1000),
			// (10,7,1000), (10,7,20), (10,0,20).
			List<CPolyVertex> vert1 = new List<CPolyVertex>();
			vert1.Add(new CPolyVertex());
			vert1[0].Coordinates = new double[3];
			vert1[0].IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
			vert1[0].Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
			vert1[0].Coordinates[1] = 0;
			vert1[0].Coordinates[2] = globalZ;
			vert1.Add(new CPolyVertex());
			vert1[1].Coordinates = new double[3];
			vert1[1].IndexOfDMU = vert1[0].IndexOfDMU;
			vert1[1].Coordinates[0] = vert1[0].Coordinates[0];
			vert1[1].Coordinates[1] = paretoZOX[0].Coordinates[1];
			vert1[1].Coordinates[2] = vert1[0].Coordinates[2];
			vert1.Add(new CPolyVertex());
			vert1[2].Coordinates = new double[3];
			vert1[2].IndexOfDMU = vert1[0].IndexOfDMU;
			vert1[2].Coordinates[0] = vert1[0].Coordinates[0];
			vert1[2].Coordinates[1] = paretoZOX[0].Coordinates[1];
			vert1[2].Coordinates[2] = paretoZOX[0].Coordinates[2];
			vert1.Add(new CPolyVertex());
			vert1[3].Coordinates = new double[3];
			vert1[3].IndexOfDMU = pointsParetoZOX[0].IndexOfDMU;
			vert1[3].Coordinates[0] = pointsParetoZOX[0].Coordinates[0];
			vert1[3].Coordinates[1] = 0;
			vert1[3].Coordinates[2] = paretoZOX[0].Coordinates[2];
			CPolygon poly1 = new CPolygon();
			poly1.Vertexes = vert1;
			poly1.Ribs = GetRibsForPolygonByVertexes(vert1);

			// Only x is moved here, on the two y = 0 corners, so the wall's z extent from the
			// first point to globalZ is kept.
			poly1.Vertexes[0].Coordinates[0] = poly1.Vertexes[0].Coordinates[0] - globalXEps;

			poly1.Vertexes[3].Coordinates[0] = poly1.Vertexes[3].Coordinates[0] - globalXEps;

			polygonsParetoZOX.Add(poly1);


			// This wall lies in the plane z = z of the last point. It spans x from the last point
			// out to globalX and y from 0 up to the last input vertex's height. All four corners
			// take the last point's DMU index.
			List<CPolyVertex> vert2 = new List<CPolyVertex>();
			vert2.Add(new CPolyVertex());
			vert2[0].Coordinates = new double[3];
			vert2[0].IndexOfDMU = pointsParetoZOX[pointsParetoZOX.Count-1].IndexOfDMU;
			vert2[0].Coordinates[0] = pointsParetoZOX[pointsParetoZOX.Count-1].Coordinates[0];
			vert2[0].Coordinates[1] = 0;
			vert2[0].Coordinates[2] = pointsParetoZOX[pointsParetoZOX.Count-1].Coordinates[2];
			vert2.Add(new CPolyVertex());
			vert2[1].Coordinates = new double[3];
			vert2[1].IndexOfDMU = pointsParetoZOX[pointsParetoZOX.Count-1].IndexOfDMU;
			vert2[1].Coordinates[0] = pointsParetoZOX[pointsParetoZOX.Count-1].Coordinates[0];
			// paretoZOX is indexed with pointsParetoZOX.Count-1. This works because both lists
			// have the same length by construction.
			vert2[1].Coordinates[1] = paretoZOX[pointsParetoZOX.Count-1].Coordinates[1];
			vert2[1].Coordinates[2] = pointsParetoZOX[pointsParetoZOX.Count-1].Coordinates[2];
			vert2.Add(new CPolyVertex());
			vert2[2].Coordinates = new double[3];
			vert2[2].IndexOfDMU = pointsParetoZOX[pointsParetoZOX.Count-1].IndexOfDMU;
			vert2[2].Coordinates[0] = globalX;
			vert2[2].Coordinates[1] = paretoZOX[pointsParetoZOX.Count-1].Coordinates[1];
			vert2[2].Coordinates[2] = pointsParetoZOX[pointsParetoZOX.Count-1].Coordinates[2];
			vert2.Add(new CPolyVertex());
			vert2[3].Coordinates = new double[3];
			vert2[3].IndexOfDMU = pointsParetoZOX[pointsParetoZOX.Count-1].IndexOfDMU;
			vert2[3].Coordinates[0] = globalX;
			vert2[3].Coordinates[1] = 0;
			vert2[3].Coordinates[2] = pointsParetoZOX[pointsParetoZOX.Count-1].Coordinates[2];
			CPolygon poly2 = new CPolygon();
			poly2.Vertexes = vert2;
			poly2.Ribs = GetRibsForPolygonByVertexes(vert2);
			// GetRealEps receives poly2 after its ribs are set and before the z offset below.
			GetRealEps(poly2);

			// Only z is moved, on the two y = 0 corners. For example, last point z = 40 with
			// globalZEps = 2 puts them at z = 38, while the globalX edge keeps its x.
			poly2.Vertexes[0].Coordinates[2] = poly2.Vertexes[0].Coordinates[2] - globalZEps;

			poly2.Vertexes[3].Coordinates[2] = poly2.Vertexes[3].Coordinates[2] - globalZEps;

			polygonsParetoZOX.Add(poly2);
		}

		/// <summary>
		/// Returns a new list. For inputs of zero to three vertices, it holds one new CPolyVertex
		/// per input vertex, filled by CopyTo, in the same order.
		/// </summary>
		public List<CPolyVertex> CorrectParetoYOX(List<CPolyVertex> incorrectParetoYOX) {
			List<CPolyVertex> correctParetoYOX = new List<CPolyVertex>();
			// Four or more vertices skip the copy entirely, so the caller gets back an empty list
			// rather than a shortened one.
			if (incorrectParetoYOX.Count <= 3) {
				for (int i = 0;i<incorrectParetoYOX.Count;i++) {
					CPolyVertex Ver = new CPolyVertex();
					incorrectParetoYOX[i].CopyTo(Ver);
					correctParetoYOX.Add(Ver);
				}
				return correctParetoYOX;
			} else return correctParetoYOX;
		}

		/// <summary>
		/// The outputs mirror UnenvelopZOX, but the projection plane is z = globalZ rather than y =
		/// 0. No globalX/globalZ-based offsets are applied. The only nudge is a fixed 0.0001 in y
		/// on some corners. paretoYOX must hold at least one vertex, because index 0 and Count-1
		/// are read directly.
		/// </summary>
		public void UnenvelopYOX(List<CPolyVertex> paretoYOX,double globalX,double globalZ,out List<CPolyVertex> pointsParetoYOX,
			out List<CRib> lineParetoYOX,out List<CRib> vertParetoYOX,out List<CPolygon> polygonsParetoYOX) {
			// Each projection keeps x, y and the DMU index and replaces z with globalZ. With
			// globalZ = 1000, (10, 7, 20) becomes (10, 7, 1000).
			pointsParetoYOX = new List<CPolyVertex>();
			for (int i = 0;i<paretoYOX.Count;i++) {
				CPolyVertex newPoint = new CPolyVertex();
				newPoint.Coordinates = new double[3];
				newPoint.IndexOfDMU = paretoYOX[i].IndexOfDMU;
				newPoint.Coordinates[0] = paretoYOX[i].Coordinates[0];
				newPoint.Coordinates[1] = paretoYOX[i].Coordinates[1];
				newPoint.Coordinates[2] = globalZ;
				pointsParetoYOX.Add(newPoint);
			}
			// Ribs pair input vertex h with projection h by index. Each rib runs along z from the
			// input vertex to the globalZ plane.
			vertParetoYOX = new List<CRib>();
			for (int h = 0;h<paretoYOX.Count;h++) {
				CRib ribcreate = new CRib();
				ribcreate.StartPoint = new CPolyVertex();
				ribcreate.StartPoint.Coordinates = new double[3];
				ribcreate.StartPoint.IndexOfDMU = paretoYOX[h].IndexOfDMU;
				ribcreate.StartPoint.Coordinates[0] = paretoYOX[h].Coordinates[0];
				ribcreate.StartPoint.Coordinates[1] = paretoYOX[h].Coordinates[1];
				ribcreate.StartPoint.Coordinates[2] = paretoYOX[h].Coordinates[2];
				ribcreate.EndPoint = new CPolyVertex();
				ribcreate.EndPoint.Coordinates = new double[3];
				ribcreate.EndPoint.IndexOfDMU = pointsParetoYOX[h].IndexOfDMU;
				ribcreate.EndPoint.Coordinates[0] = pointsParetoYOX[h].Coordinates[0];
				ribcreate.EndPoint.Coordinates[1] = pointsParetoYOX[h].Coordinates[1];
				ribcreate.EndPoint.Coordinates[2] = pointsParetoYOX[h].Coordinates[2];
				vertParetoYOX.Add(ribcreate);
			}
			lineParetoYOX = new List<CRib>();
			// As in UnenvelopZOX, two or more points give Count-1 ribs between consecutive
			// projections. A single point gives one zero-length rib at its projection.
			if (pointsParetoYOX.Count >= 2) {
				for (int j = 0;j<pointsParetoYOX.Count-1;j++) {
					// Создаем ребро
					CRib rib = new CRib();
					rib.StartPoint = new CPolyVertex();
					rib.StartPoint.IndexOfDMU = pointsParetoYOX[j].IndexOfDMU;
					rib.StartPoint.Coordinates =  new double[3];
					rib.StartPoint.Coordinates[0] = pointsParetoYOX[j].Coordinates[0];
					rib.StartPoint.Coordinates[1] = pointsParetoYOX[j].Coordinates[1];
					rib.StartPoint.Coordinates[2] = pointsParetoYOX[j].Coordinates[2];
					rib.EndPoint = new CPolyVertex();
					rib.EndPoint.IndexOfDMU = pointsParetoYOX[j+1].IndexOfDMU;
					rib.EndPoint.Coordinates = new double[3];
					rib.EndPoint.Coordinates[0] = pointsParetoYOX[j+1].Coordinates[0];
					rib.EndPoint.Coordinates[1] = pointsParetoYOX[j+1].Coordinates[1];
					rib.EndPoint.Coordinates[2] = pointsParetoYOX[j+1].Coordinates[2];

					// Добавляем это ребро в общий список
					lineParetoYOX.Add(rib);
				}
			} else {
					// Создаем ребро
					CRib rib = new CRib();
					rib.StartPoint = new CPolyVertex();
					rib.StartPoint.IndexOfDMU = pointsParetoYOX[0].IndexOfDMU;
					rib.StartPoint.Coordinates =  new double[3];
					rib.StartPoint.Coordinates[0] = pointsParetoYOX[0].Coordinates[0];
					rib.StartPoint.Coordinates[1] = pointsParetoYOX[0].Coordinates[1];
					rib.StartPoint.Coordinates[2] = pointsParetoYOX[0].Coordinates[2];
					rib.EndPoint = new CPolyVertex();
					rib.EndPoint.IndexOfDMU = pointsParetoYOX[0].IndexOfDMU;
					rib.EndPoint.Coordinates = new double[3];
					rib.EndPoint.Coordinates[0] = pointsParetoYOX[0].Coordinates[0];
					rib.EndPoint.Coordinates[1] = pointsParetoYOX[0].Coordinates[1];
					rib.EndPoint.Coordinates[2] = pointsParetoYOX[0].Coordinates[2];

					// Добавляем это ребро в общий список
					lineParetoYOX.Add(rib);
			}
			polygonsParetoYOX = new List<CPolygon>();
			if (pointsParetoYOX.Count >= 2) {
				// One quad per consecutive pair. In effect the corners are projection k,
				// projection k+1, input k+1 and input k, bounding the strip between the input
				// segment and its copy on the globalZ plane.
				for (int k = 0;k<pointsParetoYOX.Count-1;k++) {
					List<CPolyVertex> vert = new List<CPolyVertex>();
					vert.Add(new CPolyVertex());
					vert[0].Coordinates = new double[3];
					vert[0].IndexOfDMU = pointsParetoYOX[k].IndexOfDMU;
					vert[0].Coordinates[0] = pointsParetoYOX[k].Coordinates[0];
					vert[0].Coordinates[1] = pointsParetoYOX[k].Coordinates[1];
					vert[0].Coordinates[2] = pointsParetoYOX[k].Coordinates[2];
					vert.Add(new CPolyVertex());
					vert[1].Coordinates = new double[3];
					// Vertex 1 takes its DMU index, x and y from point k + 1, and vertex 3 takes the
					// z of source point k; the four corners go around the strip between the two
					// drop lines.
					vert[1].IndexOfDMU = paretoYOX[k+1].IndexOfDMU;
					vert[1].Coordinates[0] = paretoYOX[k+1].Coordinates[0];
					vert[1].Coordinates[1] = paretoYOX[k+1].Coordinates[1];
					vert[1].Coordinates[2] = pointsParetoYOX[k+1].Coordinates[2];
					vert.Add(new CPolyVertex());
					vert[2].Coordinates = new double[3];
					vert[2].IndexOfDMU = paretoYOX[k+1].IndexOfDMU;
					vert[2].Coordinates[0] = paretoYOX[k+1].Coordinates[0];
					vert[2].Coordinates[1] = paretoYOX[k+1].Coordinates[1];
					vert[2].Coordinates[2] = paretoYOX[k+1].Coordinates[2];
					vert.Add(new CPolyVertex());
					vert[3].Coordinates = new double[3];
					vert[3].IndexOfDMU = pointsParetoYOX[k].IndexOfDMU;
					vert[3].Coordinates[0] = pointsParetoYOX[k].Coordinates[0];
					vert[3].Coordinates[1] = pointsParetoYOX[k].Coordinates[1];
					vert[3].Coordinates[2] = paretoYOX[k].Coordinates[2];
					CPolygon poly = new CPolygon();
					poly.Vertexes = vert;
					poly.Ribs = GetRibsForPolygonByVertexes(vert);
					
					polygonsParetoYOX.Add(poly);
				}
			} else {
				// With a single point, corners 0 and 1 are both the projection raised by 0.0001 in
				// y, and corners 2 and 3 are both the input vertex. The result is a degenerate
				// quad along the drop line.
				List<CPolyVertex> vert = new List<CPolyVertex>();
				vert.Add(new CPolyVertex());
				vert[0].Coordinates = new double[3];
				vert[0].IndexOfDMU = pointsParetoYOX[0].IndexOfDMU;
				vert[0].Coordinates[0] = pointsParetoYOX[0].Coordinates[0];
				vert[0].Coordinates[1] = pointsParetoYOX[0].Coordinates[1] + 0.0001;
				vert[0].Coordinates[2] = pointsParetoYOX[0].Coordinates[2];
				vert.Add(new CPolyVertex());
				vert[1].Coordinates = new double[3];
				vert[1].IndexOfDMU = pointsParetoYOX[0].IndexOfDMU;
				vert[1].Coordinates[0] = pointsParetoYOX[0].Coordinates[0];
				vert[1].Coordinates[1] = pointsParetoYOX[0].Coordinates[1] + 0.0001;
				vert[1].Coordinates[2] = pointsParetoYOX[0].Coordinates[2];
				vert.Add(new CPolyVertex());
				vert[2].Coordinates = new double[3];
				vert[2].IndexOfDMU = paretoYOX[0].IndexOfDMU;
				vert[2].Coordinates[0] = paretoYOX[0].Coordinates[0];
				vert[2].Coordinates[1] = paretoYOX[0].Coordinates[1];
				vert[2].Coordinates[2] = paretoYOX[0].Coordinates[2];
				vert.Add(new CPolyVertex());
				vert[3].Coordinates = new double[3];
				vert[3].IndexOfDMU = paretoYOX[0].IndexOfDMU;
				vert[3].Coordinates[0] = paretoYOX[0].Coordinates[0];
				vert[3].Coordinates[1] = paretoYOX[0].Coordinates[1];
				vert[3].Coordinates[2] = paretoYOX[0].Coordinates[2];
				CPolygon poly = new CPolygon();
				poly.Vertexes = vert;
				poly.Ribs = GetRibsForPolygonByVertexes(vert);
				
				polygonsParetoYOX.Add(poly);
			
			}

			// This closing wall sits at the last point's y. It spans x from the last point to
			// globalX and z from the last point's z up to globalZ. All corners take the last
			// input's DMU index.
			List<CPolyVertex> vert1 = new List<CPolyVertex>();
			vert1.Add(new CPolyVertex());
			vert1[0].Coordinates = new double[3];
			vert1[0].IndexOfDMU = paretoYOX[paretoYOX.Count-1].IndexOfDMU;
			vert1[0].Coordinates[0] = pointsParetoYOX[pointsParetoYOX.Count-1].Coordinates[0];
			// Corners 0 and 3, on the last point's x, are raised by 0.0001 in y. Corners 1 and 2
			// at globalX keep the exact y, so the wall is very slightly tilted. For example, y = 7
			// gives 7.0001 at x_last and 7 at globalX.
			vert1[0].Coordinates[1] = pointsParetoYOX[pointsParetoYOX.Count-1].Coordinates[1] + 0.0001;
			vert1[0].Coordinates[2] = globalZ;
			vert1.Add(new CPolyVertex());
			vert1[1].Coordinates = new double[3];
			vert1[1].IndexOfDMU = paretoYOX[paretoYOX.Count-1].IndexOfDMU;
			vert1[1].Coordinates[0] = globalX;
			vert1[1].Coordinates[1] = pointsParetoYOX[pointsParetoYOX.Count-1].Coordinates[1];
			vert1[1].Coordinates[2] = globalZ;
			vert1.Add(new CPolyVertex());
			vert1[2].Coordinates = new double[3];
			vert1[2].IndexOfDMU = paretoYOX[paretoYOX.Count-1].IndexOfDMU;
			vert1[2].Coordinates[0] = globalX;
			vert1[2].Coordinates[1] = paretoYOX[paretoYOX.Count-1].Coordinates[1];
			vert1[2].Coordinates[2] = paretoYOX[paretoYOX.Count-1].Coordinates[2];
			vert1.Add(new CPolyVertex());
			vert1[3].Coordinates = new double[3];
			vert1[3].IndexOfDMU = paretoYOX[paretoYOX.Count-1].IndexOfDMU;
			vert1[3].Coordinates[0] = paretoYOX[paretoYOX.Count-1].Coordinates[0];
			vert1[3].Coordinates[1] = paretoYOX[paretoYOX.Count-1].Coordinates[1] + 0.0001;
			vert1[3].Coordinates[2] = paretoYOX[paretoYOX.Count-1].Coordinates[2];
			CPolygon poly1 = new CPolygon();
			poly1.Vertexes = vert1;
			// Unlike the ZOX walls, this quad gets no offset after its ribs are built, so its
			// corners stay exactly as assigned above.
			poly1.Ribs = GetRibsForPolygonByVertexes(vert1);
			polygonsParetoYOX.Add(poly1);
		}
	
	}
}
