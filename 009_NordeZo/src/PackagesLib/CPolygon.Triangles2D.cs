/*
 * Builds a triangulation one step at a time from a working list of ribs, and provides 2D geometry
 * helpers. SetTriangles takes the first unresearched rib and asks CreateNewPointForTriangle for a
 * third vertex. If one is found, it records the triangle and lets CorrectRibs and
 * RibExistsInRibsList mark shared ribs researched and append new ones. It then returns deep copies
 * of the rib list, the triangles and the initial rib, or, once every rib is researched, the
 * collected triangles. TestTrianglePPS accepts or rejects a triangle by the direction of its
 * normal, and widens its angle bounds by TestTriangleSensitivityPPS near their edges.
 * TwoSegmentsIntersect2D finds a strict crossing of two segments, and PointBelongsToPolygon2D uses
 * it with a horizontal probe segment to test a point against a convex polygon.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PackagesLib
{
    public partial class CPolygon
    {
        /// <summary>
        /// Performs one step per call. On the step path the caller's ribs and trianglesIn lists
        /// change in place: a rib gets IsResearched, new ribs are appended and a triangle is added.
        /// The out values are separate deep copies holding coordinates and IndexOfDMU values.
        /// Returns true only on the terminal path, where every rib is already researched. A step
        /// that adds a triangle or closes a rib returns false, and on that path triangles stays
        /// empty.
        /// </summary>
        public bool SetTriangles(CRib initRib, List<CRib> ribs, CPolyVertex[] sourcePoints_A, 
                                 List<CPolygon> trianglesIn, out List<CRib> newRibs, 
                                 out CRib newInitRib, out List<CPolygon> newTrianglesIn,
                                 out List<CPolygon> triangles)
        {
            // Set to true only by the terminal check below; the step path leaves it false.
            bool newPointCreated = false;
            triangles = new List<CPolygon>();
            // Allocated once. The loop below handles at most one rib per call, so at most one
            // triangle is built into this object.
            CPolygon newTriangle = new CPolygon();

            List<CRib> excessRibs = new List<CRib>();

            // all ribsConcave is researched, exit from recursion
            int iResearchedRibsConcave = 0;
            // Counts researched ribs. An empty ribs list gives 0 == 0, so it also takes the
            // terminal path.
            for (int i = 0; i < ribs.Count; i++)
            {
                if (ribs[i].IsResearched == true)
                {
                    iResearchedRibsConcave++;
                }
            }
            if (iResearchedRibsConcave == ribs.Count)
            {
                // The terminal result holds the accumulated triangles themselves, added by
                // reference and not copied.
                for (int i = 0; i < trianglesIn.Count; i++)
                {
                    triangles.Add(trianglesIn[i]);
                }
                // On the terminal path the rib and triangle outputs are empty, and only the
                // initial rib's endpoints are carried over. IsResearched, AvgTrianglePoint and the
                // angle are left as a new CRib has them.
                newRibs = new List<CRib>();
                newTrianglesIn = new List<CPolygon>();
                newInitRib = new CRib();
                // Each copied endpoint gets a fresh three-element array, so every Coordinates read
                // here and in the copies below must hold at least three values.
                newInitRib.StartPoint = new CPolyVertex();
                newInitRib.StartPoint.IndexOfDMU = initRib.StartPoint.IndexOfDMU;
                newInitRib.StartPoint.Coordinates = new double[3];
                newInitRib.StartPoint.Coordinates[0] = initRib.StartPoint.Coordinates[0];
                newInitRib.StartPoint.Coordinates[1] = initRib.StartPoint.Coordinates[1];
                newInitRib.StartPoint.Coordinates[2] = initRib.StartPoint.Coordinates[2];

                newInitRib.EndPoint = new CPolyVertex();
                newInitRib.EndPoint.IndexOfDMU = initRib.EndPoint.IndexOfDMU;
                newInitRib.EndPoint.Coordinates = new double[3];
                newInitRib.EndPoint.Coordinates[0] = initRib.EndPoint.Coordinates[0];
                newInitRib.EndPoint.Coordinates[1] = initRib.EndPoint.Coordinates[1];
                newInitRib.EndPoint.Coordinates[2] = initRib.EndPoint.Coordinates[2];

                newPointCreated = true;

                return newPointCreated;
            }

            // Scans for the first unresearched rib; only that rib is processed in this call.
            for (int i = 0; i < ribs.Count; i++)
            {
                if (ribs[i].IsResearched == false)
                {
                    CRib currRib = ribs[i];
                    CPolyVertex newPoint = new CPolyVertex();
                    // CreateNewPointForTriangle gets the initial rib, the current rib, the source
                    // points and the triangles so far, and returns a candidate vertex in newPoint.
                    // A true result builds a triangle on the rib. False closes the rib so that the
                    // next call moves on to another one.
                    bool bPolyhedronBuildStopFlag = CreateNewPointForTriangle(initRib, currRib, 
                                                                              sourcePoints_A, trianglesIn, out newPoint);
                    if (bPolyhedronBuildStopFlag == true)
                    {
                        // CorrectRibs runs before the triangle is assembled. It marks currRib
                        // researched, because its own endpoints match it in ribs, and it adds or
                        // marks the other two edges. This can grow ribs while the loop is still
                        // running.
                        CorrectRibs(ribs, currRib.StartPoint, currRib.EndPoint, newPoint);

                        // The triangle reuses the rib's endpoint objects and newPoint by
                        // reference; ribs appended by CorrectRibs point at the same objects.
                        newTriangle.Vertexes = new List<CPolyVertex>();
                        newTriangle.Ribs = new List<CRib>();
                        newTriangle.Vertexes.Add(currRib.StartPoint);
                        newTriangle.Vertexes.Add(currRib.EndPoint);
                        newTriangle.Vertexes.Add(newPoint);

                        // The edges are stored as start-end, start-new and end-new, the same three
                        // pairs that CorrectRibs passes to RibExistsInRibsList.
                        CRib rib1 = new CRib();
                        rib1.StartPoint = currRib.StartPoint;
                        rib1.EndPoint = currRib.EndPoint;

                        CRib rib2 = new CRib();
                        rib2.StartPoint = currRib.StartPoint;
                        rib2.EndPoint = newPoint;

                        CRib rib3 = new CRib();
                        rib3.StartPoint = currRib.EndPoint;
                        rib3.EndPoint = newPoint;

                        newTriangle.Ribs.Add(rib1);
                        newTriangle.Ribs.Add(rib2);
                        newTriangle.Ribs.Add(rib3);

                        // Added to the caller's list, so the triangle appears both there and in
                        // the deep copy newTrianglesIn below.
                        trianglesIn.Add(newTriangle);
                    }
                    else
                    {
                        // A rib with no usable third vertex is closed so it is not tried again.
                        // When every rib is closed, the next call takes the terminal path.
                        currRib.IsResearched = true;
                    }
                    // Ends the scan after the first unresearched rib. ribs.Count is read after
                    // CorrectRibs may have appended ribs, so the new count still ends the loop.
                    i = ribs.Count; // out of ribs
                }
            }

            // copy new ribs
            newRibs = new List<CRib>();
            // Deep copy of every rib, including the AvgTrianglePoint coordinates,
            // RibAngleWithAvgPoint and IsResearched. Each rib needs a non-null AvgTrianglePoint
            // with three coordinates, or this copy throws. Ribs appended by RibExistsInRibsList
            // get one from CorrectRibs. The copied AvgTrianglePoint carries no IndexOfDMU. Ribs
            // that shared a vertex object now hold separate vertex objects.
            for (int i = 0; i < ribs.Count; i++)
            {
                CRib newRib = new CRib();
                newRib.StartPoint = new CPolyVertex();
                newRib.StartPoint.IndexOfDMU = ribs[i].StartPoint.IndexOfDMU;
                newRib.StartPoint.Coordinates = new double[3];
                newRib.StartPoint.Coordinates[0] = ribs[i].StartPoint.Coordinates[0];
                newRib.StartPoint.Coordinates[1] = ribs[i].StartPoint.Coordinates[1];
                newRib.StartPoint.Coordinates[2] = ribs[i].StartPoint.Coordinates[2];

                newRib.EndPoint = new CPolyVertex();
                newRib.EndPoint.IndexOfDMU = ribs[i].EndPoint.IndexOfDMU;
                newRib.EndPoint.Coordinates = new double[3];
                newRib.EndPoint.Coordinates[0] = ribs[i].EndPoint.Coordinates[0];
                newRib.EndPoint.Coordinates[1] = ribs[i].EndPoint.Coordinates[1];
                newRib.EndPoint.Coordinates[2] = ribs[i].EndPoint.Coordinates[2];

                newRib.AvgTrianglePoint = new CPolyVertex();
                newRib.AvgTrianglePoint.Coordinates = new double[3];
                newRib.AvgTrianglePoint.Coordinates[0] = ribs[i].AvgTrianglePoint.Coordinates[0];
                newRib.AvgTrianglePoint.Coordinates[1] = ribs[i].AvgTrianglePoint.Coordinates[1];
                newRib.AvgTrianglePoint.Coordinates[2] = ribs[i].AvgTrianglePoint.Coordinates[2];

                newRib.RibAngleWithAvgPoint = ribs[i].RibAngleWithAvgPoint;

                newRib.IsResearched = ribs[i].IsResearched;

                newRibs.Add(newRib);
            }


            newTrianglesIn = new List<CPolygon>();
            // Triangles are copied vertex by vertex and rib by rib, and the rib copies keep only
            // endpoint coordinates and IndexOfDMU. Vertices shared between triangles, or between a
            // triangle's vertex list and its ribs, become separate objects in the copy.
            for (int i = 0; i < trianglesIn.Count; i++)
            {
                CPolygon newTriangle1 = new CPolygon();

                newTriangle1.Vertexes = new List<CPolyVertex>();
                newTriangle1.Ribs = new List<CRib>();

                for (int j = 0; j < trianglesIn[i].Vertexes.Count; j++)
                {
                    CPolyVertex newVertex = new CPolyVertex();
                    newVertex.IndexOfDMU = trianglesIn[i].Vertexes[j].IndexOfDMU;
                    newVertex.Coordinates = new double[3];
                    newVertex.Coordinates[0] = trianglesIn[i].Vertexes[j].Coordinates[0];
                    newVertex.Coordinates[1] = trianglesIn[i].Vertexes[j].Coordinates[1];
                    newVertex.Coordinates[2] = trianglesIn[i].Vertexes[j].Coordinates[2];

                    newTriangle1.Vertexes.Add(newVertex);
                }

                for (int j = 0; j < trianglesIn[i].Ribs.Count; j++)
                {
                    CRib newRib = new CRib();

                    newRib.StartPoint = new CPolyVertex();
                    newRib.StartPoint.IndexOfDMU = trianglesIn[i].Ribs[j].StartPoint.IndexOfDMU;
                    newRib.StartPoint.Coordinates = new double[3];
                    newRib.StartPoint.Coordinates[0] = trianglesIn[i].Ribs[j].StartPoint.Coordinates[0];
                    newRib.StartPoint.Coordinates[1] = trianglesIn[i].Ribs[j].StartPoint.Coordinates[1];
                    newRib.StartPoint.Coordinates[2] = trianglesIn[i].Ribs[j].StartPoint.Coordinates[2];

                    newRib.EndPoint = new CPolyVertex();
                    newRib.EndPoint.IndexOfDMU = trianglesIn[i].Ribs[j].EndPoint.IndexOfDMU;
                    newRib.EndPoint.Coordinates = new double[3];
                    newRib.EndPoint.Coordinates[0] = trianglesIn[i].Ribs[j].EndPoint.Coordinates[0];
                    newRib.EndPoint.Coordinates[1] = trianglesIn[i].Ribs[j].EndPoint.Coordinates[1];
                    newRib.EndPoint.Coordinates[2] = trianglesIn[i].Ribs[j].EndPoint.Coordinates[2];

                    newTriangle1.Ribs.Add(newRib);
                }
                newTrianglesIn.Add(newTriangle1);
            }

            // copy InitRib
            newInitRib = new CRib();
            // Same endpoint copy as on the terminal path; SetTriangles itself only reads initRib.
            newInitRib.StartPoint = new CPolyVertex();
            newInitRib.StartPoint.IndexOfDMU = initRib.StartPoint.IndexOfDMU;
            newInitRib.StartPoint.Coordinates = new double[3];
            newInitRib.StartPoint.Coordinates[0] = initRib.StartPoint.Coordinates[0];
            newInitRib.StartPoint.Coordinates[1] = initRib.StartPoint.Coordinates[1];
            newInitRib.StartPoint.Coordinates[2] = initRib.StartPoint.Coordinates[2];

            newInitRib.EndPoint = new CPolyVertex();
            newInitRib.EndPoint.IndexOfDMU = initRib.EndPoint.IndexOfDMU;
            newInitRib.EndPoint.Coordinates = new double[3];
            newInitRib.EndPoint.Coordinates[0] = initRib.EndPoint.Coordinates[0];
            newInitRib.EndPoint.Coordinates[1] = initRib.EndPoint.Coordinates[1];
            newInitRib.EndPoint.Coordinates[2] = initRib.EndPoint.Coordinates[2];


            // False here only means the terminal condition did not hold at the start of the call;
            // it does not say whether a point was found.
            return newPointCreated;
        }

        /// <summary>
        /// Estimates how strongly the angle between the normal and the x axis reacts to small moves
        /// of the vertices. Each of the nine coordinates (x, y and z of p1, p2 and p3) is nudged in
        /// turn by 0.001 of the mean pairwise spread on that axis. The angle is recomputed with
        /// GetNormalVector and GetAngleBetweenNormalAndOX, and the result is the mean absolute
        /// change, in that angle's units. TestTrianglePPS uses it as a margin on its bounds.
        /// </summary>
        public double TestTriangleSensitivityPPS(CPolyVertex p1, CPolyVertex p2, CPolyVertex p3)
        { 
            // Angle of the triangle as given; every change below is measured against it.
            double[] normal = this.GetNormalVector(p1, p2, p3);
            double currAngle = this.GetAngleBetweenNormalAndOX(normal);

            double dxp1 = p1.Coordinates[0];
            double dyp1 = p1.Coordinates[1];
            double dzp1 = p1.Coordinates[2];
            double dxp2 = p2.Coordinates[0];
            double dyp2 = p2.Coordinates[1];
            double dzp2 = p2.Coordinates[2];
            double dxp3 = p3.Coordinates[0];
            double dyp3 = p3.Coordinates[1];
            double dzp3 = p3.Coordinates[2];

            // find normal vector
            // test for sensivity
            // change x coordinates
            double dx = Math.Abs(dxp1 - dxp2);
            double dx1 = Math.Abs(dxp1 - dxp3);
            double dx2 = Math.Abs(dxp2 - dxp3);

            // 1 change
            double dxMean = (dx + dx1 + dx2)/3;
            // The step scales with the triangle's size along x. For x values 0, 3 and 6 the
            // pairwise differences are 3, 6 and 3, their mean is 4 and the step is 0.004. If all
            // three x values are equal, the step is 0.
            double dxchange = 0.001*dxMean;

            CPolyVertex newP1 = new CPolyVertex();
            // Each test moves one vertex, through a copy made with CopyTo, and passes the other
            // two vertices as given. Each of the nine terms therefore belongs to one coordinate of
            // one vertex.
            p1.CopyTo(newP1);
            newP1.Coordinates[0] += dxchange;

            double[] normalX1Change = this.GetNormalVector(newP1, p2, p3);
            double dAngleX1Change = this.GetAngleBetweenNormalAndOX(normalX1Change);
            // The absolute difference lets moves that raise the angle and moves that lower it both
            // add to the sensitivity.
            double dAngleXChange1 = Math.Abs(dAngleX1Change - currAngle);

            // 2 change
            CPolyVertex newP2 = new CPolyVertex();
            p2.CopyTo(newP2);
            newP2.Coordinates[0] += dxchange;
            double[] normalX2Change = this.GetNormalVector(p1, newP2, p3);
            double dAngleX2Change = this.GetAngleBetweenNormalAndOX(normalX2Change);
            double dAngleXChange2 = Math.Abs(dAngleX2Change - currAngle);

            // 3 change
            CPolyVertex newP3 = new CPolyVertex();
            p3.CopyTo(newP3);
            newP3.Coordinates[0] += dxchange;
            double[] normalX3Change = this.GetNormalVector(p1, p2, newP3);
            double dAngleX3Change = this.GetAngleBetweenNormalAndOX(normalX3Change);
            double dAngleXChange3 = Math.Abs(dAngleX3Change - currAngle);

            // change y coordinates
            double dy = Math.Abs(dyp1 - dyp2);
            double dy1 = Math.Abs(dyp1 - dyp3);
            double dy2 = Math.Abs(dyp2 - dyp3);

            // 1 change
            double dyMean = (dy + dy1 + dy2)/3;
            // Same scheme along y, with its own step taken from the spread of the y values.
            double dychange = 0.001*dyMean;

            CPolyVertex newP4 = new CPolyVertex();
            p1.CopyTo(newP4);
            newP4.Coordinates[1] += dychange;

            double[] normalY1Change = this.GetNormalVector(newP4, p2, p3);
            double dAngleY1Change = this.GetAngleBetweenNormalAndOX(normalY1Change);
            double dAngleYChange1 = Math.Abs(dAngleY1Change - currAngle);

            // 2 change
            CPolyVertex newP5 = new CPolyVertex();
            p2.CopyTo(newP5);
            newP5.Coordinates[1] += dychange;
            double[] normalY2Change = this.GetNormalVector(p1, newP5, p3);
            double dAngleY2Change = this.GetAngleBetweenNormalAndOX(normalY2Change);
            double dAngleYChange2 = Math.Abs(dAngleY2Change - currAngle);

            // 3 change
            CPolyVertex newP6 = new CPolyVertex();
            p3.CopyTo(newP6);
            newP6.Coordinates[1] += dychange;
            double[] normalY3Change = this.GetNormalVector(p1, p2, newP6);
            double dAngleY3Change = this.GetAngleBetweenNormalAndOX(normalY3Change);
            double dAngleYChange3 = Math.Abs(dAngleY3Change - currAngle);

            // change z coordinates
            double dz = Math.Abs(dzp1 - dzp2);
            double dz1 = Math.Abs(dzp1 - dzp3);
            double dz2 = Math.Abs(dzp2 - dzp3);

            // 1 change
            double dzMean = (dz + dz1 + dz2)/3;
            // Same scheme along z. A triangle with three equal z values gets a zero step here.
            double dzchange = 0.001*dzMean;

            CPolyVertex newP7 = new CPolyVertex();
            p1.CopyTo(newP7);
            newP7.Coordinates[2] += dzchange;

            double[] normalZ1Change = this.GetNormalVector(newP7, p2, p3);
            double dAngleZ1Change = this.GetAngleBetweenNormalAndOX(normalZ1Change);
            double dAngleZChange1 = Math.Abs(dAngleZ1Change - currAngle);

            // 2 change
            CPolyVertex newP8 = new CPolyVertex();
            p2.CopyTo(newP8);
            newP8.Coordinates[2] += dzchange;
            double[] normalZ2Change = this.GetNormalVector(p1, newP8, p3);
            double dAngleZ2Change = this.GetAngleBetweenNormalAndOX(normalZ2Change);
            double dAngleZChange2 = Math.Abs(dAngleZ2Change - currAngle);

            // 3 change
            CPolyVertex newP9 = new CPolyVertex();
            p3.CopyTo(newP9);
            newP9.Coordinates[2] += dzchange;
            double[] normalZ3Change = this.GetNormalVector(p1, p2, newP9);
            double dAngleZ3Change = this.GetAngleBetweenNormalAndOX(normalZ3Change);
            double dAngleZChange3 = Math.Abs(dAngleZ3Change - currAngle);


            // coordinates: avg 
            double dSensivity = (dAngleXChange1 + dAngleXChange2 + dAngleXChange3 + dAngleYChange1 +
                                 dAngleYChange2 + dAngleYChange3 + dAngleZChange1 + dAngleZChange2 + dAngleZChange3)/9;
            // Mean of the nine absolute changes. Each step is 0.001 of a mean spread, so the
            // result measures the response to a move proportional to the triangle's size, not to a
            // fixed distance.
            return dSensivity;
        }

        /// <summary>
        /// Judges a triangle by its normal from GetNormalVector. A normal with a negative y
        /// component is rejected at once. One lying on the y axis, within 1e-5 in x and z, is
        /// accepted. Otherwise the angle from GetAngleBetweenNormalAndOX must fall in [180, 270],
        /// and the bounds are widened by the sensitivity only when the angle lies within 2 of 180
        /// or 270.
        /// </summary>
        public bool TestTrianglePPS(CPolyVertex p1, CPolyVertex p2, CPolyVertex p3)
        {
                bool isCorrect;
                double[] normal = this.GetNormalVector(p1, p2, p3);
                double epsilon = 0.00001;
                // A y component of exactly 0 passes this gate, so a normal in the x-z plane goes
                // on to the angle test.
                if (normal[1] >= 0)
                {
                    // vertical plane triangle
                    if (Math.Abs(normal[0]) < epsilon && Math.Abs(normal[2]) < epsilon)
                    {
                        isCorrect =  true;
                    }
                    else
                    {
                        // not vertical plane 
                        // need test sensitivity
                        double currAngle = this.GetAngleBetweenNormalAndOX(normal);

                        // Half-width of the bands around 180 and 270 in which the sensitivity
                        // margin applies; both band tests use strict comparisons.
                        double dAnglePlusEpsilon = 2;
                        //  1- 180, 2- 270
                        if (((180 - dAnglePlusEpsilon) < currAngle && (180 + dAnglePlusEpsilon) > currAngle) ||
                            ((270 - dAnglePlusEpsilon) < currAngle && (270 + dAnglePlusEpsilon) > currAngle))
                        {
                            // Example: an angle of 179 lies in the band from 178 to 182. With a
                            // sensitivity of 1.5 the lower bound becomes 178.5 and the triangle is
                            // accepted, though 179 would fail the plain test. The margin only
                            // matters below 180 or above 270, since angles inside the range pass
                            // either way. Angles outside both bands skip the nine extra normal
                            // evaluations.
                            double dSensivity = this.TestTriangleSensitivityPPS(p1, p2, p3);
                            if ((currAngle >= (180 - dSensivity)) && (currAngle <= (270 + dSensivity)))
                            {
                                isCorrect = true;
                            }
                            else
                            {
                                isCorrect = false;
                            }

                        }
                        else
                        {
                            // Away from both bands the bounds are exact and inclusive.
                            if (currAngle >= 180 && currAngle <= 270)
                            {
                                isCorrect = true;
                            }
                            else
                            {
                                isCorrect = false;
                            }
                        }
                    }
                }
                else
                {
                    // A normal with a negative y component fails whatever its angle.
                    isCorrect = false;
                } 

            return isCorrect;
        }

        /// <summary>
        /// Registers the three edges of a new triangle in ribs. Each edge is looked up by
        /// IndexOfDMU in either direction. An existing edge is marked researched, and a missing one
        /// is appended with the triangle's centre point. The return value of RibExistsInRibsList is
        /// not used.
        /// </summary>
        public void CorrectRibs(List<CRib> ribs, CPolyVertex currStartPoint, CPolyVertex currEndPoint, CPolyVertex currNewPoint)
        {
            // find avg point for triangle
            CPolyVertex AvgTrianglePoint = new CPolyVertex();
            AvgTrianglePoint.Coordinates = new double[3];
            AvgTrianglePoint.Coordinates[0] = (currStartPoint.Coordinates[0] + currEndPoint.Coordinates[0] + currNewPoint.Coordinates[0])/3;
            // Only x and z of the centre are averaged, so Coordinates[1] keeps the 0 that a new
            // double array starts with. Every rib appended by the three calls below shares this
            // one object.
            AvgTrianglePoint.Coordinates[2] = (currStartPoint.Coordinates[2] + currEndPoint.Coordinates[2] + currNewPoint.Coordinates[2])/3;
            
            // The first pair is the rib the triangle was built on. In SetTriangles this call finds
            // that rib in ribs and marks it researched.
            this.RibExistsInRibsList(ribs, currStartPoint, currEndPoint, AvgTrianglePoint);
            this.RibExistsInRibsList(ribs, currStartPoint, currNewPoint, AvgTrianglePoint);
            this.RibExistsInRibsList(ribs, currEndPoint, currNewPoint, AvgTrianglePoint);
        }

        /// <summary>
        /// Matches by IndexOfDMU only, not by coordinates, and accepts either direction. When the
        /// edge exists it marks the first match researched and returns false. Otherwise it appends
        /// a new unresearched rib that shares point1, point2 and avgPoint by reference, takes the
        /// rib's angle from GetBeta and returns true.
        /// </summary>
        private bool RibExistsInRibsList(List<CRib> ribs, CPolyVertex point1, CPolyVertex point2, CPolyVertex avgPoint)
        {
            int i;
            for (i = 0; i < ribs.Count; i++)
            {
                if (((ribs[i].StartPoint.IndexOfDMU == point1.IndexOfDMU) && (ribs[i].EndPoint.IndexOfDMU == point2.IndexOfDMU)) ||
                     ((ribs[i].EndPoint.IndexOfDMU == point1.IndexOfDMU) && (ribs[i].StartPoint.IndexOfDMU == point2.IndexOfDMU)))
                {
                    // Only the first matching rib is marked; a later duplicate entry for the same
                    // pair stays as it is.
                    ribs[i].IsResearched = true;
                    return false;
                }
            }
            CRib newRib = new CRib();
            newRib.StartPoint = point1;
            newRib.EndPoint = point2;
            newRib.AvgTrianglePoint = avgPoint;
            // GetBeta receives the shared centre point. The stored angle is one of the fields that
            // SetTriangles carries into its rib copies.
            double angle = newRib.GetBeta(avgPoint);
            newRib.RibAngleWithAvgPoint = angle;
            // New edges start unresearched, so a later SetTriangles call can pick them up as its
            // current rib.
            newRib.IsResearched = false;
            ribs.Add(newRib);
            
            return true;
        }

        #region ways between 2 D points

        /// <summary>
        /// Reports a crossing only strictly inside both segments. The comparisons use exact double
        /// equality and strict inequalities. Degenerate ribs, identical ribs and ribs that share an
        /// endpoint return false before any line is fitted. After those checks, the case tests
        /// split on one vertical or horizontal rib beside a sloped one; the last case fits
        /// y = ax + b to both ribs, and parallel ribs there (two horizontal or two vertical ones
        /// among them) have no single crossing and return false.
        /// </summary>
        public static bool TwoSegmentsIntersect2D(Rib2D rib1, Rib2D rib2, out Point2D intersectionPoint)
        {
            // Each case below either proves a strict crossing and sets this flag, or leaves it
            // false.
            bool bIntersects2DFlag = false;
            double a1 = 0, b1 = 0, a2 = 0, b2 = 0;
            // The out point is always allocated with two elements, even on false; its values only
            // mean a crossing when the result is true.
            intersectionPoint = new Point2D();
            intersectionPoint.Coordinates = new double[2];

            // 2  null points
            if (((rib1.StartPoint.Coordinates[0])== (rib1.EndPoint.Coordinates[0])) && ((rib1.StartPoint.Coordinates[1])== (rib1.EndPoint.Coordinates[1])) ||
                ((rib2.StartPoint.Coordinates[0])== (rib2.EndPoint.Coordinates[0])) && ((rib2.StartPoint.Coordinates[1])== (rib2.EndPoint.Coordinates[1])))
            {
                // A zero-length rib on either side gives false. It falls through to the final
                // return instead of leaving early.
                bIntersects2DFlag = false;
            }
            else
            {
                // rib1: equals ribs
                if (((rib1.StartPoint.Coordinates[0] == rib2.StartPoint.Coordinates[0]) && (rib1.StartPoint.Coordinates[1] == rib2.StartPoint.Coordinates[1]) &&
                    (rib1.EndPoint.Coordinates[0] == rib2.EndPoint.Coordinates[0]) && (rib1.EndPoint.Coordinates[1] == rib2.EndPoint.Coordinates[1])) ||
                    ((rib1.StartPoint.Coordinates[0] == rib2.EndPoint.Coordinates[0]) && (rib1.StartPoint.Coordinates[1] == rib2.EndPoint.Coordinates[1]) &&
                    (rib1.EndPoint.Coordinates[0] == rib2.StartPoint.Coordinates[0]) && (rib1.EndPoint.Coordinates[1] == rib2.StartPoint.Coordinates[1])))
                {
                    // Identity is checked in both directions: start with start, or start with end.
                    return false;
                }

                // any rib has 2 points with equal indexes
                if (((rib1.StartPoint.Coordinates[0] == rib2.StartPoint.Coordinates[0] && (rib1.StartPoint.Coordinates[1] == rib2.StartPoint.Coordinates[1]))) ||
                    ((rib1.StartPoint.Coordinates[0] == rib2.EndPoint.Coordinates[0]) && (rib1.StartPoint.Coordinates[1] == rib2.EndPoint.Coordinates[1])) ||
                    ((rib1.EndPoint.Coordinates[0] == rib2.StartPoint.Coordinates[0]) && (rib1.EndPoint.Coordinates[1]) == rib2.StartPoint.Coordinates[1]) ||
                    ((rib1.EndPoint.Coordinates[0] == rib2.EndPoint.Coordinates[0]) && (rib1.EndPoint.Coordinates[1]) == rib2.EndPoint.Coordinates[1]))
                {
                    // Touching at a shared endpoint counts as no crossing, so two adjacent ribs of
                    // one polygon never report their common vertex.
                    return false;
                }

 
              //  1.   rib1, rib2 vertical
                if (((rib1.StartPoint.Coordinates[0]) == (rib1.EndPoint.Coordinates[0])) && (rib1.StartPoint.Coordinates[1] != rib1.EndPoint.Coordinates[1])&&
                    (rib2.StartPoint.Coordinates[0] != rib2.EndPoint.Coordinates[0]) && (rib2.StartPoint.Coordinates[1] != rib2.EndPoint.Coordinates[1]))
                {
                    // rib2 ax+b line
                    a2 = (rib2.StartPoint.Coordinates[1] - rib2.EndPoint.Coordinates[1]) / (rib2.StartPoint.Coordinates[0] - rib2.EndPoint.Coordinates[0]);
                    // Case: rib1 vertical, rib2 sloped, so a2 is finite and nonzero. rib1's x must
                    // lie strictly inside rib2's x range, and the y of rib2's line there must lie
                    // strictly inside rib1's y range. Example: rib1 (1,0)-(1,4) and rib2
                    // (0,0)-(2,2) give a2 = 1, b2 = 0 and y = 1, so the point is (1,1).
                    b2 = (rib2.StartPoint.Coordinates[1]) - a2 * (rib2.StartPoint.Coordinates[0]);
                    // Both orders of rib2's ends are accepted, as in every range test of this
                    // method.
                    if (((rib1.StartPoint.Coordinates[0] > rib2.StartPoint.Coordinates[0]) && (rib1.StartPoint.Coordinates[0] < rib2.EndPoint.Coordinates[0])) ||
                        ((rib1.StartPoint.Coordinates[0] > rib2.EndPoint.Coordinates[0]) && (rib1.StartPoint.Coordinates[0] < rib2.StartPoint.Coordinates[0])))
                    {
                        double y = a2 * (rib1.StartPoint.Coordinates[0]) + b2;
                        if (((y > rib1.StartPoint.Coordinates[1]) && (y < rib1.EndPoint.Coordinates[1])) || ((y > rib1.EndPoint.Coordinates[1]) && (y < rib1.StartPoint.Coordinates[1])))
                        {
                            intersectionPoint.Coordinates[0] = rib1.StartPoint.Coordinates[0];
                            intersectionPoint.Coordinates[1] = y;
                            bIntersects2DFlag = true;
                        }
                    }
                }
                else if ((((rib1.StartPoint.Coordinates[0]) != (rib1.EndPoint.Coordinates[0])) && (rib1.StartPoint.Coordinates[1]) != (rib1.EndPoint.Coordinates[1])) &&
                (((rib2.StartPoint.Coordinates[0]) == (rib2.EndPoint.Coordinates[0])) && (rib2.StartPoint.Coordinates[1]) != (rib2.EndPoint.Coordinates[1])))
                {
                    // rib1 : ax+b line
                    a1 = (rib1.StartPoint.Coordinates[1] - rib1.EndPoint.Coordinates[1]) / ((rib1.StartPoint.Coordinates[0]) - rib1.EndPoint.Coordinates[0]);
                    // Mirror of the case above with rib1 sloped and rib2 vertical; the crossing is
                    // read on rib1's line at rib2's x.
                    b1 = (rib1.StartPoint.Coordinates[1] - a1 * (rib1.StartPoint.Coordinates[0]));
                    if (((rib2.StartPoint.Coordinates[0] > rib1.StartPoint.Coordinates[0]) && (rib2.StartPoint.Coordinates[0] < rib1.EndPoint.Coordinates[0])) ||
                        ((rib2.StartPoint.Coordinates[0] > rib1.EndPoint.Coordinates[0]) && (rib2.StartPoint.Coordinates[0] < rib1.StartPoint.Coordinates[0])))
                    {
                        double y = a1 * rib2.StartPoint.Coordinates[0] + b1;
                        if (((y > rib2.StartPoint.Coordinates[1]) && (y < rib2.EndPoint.Coordinates[1])) || ((y > rib2.EndPoint.Coordinates[1]) && (y < rib2.StartPoint.Coordinates[1])))
                        {
                            intersectionPoint.Coordinates[0] = rib2.StartPoint.Coordinates[0];
                            intersectionPoint.Coordinates[1] = y;
                            bIntersects2DFlag = true;
                        }
                    }
                }
                else if (((rib1.StartPoint.Coordinates[0]) != (rib1.EndPoint.Coordinates[0])) && (rib1.StartPoint.Coordinates[1] == rib1.EndPoint.Coordinates[1]) &&
                    ((rib2.StartPoint.Coordinates[0] != rib2.EndPoint.Coordinates[0]) && (rib2.StartPoint.Coordinates[1] != rib2.EndPoint.Coordinates[1])))
                {
                    // rib2 ax+b line
                    a2 = (rib2.StartPoint.Coordinates[1] - rib2.EndPoint.Coordinates[1]) / (rib2.StartPoint.Coordinates[0] - rib2.EndPoint.Coordinates[0]);
                    // Case: rib1 horizontal, rib2 sloped. a2 is nonzero because rib2's y values
                    // differ, so solving y = a2 x + b2 for x at rib1's height is defined. Example:
                    // rib1 (0,1)-(4,1) and rib2 (0,0)-(2,2) give x = (1 - 0) / 1 = 1, inside 0 to
                    // 4, so the point is (1,1).
                    b2 = (rib2.StartPoint.Coordinates[1]) - a2 * (rib2.StartPoint.Coordinates[0]);
                    if (((rib1.StartPoint.Coordinates[1] > rib2.StartPoint.Coordinates[1]) && (rib1.StartPoint.Coordinates[1] < rib2.EndPoint.Coordinates[1])) ||
                        ((rib1.StartPoint.Coordinates[1] > rib2.EndPoint.Coordinates[1]) && (rib1.StartPoint.Coordinates[1] < rib2.StartPoint.Coordinates[1])))
                    {
                        double x = (rib1.StartPoint.Coordinates[1] - b2) / a2;
                        if (((x > rib1.StartPoint.Coordinates[0]) && (x < rib1.EndPoint.Coordinates[0])) ||((x > rib1.EndPoint.Coordinates[0]) && (x < rib1.StartPoint.Coordinates[0])))
                        {
                            intersectionPoint.Coordinates[0] = x;
                            intersectionPoint.Coordinates[1] = rib1.StartPoint.Coordinates[1];
                            bIntersects2DFlag = true;
                        }
                    }
                }
                else if ((rib1.StartPoint.Coordinates[0] != rib1.EndPoint.Coordinates[0] && (rib1.StartPoint.Coordinates[1] != rib1.EndPoint.Coordinates[1])) &&
                    ((rib2.StartPoint.Coordinates[0] != rib2.EndPoint.Coordinates[0]) && (rib2.StartPoint.Coordinates[1]) == (rib2.EndPoint.Coordinates[1])))
                {
                    // rib1 : ax+b line
                    a1 = (rib1.StartPoint.Coordinates[1] - rib1.EndPoint.Coordinates[1]) / ((rib1.StartPoint.Coordinates[0]) - rib1.EndPoint.Coordinates[0]);
                    // Mirror with rib1 sloped and rib2 horizontal; x is solved on rib1's line at
                    // rib2's height.
                    b1 = (rib1.StartPoint.Coordinates[1] - a1 * (rib1.StartPoint.Coordinates[0]));
                    if (((rib2.StartPoint.Coordinates[1] > rib1.StartPoint.Coordinates[1]) && (rib2.StartPoint.Coordinates[1] < rib1.EndPoint.Coordinates[1])) ||
                        ((rib2.StartPoint.Coordinates[1] > rib1.EndPoint.Coordinates[1]) && (rib2.StartPoint.Coordinates[1] < rib1.StartPoint.Coordinates[1])))
                    {
                        double x = (rib2.StartPoint.Coordinates[1] - b1) / a1;
                        if (((x > rib2.StartPoint.Coordinates[0]) && (x < rib2.EndPoint.Coordinates[0])) || ((x > rib2.EndPoint.Coordinates[0]) && (x < rib2.StartPoint.Coordinates[0])))
                        {
                            intersectionPoint.Coordinates[0] = x;
                            intersectionPoint.Coordinates[1] = rib2.StartPoint.Coordinates[1];
                            bIntersects2DFlag = true;
                        }
                    }
                }
                else if (((rib1.StartPoint.Coordinates[0]!= rib1.EndPoint.Coordinates[0])) && (rib1.StartPoint.Coordinates[1] == rib1.EndPoint.Coordinates[1]) &&
                    (rib2.StartPoint.Coordinates[0] == rib2.EndPoint.Coordinates[0]) && (rib2.StartPoint.Coordinates[1] != rib2.EndPoint.Coordinates[1]))
                {
                    // Case: rib1 horizontal, rib2 vertical. No line is fitted: the crossing is
                    // rib2's x and rib1's y, provided each value lies strictly inside the other
                    // rib's range. Example: rib1 (0,2)-(4,2) and rib2 (1,0)-(1,5) meet at (1,2).
                    if (((rib1.StartPoint.Coordinates[1] > rib2.StartPoint.Coordinates[1]) && (rib1.StartPoint.Coordinates[1] < rib2.EndPoint.Coordinates[1]) ||
                        (rib1.StartPoint.Coordinates[1] > rib2.EndPoint.Coordinates[1]) && (rib1.StartPoint.Coordinates[1] < rib2.StartPoint.Coordinates[1])) &&
                        ((rib2.StartPoint.Coordinates[0] > rib1.StartPoint.Coordinates[0]) && (rib2.StartPoint.Coordinates[0] < rib1.EndPoint.Coordinates[0]) ||
                        (rib2.StartPoint.Coordinates[0] > rib1.EndPoint.Coordinates[0]) && (rib2.StartPoint.Coordinates[0] < rib1.StartPoint.Coordinates[0])))
                    {
                        intersectionPoint.Coordinates[0] = rib2.StartPoint.Coordinates[0];
                        intersectionPoint.Coordinates[1] = rib1.StartPoint.Coordinates[1];
                        bIntersects2DFlag = true;
                    }
                }
                else if ((rib1.StartPoint.Coordinates[0]== rib1.EndPoint.Coordinates[0]) && (rib1.StartPoint.Coordinates[1]!= rib1.EndPoint.Coordinates[1]) &&
                         (rib2.StartPoint.Coordinates[0] != rib2.EndPoint.Coordinates[0]) && (rib2.StartPoint.Coordinates[1] == rib2.EndPoint.Coordinates[1]))
                {
                    // Mirror with rib1 vertical and rib2 horizontal.
                    if (((rib2.StartPoint.Coordinates[1] > rib1.StartPoint.Coordinates[1]) && (rib2.StartPoint.Coordinates[1] < rib1.EndPoint.Coordinates[1]) ||
                         (rib2.StartPoint.Coordinates[1] > rib1.EndPoint.Coordinates[1]) && (rib2.StartPoint.Coordinates[1] < rib1.StartPoint.Coordinates[1])) &&
                         ((rib1.StartPoint.Coordinates[0] > rib2.StartPoint.Coordinates[0]) && (rib1.StartPoint.Coordinates[0] < rib2.EndPoint.Coordinates[0]) ||
                         (rib1.StartPoint.Coordinates[0] > rib2.EndPoint.Coordinates[0]) && (rib1.StartPoint.Coordinates[0] < rib2.StartPoint.Coordinates[0])))
                    {
                        intersectionPoint.Coordinates[0] = rib1.StartPoint.Coordinates[0];
                        intersectionPoint.Coordinates[1] = rib2.StartPoint.Coordinates[1];
                        bIntersects2DFlag = true;
                    }
                }
                else
                {
                    //rib1: ax+b line
                    a1 = (rib1.StartPoint.Coordinates[1] - rib1.EndPoint.Coordinates[1]) / (rib1.StartPoint.Coordinates[0] - rib1.EndPoint.Coordinates[0]);
                    // Only pairs that are both sloped, both horizontal (slope 0) or both vertical
                    // reach this branch; the six cases above take every mixed pair.
                    b1 = rib1.StartPoint.Coordinates[1] - a1 * rib1.StartPoint.Coordinates[0];
                    //rib2: ax+b line
                    a2 = (rib2.StartPoint.Coordinates[1] - rib2.EndPoint.Coordinates[1]) / (rib2.StartPoint.Coordinates[0] - rib2.EndPoint.Coordinates[0]);
                    b2 = rib2.StartPoint.Coordinates[1] - a2 * rib2.StartPoint.Coordinates[0];

                    // Parallel lines with different offsets never meet. Two vertical ribs have
                    // infinite slopes, so their offsets are not numbers; they are parallel too.
                    if (((a1 == a2) && (b1 != b2)) || (Double.IsInfinity(a1) && Double.IsInfinity(a2)))
                    {
                        bIntersects2DFlag = false;
                    }
                    else if ((a1 == a2) && (b1 == b2))
                    {
                        // Ribs on one line overlap along a stretch or lie apart; neither gives a
                        // single crossing point.
                        bIntersects2DFlag = false;
                    }
                    else
                    {
                        // The lines meet at x = (b2 - b1) / (a1 - a2), and y comes from rib2's
                        // line. Example: rib1 (0,0)-(2,2) gives a1 = 1 and b1 = 0, rib2
                        // (0,2)-(2,0) gives a2 = -1 and b2 = 2, so x = 2 / 2 = 1 and y = -1 + 2 =
                        // 1. The point is written before the range tests, so on false it can still
                        // hold the crossing of the two lines.
                        intersectionPoint.Coordinates[0] = (b2 - b1) / (a1 - a2);
                        intersectionPoint.Coordinates[1] = (a2 * (b2 - b1)) / (a1 - a2) + b2;

                        // The point must lie strictly inside the x ranges of both ribs and then
                        // the y ranges of both; any failed test leaves the result false.
                        if ((((intersectionPoint.Coordinates[0] > rib1.StartPoint.Coordinates[0])) && ((intersectionPoint.Coordinates[0] < rib1.EndPoint.Coordinates[0]))) ||
                            (((intersectionPoint.Coordinates[0] > rib1.EndPoint.Coordinates[0])) && ((intersectionPoint.Coordinates[0] < rib1.StartPoint.Coordinates[0]))))
                        {
                            if ((((intersectionPoint.Coordinates[0] > rib2.StartPoint.Coordinates[0])) && ((intersectionPoint.Coordinates[0] < rib2.EndPoint.Coordinates[0]))) ||
                                (((intersectionPoint.Coordinates[0] > rib2.EndPoint.Coordinates[0])) && ((intersectionPoint.Coordinates[0] < rib2.StartPoint.Coordinates[0]))))
                            {
                                if ((((intersectionPoint.Coordinates[1] > rib1.StartPoint.Coordinates[1])) && ((intersectionPoint.Coordinates[1] < rib1.EndPoint.Coordinates[1]))) ||
                                    (((intersectionPoint.Coordinates[1] > rib1.EndPoint.Coordinates[1])) && ((intersectionPoint.Coordinates[1] < rib1.StartPoint.Coordinates[1]))))
                                {
                                    if ((((intersectionPoint.Coordinates[1] > rib2.StartPoint.Coordinates[1])) && ((intersectionPoint.Coordinates[1] < rib2.EndPoint.Coordinates[1]))) ||
                                       (((intersectionPoint.Coordinates[1] > rib2.EndPoint.Coordinates[1])) && ((intersectionPoint.Coordinates[1] < rib2.StartPoint.Coordinates[1]))))
                                    {
                                        bIntersects2DFlag = true;
                                    }
                                    else
                                    {
                                        bIntersects2DFlag = false;
                                    }
                                }
                                else
                                {
                                    bIntersects2DFlag = false;
                                }
                            }
                            else
                            {
                                bIntersects2DFlag = false;
                            }
                        }
                        else
                        {
                            bIntersects2DFlag = false;
                        }
                    }
                }
            }
            return bIntersects2DFlag;
        }

        /// <summary>
        /// Casts a horizontal segment through the point past both ends of the polygon's x range.
        /// The crossings with the polygon's ribs, and the rib ends that lie at that height, give
        /// the interior span, and the point belongs if its x lies within that span, ends included.
        /// This relies on convexity: a convex polygon is crossed at two x values at most.
        /// </summary>
        public static bool PointBelongsToPolygon2D(double[] point, Polygon2D convexPolygon)
        {
            // Stays false unless the point's x falls inside the crossing span found below.
            bool pointBelongFlag = false;

            // The x range of the polygon's points sizes the probe segment. With no points the
            // range keeps MinValue and MaxValue.
            double xmax = Double.MinValue;
            for (int i = 0; i < convexPolygon.Points.Count; i++)
            {
                if (xmax <= convexPolygon.Points[i].Coordinates[0])
                {
                    xmax = convexPolygon.Points[i].Coordinates[0];
                }
            }
            double xmin = Double.MaxValue;
            for (int i = 0; i < convexPolygon.Points.Count; i++)
            {
                if (xmin >= convexPolygon.Points[i].Coordinates[0])
                {
                    xmin = convexPolygon.Points[i].Coordinates[0];
                }
            }
            // create horizontal rib2D
            Rib2D horizontalRib2D = new Rib2D();
            horizontalRib2D.StartPoint = new Point2D();
            horizontalRib2D.StartPoint.Coordinates = new double[2];
            horizontalRib2D.EndPoint = new Point2D();
            horizontalRib2D.EndPoint.Coordinates = new double[2];
            // The segment reaches one polygon width past xmin and xmax. Crossings must be strictly
            // inside it, so one at the polygon's own xmin or xmax, on a vertical rib there, counts.
            horizontalRib2D.StartPoint.Coordinates[0] = xmin - (xmax - xmin);
            horizontalRib2D.StartPoint.Coordinates[1] = point[1]; // point
            horizontalRib2D.EndPoint.Coordinates[0] = xmax + (xmax - xmin);
            horizontalRib2D.EndPoint.Coordinates[1] = point[1];  // point

            // keep 2 intersection points with polygons ribs
            Point2D intersectionPointOne = new Point2D();
            // Only the x values of these two span ends are compared at the end; their y is the
            // point's height.
            intersectionPointOne.Coordinates = new double[2];
            Point2D intersectionPointTwo = new Point2D();
            intersectionPointTwo.Coordinates = new double[2];
            // and another cross point
            Point2D currCrossPoint = new Point2D();
            currCrossPoint.Coordinates = new double[2];

            // Set once, by the first crossing, so it is either 0 or 1.
            int iIntersectionFlag = 0;
            for(int i = 0; i < convexPolygon.Ribs.Count; i++)
            {
                // The probe is passed as rib1, and each polygon rib as rib2.
                bool b2DSegmentsCross = TwoSegmentsIntersect2D(horizontalRib2D, convexPolygon.Ribs[i],out currCrossPoint);
                // The crossing test above is strict, so a rib that ends at this height is taken
                // here with that end as its crossing.
                Rib2D rib = convexPolygon.Ribs[i];
                // A horizontal rib at the point's height is parallel to the probe and fails the
                // strict test, so it is taken here through its start point. The same happens for a
                // vertex that lies exactly at this height.
                if (!b2DSegmentsCross && (rib.StartPoint.Coordinates[1] == point[1] || rib.EndPoint.Coordinates[1] == point[1]))
                {
                    // Reassigns currCrossPoint to the rib's own point object. It is only read,
                    // because its coordinates are copied into the span ends below.
                    currCrossPoint = rib.StartPoint.Coordinates[1] == point[1] ? rib.StartPoint : rib.EndPoint;
                    b2DSegmentsCross = true;
                }
                // The first crossing found fills both ends. A later crossing at another x
                // overwrites intersectionPointTwo, so a single crossing, such as a top vertex,
                // gives a span of one point.
                if (iIntersectionFlag == 0)
                {
                    if (b2DSegmentsCross)
                    {
                        intersectionPointOne.Coordinates[0] = currCrossPoint.Coordinates[0];
                        intersectionPointOne.Coordinates[1] = currCrossPoint.Coordinates[1];
                        intersectionPointTwo.Coordinates[0] = currCrossPoint.Coordinates[0];
                        intersectionPointTwo.Coordinates[1] = currCrossPoint.Coordinates[1];
                        iIntersectionFlag++;
                    }
                }
                else
                {
                    // A crossing at intersectionPointOne's x, such as the same vertex reached
                    // again from its second rib, is ignored. For a convex polygon the other
                    // crossings share at most one other x.
                    if (b2DSegmentsCross && currCrossPoint.Coordinates[0] != intersectionPointOne.Coordinates[0])
                    {
                        intersectionPointTwo.Coordinates[0] = currCrossPoint.Coordinates[0];
                        intersectionPointTwo.Coordinates[1] = currCrossPoint.Coordinates[1];
                    }
                }
            }
            // The span's ends can come in either order, so both orientations are tested below. With
            // no crossing at all the line misses the polygon.
            if ((iIntersectionFlag == 0) || ((point[0] < intersectionPointOne.Coordinates[0]) && (point[0] < intersectionPointTwo.Coordinates[0])))
            {
                // Covers a point left of both span ends, and the case of no crossing at all: a
                // height above or below the polygon, or a polygon with no ribs.
                pointBelongFlag = false;
            }
            else if ((point[0] > intersectionPointOne.Coordinates[0]) && (point[0] > intersectionPointTwo.Coordinates[0]))
            {
                // Point right of both span ends.
                pointBelongFlag = false;
            }
            else if ((point[0] >= intersectionPointOne.Coordinates[0]) && (point[0] <= intersectionPointTwo.Coordinates[0]))
            {
                // The bounds are inclusive, so a point on the polygon's boundary at this height
                // belongs.
                pointBelongFlag = true;
            }
            else if ((point[0] <= intersectionPointOne.Coordinates[0]) && (point[0] >= intersectionPointTwo.Coordinates[0]))
            {
                // Example: for the square (0,0), (4,0), (4,4), (0,4) and the point (2,1), the
                // probe runs from -4 to 8 at y = 1. It crosses the right rib at (4,1) first and
                // then the left rib at (0,1), so the span runs from 4 down to 0, and x = 2 passes
                // this reversed-order test.
                pointBelongFlag = true;
            }
            // If none of the tests holds, as happens with a NaN coordinate, the flag keeps its
            // initial false.
            return pointBelongFlag;
        }
        #endregion
    }
}
