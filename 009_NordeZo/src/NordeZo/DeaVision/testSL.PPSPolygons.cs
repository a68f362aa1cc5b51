/*
 * Builds the polygons, curves and cutting planes used to draw the frontier, isoprofit and isocost
 * views. The shared state is the `CCRSource3D` object table, the `eps_eff` offset, the
 * `globalX`/`globalY`/`globalZ` and `globalX_ccr`/`globalY_ccr`/`globalZ_ccr` bounds, and
 * `effFrontierCCR`. The 2D outline methods take frontier points or ribs and close them with
 * corners on the axes and on the right bound. The isoprofit and isocost methods first build a
 * small triangle around one object's point. `GetNormalVectorForPlane` then turns that triangle
 * into a plane. The plane is then intersected with the frontier, with the unenveloped polygons, or
 * with the global box.
 */
using PackagesLib;
using System;
using System.Collections.Generic;

namespace NordeZo.DeaVision {
    internal partial class testSL {
        /// <summary>
        /// Closes the first rib of the best-point curve into an outline down to the X axis and back
        /// to the origin. The route depends on where that rib ends.
        /// </summary>
        public CPolygon GetPPSPolygonCCR_2D(List<int> BestList) {
            // This offset sets the border tolerance in the branch test and the Z lift given to the
            // corner vertices.
            double eps1 = eps_eff;

            CPolygon curve = new CPolygon();
            curve.Vertexes = new List<CPolyVertex>();
            curve.Ribs = new List<CRib>();

            // The rows of `CCRSource3D` picked by `BestList` become vertices. Only the first rib
            // made from them is used below, so at least one rib must come back or `curve2[0]`
            // throws.
            List<CPolyVertex> curve1 = CreateBestPointsList(CCRSource3D, BestList);

            CPolygon effD = new CPolygon();
            List<CRib> curve2 = GetRibsCCR(curve1);
            CRib rib1 = curve2[0];

            double rib1_EndPoint_X = curve2[0].EndPoint.Coordinates[0];
            double rib1_EndPoint_Y = curve2[0].EndPoint.Coordinates[1];
            // If the rib ends well left of the right bound but near the top, the outline goes via
            // the top-right corner. For example, with `globalX_ccr`=10, `globalY_ccr`=8 and
            // eps=0.01, an end at (5, 7.99) passes both tests (5 < 9.98 and 7.99 > 7.98). It then
            // runs to (10,8), (10,0) and (0,0).
            if (rib1_EndPoint_X < globalX_ccr - (eps1 * 2) && rib1_EndPoint_Y > globalY_ccr - (eps1 * 2)) {
                // This is the same `CRib` object as the first curve rib, not a copy, so the
                // polygon shares it with `curve2`.
                CRib rib2 = rib1;
                curve.Ribs.Add(rib2);

                CRib rib3 = new CRib();
                // The new rib is made to start at the previous rib's end so the ribs form a
                // connected chain.
                rib2.EndPoint.CopyTo(rib3.StartPoint);

                rib3.EndPoint.Coordinates[0] = globalX_ccr;
                rib3.EndPoint.Coordinates[1] = globalY_ccr;
                curve.Ribs.Add(rib3);

                CRib rib4 = new CRib();
                rib3.EndPoint.CopyTo(rib4.StartPoint);
                rib4.EndPoint.Coordinates[0] = globalX_ccr;
                rib4.EndPoint.Coordinates[1] = 0;
                curve.Ribs.Add(rib4);

                CRib rib5 = new CRib();
                rib4.EndPoint.CopyTo(rib5.StartPoint);
                rib5.EndPoint.Coordinates[0] = 0;
                rib5.EndPoint.Coordinates[1] = 0;
                curve.Ribs.Add(rib5);

                // Each rib contributes its start point as a vertex, so the final origin point
                // appears only as the end of the last rib. This branch gives 4 vertices.
                for (int i = 0; i < curve.Ribs.Count; i++) {
                    CPolyVertex vertex = new CPolyVertex();
                    curve.Ribs[i].StartPoint.CopyTo(vertex);
                    // Index 1 is the first rib's end and index 2 is the top-right corner. Only
                    // these vertex objects are lifted by eps1 in Z. The ribs' own points are
                    // separate objects and are not changed.
                    if (i == 1 || i == 2) {
                        vertex.Coordinates[2] += eps1;
                    }
                    curve.Vertexes.Add(vertex);
                }
            } else {
                // This branch handles a rib that ends near the right bound or low in Y. It goes
                // straight down to (`globalX_ccr`, 0) and then to the origin, giving 3 ribs and 3
                // vertices.
                CRib rib6 = rib1;
                curve.Ribs.Add(rib6);

                CRib rib7 = new CRib();
                rib6.EndPoint.CopyTo(rib7.StartPoint);
                rib7.EndPoint.Coordinates[0] = globalX_ccr;
                rib7.EndPoint.Coordinates[1] = 0;
                curve.Ribs.Add(rib7);

                CRib rib8 = new CRib();
                rib7.EndPoint.CopyTo(rib8.StartPoint);
                rib8.EndPoint.Coordinates[0] = 0;
                rib8.EndPoint.Coordinates[1] = 0;
                curve.Ribs.Add(rib8);

                for (int i = 0; i < curve.Ribs.Count; i++) {
                    CPolyVertex vertex = new CPolyVertex();
                    curve.Ribs[i].StartPoint.CopyTo(vertex);
                    // Index 1 is the start of the vertical rib, that is, the first rib's end. It
                    // is the only vertex lifted in Z here.
                    if (i == 1) {
                        vertex.Coordinates[2] += eps1;
                    }
                    curve.Vertexes.Add(vertex);
                }
            }

            return curve;
        }

        /// <summary>
        /// Turns frontier ribs into an open chain of vertices with no ribs. The chain starts on the
        /// X axis below the leftmost corner, runs through the corners, and ends at `globalX`.
        /// </summary>
        public CPolygon GetPPSPolygonBCC_2D(List<CRib> frontierBCC) {
            List<CPolyVertex> curveCorners = new List<CPolyVertex>();
            CPolygon shell = new CPolygon();
            // Both ends of every rib are collected, so shared corners appear more than once before
            // the filtering step.
            for (int i = 0; i < frontierBCC.Count; i++) {
                curveCorners.Add(frontierBCC[i].StartPoint);
                curveCorners.Add(frontierBCC[i].EndPoint);
            }

            // For each entry, other entries whose `IndexOfDMU` equals its own are removed from the
            // list.
            for (int i = 0; i < curveCorners.Count; i++) {
                for (int j = 0; j < curveCorners.Count; j++) {
                    if (i != j && curveCorners[i].IndexOfDMU == curveCorners[j].IndexOfDMU) {
                        curveCorners.RemoveAt(j); // Удаление элемента из списка
                    }
                }
            }

            // The chain uses the order returned by `SortPointsIncreaseX`. Element 0 is read next,
            // so `frontierBCC` must not be empty.
            List<CPolyVertex> cornersListSorted = shell.SortPointsIncreaseX(curveCorners);
            List<CPolyVertex> curve = new List<CPolyVertex>();
            CPolyVertex zeroPoint = new CPolyVertex();
            // The first point drops the leftmost corner onto Y=0. For example, corners (2,3) and
            // (5,6) with `globalX`=10 give (2,0), (2,3), (5,6), (10,6), (10,0).
            zeroPoint.Coordinates[0] = cornersListSorted[0].Coordinates[0];
            zeroPoint.Coordinates[1] = 0;
            curve.Add(zeroPoint);
            for (int i = 0; i < cornersListSorted.Count; i++) {
                curve.Add(cornersListSorted[i]);
            }

            CPolyVertex point3 = new CPolyVertex();
            point3.Coordinates[0] = globalX;
            // The right edge keeps the Y of the last sorted corner and then drops to Y=0 at
            // `globalX`.
            point3.Coordinates[1] = cornersListSorted[cornersListSorted.Count - 1].Coordinates[1];
            curve.Add(point3);

            CPolyVertex point4 = new CPolyVertex();
            point4.Coordinates[0] = globalX;
            point4.Coordinates[1] = 0;
            curve.Add(point4);

            CPolygon curveToReturn = new CPolygon();
            curveToReturn.Vertexes = new List<CPolyVertex>();
            curveToReturn.Ribs = new List<CRib>();
            for (int i = 0; i < curve.Count; i++) {
                curveToReturn.Vertexes.Add(curve[i]);
            }

            return curveToReturn;
        }

        /// <summary>
        /// Rotates the point about the origin in the X-Z plane onto the ray that has the line's
        /// direction. The distance from the origin and the Y value are kept.
        /// </summary>
        double[] GetProjectionCoordinates_PointToLine(double[] srcPointCoordinates, CRib line) {
            double xOfPoint_X = line.StartPoint.Coordinates[0];
            double xOfPoint_Z = line.StartPoint.Coordinates[2];
            double xOfPoint1_X = line.EndPoint.Coordinates[0];
            double xOfPoint1_Z = line.EndPoint.Coordinates[2];
            // `line1` is the line's length projected on X-Z, and `line2` is the point's distance
            // from the origin in X-Z. If either is zero, the divisions below give NaN or infinity,
            // `Acos` returns NaN, and so does the result.
            double line1 = Math.Sqrt((xOfPoint1_X - xOfPoint_X) * (xOfPoint1_X - xOfPoint_X) + (xOfPoint1_Z - xOfPoint_Z) * (xOfPoint1_Z - xOfPoint_Z));
            double line2 = Math.Sqrt((srcPointCoordinates[0]) * (srcPointCoordinates[0]) + (srcPointCoordinates[2]) * (srcPointCoordinates[2]));

            double cosa1 = srcPointCoordinates[0] / line2;
            double cosb1 = srcPointCoordinates[2] / line2;
            // The absolute differences put the line's direction angles `a2` and `b2` in 0 to 90
            // degrees, with `a2` + `b2` = 90 degrees.
            double cosa2 = Math.Abs(xOfPoint1_X - xOfPoint_X) / line1;
            double cosb2 = Math.Abs(xOfPoint1_Z - xOfPoint_Z) / line1;

            double a1 = Math.Acos(cosa1);
            double b1 = Math.Acos(cosb1);
            double a2 = Math.Acos(cosa2);
            double b2 = Math.Acos(cosb2);

            double a1Angle = MathEx.RadToDeg(a1);
            double b1Angle = MathEx.RadToDeg(b1);
            double a2Angle = MathEx.RadToDeg(a2);
            double b2Angle = MathEx.RadToDeg(b2);

            // `gamma` + `a1` equals 90° − `b2`, which is the line's angle from the X axis. For
            // example, point (3,0,4) gives `line2`=5 and `a1`=53.13°. A line from (0,0,0) to
            // (1,0,1) gives `b2`=45°, so `gamma`=−8.13° and the result is (3.54, 0, 3.54).
            double gamma = (Math.PI / 2) - (b2 + a1);
            double gammaAngle = MathEx.RadToDeg(gamma);

            double[] coords = new double[3];
            coords[0] = line2 * Math.Cos(gamma + a1);
            coords[1] = srcPointCoordinates[1];
            coords[2] = line2 * Math.Sin(gamma + a1);

            return coords;
        }

        /// <summary>
        /// The triangle passes through the object's own point. The other two vertices sit near the
        /// X=0 and Z=0 planes, with small fixed offsets in the other coordinates so the three
        /// points are not equal.
        /// </summary>
        CPolygon CreateTriangleForIsoprofitPlaneCCR(int currObject) {
            CPolygon tria = new CPolygon();
            CPolygon triangle = new CPolygon();
            triangle.Vertexes = new List<CPolyVertex>();
            triangle.Ribs = new List<CRib>();

            CPolyVertex pointLordario = new CPolyVertex();
            pointLordario.Coordinates[0] = CCRSource3D[currObject, 0];
            pointLordario.Coordinates[1] = CCRSource3D[currObject, 1];
            pointLordario.Coordinates[2] = CCRSource3D[currObject, 2];

            CPolyVertex point1 = new CPolyVertex();
            point1.Coordinates[0] = 0.0001;
            point1.Coordinates[1] = CCRSource3D[currObject, 1] + 0.0001;
            point1.Coordinates[2] = CCRSource3D[currObject, 2] + 0.0002;

            CPolyVertex point2 = new CPolyVertex();
            point2.Coordinates[0] = CCRSource3D[currObject, 0] + 0.0003;
            point2.Coordinates[1] = CCRSource3D[currObject, 1] + 0.0004;
            point2.Coordinates[2] = 0.00001;

            triangle.Vertexes.Add(pointLordario);
            triangle.Vertexes.Add(point1);
            triangle.Vertexes.Add(point2);

            // The ribs join vertex 0→1 and 1→2, and then 0→2 closes the triangle. The ribs hold
            // references to the vertex objects, not copies.
            for (int i = 1; i < triangle.Vertexes.Count; i++) {
                CRib rib = new CRib();
                rib.StartPoint = triangle.Vertexes[i - 1];
                rib.EndPoint = triangle.Vertexes[i];
                triangle.Ribs.Add(rib);
            }

            CRib rib1 = new CRib();
            rib1.StartPoint = triangle.Vertexes[0];
            rib1.EndPoint = triangle.Vertexes[triangle.Vertexes.Count - 1];
            triangle.Ribs.Add(rib1);

            return triangle;
        }

        /// <summary>
        /// Builds an axis-aligned rectangle at the object's Y. It spans X from 0 to `globalX_ccr`
        /// and Z from 0 to `globalZ_ccr`, with vertices in the order (0,Z), (X,Z), (X,0), (0,0) and
        /// no ribs.
        /// </summary>
        CPolygon CreateIsoprofitPlaneCCR(int currObject) {
            CPolygon envelop = new CPolygon();
            envelop.Vertexes = new List<CPolyVertex>();
            envelop.Ribs = new List<CRib>();

            CPolyVertex point1 = new CPolyVertex();
            point1.Coordinates[0] = 0;
            point1.Coordinates[1] = CCRSource3D[currObject, 1];
            point1.Coordinates[2] = globalZ_ccr;
            envelop.Vertexes.Add(point1);

            CPolyVertex point2 = new CPolyVertex();
            point2.Coordinates[0] = globalX_ccr;
            point2.Coordinates[1] = CCRSource3D[currObject, 1];
            point2.Coordinates[2] = globalZ_ccr;
            envelop.Vertexes.Add(point2);

            CPolyVertex point3 = new CPolyVertex();
            point3.Coordinates[0] = globalX_ccr;
            point3.Coordinates[1] = CCRSource3D[currObject, 1];
            point3.Coordinates[2] = 0;
            envelop.Vertexes.Add(point3);

            CPolyVertex point4 = new CPolyVertex();
            point4.Coordinates[0] = 0;
            point4.Coordinates[1] = CCRSource3D[currObject, 1];
            point4.Coordinates[2] = 0;
            envelop.Vertexes.Add(point4);

            return envelop;
        }

        /// <summary>
        /// Cuts the isoprofit plane through the object with both the efficient frontier and the
        /// unenveloped polygons. Only the intersection lines, the third out value, are kept.
        /// </summary>
        List<CRib> GetIsoprofitCurveCCR(int currObject) {
            List<CRib> isoprofitCurve = new List<CRib>();

            List<CPolygon> effUnenvel = GetEffUnenvelopCCR();
            CPolygon triangle = CreateTriangleForIsoprofitPlaneCCR(currObject);
            double[] normalVector = GetNormalVectorForPlane(triangle);

            List<CPolygon> list1 = new List<CPolygon>();
            List<CPolygon> list2 = new List<CPolygon>();
            List<CRib> list3 = new List<CRib>();
            CPolygon list4 = new CPolygon();
            bool intersectionExistsCCR = false;
            // The split polygon lists, the points and the existence flag from these calls are not
            // used here.
            triangle.CreateIntersectionEnvelopeByPlaneCCR(effFrontierCCR, normalVector, out list1, out list2, out list3, out list4, out intersectionExistsCCR);

            List<CPolygon> list11 = new List<CPolygon>();
            List<CPolygon> list12 = new List<CPolygon>();
            List<CRib> list13 = new List<CRib>();
            CPolygon list14 = new CPolygon();
            bool intersectionExistsCCR2 = false;
            triangle.CreateIntersectionEnvelopeByPlaneCCR(effUnenvel, normalVector, out list11, out list12, out list13, out list14, out intersectionExistsCCR2);

            // Frontier intersection lines come first, followed by the unenvelop lines, in the
            // order the intersection returned them.
            for (int i = 0; i < list3.Count; i++) {
                isoprofitCurve.Add(list3[i]);
            }
            for (int i = 0; i < list13.Count; i++) {
                isoprofitCurve.Add(list13[i]);
            }
            return isoprofitCurve;
        }

        /// <summary>
        /// Flattens the isoprofit curve into a vertex chain, closes it with ribs, and appends one
        /// extra vertex just past the curve's largest X and Z.
        /// </summary>
        CPolygon CreateBorderedIsoprofitPolygonCCR(int currObject) {
            CPolygon shell = new CPolygon();
            shell.Vertexes = new List<CPolyVertex>();
            shell.Ribs = new List<CRib>();

            List<CRib> list1 = GetIsoprofitCurveCCR(currObject);
            List<CPolyVertex> list2 = new List<CPolyVertex>();

            for (int i = 0; i < list1.Count; i++) {
                list2.Add(list1[i].StartPoint);
                list2.Add(list1[i].EndPoint);
            }
            for (int i = 1; i < list2.Count; i++) {
                // `==` on the `double[]` arrays compares references. Two entries count as
                // duplicates only when they share the same `Coordinates` array, as when a rib's
                // end is the same vertex object as the next rib's start.
                if (list2[i].Coordinates == list2[i - 1].Coordinates) {
                    list2.RemoveAt(i - 1);
                }
            }

            // The maxima are taken over X and Z only. `maxZ` may come from a different vertex than
            // `maxX`.
            double maxX = double.MinValue;
            double maxZ = double.MinValue;
            for (int i = 0; i < list2.Count; i++) {
                if (maxX < list2[i].Coordinates[0]) {
                    maxX = list2[i].Coordinates[0];
                }
                if (maxZ < list2[i].Coordinates[2]) {
                    maxZ = list2[i].Coordinates[2];
                }
            }

            CPolyVertex pointNew = new CPolyVertex();
            pointNew.Coordinates[0] = maxX + 0.0001;
            // This reads `list2[0]`, so an empty isoprofit curve throws here.
            pointNew.Coordinates[1] = list2[0].Coordinates[1] + 0.00001;
            pointNew.Coordinates[2] = maxZ;

            for (int i = 0; i < list2.Count; i++) {
                shell.Vertexes.Add(list2[i]);
            }
            // The extra vertex goes into `Vertexes` only. No rib below touches it.
            shell.Vertexes.Add(pointNew);

            for (int i = 1; i < list2.Count; i++) {
                CRib rib = new CRib();
                rib.StartPoint = list2[i - 1];
                rib.EndPoint = list2[i];
                shell.Ribs.Add(rib);
            }

            // The closing rib joins the first and last chain vertices, so a chain of n vertices
            // gets n ribs.
            CRib rib1 = new CRib();
            rib1.StartPoint = list2[0];
            rib1.EndPoint = list2[list2.Count - 1];
            shell.Ribs.Add(rib1);

            return shell;
        }

        /// <summary>
        /// Returns the intersection flag, and through the out parameters the two frontier parts
        /// that the isoprofit plane of the object splits `effFrontierCCR` into.
        /// </summary>
        bool GetFrontierParts_IsoprofitCCR(int currObject, out List<CPolygon> firstFrontierPart_isoprofitCCR, out List<CPolygon> secondFrontierPart_isoprofitCCR) {
            CPolygon triangle = CreateTriangleForIsoprofitPlaneCCR(currObject);
            double[] normalVector = GetNormalVectorForPlane(triangle);
            firstFrontierPart_isoprofitCCR = new List<CPolygon>();
            secondFrontierPart_isoprofitCCR = new List<CPolygon>();
            List<CRib> interSectionLines = new List<CRib>();
            CPolygon points = new CPolygon();
            bool intersectionExistsCCR;
            triangle.CreateIntersectionEnvelopeByPlaneCCR(effFrontierCCR, normalVector, out firstFrontierPart_isoprofitCCR, out secondFrontierPart_isoprofitCCR, out interSectionLines, out points, out intersectionExistsCCR);
            return intersectionExistsCCR;
        }

        /// <summary>
        /// Works like `GetFrontierParts_IsoprofitCCR`, but splits the polygons from
        /// `GetEffUnenvelopCCR` instead of the frontier.
        /// </summary>
        bool GetUnenvelopParts_IsoprofitCCR(int currObject, out List<CPolygon> firstUnenvelopPart_isoprofitCCR, out List<CPolygon> secondUnenvelopPart_isoprofitCCR) {
            List<CPolygon> effUnenvel = GetEffUnenvelopCCR();
            CPolygon triangle = CreateTriangleForIsoprofitPlaneCCR(currObject);
            double[] normalVector = GetNormalVectorForPlane(triangle);
            firstUnenvelopPart_isoprofitCCR = new List<CPolygon>();
            secondUnenvelopPart_isoprofitCCR = new List<CPolygon>();
            List<CRib> interSectionLines = new List<CRib>();
            CPolygon points = new CPolygon();
            bool intersectionExistsCCR;
            triangle.CreateIntersectionEnvelopeByPlaneCCR(effUnenvel, normalVector, out firstUnenvelopPart_isoprofitCCR, out secondUnenvelopPart_isoprofitCCR, out interSectionLines, out points, out intersectionExistsCCR);
            return intersectionExistsCCR;
        }

        /// <summary>
        /// The first vertex lies at X=`eps_eff` with Z equal to the object's Z divided by the input
        /// ratio. For example, object (4,3,6) with ratio 2 gives (eps,3,3). A ratio of 0 makes this
        /// Z infinite.
        /// </summary>
        CPolygon CreateTriangleForIsocostPlaneCCR(int currObject, double inputsRelation_XtoZ) {
            CPolygon triangle = new CPolygon();
            triangle.Vertexes = new List<CPolyVertex>();
            triangle.Ribs = new List<CRib>();

            CPolyVertex point1 = new CPolyVertex();
            point1.Coordinates[0] = eps_eff;
            point1.Coordinates[1] = CCRSource3D[currObject, 1];
            point1.Coordinates[2] = CCRSource3D[currObject, 2] / inputsRelation_XtoZ;

            CPolyVertex point2 = new CPolyVertex();
            point2.Coordinates[0] = CCRSource3D[currObject, 0];
            // The second vertex is the object's point raised by `eps_eff` in Y. The third is the
            // object's point shifted by `eps_eff` in X and Z and set at Y=`eps_eff`.
            point2.Coordinates[1] = CCRSource3D[currObject, 1] + eps_eff;
            point2.Coordinates[2] = CCRSource3D[currObject, 2];

            CPolyVertex point3 = new CPolyVertex();
            point3.Coordinates[0] = CCRSource3D[currObject, 0] + eps_eff;
            point3.Coordinates[1] = eps_eff;
            point3.Coordinates[2] = CCRSource3D[currObject, 2] + eps_eff;

            triangle.Vertexes.Add(point1);
            triangle.Vertexes.Add(point2);
            triangle.Vertexes.Add(point3);

            for (int i = 1; i < triangle.Vertexes.Count; i++) {
                CRib rib = new CRib();
                rib.StartPoint = triangle.Vertexes[i - 1];
                rib.EndPoint = triangle.Vertexes[i];
                triangle.Ribs.Add(rib);
            }

            CRib rib1 = new CRib();
            rib1.StartPoint = triangle.Vertexes[0];
            rib1.EndPoint = triangle.Vertexes[triangle.Vertexes.Count - 1];
            triangle.Ribs.Add(rib1);

            return triangle;
        }

        /// <summary>
        /// The isocost triangle's plane is clipped to the box bounded by `globalX`, `globalY` and
        /// `globalZ`. Its vertices are then replaced by versions projected onto a fitted plane.
        /// </summary>
        CPolygon CreateIsocostPlaneCCR(int currObject, double inputsRelation_XtoZ) {
            CPolygon triangle = CreateTriangleForIsocostPlaneCCR(currObject, inputsRelation_XtoZ);
            double[] normalVector = GetNormalVectorForPlane(triangle);

            CPolygon isocostPlane = triangle.GetIntersectionPlane_Global(normalVector, globalX, globalY, globalZ);
            // `approxim` is a new list holding the same vertex objects, so the approximation's Z
            // rewrites can reach the vertices of `isocostPlane`.
            List<CPolyVertex> approxim = new List<CPolyVertex>();
            for (int i = 0; i < isocostPlane.Vertexes.Count; i++) {
                approxim.Add(isocostPlane.Vertexes[i]);
            }

            isocostPlane.Vertexes = ApproximateIntersectionPlane(approxim);

            return isocostPlane;
        }

        /// <summary>
        /// Fits a plane through three points built from the X, Y and Z extremes of the input. It
        /// then sets each point's Z from that plane at the point's own X and Y, and returns the
        /// points in X order.
        /// </summary>
        List<CPolyVertex> ApproximateIntersectionPlane(List<CPolyVertex> intersectionPlanePoints) {
            // calculating parameters
            // parameters of triangle plane RelationXtoZ = tan(a);  
            double xAccuracyEps = eps_eff;
            double xMax = double.MinValue;
            for (int i = 0; i < intersectionPlanePoints.Count; i++) {
                if (xMax < intersectionPlanePoints[i].Coordinates[0]) {
                    xMax = intersectionPlanePoints[i].Coordinates[0];
                }
            }

            double xMin1 = double.MaxValue;
            for (int i = 0; i < intersectionPlanePoints.Count; i++) {
                if (xMin1 > intersectionPlanePoints[i].Coordinates[0]) {
                    xMin1 = intersectionPlanePoints[i].Coordinates[0];
                }
            }

            double zMax = double.MinValue;
            for (int i = 0; i < intersectionPlanePoints.Count; i++) {
                if (zMax < intersectionPlanePoints[i].Coordinates[2]) {
                    zMax = intersectionPlanePoints[i].Coordinates[2];
                }
            }

            double zMin = double.MaxValue;
            for (int i = 0; i < intersectionPlanePoints.Count; i++) {
                if (zMin > intersectionPlanePoints[i].Coordinates[2]) {
                    zMin = intersectionPlanePoints[i].Coordinates[2];
                }
            }

            double yMax = double.MinValue;
            // `index2` is the first point with the largest Y, because the test is strict. An empty
            // list leaves it at −1 and the next line throws.
            int index2 = -1;
            for (int i = 0; i < intersectionPlanePoints.Count; i++) {
                if (yMax < intersectionPlanePoints[i].Coordinates[1]) {
                    yMax = intersectionPlanePoints[i].Coordinates[1];
                    index2 = i;
                }
            }
            double xMax1 = intersectionPlanePoints[index2].Coordinates[0];
            // The slope is the Z range over the X range. For example, X from 1 to 5 and Z from 2
            // to 10 give 8/4 = 2. If all X values are equal, the division by zero gives infinity
            // or NaN.
            double RelationXtoZ = Math.Abs((zMax - zMin) / (xMin1 - xMax));
            // The intercept makes the line pass through `zMax` at the X of the highest-Y point.
            // With slope 2 and that X = 3, `b` = 10 − 6 = 4.
            double b = zMax - RelationXtoZ * xMax1;

            // equation of the triangle plane
            CPolygon Tri = new CPolygon();
            // The three fit points are at the left edge near Y=0 with `zMax`, at the highest-Y
            // point with Z from the line, and at the right edge at Y=0 with `zMin`. The eps shifts
            // move the first two off those exact values.
            CPolyVertex point1 = new CPolyVertex();
            point1.Coordinates[0] = xMin1;
            point1.Coordinates[1] = xAccuracyEps;
            point1.Coordinates[2] = zMax;

            CPolyVertex point2 = new CPolyVertex();
            point2.Coordinates[0] = xMax1;
            point2.Coordinates[1] = yMax;
            point2.Coordinates[2] = b + xAccuracyEps;

            CPolyVertex point3 = new CPolyVertex();
            point3.Coordinates[0] = xMax;
            point3.Coordinates[1] = 0;
            point3.Coordinates[2] = zMin;

            double[] normalVector = Tri.GetNormalVector(point1, point2, point3);

            // The four values are used as A, B, C, D of Ax + By + Cz + D = 0. That is the form
            // solved for Z in the loop below.
            double A = normalVector[0];
            double B = normalVector[1];
            double C = normalVector[2];
            double D = normalVector[3];

            // approximation
            List<CPolyVertex> intersectionPlanePointsApprox = Tri.SortPointsIncreaseX(intersectionPlanePoints);
            for (int i = 0; i < intersectionPlanePointsApprox.Count; i++) {
                double X = intersectionPlanePointsApprox[i].Coordinates[0];
                double Y = intersectionPlanePointsApprox[i].Coordinates[1];
                // Z comes from the plane at this X and Y. If C is zero (a plane parallel to Z) the
                // division gives infinity or NaN.
                intersectionPlanePointsApprox[i].Coordinates[2] = -1 * ((A * X + B * Y + D) / C);
            }

            return intersectionPlanePointsApprox;
        }

        /// <summary>
        /// Returns a copy of the triangle with its ribs rebuilt. If the triangle reports itself
        /// vertical, the copy's lowest-Y vertex is first moved `eps_eff` toward smaller X.
        /// </summary>
        CPolygon CorrectVerticalTriangle(CPolygon triangle) {
            CPolygon correctedplane = new CPolygon();
            correctedplane.Vertexes = new List<CPolyVertex>();
            correctedplane.Ribs = new List<CRib>();
            // Changes are made on the copy. The index found from the input's vertices is applied
            // to the copy's `Vertexes`, so both must list vertices in the same order.
            triangle.CopyTo(correctedplane);

            bool vert = triangle.IsVertical();
            if (vert == true) {
                double YMIN = double.MaxValue;
                int index = -1;
                double averLenth = 0;
                double toto = 0;
                for (int i = 0; i < triangle.Vertexes.Count; i++) {
                    for (int j = 0; j < triangle.Vertexes.Count; j++) {
                        if (i != j) {
                            double dist = triangle.Vertexes[i].GetEuclidDistanceTo(triangle.Vertexes[j]);
                            toto = toto + dist;
                        }
                    }
                }
                averLenth = toto / triangle.Vertexes.Count;

                double eps1 = eps_eff;
                // The strict comparison picks the first vertex among equal lowest Y values.
                for (int i = 0; i < triangle.Vertexes.Count; i++) {
                    if (YMIN > triangle.Vertexes[i].Coordinates[1]) {
                        YMIN = triangle.Vertexes[i].Coordinates[1];
                        index = i;
                    }
                }
                correctedplane.Vertexes[index].Coordinates[0] = correctedplane.Vertexes[index].Coordinates[0] - eps1;
            }
            // Whatever ribs were copied are dropped, and three new ribs join vertices 0-1, 0-2 and
            // 1-2. At least three vertices are therefore needed.
            correctedplane.Ribs.Clear();

            CRib rib1 = new CRib(correctedplane.Vertexes[0], correctedplane.Vertexes[1]);
            CRib rib2 = new CRib(correctedplane.Vertexes[0], correctedplane.Vertexes[2]);
            CRib rib3 = new CRib(correctedplane.Vertexes[1], correctedplane.Vertexes[2]);
            correctedplane.Ribs.Add(rib1);
            correctedplane.Ribs.Add(rib2);
            correctedplane.Ribs.Add(rib3);
            return correctedplane;
        }

    }
}
