/*
 * Builds extra triangles that fill concave notches along the boundary of a triangulated surface;
 * vertices are matched by IndexOfDMU and carry three coordinates each. CreateAdditionalTriangles
 * works on a list of directed boundary sides. It copies them and replaces the two sides covered by
 * a seed triangle with the side that closes it. It then repeatedly takes the first candidate from
 * GetConcaveTriangles, which pairs sides meeting at a point, and rewrites the boundary again until
 * no candidate is left. CreateAdditionalTriangles_2 follows the same grow-and-recompute pattern on
 * whole triangles, rebuilding external sides and their vertices after each triangle that
 * GetConcaveTriangle_2D yields. In both loops each pass reads the boundary state that the previous
 * pass left behind.
 */
using System;
using System.Collections.Generic;
using PackagesLib;

namespace PackagesLib
{
    public partial class EffTrianglesMaker
    {
        //V10.1.0.4+: ВОГНУТЫЕ ТРЕУГОЛЬНИКИ В 3-ХМЕРНОМ ПРОСТРАНСТВЕ (=ТРЕУГОЛЬНИКИ, СТОРОНЫ КОТОРЫХ ЯВЛЯЮТСЯ СТОРОНАМИ ТЕХ КЕЙСОВ, КОТОРЫМ СООТВЕТСТВУЮТ ВЕРШИНЫ ТРЕУГОЛЬНИКА):
        
        /// <summary>
        /// ФОРМИРОВАНИЕ ТРЕУГОЛЬНИКОВ (V10.1.0.3.). ВОГНУТЫЕ ТРЕУГОЛЬНИКИ В 3-ХМЕРНОМ ПРОСТРАНСТВЕ (СТОРОНЫ ТРЕУГОЛЬНИКОВ ОБРАЗОВАНЫ РЕБРАМИ КЕЙСОВ, ВЕРШИНАМИ КОТОРЫХ ЯВЛЯЮТСЯ ВЕРШИНЫ ТРЕУГОЛЬНИКОВ). ПРОСТРАНСТВО ЭФФЕКТИВНОСТИ (3 осей: аC, dC, ug(PPS)).
        /// </summary>
        /// <param name="externalSides"></param>
        /// <returns></returns>
        private static List<CPolygon> CreateAdditionalTriangles(CPolygon concaveTriangle, List<CRib> externalSides)
        {
            // Removals and additions below act on this list, so the caller's externalSides list
            // keeps all its sides; each copy carries only IndexOfDMU and the three coordinates of
            // each end.
            List<CRib> externalSides_2 = new List<CRib>();

            int i;
            CRib externalSide;
            // An empty input gives an empty copy; the method still adds the closing side of the
            // seed triangle below, so the boundary then holds just that one side.
            for (i = 0; i < externalSides.Count; i++)
            {
                externalSide = new CRib();

                externalSide.StartPoint.IndexOfDMU = externalSides[i].StartPoint.IndexOfDMU;

                // Coordinates are copied one element at a time into the new rib's points, which
                // relies on each Coordinates array having at least three entries.
                externalSide.StartPoint.Coordinates[0] = externalSides[i].StartPoint.Coordinates[0];
                externalSide.StartPoint.Coordinates[1] = externalSides[i].StartPoint.Coordinates[1];
                externalSide.StartPoint.Coordinates[2] = externalSides[i].StartPoint.Coordinates[2];

                externalSide.EndPoint.IndexOfDMU = externalSides[i].EndPoint.IndexOfDMU;

                externalSide.EndPoint.Coordinates[0] = externalSides[i].EndPoint.Coordinates[0];
                externalSide.EndPoint.Coordinates[1] = externalSides[i].EndPoint.Coordinates[1];
                externalSide.EndPoint.Coordinates[2] = externalSides[i].EndPoint.Coordinates[2];

                externalSides_2.Add(externalSide);
            }

            List<CPolygon> triangles = new List<CPolygon>();

            // The seed triangle is returned as the first element, followed by the triangles
            // accepted in the loop in the order they were found, so the result always has at least
            // one entry.
            triangles.Add(concaveTriangle);

            int j;
            // Only sides directed from vertex 0 to vertex 1 and from vertex 1 to vertex 2 are
            // removed here; for a seed 1,2,3 a side stored as 2->1 stays on the boundary.
            for (j = 0; j < externalSides_2.Count; j++)
            {
                // Sides are matched by IndexOfDMU alone; coordinates are never compared.
                if (externalSides_2[j].StartPoint.IndexOfDMU == concaveTriangle.Vertexes[0].IndexOfDMU &&
                    externalSides_2[j].EndPoint.IndexOfDMU == concaveTriangle.Vertexes[1].IndexOfDMU)
                {
                    externalSides_2.RemoveAt(j);
                }

                // This check runs on the same index j right after the check above, so when one
                // side matched and was removed, the side that moved into slot j is tested against
                // the second edge of the triangle. After a removal by that test, slot j is tested
                // again.
                if (j < externalSides_2.Count &&
                    externalSides_2[j].StartPoint.IndexOfDMU == concaveTriangle.Vertexes[1].IndexOfDMU &&
                    externalSides_2[j].EndPoint.IndexOfDMU == concaveTriangle.Vertexes[2].IndexOfDMU)
                {
                    externalSides_2.RemoveAt(j);
                    j--;
                }
            }

            // The side from vertex 0 to vertex 2 closes the seed triangle and takes the place of
            // the two covered sides, so the boundary runs straight across the filled notch.
            // Example: a boundary holding 1->2 and 2->3 with seed 1,2,3 ends up holding 1->3
            // instead.
            CRib newThirdrdSide = new CRib();

            newThirdrdSide.StartPoint.IndexOfDMU = concaveTriangle.Vertexes[0].IndexOfDMU;

            newThirdrdSide.StartPoint.Coordinates[0] = concaveTriangle.Vertexes[0].Coordinates[0];
            newThirdrdSide.StartPoint.Coordinates[1] = concaveTriangle.Vertexes[0].Coordinates[1];
            newThirdrdSide.StartPoint.Coordinates[2] = concaveTriangle.Vertexes[0].Coordinates[2];


            newThirdrdSide.EndPoint.IndexOfDMU = concaveTriangle.Vertexes[2].IndexOfDMU;

            newThirdrdSide.EndPoint.Coordinates[0] = concaveTriangle.Vertexes[2].Coordinates[0];
            newThirdrdSide.EndPoint.Coordinates[1] = concaveTriangle.Vertexes[2].Coordinates[1];
            newThirdrdSide.EndPoint.Coordinates[2] = concaveTriangle.Vertexes[2].Coordinates[2];

            // Appended at the end rather than where the removed sides were, so the order of
            // externalSides_2 changes; GetConcaveTriangles scans pairs in list order, so this
            // order decides which candidate comes first.
            externalSides_2.Add(newThirdrdSide);

            bool status = true;
            // Each pass rebuilds all candidates from the current boundary and accepts one; the
            // loop ends only when GetConcaveTriangles returns an empty list.
            while (status)
            {
                List<CPolygon> newTriangles = new List<CPolygon>();
                newTriangles.Clear();
                // GetConcaveTriangles reads externalSides_2 without changing it; every edit to the
                // boundary happens further down in this loop.
                newTriangles = GetConcaveTriangles(externalSides_2);
                if (newTriangles.Count == 0)
                {
                    status = false;
                }
                else
                {
                    status = true;
                    // Only newTriangles[0] is used; the other candidates are dropped and rebuilt
                    // next pass if they still hold on the changed boundary. Since a pair of sides
                    // yields candidates in both vertex orders, the accepted one's orientation
                    // follows which pair the scan met first.
                    triangles.Add(newTriangles[0]);

                    int t;
                    // Vertex 1 of a candidate is the point shared by the two sides it was built
                    // from, and depending on which of the four pairing cases built it those sides
                    // may be stored in either direction, unlike the seed, whose sides are matched
                    // only in their stored direction.
                    for (t = 0; t < externalSides_2.Count; t++)
                    {
                        // Either direction counts here: the sides between vertex 0 and 1 and
                        // between vertex 1 and 2 of the accepted triangle leave the boundary, and the
                        // second test also looks at slot t after a removal while t is in range. After
                        // a removal by the second test, slot t is tested again.
                        if ((externalSides_2[t].StartPoint.IndexOfDMU == newTriangles[0].Vertexes[0].IndexOfDMU &&
                             externalSides_2[t].EndPoint.IndexOfDMU == newTriangles[0].Vertexes[1].IndexOfDMU) ||
                            (externalSides_2[t].StartPoint.IndexOfDMU == newTriangles[0].Vertexes[1].IndexOfDMU &&
                             externalSides_2[t].EndPoint.IndexOfDMU == newTriangles[0].Vertexes[0].IndexOfDMU))
                        {
                            externalSides_2.RemoveAt(t);
                        }

                        if (t < externalSides_2.Count &&
                            ((externalSides_2[t].StartPoint.IndexOfDMU == newTriangles[0].Vertexes[1].IndexOfDMU &&
                              externalSides_2[t].EndPoint.IndexOfDMU == newTriangles[0].Vertexes[2].IndexOfDMU) ||
                             (externalSides_2[t].StartPoint.IndexOfDMU == newTriangles[0].Vertexes[2].IndexOfDMU &&
                              externalSides_2[t].EndPoint.IndexOfDMU == newTriangles[0].Vertexes[1].IndexOfDMU)))
                        {
                            externalSides_2.RemoveAt(t);
                            t--;
                        }
                    }

                    // When both sides are found, two sides leave and one joins, so the boundary
                    // shrinks by one side per accepted triangle. Example: sides 4->5 and 6->5 give
                    // candidate 4,5,6; both are removed and replaced by 4->6.
                    CRib newRib = new CRib();

                    // Vertex 0 and vertex 2 are the far ends of the two sides, because
                    // GetConcaveTriangles always puts the shared point at vertex 1.
                    newRib.StartPoint.IndexOfDMU = newTriangles[0].Vertexes[0].IndexOfDMU;

                    newRib.StartPoint.Coordinates[0] = newTriangles[0].Vertexes[0].Coordinates[0];
                    newRib.StartPoint.Coordinates[1] = newTriangles[0].Vertexes[0].Coordinates[1];
                    newRib.StartPoint.Coordinates[2] = newTriangles[0].Vertexes[0].Coordinates[2];


                    newRib.EndPoint.IndexOfDMU = newTriangles[0].Vertexes[2].IndexOfDMU;

                    newRib.EndPoint.Coordinates[0] = newTriangles[0].Vertexes[2].Coordinates[0];
                    newRib.EndPoint.Coordinates[1] = newTriangles[0].Vertexes[2].Coordinates[1];
                    newRib.EndPoint.Coordinates[2] = newTriangles[0].Vertexes[2].Coordinates[2];

                    // Like the seed's closing side, this rib is appended at the end of the list,
                    // so later scans meet it last.
                    externalSides_2.Add(newRib);
                }
            }

            // The accepted triangles own vertex and rib objects created in GetConcaveTriangles;
            // only the first element is the caller's own concaveTriangle instance.
            return triangles;
        }


        /// <summary>
        /// ДОПОЛНИТЕЛЬНОЕ ФОРМИРОВАНИЕ ТРЕУГОЛЬНИКОВ (v.10.1.0.1.). ВОГНУТЫЕ ТРЕУГОЛЬНИКИ В 2-ХМЕРНОМ ПРОСТРАНСТВЕ (v.10.1.0.3.)
        /// </summary>
        /// <param name="triangles"></param>
        /// <returns></returns>
        private static List<CPolygon> CreateAdditionalTriangles_2(List<CPolygon> triangles)
        {
            //внешние стороны, внешние вершины...:
            List<CPolygon> outCList = new List<CPolygon>();
            // New triangles are appended to this working set as well, so each recomputation of the
            // boundary includes them.
            List<CPolygon> internalTrianglesPerm = new List<CPolygon>(); //триангулы тов. и "почти-тов." вместе взятые....
            CPolygon tTempPolygon;
            // Each input triangle is copied through CopyTo into a polygon with fresh Vertexes and
            // Ribs lists, so the list grown below is separate from the caller's triangles list.
            for (int i3 = 0; i3 < triangles.Count; i3++) //формирование начальной эффективностной поверхности...
            {
                tTempPolygon = new CPolygon();
                tTempPolygon.Vertexes = new List<CPolyVertex>();
                tTempPolygon.Ribs = new List<CRib>();
                triangles[i3].CopyTo(tTempPolygon);
                internalTrianglesPerm.Add(tTempPolygon);
            }
            // External sides are derived from the whole working set, then the vertices from those
            // sides; both are inputs to GetConcaveTriangle_2D and no longer match the working set
            // once a triangle is added.
            List<CRib> externSides = GetExternalSides(internalTrianglesPerm);
            List<CPolyVertex> externVertexes = GetVertexesAtExternalSides(externSides);
            CPolygon newTriangle = new CPolygon();
            newTriangle.Vertexes = new List<CPolyVertex>();
            newTriangle.Ribs = new List<CRib>();
            bool ff = true;
            // The loop runs until GetConcaveTriangle_2D returns false; each true result adds a
            // triangle to internalTrianglesPerm, which changes the boundary the next call sees.
            while (ff)
            {
                // The sides and vertices passed here are the ones recomputed at the end of the
                // previous pass; newTriangle is stored only when the call returns true.
                ff = GetConcaveTriangle_2D(internalTrianglesPerm, externSides, externVertexes, out newTriangle);
                if (ff == true)
                {
                    // The new triangle goes into both lists: outCList for the result, and the
                    // working set, which must get it before GetExternalSides runs so the
                    // recomputed sides account for it.
                    outCList.Add(newTriangle);
                    internalTrianglesPerm.Add(newTriangle);

                    externSides.Clear();
                    // Sides and vertices are rebuilt from scratch rather than edited, in the same
                    // order as at the start: sides first, then the vertices taken from them.
                    externSides = GetExternalSides(internalTrianglesPerm);
                    externVertexes.Clear();
                    externVertexes = GetVertexesAtExternalSides(externSides);
                }
            }

            // Only the added triangles are returned, not the input ones, so an input where no
            // triangle is found gives an empty list; CreateAdditionalTriangles, by contrast, puts
            // its seed first.
            return outCList;
        }


        /// <summary>
        /// Builds every candidate triangle from two boundary sides that share an endpoint, then
        /// keeps those that TestConcaveTriangle accepts. Each candidate has the shared point as
        /// Vertexes[1] and the two far ends as Vertexes[0] and Vertexes[2]; its Ribs run 0-&gt;1,
        /// 1-&gt;2 and 0-&gt;2, all new objects with copied values. Ordered pairs are scanned, so
        /// two meeting sides yield two candidates in reversed order: sides 1-&gt;2 and 2-&gt;3 give
        /// 1,2,3 from one pair and 3,2,1 from the other.
        /// </summary>
        private static List<CPolygon> GetConcaveTriangles(List<CRib> externalSides)
        {
            //Предварительный отбор возможных "треугольников" - вогнутых, нулевых, невогнутых, - защита от "правильных" вершин.
            List<CPolygon> preConcaveTriangles = new List<CPolygon>();
            // This pair of loops handles sides joined at the end of dmu1; the second pair of loops
            // below handles sides joined at the start of dmu1.
            int dmu1, dmu2;
            for (dmu1 = 0; dmu1 < externalSides.Count; dmu1++)
            {
                // Every ordered pair is visited, n*n in all for n sides, including the pair of a
                // side with itself.
                for (dmu2 = 0; dmu2 < externalSides.Count; dmu2++)
                {
                    // Rejects a pair that is the same directed side, which also rules out dmu1 ==
                    // dmu2, so a side is never paired with itself.
                    if ((externalSides[dmu1].StartPoint.IndexOfDMU != externalSides[dmu2].StartPoint.IndexOfDMU) ||
                        (externalSides[dmu1].EndPoint.IndexOfDMU != externalSides[dmu2].EndPoint.IndexOfDMU))
                    {
                        // Rejects a side paired with its own reverse, such as 1->2 with 2->1,
                        // which would give a triangle with only two distinct vertices.
                        if ((externalSides[dmu1].StartPoint.IndexOfDMU != externalSides[dmu2].EndPoint.IndexOfDMU) ||
                            (externalSides[dmu1].EndPoint.IndexOfDMU != externalSides[dmu2].StartPoint.IndexOfDMU))
                        {
                            // The sides run head to tail: dmu1 ends where dmu2 starts, as in 1->2
                            // followed by 2->3, giving vertices 1,2,3.
                            if (externalSides[dmu1].EndPoint.IndexOfDMU == externalSides[dmu2].StartPoint.IndexOfDMU)
                            {
                                CPolygon approxConcaveTriangle = new CPolygon();
                                approxConcaveTriangle.Vertexes = new List<CPolyVertex>();
                                approxConcaveTriangle.Ribs = new List<CRib>();

                                // Vertex order is dmu1's start, the shared point, then dmu2's far
                                // end.
                                CPolyVertex vert_1 = new CPolyVertex();
                                vert_1.IndexOfDMU = externalSides[dmu1].StartPoint.IndexOfDMU;
                                vert_1.Coordinates[0] = externalSides[dmu1].StartPoint.Coordinates[0];
                                vert_1.Coordinates[1] = externalSides[dmu1].StartPoint.Coordinates[1];
                                vert_1.Coordinates[2] = externalSides[dmu1].StartPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_1);

                                CPolyVertex vert_2 = new CPolyVertex();
                                vert_2.IndexOfDMU = externalSides[dmu1].EndPoint.IndexOfDMU;
                                vert_2.Coordinates[0] = externalSides[dmu1].EndPoint.Coordinates[0];
                                vert_2.Coordinates[1] = externalSides[dmu1].EndPoint.Coordinates[1];
                                vert_2.Coordinates[2] = externalSides[dmu1].EndPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_2);

                                CPolyVertex vert_3 = new CPolyVertex();
                                vert_3.IndexOfDMU = externalSides[dmu2].EndPoint.IndexOfDMU;
                                vert_3.Coordinates[0] = externalSides[dmu2].EndPoint.Coordinates[0];
                                vert_3.Coordinates[1] = externalSides[dmu2].EndPoint.Coordinates[1];
                                vert_3.Coordinates[2] = externalSides[dmu2].EndPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_3);

                                // The first two ribs follow the vertex order and the third joins
                                // vertex 0 to vertex 2, the side that CreateAdditionalTriangles
                                // later puts on the boundary in place of the other two.
                                CRib newRib_1 = new CRib();

                                newRib_1.StartPoint.IndexOfDMU = vert_1.IndexOfDMU;
                                newRib_1.StartPoint.Coordinates[0] = vert_1.Coordinates[0];
                                newRib_1.StartPoint.Coordinates[1] = vert_1.Coordinates[1];
                                newRib_1.StartPoint.Coordinates[2] = vert_1.Coordinates[2];

                                newRib_1.EndPoint.IndexOfDMU = vert_2.IndexOfDMU;
                                newRib_1.EndPoint.Coordinates[0] = vert_2.Coordinates[0];
                                newRib_1.EndPoint.Coordinates[1] = vert_2.Coordinates[1];
                                newRib_1.EndPoint.Coordinates[2] = vert_2.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_1);

                                CRib newRib_2 = new CRib();

                                newRib_2.StartPoint.IndexOfDMU = vert_2.IndexOfDMU;
                                newRib_2.StartPoint.Coordinates[0] = vert_2.Coordinates[0];
                                newRib_2.StartPoint.Coordinates[1] = vert_2.Coordinates[1];
                                newRib_2.StartPoint.Coordinates[2] = vert_2.Coordinates[2];

                                newRib_2.EndPoint.IndexOfDMU = vert_3.IndexOfDMU;
                                newRib_2.EndPoint.Coordinates[0] = vert_3.Coordinates[0];
                                newRib_2.EndPoint.Coordinates[1] = vert_3.Coordinates[1];
                                newRib_2.EndPoint.Coordinates[2] = vert_3.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_2);

                                CRib newRib_3 = new CRib();

                                newRib_3.StartPoint.IndexOfDMU = vert_1.IndexOfDMU;
                                newRib_3.StartPoint.Coordinates[0] = vert_1.Coordinates[0];
                                newRib_3.StartPoint.Coordinates[1] = vert_1.Coordinates[1];
                                newRib_3.StartPoint.Coordinates[2] = vert_1.Coordinates[2];

                                newRib_3.EndPoint.IndexOfDMU = vert_3.IndexOfDMU;
                                newRib_3.EndPoint.Coordinates[0] = vert_3.Coordinates[0];
                                newRib_3.EndPoint.Coordinates[1] = vert_3.Coordinates[1];
                                newRib_3.EndPoint.Coordinates[2] = vert_3.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_3);

                                preConcaveTriangles.Add(approxConcaveTriangle);
                            }

                            // Both sides end at the same point, as in 1->2 and 3->2; the far end
                            // of dmu2 is then its start, giving vertices 1,2,3.
                            if (externalSides[dmu1].EndPoint.IndexOfDMU == externalSides[dmu2].EndPoint.IndexOfDMU)
                            {
                                CPolygon approxConcaveTriangle = new CPolygon();
                                approxConcaveTriangle.Vertexes = new List<CPolyVertex>();
                                approxConcaveTriangle.Ribs = new List<CRib>();

                                CPolyVertex vert_1 = new CPolyVertex();
                                vert_1.IndexOfDMU = externalSides[dmu1].StartPoint.IndexOfDMU;
                                vert_1.Coordinates[0] = externalSides[dmu1].StartPoint.Coordinates[0];
                                vert_1.Coordinates[1] = externalSides[dmu1].StartPoint.Coordinates[1];
                                vert_1.Coordinates[2] = externalSides[dmu1].StartPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_1);

                                CPolyVertex vert_2 = new CPolyVertex();
                                vert_2.IndexOfDMU = externalSides[dmu1].EndPoint.IndexOfDMU;
                                vert_2.Coordinates[0] = externalSides[dmu1].EndPoint.Coordinates[0];
                                vert_2.Coordinates[1] = externalSides[dmu1].EndPoint.Coordinates[1];
                                vert_2.Coordinates[2] = externalSides[dmu1].EndPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_2);

                                // Taken from dmu2's start because in this case the shared point is
                                // dmu2's end.
                                CPolyVertex vert_3 = new CPolyVertex();
                                vert_3.IndexOfDMU = externalSides[dmu2].StartPoint.IndexOfDMU;
                                vert_3.Coordinates[0] = externalSides[dmu2].StartPoint.Coordinates[0];
                                vert_3.Coordinates[1] = externalSides[dmu2].StartPoint.Coordinates[1];
                                vert_3.Coordinates[2] = externalSides[dmu2].StartPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_3);

                                CRib newRib_1 = new CRib();

                                newRib_1.StartPoint.IndexOfDMU = vert_1.IndexOfDMU;
                                newRib_1.StartPoint.Coordinates[0] = vert_1.Coordinates[0];
                                newRib_1.StartPoint.Coordinates[1] = vert_1.Coordinates[1];
                                newRib_1.StartPoint.Coordinates[2] = vert_1.Coordinates[2];

                                newRib_1.EndPoint.IndexOfDMU = vert_2.IndexOfDMU;
                                newRib_1.EndPoint.Coordinates[0] = vert_2.Coordinates[0];
                                newRib_1.EndPoint.Coordinates[1] = vert_2.Coordinates[1];
                                newRib_1.EndPoint.Coordinates[2] = vert_2.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_1);

                                CRib newRib_2 = new CRib();

                                newRib_2.StartPoint.IndexOfDMU = vert_2.IndexOfDMU;
                                newRib_2.StartPoint.Coordinates[0] = vert_2.Coordinates[0];
                                newRib_2.StartPoint.Coordinates[1] = vert_2.Coordinates[1];
                                newRib_2.StartPoint.Coordinates[2] = vert_2.Coordinates[2];

                                newRib_2.EndPoint.IndexOfDMU = vert_3.IndexOfDMU;
                                newRib_2.EndPoint.Coordinates[0] = vert_3.Coordinates[0];
                                newRib_2.EndPoint.Coordinates[1] = vert_3.Coordinates[1];
                                newRib_2.EndPoint.Coordinates[2] = vert_3.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_2);

                                CRib newRib_3 = new CRib();

                                newRib_3.StartPoint.IndexOfDMU = vert_1.IndexOfDMU;
                                newRib_3.StartPoint.Coordinates[0] = vert_1.Coordinates[0];
                                newRib_3.StartPoint.Coordinates[1] = vert_1.Coordinates[1];
                                newRib_3.StartPoint.Coordinates[2] = vert_1.Coordinates[2];

                                newRib_3.EndPoint.IndexOfDMU = vert_3.IndexOfDMU;
                                newRib_3.EndPoint.Coordinates[0] = vert_3.Coordinates[0];
                                newRib_3.EndPoint.Coordinates[1] = vert_3.Coordinates[1];
                                newRib_3.EndPoint.Coordinates[2] = vert_3.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_3);

                                preConcaveTriangles.Add(approxConcaveTriangle);
                            }
                        }
                    }
                }
            }

            // Pairs joined at dmu1's start; here vertex 0 is dmu1's end and vertex 1 its start, so
            // the shared point still lands in the middle.
            for (dmu1 = 0; dmu1 < externalSides.Count; dmu1++)
            {
                for (dmu2 = 0; dmu2 < externalSides.Count; dmu2++)
                {
                    if ((externalSides[dmu1].StartPoint.IndexOfDMU != externalSides[dmu2].StartPoint.IndexOfDMU) ||
                        (externalSides[dmu1].EndPoint.IndexOfDMU != externalSides[dmu2].EndPoint.IndexOfDMU))
                    {
                        if ((externalSides[dmu1].StartPoint.IndexOfDMU != externalSides[dmu2].EndPoint.IndexOfDMU) ||
                            (externalSides[dmu1].EndPoint.IndexOfDMU != externalSides[dmu2].StartPoint.IndexOfDMU))
                        {
                            // Both sides start at the same point, as in 2->1 and 2->3, giving
                            // vertices 1,2,3.
                            if (externalSides[dmu1].StartPoint.IndexOfDMU == externalSides[dmu2].StartPoint.IndexOfDMU)
                            {
                                CPolygon approxConcaveTriangle = new CPolygon();
                                approxConcaveTriangle.Vertexes = new List<CPolyVertex>();
                                approxConcaveTriangle.Ribs = new List<CRib>();

                                // dmu1's end becomes vertex 0 because its start is the shared
                                // point.
                                CPolyVertex vert_1 = new CPolyVertex();
                                vert_1.IndexOfDMU = externalSides[dmu1].EndPoint.IndexOfDMU;
                                vert_1.Coordinates[0] = externalSides[dmu1].EndPoint.Coordinates[0];
                                vert_1.Coordinates[1] = externalSides[dmu1].EndPoint.Coordinates[1];
                                vert_1.Coordinates[2] = externalSides[dmu1].EndPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_1);

                                CPolyVertex vert_2 = new CPolyVertex();
                                vert_2.IndexOfDMU = externalSides[dmu1].StartPoint.IndexOfDMU;
                                vert_2.Coordinates[0] = externalSides[dmu1].StartPoint.Coordinates[0];
                                vert_2.Coordinates[1] = externalSides[dmu1].StartPoint.Coordinates[1];
                                vert_2.Coordinates[2] = externalSides[dmu1].StartPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_2);

                                CPolyVertex vert_3 = new CPolyVertex();
                                vert_3.IndexOfDMU = externalSides[dmu2].EndPoint.IndexOfDMU;
                                vert_3.Coordinates[0] = externalSides[dmu2].EndPoint.Coordinates[0];
                                vert_3.Coordinates[1] = externalSides[dmu2].EndPoint.Coordinates[1];
                                vert_3.Coordinates[2] = externalSides[dmu2].EndPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_3);

                                CRib newRib_1 = new CRib();

                                newRib_1.StartPoint.IndexOfDMU = vert_1.IndexOfDMU;
                                newRib_1.StartPoint.Coordinates[0] = vert_1.Coordinates[0];
                                newRib_1.StartPoint.Coordinates[1] = vert_1.Coordinates[1];
                                newRib_1.StartPoint.Coordinates[2] = vert_1.Coordinates[2];

                                newRib_1.EndPoint.IndexOfDMU = vert_2.IndexOfDMU;
                                newRib_1.EndPoint.Coordinates[0] = vert_2.Coordinates[0];
                                newRib_1.EndPoint.Coordinates[1] = vert_2.Coordinates[1];
                                newRib_1.EndPoint.Coordinates[2] = vert_2.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_1);

                                CRib newRib_2 = new CRib();

                                newRib_2.StartPoint.IndexOfDMU = vert_2.IndexOfDMU;
                                newRib_2.StartPoint.Coordinates[0] = vert_2.Coordinates[0];
                                newRib_2.StartPoint.Coordinates[1] = vert_2.Coordinates[1];
                                newRib_2.StartPoint.Coordinates[2] = vert_2.Coordinates[2];

                                newRib_2.EndPoint.IndexOfDMU = vert_3.IndexOfDMU;
                                newRib_2.EndPoint.Coordinates[0] = vert_3.Coordinates[0];
                                newRib_2.EndPoint.Coordinates[1] = vert_3.Coordinates[1];
                                newRib_2.EndPoint.Coordinates[2] = vert_3.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_2);

                                CRib newRib_3 = new CRib();

                                newRib_3.StartPoint.IndexOfDMU = vert_1.IndexOfDMU;
                                newRib_3.StartPoint.Coordinates[0] = vert_1.Coordinates[0];
                                newRib_3.StartPoint.Coordinates[1] = vert_1.Coordinates[1];
                                newRib_3.StartPoint.Coordinates[2] = vert_1.Coordinates[2];

                                newRib_3.EndPoint.IndexOfDMU = vert_3.IndexOfDMU;
                                newRib_3.EndPoint.Coordinates[0] = vert_3.Coordinates[0];
                                newRib_3.EndPoint.Coordinates[1] = vert_3.Coordinates[1];
                                newRib_3.EndPoint.Coordinates[2] = vert_3.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_3);

                                preConcaveTriangles.Add(approxConcaveTriangle);
                            }

                            // dmu1 starts where dmu2 ends, as in 2->1 and 3->2, giving 1,2,3. This
                            // is the head-to-tail case of the first loops with the two sides'
                            // roles swapped, which is how every head-to-tail pair also produces
                            // its reversed duplicate.
                            if (externalSides[dmu1].StartPoint.IndexOfDMU == externalSides[dmu2].EndPoint.IndexOfDMU)
                            {
                                CPolygon approxConcaveTriangle = new CPolygon();
                                approxConcaveTriangle.Vertexes = new List<CPolyVertex>();
                                approxConcaveTriangle.Ribs = new List<CRib>();

                                CPolyVertex vert_1 = new CPolyVertex();
                                vert_1.IndexOfDMU = externalSides[dmu1].EndPoint.IndexOfDMU;
                                vert_1.Coordinates[0] = externalSides[dmu1].EndPoint.Coordinates[0];
                                vert_1.Coordinates[1] = externalSides[dmu1].EndPoint.Coordinates[1];
                                vert_1.Coordinates[2] = externalSides[dmu1].EndPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_1);

                                CPolyVertex vert_2 = new CPolyVertex();
                                vert_2.IndexOfDMU = externalSides[dmu1].StartPoint.IndexOfDMU;
                                vert_2.Coordinates[0] = externalSides[dmu1].StartPoint.Coordinates[0];
                                vert_2.Coordinates[1] = externalSides[dmu1].StartPoint.Coordinates[1];
                                vert_2.Coordinates[2] = externalSides[dmu1].StartPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_2);

                                // Taken from dmu2's start because dmu2's end is the shared point
                                // here.
                                CPolyVertex vert_3 = new CPolyVertex();
                                vert_3.IndexOfDMU = externalSides[dmu2].StartPoint.IndexOfDMU;
                                vert_3.Coordinates[0] = externalSides[dmu2].StartPoint.Coordinates[0];
                                vert_3.Coordinates[1] = externalSides[dmu2].StartPoint.Coordinates[1];
                                vert_3.Coordinates[2] = externalSides[dmu2].StartPoint.Coordinates[2];
                                approxConcaveTriangle.Vertexes.Add(vert_3);

                                CRib newRib_1 = new CRib();

                                newRib_1.StartPoint.IndexOfDMU = vert_1.IndexOfDMU;
                                newRib_1.StartPoint.Coordinates[0] = vert_1.Coordinates[0];
                                newRib_1.StartPoint.Coordinates[1] = vert_1.Coordinates[1];
                                newRib_1.StartPoint.Coordinates[2] = vert_1.Coordinates[2];

                                newRib_1.EndPoint.IndexOfDMU = vert_2.IndexOfDMU;
                                newRib_1.EndPoint.Coordinates[0] = vert_2.Coordinates[0];
                                newRib_1.EndPoint.Coordinates[1] = vert_2.Coordinates[1];
                                newRib_1.EndPoint.Coordinates[2] = vert_2.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_1);

                                CRib newRib_2 = new CRib();

                                newRib_2.StartPoint.IndexOfDMU = vert_2.IndexOfDMU;
                                newRib_2.StartPoint.Coordinates[0] = vert_2.Coordinates[0];
                                newRib_2.StartPoint.Coordinates[1] = vert_2.Coordinates[1];
                                newRib_2.StartPoint.Coordinates[2] = vert_2.Coordinates[2];

                                newRib_2.EndPoint.IndexOfDMU = vert_3.IndexOfDMU;
                                newRib_2.EndPoint.Coordinates[0] = vert_3.Coordinates[0];
                                newRib_2.EndPoint.Coordinates[1] = vert_3.Coordinates[1];
                                newRib_2.EndPoint.Coordinates[2] = vert_3.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_2);

                                CRib newRib_3 = new CRib();

                                newRib_3.StartPoint.IndexOfDMU = vert_1.IndexOfDMU;
                                newRib_3.StartPoint.Coordinates[0] = vert_1.Coordinates[0];
                                newRib_3.StartPoint.Coordinates[1] = vert_1.Coordinates[1];
                                newRib_3.StartPoint.Coordinates[2] = vert_1.Coordinates[2];

                                newRib_3.EndPoint.IndexOfDMU = vert_3.IndexOfDMU;
                                newRib_3.EndPoint.Coordinates[0] = vert_3.Coordinates[0];
                                newRib_3.EndPoint.Coordinates[1] = vert_3.Coordinates[1];
                                newRib_3.EndPoint.Coordinates[2] = vert_3.Coordinates[2];

                                approxConcaveTriangle.Ribs.Add(newRib_3);

                                preConcaveTriangles.Add(approxConcaveTriangle);
                            }
                        }
                    }
                }
            }

            // Filtering happens in place: after RemoveAt the index steps back so the candidate
            // moved into slot t is tested too. Both orientations of a pair are tested separately,
            // so either, both or neither may survive.
            for (int t = 0; t < preConcaveTriangles.Count; t++)
            {
                // TestConcaveTriangle gets the candidate together with the same full side list the
                // candidates were built from.
                bool status = TestConcaveTriangle(preConcaveTriangles[t], externalSides);
                if (status == false)
                {
                    preConcaveTriangles.RemoveAt(t);
                    t--;
                }
            }

            // An empty result is what ends the loop in CreateAdditionalTriangles; the survivors
            // keep scan order, end-joined pairs first and start-joined pairs after.
            return preConcaveTriangles;
        } //окончание метода "GetConcaveTriangles".
    }
}
