/*
 * Builds the polygonal facets of an efficiency surface inside the box spanned by the origin and
 * (globalX, globalY, globalZ). EffEnvelopCCR_B and EffUnenvelopCCR each copy the input vertices
 * and cast a ray from a point near the origin through each copy, solving against a plane set by
 * three hand-built vertices. They then pass the hits through CreateFrontierProjectionZOX,
 * CreateParetoSlater2D_ZOX and CreateEffFrontier2D_ZOX, in that order, to pick frame vertices,
 * which are matched back to the inputs by IndexOfDMU. GetIntersectionCubePlane picks a ray's hit
 * on one of three triangles lying near the faces y = globalY, z = globalZ and x = globalX. In
 * EffEnvelopCCR_B, GetIntersectionRibsCubePlane and CreateFacetCCR turn each adjacent pair of
 * frame vertices into one closed polygon. Every returned polygon has ribs joining consecutive
 * vertices plus one rib that closes the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace PackagesLib
{
    public partial class CPolygon
    {
        /// <summary>
        /// Returns one facet per adjacent pair of frame vertices, in frame order. The caller's
        /// points are only read: every vertex placed in the result is a newly created CPolyVertex.
        /// globalY reaches only the box intersection helpers.
        /// </summary>
        public List<CPolygon> EffEnvelopCCR_B(List<CPolyVertex> points, double globalX, double globalY, double globalZ)
        {
            // zMax is the largest Coordinates[1] over all points. Double.MinValue is the most
            // negative finite double, so an empty list leaves zMax at about -1.8e308.
            double zMax = Double.MinValue;
            for (int i = 0; i < points.Count; i++)
                if (zMax < points[i].Coordinates[1]) zMax = points[i].Coordinates[1];

            // Copies each vertex together with its IndexOfDMU; the rays below are built from these
            // copies.
            List<CPolyVertex> deaModelPoints = new List<CPolyVertex>();
            for (int i = 0; i < points.Count; i++)
            {
                CPolyVertex assistPoint = new CPolyVertex();
                assistPoint.IndexOfDMU = points[i].IndexOfDMU;
                assistPoint.Coordinates[0] = points[i].Coordinates[0];
                assistPoint.Coordinates[1] = points[i].Coordinates[1];
                assistPoint.Coordinates[2] = points[i].Coordinates[2];
                deaModelPoints.Add(assistPoint);
            }

            List<CPolygon> effPolygons = new List<CPolygon>();
            // All three vertices have Coordinates[1] = zMax (zMax / 1 is zMax), so the plane is
            // the level Coordinates[1] = zMax. For example, with zMax = 5 they are (globalX, 5,
            // 0.00002), (0.00003, 5, 0.00005) and (0.00006, 5, globalZ).
            CPolygon planePol = new CPolygon();
            planePol.Vertexes = new List<CPolyVertex>();
            planePol.Ribs = new List<CRib>();

            CPolyVertex firstPoint = new CPolyVertex();
            firstPoint.Coordinates[0] = globalX;
            firstPoint.Coordinates[1] = zMax;
            firstPoint.Coordinates[2] = 0.00002;

            CPolyVertex secondPoint = new CPolyVertex();
            secondPoint.Coordinates[0] = 0.00003;
            secondPoint.Coordinates[1] = zMax / 1;
            secondPoint.Coordinates[2] = 0.00005;

            CPolyVertex thirdPoint = new CPolyVertex();
            thirdPoint.Coordinates[0] = 0.00006;
            thirdPoint.Coordinates[1] = zMax;
            thirdPoint.Coordinates[2] = globalZ;

            planePol.Vertexes.Add(firstPoint);
            planePol.Vertexes.Add(secondPoint);
            planePol.Vertexes.Add(thirdPoint);

            // Shared start of every ray in this method, at (0.0001, 0.0001, 0.0001).
            CPolyVertex firstIntersectionPoint = new CPolyVertex();
            firstIntersectionPoint.Coordinates[0] = 0.0001;
            firstIntersectionPoint.Coordinates[1] = 0.0001;
            firstIntersectionPoint.Coordinates[2] = 0.0001;

            List<CPolyVertex> frontierPoints = new List<CPolyVertex>();
            // Each frontier point takes the IndexOfDMU of its source vertex, so the frame chosen
            // later can be traced back to an input.
            for (int i = 0; i < deaModelPoints.Count; i++)
            {
                CRib rayStart = new CRib();
                firstIntersectionPoint.CopyTo(rayStart.StartPoint);
                deaModelPoints[i].CopyTo(rayStart.EndPoint);

                // The normal comes from the three plane vertices in list order and is passed with
                // the ray to IterativeIntersectionPointSearch.
                double[] normalVectorPolygone = GetNormalVector(planePol.Vertexes[0], planePol.Vertexes[1], planePol.Vertexes[2]);
                CPolyVertex pointOfFrontier = this.IterativeIntersectionPointSearch(normalVectorPolygone, rayStart);

                CPolyVertex assistPoint = new CPolyVertex();
                assistPoint.IndexOfDMU = deaModelPoints[i].IndexOfDMU;
                assistPoint.Coordinates[0] = pointOfFrontier.Coordinates[0];
                assistPoint.Coordinates[1] = pointOfFrontier.Coordinates[1];
                assistPoint.Coordinates[2] = pointOfFrontier.Coordinates[2];
                frontierPoints.Add(assistPoint);
            }

            // Each of the next three calls takes the previous call's output, so their order cannot
            // change. Only the IndexOfDMU values of the resulting frame are used below.
            CPolyVertex[] arrayFrontierPoints3d = frontierPoints.ToArray();
            List<CPolyVertex> frontierPointsZOX = this.CreateFrontierProjectionZOX(arrayFrontierPoints3d);
            List<CPolyVertex> paretoFront2DZOX = CreateParetoSlater2D_ZOX(frontierPointsZOX);
            List<CPolyVertex> framePoints = CreateEffFrontier2D_ZOX(paretoFront2DZOX);

            List<CPolyVertex> framePoints3D = new List<CPolyVertex>();
            // Replaces each frame vertex with the coordinates of the input vertex that has the
            // same IndexOfDMU, not with its plane hit, and keeps the frame order. Every input
            // sharing that index is added, so repeated indices give repeated vertices.
            for (int i = 0; i < framePoints.Count; i++)
                for (int j = 0; j < points.Count; j++)
                    if (framePoints[i].IndexOfDMU == points[j].IndexOfDMU)
                    {
                        CPolyVertex assistPoint = new CPolyVertex();
                        assistPoint.IndexOfDMU = points[j].IndexOfDMU;
                        assistPoint.Coordinates[0] = points[j].Coordinates[0];
                        assistPoint.Coordinates[1] = points[j].Coordinates[1];
                        assistPoint.Coordinates[2] = points[j].Coordinates[2];
                        framePoints3D.Add(assistPoint);
                    }

            // n frame vertices give n−1 facets. With 0 or 1 vertices the loop does not run and the
            // result is empty.
            for (int i = 0; i < framePoints3D.Count - 1; i++)
            {
                CRib firstRay = new CRib();
                firstIntersectionPoint.CopyTo(firstRay.StartPoint);
                framePoints3D[i].CopyTo(firstRay.EndPoint);
                CRib secondRay = new CRib();
                firstIntersectionPoint.CopyTo(secondRay.StartPoint);
                framePoints3D[i + 1].CopyTo(secondRay.EndPoint);
                // Both rays start at the same point and end at the two adjacent frame vertices, so
                // their hits bound the facet on two sides.
                CPolyVertex intersectionFirstRayCube = this.GetIntersectionCubePlane(firstRay, globalX, globalY, globalZ);
                CPolyVertex intersectionSecondRayCube = this.GetIntersectionCubePlane(secondRay, globalX, globalY, globalZ);
                // Collects the points where the fixed box ribs meet the plane through the origin
                // and this pair of vertices.
                List<CPolyVertex> intersectionFrameRibsCube = this.GetIntersectionRibsCubePlane(framePoints3D[i], framePoints3D[i + 1], globalX, globalY, globalZ);
                // CreateFacetCCR orders these points between the two ray hits and closes the
                // polygon at the origin.
                CPolygon EffPolyHull = this.CreateFacetCCR(intersectionFirstRayCube, intersectionSecondRayCube, intersectionFrameRibsCube);
                effPolygons.Add(EffPolyHull);
            }

            return effPolygons;
        }

        /// <summary>
        /// Returns exactly two polygons: HeterPolygon first, then SurfaceEqualToPlotEquation. Only
        /// the first and last frame vertices take part in them. An empty frame throws
        /// ArgumentOutOfRangeException at framePoints[0].
        /// </summary>
        public List<CPolygon> EffUnenvelopCCR(List<CPolyVertex> points, double globalX, double globalY, double globalZ)
        {
            // The copies are shifted by +1 in Coordinates[1], so an input with Coordinates[1] =
            // 0.4 is aimed at 1.4. The index lookups further down cast their rays to the unshifted
            // inputs instead.
            List<CPolyVertex> deaModelPoints = new List<CPolyVertex>();
            for (int i = 0; i < points.Count; i++)
            {
                CPolyVertex assistPoint = new CPolyVertex();
                assistPoint.IndexOfDMU = points[i].IndexOfDMU;
                assistPoint.Coordinates[0] = points[i].Coordinates[0];
                assistPoint.Coordinates[1] = points[i].Coordinates[1] + 1;
                assistPoint.Coordinates[2] = points[i].Coordinates[2];
                deaModelPoints.Add(assistPoint);
            }


            List<CPolygon> effPolygons = new List<CPolygon>();
            CPolygon planePol = new CPolygon();
            planePol.Vertexes = new List<CPolyVertex>();
            planePol.Ribs = new List<CRib>();

            // The plane vertices are (globalX, 1, 0.00002), (0.00003, 0.9, 0.00005) and (0.00006,
            // 1, globalZ).
            CPolyVertex firstPoint = new CPolyVertex();
            firstPoint.Coordinates[0] = globalX;
            firstPoint.Coordinates[1] = 1;
            firstPoint.Coordinates[2] = 0.00002;

            CPolyVertex secondPoint = new CPolyVertex();
            secondPoint.Coordinates[0] = 0.00003;
            secondPoint.Coordinates[1] = 0.9;
            secondPoint.Coordinates[2] = 0.00005;

            CPolyVertex thirdPoint = new CPolyVertex();
            thirdPoint.Coordinates[0] = 0.00006;
            thirdPoint.Coordinates[1] = 1;
            thirdPoint.Coordinates[2] = globalZ;

            planePol.Vertexes.Add(firstPoint);
            planePol.Vertexes.Add(secondPoint);
            planePol.Vertexes.Add(thirdPoint);

            // Start point (0.00001, 0.00001, 0.00001) is shared by every ray and appears as a
            // vertex in both result polygons.
            CPolyVertex firstIntersectionPoint = new CPolyVertex();
            firstIntersectionPoint.Coordinates[0] = 0.00001;
            firstIntersectionPoint.Coordinates[1] = 0.00001;
            firstIntersectionPoint.Coordinates[2] = 0.00001;

            List<CPolyVertex> frontierPoints = new List<CPolyVertex>();
            for (int i = 0; i < deaModelPoints.Count; i++)
            {
                // The ribs hold references to the vertex objects themselves rather than copies, so
                // each ray points at the same firstIntersectionPoint instance as the polygons
                // built later.
                CRib rayStart = new CRib();
                rayStart.StartPoint = firstIntersectionPoint;
                rayStart.EndPoint = deaModelPoints[i];

                double[] normalVectorPolygone = GetNormalVector(planePol.Vertexes[0], planePol.Vertexes[1], planePol.Vertexes[2]);
                CPolyVertex pointOfFrontier = this.IterativeIntersectionPointSearch(normalVectorPolygone, rayStart);

                CPolyVertex assistPoint = new CPolyVertex();
                assistPoint.IndexOfDMU = deaModelPoints[i].IndexOfDMU;
                assistPoint.Coordinates[0] = pointOfFrontier.Coordinates[0];
                assistPoint.Coordinates[1] = pointOfFrontier.Coordinates[1];
                assistPoint.Coordinates[2] = pointOfFrontier.Coordinates[2];
                frontierPoints.Add(assistPoint);
            }

            CPolyVertex[] arrayFrontierPoints3d = frontierPoints.ToArray();
            List<CPolyVertex> frontierPointsZOX = this.CreateFrontierProjectionZOX(arrayFrontierPoints3d);
            List<CPolyVertex> paretoFront2DZOX = CreateParetoSlater2D_ZOX(frontierPointsZOX);
            List<CPolyVertex> framePoints = CreateEffFrontier2D_ZOX(paretoFront2DZOX);

            // minX and maxX are copies of the first and last frame vertices. With a one-vertex
            // frame both copy the same vertex.
            CPolyVertex minX = new CPolyVertex();
            minX.IndexOfDMU = framePoints[0].IndexOfDMU;
            minX.Coordinates[0] = framePoints[0].Coordinates[0];
            minX.Coordinates[1] = framePoints[0].Coordinates[1];
            minX.Coordinates[2] = framePoints[0].Coordinates[2];
            CPolyVertex maxX = new CPolyVertex();
            maxX.IndexOfDMU = framePoints[framePoints.Count - 1].IndexOfDMU;
            maxX.Coordinates[0] = framePoints[framePoints.Count - 1].Coordinates[0];
            maxX.Coordinates[1] = framePoints[framePoints.Count - 1].Coordinates[1];
            maxX.Coordinates[2] = framePoints[framePoints.Count - 1].Coordinates[2];

            // Tangent is Coordinates[2] / Coordinates[0]; for example, (2, y, 4) gives 2. A zero
            // Coordinates[0] yields an infinity or NaN, and a NaN makes the >= test below false,
            // which sends control to the else branch.
            double tangentMinX = minX.Coordinates[2] / minX.Coordinates[0];
            double tangentMaxX = maxX.Coordinates[2] / maxX.Coordinates[0];

            // origin is (globalX, 0, 0) and undefLine is (0, 0, globalZ).
            CPolyVertex origin = new CPolyVertex();
            origin.Coordinates[0] = globalX;
            origin.Coordinates[1] = 0;
            origin.Coordinates[2] = 0;
            CPolyVertex undefLine = new CPolyVertex();
            undefLine.Coordinates[0] = 0;
            undefLine.Coordinates[1] = 0;
            undefLine.Coordinates[2] = globalZ;

            // FirstPolygon and SecondPolygon only gather vertices for the IndexOfDMU lookups
            // below; neither is added to the result.
            CPolygon FirstPolygon = new CPolygon();
            FirstPolygon.Vertexes = new List<CPolyVertex>();
            FirstPolygon.Ribs = new List<CRib>();
            FirstPolygon.Vertexes.Add(undefLine);
            FirstPolygon.Vertexes.Add(firstIntersectionPoint);

            CPolygon SecondPolygon = new CPolygon();
            SecondPolygon.Vertexes = new List<CPolyVertex>();
            SecondPolygon.Ribs = new List<CRib>();
            SecondPolygon.Vertexes.Add(origin);
            SecondPolygon.Vertexes.Add(firstIntersectionPoint);

            //Идея такова - если касательная к минимальному по х эффективному ресурсу больше, чем к максимальному, 
            //то минимальный ресурс образует кусок грани, который находится по правую сторону от луча, идущего из 0 к максимальному эффективному ресурсу
            //с правой стороны от него, соответственно, находится максимальный ресурс. А если наоборот, то зеркально эффективные ресурсы переносятся
            if (tangentMinX >= tangentMaxX)
            {
                // Example: minX at (1, ·, 3) has tangent 3 and maxX at (3, ·, 1) has tangent 1/3,
                // so minX goes to FirstPolygon and maxX to SecondPolygon.
                FirstPolygon.Vertexes.Add(minX);
                SecondPolygon.Vertexes.Add(maxX);
            }
            else
            {
                SecondPolygon.Vertexes.Add(minX);
                FirstPolygon.Vertexes.Add(maxX);

            }
            // HeterPolygon starts with the ray start and (0, 0, globalZ); the two hit-based
            // vertices are appended after the lookup.
            CPolygon HeterPolygon = new CPolygon();
            HeterPolygon.Vertexes = new List<CPolyVertex>();
            HeterPolygon.Ribs = new List<CRib>();
            HeterPolygon.Vertexes.Add(firstIntersectionPoint);
            HeterPolygon.Vertexes.Add(undefLine);

            CRib rayThirdStart = new CRib();
            CPolyVertex intersectionFirstPolWithHalfLine = new CPolyVertex();
            //если в FirstPolygon.Vertexes добавлен maxX, то для первого многогранника вершиной классической оболочки с лучом из
            //FirstPolygon.Vertexes[1] является FirstPolygon.Vertexes[2] 
            for (int i = 0; i < FirstPolygon.Vertexes.Count; i++)
                for (int j = 0; j < points.Count; j++)
                {
                    // Only vertices whose IndexOfDMU matches an input cast a ray, and the ray ends
                    // at that input's unshifted coordinates. With several matches the last one
                    // overwrites the hit; with none, the hit stays a freshly constructed
                    // CPolyVertex.
                    if (FirstPolygon.Vertexes[i].IndexOfDMU == points[j].IndexOfDMU)
                    {
                        CPolyVertex assistPoint = new CPolyVertex();
                        assistPoint.IndexOfDMU = points[j].IndexOfDMU;
                        assistPoint.Coordinates[0] = points[j].Coordinates[0];
                        assistPoint.Coordinates[1] = points[j].Coordinates[1];
                        assistPoint.Coordinates[2] = points[j].Coordinates[2];
                        rayThirdStart.StartPoint = firstIntersectionPoint;
                        rayThirdStart.EndPoint = assistPoint;
                        intersectionFirstPolWithHalfLine = GetIntersectionCubePlane(rayThirdStart, globalX, globalY, globalZ);
                    }
                }
            // Copy of the hit with Coordinates[2] raised to globalZ, which gives the polygon an
            // edge at z = globalZ alongside (0, 0, globalZ).
            CPolyVertex intersectionHeterPolWithHalfLine = new CPolyVertex();
            intersectionHeterPolWithHalfLine.Coordinates[0] = intersectionFirstPolWithHalfLine.Coordinates[0];
            intersectionHeterPolWithHalfLine.Coordinates[1] = intersectionFirstPolWithHalfLine.Coordinates[1];
            intersectionHeterPolWithHalfLine.Coordinates[2] = globalZ;
            HeterPolygon.Vertexes.Add(intersectionHeterPolWithHalfLine);
            HeterPolygon.Vertexes.Add(intersectionFirstPolWithHalfLine);





            // For 4 vertices this adds ribs 0–1, 1–2 and 2–3. The closing rib 0–3 below brings the
            // total to 4.
            for (int i = 1; i < HeterPolygon.Vertexes.Count; i++)
            {
                CRib assistCrib = new CRib();
                assistCrib.StartPoint = HeterPolygon.Vertexes[i - 1];
                assistCrib.EndPoint = HeterPolygon.Vertexes[i];
                HeterPolygon.Ribs.Add(assistCrib);
            }
            CRib connectingFirstAndLastRibs = new CRib();
            connectingFirstAndLastRibs.StartPoint = HeterPolygon.Vertexes[0];
            connectingFirstAndLastRibs.EndPoint = HeterPolygon.Vertexes[HeterPolygon.Vertexes.Count - 1];
            HeterPolygon.Ribs.Add(connectingFirstAndLastRibs);

            effPolygons.Add(HeterPolygon);

            // SurfaceEqualToPlotEquation holds the ray start, (globalX, 0, 0), the hit moved to x
            // = globalX, and the hit itself, in that order.
            CPolygon SurfaceEqualToPlotEquation = new CPolygon();
            SurfaceEqualToPlotEquation.Vertexes = new List<CPolyVertex>();
            SurfaceEqualToPlotEquation.Ribs = new List<CRib>();
            SurfaceEqualToPlotEquation.Vertexes.Add(firstIntersectionPoint);
            SurfaceEqualToPlotEquation.Vertexes.Add(origin);

            CRib rayFourthStart = new CRib();
            CPolyVertex intersectionSecondPolWithHalfLine = new CPolyVertex();
            for (int i = 0; i < SecondPolygon.Vertexes.Count; i++)
                for (int j = 0; j < points.Count; j++)
                {
                    // Same lookup as for FirstPolygon, now over SecondPolygon's vertices: the last
                    // matching input decides the hit.
                    if (SecondPolygon.Vertexes[i].IndexOfDMU == points[j].IndexOfDMU)
                    {
                        CPolyVertex assistPoint = new CPolyVertex();
                        assistPoint.IndexOfDMU = points[j].IndexOfDMU;
                        assistPoint.Coordinates[0] = points[j].Coordinates[0];
                        assistPoint.Coordinates[1] = points[j].Coordinates[1];
                        assistPoint.Coordinates[2] = points[j].Coordinates[2];
                        rayFourthStart.StartPoint = firstIntersectionPoint;
                        rayFourthStart.EndPoint = assistPoint;
                        intersectionSecondPolWithHalfLine = GetIntersectionCubePlane(rayFourthStart, globalX, globalY, globalZ);
                    }
                }
            // Keeps the hit's Coordinates[1] and Coordinates[2] and sets Coordinates[0] to
            // globalX.
            CPolyVertex intersectionYOZWithHalfLine = new CPolyVertex();
            intersectionYOZWithHalfLine.Coordinates[0] = globalX;
            intersectionYOZWithHalfLine.Coordinates[1] = intersectionSecondPolWithHalfLine.Coordinates[1];
            intersectionYOZWithHalfLine.Coordinates[2] = intersectionSecondPolWithHalfLine.Coordinates[2];
            SurfaceEqualToPlotEquation.Vertexes.Add(intersectionYOZWithHalfLine);
            SurfaceEqualToPlotEquation.Vertexes.Add(intersectionSecondPolWithHalfLine);

            // Builds the ribs the same way as for HeterPolygon: consecutive pairs, then a closing
            // rib from vertex 0 to the last vertex.
            for (int i = 1; i < SurfaceEqualToPlotEquation.Vertexes.Count; i++)
            {
                CRib assistCrib = new CRib();
                assistCrib.StartPoint = SurfaceEqualToPlotEquation.Vertexes[i - 1];
                assistCrib.EndPoint = SurfaceEqualToPlotEquation.Vertexes[i];
                SurfaceEqualToPlotEquation.Ribs.Add(assistCrib);
            }
            CRib connectingFirstAndLastRibsNow = new CRib();
            connectingFirstAndLastRibsNow.StartPoint = SurfaceEqualToPlotEquation.Vertexes[0];
            connectingFirstAndLastRibsNow.EndPoint = SurfaceEqualToPlotEquation.Vertexes[SurfaceEqualToPlotEquation.Vertexes.Count - 1];
            SurfaceEqualToPlotEquation.Ribs.Add(connectingFirstAndLastRibsNow);

            effPolygons.Add(SurfaceEqualToPlotEquation);

            return effPolygons;
        }

        /// <summary>
        /// Intersects the ray with three triangles and returns the first hit that falls within the
        /// tolerance window of its face. The faces are tried in the order y-face, z-face, x-face.
        /// </summary>
        public CPolyVertex GetIntersectionCubePlane(CRib ray, double globalX, double globalY, double globalZ)
        {
            #region create polygons
            // polygon1 lies close to y = globalY, polygon2 close to z = globalZ and polygon3 close
            // to x = globalX. Each has vertices offset by 0.0001 from the exact face.
            CPolygon polygon1 = new CPolygon();
            polygon1.Vertexes = new List<CPolyVertex>();
            polygon1.Ribs = new List<CRib>();
            CPolyVertex firstPoint = new CPolyVertex();
            firstPoint.Coordinates[0] = 0;
            firstPoint.Coordinates[1] = globalY;
            firstPoint.Coordinates[2] = 0;
            CPolyVertex secondPoint = new CPolyVertex();
            secondPoint.Coordinates[0] = 0.0001;
            secondPoint.Coordinates[1] = globalY + 0.0001;
            secondPoint.Coordinates[2] = globalZ;
            CPolyVertex thirdPoint = new CPolyVertex();
            thirdPoint.Coordinates[0] = globalX + 0.0001;
            thirdPoint.Coordinates[1] = globalY + 0.0001;
            thirdPoint.Coordinates[2] = 0.0001;
            polygon1.Vertexes.Add(firstPoint);
            polygon1.Vertexes.Add(secondPoint);
            polygon1.Vertexes.Add(thirdPoint);

            CPolygon polygon2 = new CPolygon();
            polygon2.Vertexes = new List<CPolyVertex>();
            polygon2.Ribs = new List<CRib>();
            CPolyVertex fourthPoint = new CPolyVertex();
            fourthPoint.Coordinates[0] = 0;
            fourthPoint.Coordinates[1] = 0;
            fourthPoint.Coordinates[2] = globalZ;
            CPolyVertex fifthPoint = new CPolyVertex();
            fifthPoint.Coordinates[0] = 0.0001;
            fifthPoint.Coordinates[1] = globalY;
            fifthPoint.Coordinates[2] = globalZ + 0.0001;
            CPolyVertex sixthPoint = new CPolyVertex();
            sixthPoint.Coordinates[0] = globalX;
            sixthPoint.Coordinates[1] = 0.0001;
            sixthPoint.Coordinates[2] = globalZ + 0.0001;
            polygon2.Vertexes.Add(fourthPoint);
            polygon2.Vertexes.Add(fifthPoint);
            polygon2.Vertexes.Add(sixthPoint);

            CPolygon polygon3 = new CPolygon();
            polygon3.Vertexes = new List<CPolyVertex>();
            polygon3.Ribs = new List<CRib>();
            CPolyVertex seventhPoint = new CPolyVertex();
            seventhPoint.Coordinates[0] = globalX;
            seventhPoint.Coordinates[1] = 0;
            seventhPoint.Coordinates[2] = 0;
            CPolyVertex eighthPoint = new CPolyVertex();
            eighthPoint.Coordinates[0] = globalX + 0.0001;
            eighthPoint.Coordinates[1] = globalY;
            eighthPoint.Coordinates[2] = 0.0001;
            CPolyVertex ninthPoint = new CPolyVertex();
            ninthPoint.Coordinates[0] = globalX + 0.0001;
            ninthPoint.Coordinates[1] = 0.0001;
            ninthPoint.Coordinates[2] = globalZ;
            polygon3.Vertexes.Add(seventhPoint);
            polygon3.Vertexes.Add(eighthPoint);
            polygon3.Vertexes.Add(ninthPoint);
            #endregion

            CPolyVertex intersectionPoint = new CPolyVertex();
            // Tolerances are 0.1% of each box size; for example, globalX = 10 gives coefX = 0.01,
            // so the y-face accepts x in [-0.01, 10.0101].
            double coefX = globalX * 0.001;
            double coefY = globalY * 0.001;
            double coefZ = globalZ * 0.001;
            // All three intersections are computed before any test, so each call runs even when
            // the first face already matches.
            double[] XOYIntersectionPoint = GetIntersectionPoint_TriangleAndSegment(ray, polygon1);
            double[] ZOXIntersectionPoint = GetIntersectionPoint_TriangleAndSegment(ray, polygon2);
            double[] ZOYIntersectionPoint = GetIntersectionPoint_TriangleAndSegment(ray, polygon3);
            // A y-face hit is accepted when its x lies within the first-to-third vertex span and
            // its z within the first-to-second span, each widened by the tolerance.
            if (XOYIntersectionPoint[0] >= firstPoint.Coordinates[0] - coefX &&
                XOYIntersectionPoint[0] <= thirdPoint.Coordinates[0] + coefX &&
                XOYIntersectionPoint[2] >= firstPoint.Coordinates[2] - coefZ &&
                XOYIntersectionPoint[2] <= secondPoint.Coordinates[2] + coefZ)
            {
                // The returned array is assigned by reference, not copied element by element.
                intersectionPoint.Coordinates = XOYIntersectionPoint;
            }
            else if (ZOXIntersectionPoint[0] >= fourthPoint.Coordinates[0] - coefX && ZOXIntersectionPoint[0] <= sixthPoint.Coordinates[0] + coefX &&
                ZOXIntersectionPoint[1] >= fourthPoint.Coordinates[1] - coefY && ZOXIntersectionPoint[1] <= fifthPoint.Coordinates[1] + coefY)
            {
                intersectionPoint.Coordinates = ZOXIntersectionPoint;
            }


            else if (ZOYIntersectionPoint[1] >= seventhPoint.Coordinates[1] - coefY && ZOYIntersectionPoint[1] <= eighthPoint.Coordinates[1] + coefY &&
                ZOYIntersectionPoint[2] >= seventhPoint.Coordinates[2] - coefZ && ZOYIntersectionPoint[2] <= ninthPoint.Coordinates[2] + coefZ)
            {
                intersectionPoint.Coordinates = ZOYIntersectionPoint;
            }

            // If no face passes its test, the result is a new CPolyVertex with whatever
            // Coordinates its constructor sets.
            return intersectionPoint;
        }

        /// <summary>
        /// Tests whether a point lies on a rib by comparing the sum of its distances to both rib
        /// ends with the rib's own length.
        /// </summary>
        private bool CheckPointLocationOnRib(CPolyVertex point, CRib rib, double eps)
        {
            bool location = false;
            double distanceRad = GetEuclidDistance(rib.StartPoint.Coordinates, rib.EndPoint.Coordinates);
            double startDist = GetEuclidDistance(rib.StartPoint.Coordinates, point.Coordinates);
            double endDist = GetEuclidDistance(rib.EndPoint.Coordinates, point.Coordinates);
            double assistP = startDist + endDist;
            // Example: distances 1 and 1 to a rib of length 2 differ from the length by 0, so the
            // point is on the rib; distances 1.5 and 1.5 differ by 1 > eps, so it is not.
            if (Math.Abs(assistP - distanceRad) <= eps)
                location = true;

            return location;
        }

        /// <summary>
        /// Returns the points where nine fixed box ribs meet the plane through the origin,
        /// firstPoint and secondPoint. The result holds between 0 and 9 points, in rib order.
        /// </summary>
        private List<CPolyVertex> GetIntersectionRibsCubePlane(CPolyVertex firstPoint, CPolyVertex secondPoint, double globalX, double globalY, double globalZ)
        {
            List<CPolyVertex> intersectionPoints = new List<CPolyVertex>();

            #region set ribs to global polygons
            // Ribs one to four outline the y-face, five to seven the z-face, and eight and nine
            // the x-face. Several ribs share endpoint objects, such as firstEndPoint and
            // sixthStartPoint.
            List<CRib> globalRibs = new List<CRib>();
            CPolyVertex firstStartPoint = new CPolyVertex();
            firstStartPoint.Coordinates[0] = 0;
            firstStartPoint.Coordinates[1] = globalY;
            firstStartPoint.Coordinates[2] = 0;
            CPolyVertex firstEndPoint = new CPolyVertex();
            firstEndPoint.Coordinates[0] = 0.0001;
            firstEndPoint.Coordinates[1] = globalY + 0.0001;
            firstEndPoint.Coordinates[2] = globalZ;
            CPolyVertex secondStartPoint = new CPolyVertex();
            secondStartPoint.Coordinates[0] = globalX + 0.0001;
            secondStartPoint.Coordinates[1] = globalY + 0.0001;
            secondStartPoint.Coordinates[2] = 0.0001;
            CPolyVertex secondEndPoint = new CPolyVertex();
            secondEndPoint.Coordinates[0] = globalX + 0.0001;
            secondEndPoint.Coordinates[1] = globalY + 0.0001;
            secondEndPoint.Coordinates[2] = globalZ + 0.0001;
            CRib firstRib = new CRib();
            firstRib.StartPoint = firstStartPoint;
            firstRib.EndPoint = firstEndPoint;
            globalRibs.Add(firstRib);
            CRib secondRib = new CRib();
            secondRib.StartPoint = firstEndPoint;
            secondRib.EndPoint = secondEndPoint;
            globalRibs.Add(secondRib);
            CRib thirdRib = new CRib();
            thirdRib.StartPoint = secondEndPoint;
            thirdRib.EndPoint = secondStartPoint;
            globalRibs.Add(thirdRib);
            CRib fourthRib = new CRib();
            fourthRib.StartPoint = firstStartPoint;
            fourthRib.EndPoint = secondStartPoint;
            globalRibs.Add(fourthRib);

            CPolyVertex fifthStartPoint = new CPolyVertex();
            fifthStartPoint.Coordinates[0] = 0;
            fifthStartPoint.Coordinates[1] = 0;
            fifthStartPoint.Coordinates[2] = globalZ;
            CPolyVertex fifthEndPoint = new CPolyVertex();
            fifthEndPoint.Coordinates[0] = 0.0001;
            fifthEndPoint.Coordinates[1] = globalY;
            fifthEndPoint.Coordinates[2] = globalZ + 0.0001;
            CPolyVertex sixthEndPoint = new CPolyVertex();
            sixthEndPoint.Coordinates[0] = globalX;
            sixthEndPoint.Coordinates[1] = 0.0001;
            sixthEndPoint.Coordinates[2] = globalZ + 0.0001;
            CPolyVertex sixthStartPoint = new CPolyVertex();
            sixthStartPoint.Coordinates[0] = globalX + 0.0001;
            sixthStartPoint.Coordinates[1] = globalY + 0.0001;
            sixthStartPoint.Coordinates[2] = globalZ + 0.0001;
            CRib fifthRib = new CRib();
            fifthRib.StartPoint = fifthStartPoint;
            fifthRib.EndPoint = fifthEndPoint;
            globalRibs.Add(fifthRib);
            CRib sixthRib = new CRib();
            sixthRib.StartPoint = sixthStartPoint;
            sixthRib.EndPoint = sixthEndPoint;
            globalRibs.Add(sixthRib);
            CRib seventhRib = new CRib();
            seventhRib.StartPoint = sixthEndPoint;
            seventhRib.EndPoint = fifthStartPoint;
            globalRibs.Add(seventhRib);
            CPolyVertex seventhStartPoint = new CPolyVertex();
            seventhStartPoint.Coordinates[0] = globalX;
            seventhStartPoint.Coordinates[1] = 0;
            seventhStartPoint.Coordinates[2] = 0;
            CPolyVertex seventhEndPoint = new CPolyVertex();
            seventhEndPoint.Coordinates[0] = globalX + 0.0001;
            seventhEndPoint.Coordinates[1] = globalY;
            seventhEndPoint.Coordinates[2] = 0.0001;
            CPolyVertex eightEndPoint = new CPolyVertex();
            eightEndPoint.Coordinates[0] = globalX + 0.0001;
            eightEndPoint.Coordinates[1] = 0.0001;
            eightEndPoint.Coordinates[2] = globalZ;
            CRib eightRib = new CRib();
            eightRib.StartPoint = seventhEndPoint;
            eightRib.EndPoint = seventhStartPoint;
            globalRibs.Add(eightRib);
            CRib ninthRib = new CRib();
            ninthRib.StartPoint = seventhStartPoint;
            ninthRib.EndPoint = eightEndPoint;
            globalRibs.Add(ninthRib);
            #endregion

            CPolygon firstPlanePolygone = new CPolygon();
            firstPlanePolygone.Vertexes = new List<CPolyVertex>();
            firstPlanePolygone.Ribs = new List<CRib>();
            CPolyVertex originOfCoordinates = new CPolyVertex();
            originOfCoordinates.Coordinates[0] = 0;
            originOfCoordinates.Coordinates[1] = 0;
            originOfCoordinates.Coordinates[2] = 0;

            // The triangle is the origin followed by the two input vertices; the input objects
            // themselves are placed in it.
            firstPlanePolygone.Vertexes.Add(originOfCoordinates);
            firstPlanePolygone.Vertexes.Add(firstPoint);
            firstPlanePolygone.Vertexes.Add(secondPoint);


            // A rib whose intersection with the plane falls off the rib itself is discarded by the
            // distance test, which uses eps = 0.0001.
            for (int i = 0; i < globalRibs.Count; i++)
            {
                double[] intersectionPoint = GetIntersectionPoint_TriangleAndSegment(globalRibs[i], firstPlanePolygone);
                double eps = 0.0001;
                CPolyVertex mediantePoint = new CPolyVertex();
                mediantePoint.Coordinates[0] = intersectionPoint[0];
                mediantePoint.Coordinates[1] = intersectionPoint[1];
                mediantePoint.Coordinates[2] = intersectionPoint[2];
                bool location = this.CheckPointLocationOnRib(mediantePoint, globalRibs[i], eps);
                if (location == true)
                {
                    CPolyVertex intersectionPointCCR = new CPolyVertex();
                    // The kept point reuses the intersection array returned for this rib.
                    intersectionPointCCR.Coordinates = intersectionPoint;
                    intersectionPoints.Add(intersectionPointCCR);
                }

            }





            // Points are not deduplicated, so two ribs that meet the plane at a shared endpoint
            // may both contribute it.
            return intersectionPoints;
        }

        /// <summary>
        /// Builds a closed polygon from the first ray hit, the qualifying rib points, the second
        /// ray hit and (0, 0, 0). Its ribs join neighbours in that order and then run from the
        /// origin back to the first hit.
        /// </summary>
        private CPolygon CreateFacetCCR(CPolyVertex intersectionFirstRayCCR, CPolyVertex intersectionSecondRayCCR, List<CPolyVertex> intersectionRibsCubePlane)
        {
            CPolyVertex originOfCoordinates = new CPolyVertex();
            originOfCoordinates.Coordinates[0] = 0;
            originOfCoordinates.Coordinates[1] = 0;
            originOfCoordinates.Coordinates[2] = 0;

            CPolygon assistPolygon = new CPolygon();
            assistPolygon.Vertexes = new List<CPolyVertex>();

            assistPolygon.Vertexes.Add(intersectionFirstRayCCR);
            for (int i = 0; i < intersectionRibsCubePlane.Count; i++)
            {
                // Both ray tangents are fixed for the whole loop. Any zero Coordinates[0] makes a
                // tangent infinite or NaN, and a NaN tangent keeps that point out.
                double tangentFirstRay = intersectionFirstRayCCR.Coordinates[2] / intersectionFirstRayCCR.Coordinates[0];
                double tangentSecondRay = intersectionSecondRayCCR.Coordinates[2] / intersectionSecondRayCCR.Coordinates[0];
                double tangentIntersectionRibCube = intersectionRibsCubePlane[i].Coordinates[2] / intersectionRibsCubePlane[i].Coordinates[0];
                // A rib point is kept only when its z/x tangent lies between the second ray's and
                // the first ray's, inclusive. Example: with hits (1, ·, 2) and (2, ·, 1), the
                // tangents are 2 and 0.5, so (1, ·, 1), tangent 1, is kept and (1, ·, 3), tangent
                // 3, is dropped. If the first tangent is below the second, no rib point passes.
                if (tangentFirstRay >= tangentIntersectionRibCube && tangentSecondRay <= tangentIntersectionRibCube)
                {
                    // Kept points follow the list order from GetIntersectionRibsCubePlane and are
                    // not sorted by angle.
                    assistPolygon.Vertexes.Add(intersectionRibsCubePlane[i]);
                }
            }
            assistPolygon.Vertexes.Add(intersectionSecondRayCCR);
            assistPolygon.Vertexes.Add(originOfCoordinates);
            assistPolygon.Ribs = new List<CRib>();
            // With k kept rib points there are k+3 vertices, k+2 consecutive ribs and one closing
            // rib.
            for (int i = 0; i < assistPolygon.Vertexes.Count - 1; i++)
            {
                CRib assistRib = new CRib();
                assistRib.StartPoint = assistPolygon.Vertexes[i];
                assistRib.EndPoint = assistPolygon.Vertexes[i + 1];
                assistPolygon.Ribs.Add(assistRib);
            }
            CRib connectingFirstAndLastRibs = new CRib();
            connectingFirstAndLastRibs.StartPoint = originOfCoordinates;
            connectingFirstAndLastRibs.EndPoint = intersectionFirstRayCCR;
            assistPolygon.Ribs.Add(connectingFirstAndLastRibs);

            return assistPolygon;
        }

    }
}
