/*
 * Models an edge between two 3D vertices and the plane geometry the polygon code needs around it,
 * using the XZ plane (coordinates 0 and 2) as the working plane. The constructors and CopyTo copy
 * vertices by DMU index and coordinates only. GetIntersectionWithRib narrows two edges by repeated
 * quartering through GetBestRib. The angle methods share GetLineIntersectionWithX, the point where
 * the edge's line meets z = 0, and GetBaseVertexes combines GetAlphaOX, the stored
 * RibAngleWithAvgPoint and GetGamma to filter points. AvgTrianglePoint stays null unless assigned,
 * and several angle methods read it.
 */
using System;
using System.Collections.Generic;

namespace PackagesLib
{
    public class CRib
    {
        /// <summary>
        /// Both endpoints are vertices owned by the rib. The constructors fill them by copy, but
        /// the setters can replace them with instances shared with the caller.
        /// </summary>
        private CPolyVertex _startPoint;
        private CPolyVertex _endPoint;
        /// <summary>
        /// Read as gamma in GetBaseVertexes. Nothing in this class computes it, so it must be
        /// assigned through RibAngleWithAvgPoint first, or it stays 0.
        /// </summary>
        private double      _angleAvgPoint; // угол между ребром и стороной(средней точкой полигона)
        /// <summary>
        /// Point on the polygon's inner side of the edge. GetAlphaOX and GetGamma read it only for
        /// edges parallel to an axis in XZ, while GetBeta reads it on every call.
        /// </summary>
        private CPolyVertex _avgPoint_Triangle; // средняя точка, лежащая внутри полигона
        private Orientation _ribOrient;
        private int         _startPointIndex;
        private int         _endPointIndex;
        private bool        _isResearched;   // признак того, что ребро обработано(исследовано)
        private string      _text;

        #region Свойства

        public CPolyVertex StartPoint
        {
            get { return _startPoint; }
            set { _startPoint = value; }
        }

        public CPolyVertex EndPoint
        {
            get { return _endPoint; }
            set { _endPoint = value; }
        }

        public Orientation RibOrientation
        {
            get { return _ribOrient; }
            set { _ribOrient = value; }
        }

        public int StartPointIndex
        {
            get { return _startPointIndex; }
            set { _startPointIndex = value; }
        }
        public int EndPointIndex
        {
            get { return _endPointIndex; }
            set { _endPointIndex = value; }
        }
        public double RibAngleWithAvgPoint
        {
            get { return _angleAvgPoint; }
            set { _angleAvgPoint = value; }
        }
        public CPolyVertex AvgTrianglePoint
        {
            get { return _avgPoint_Triangle; }
            set { _avgPoint_Triangle = value; }
        }
        public bool IsResearched
        {
            get { return _isResearched; }
            set { _isResearched = value; }
        }
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        #endregion


        /// <summary>
        /// Both endpoints start as new vertices with DMU index -1 and coordinates (0, 0, 0).
        /// AvgTrianglePoint, the text and the point indices keep their defaults.
        /// </summary>
        public CRib()
        {
            _startPoint = new CPolyVertex();
            _endPoint = new CPolyVertex();
        }

        /// <summary>
        /// The given vertices are copied, so later changes to them do not reach this rib. Only
        /// IndexOfDMU and the coordinates move across, and each source may have at most three
        /// coordinates because the destination arrays are three long.
        /// </summary>
        public CRib(CPolyVertex startPoint, CPolyVertex endPoint)
        {
            _startPoint = new CPolyVertex();
            _endPoint = new CPolyVertex();

            startPoint.CopyTo(_startPoint);
            endPoint.CopyTo(_endPoint);
        }

        /// <summary>
        /// Проверяет, равно ли данное ребро другому по DMU-индексам(не по точкам)
        /// </summary>
        /// <param name="anotherRib"></param>
        /// <returns></returns>
        public bool EqualsByDMU(CRib anotherRib)
        {
            bool res = false;

            // Compares DMU indices in either direction, so a rib (2, 5) equals a rib (5, 2). Two
            // ribs whose vertices all keep index -1 compare equal whatever their coordinates.
            if ((_startPoint.IndexOfDMU == anotherRib.StartPoint.IndexOfDMU && _endPoint.IndexOfDMU == anotherRib.EndPoint.IndexOfDMU)
                || (_startPoint.IndexOfDMU == anotherRib.EndPoint.IndexOfDMU && _endPoint.IndexOfDMU == anotherRib.StartPoint.IndexOfDMU))
            {
                res = true;
            }
            else
            {
                res = false;
            }

            return res;
        }

        /// <summary>
        /// Writes into dstRib's existing endpoint vertices rather than replacing them. Orientation,
        /// indices, angle and text of dstRib are left untouched.
        /// </summary>
        public void CopyTo(CRib dstRib)
        {
            _startPoint.CopyTo(dstRib.StartPoint);
            _endPoint.CopyTo(dstRib.EndPoint);
        }

        /// <summary>
        /// Searches for a crossing by shrinking both ribs together. Each pass compares their
        /// midpoints; if those are not yet close, GetBestRib keeps the quarter of each rib whose
        /// midpoints lie nearest. The method returns true with the point set, or false once the
        /// midpoint gap stops changing.
        /// </summary>
        public bool GetIntersectionWithRib(CRib rib2, out CPolyVertex intersectionPoint)
        {
            // Вычисляем длины обоих ребер
            double r1Len = this._startPoint.GetEuclidDistanceTo(this._endPoint);
            double r2Len = rib2.StartPoint.GetEuclidDistanceTo(rib2.EndPoint);
            // Вычисляем эпсилон - расстояние, которое определяет минимальное расстояние
            // между точками пересечения ребер(относительно длины ребер)
            double eps = 0.001;
            // The tolerance scales with the shorter rib: lengths 10 and 4 give 0.001 * 4 = 0.004,
            // so a midpoint gap of 0.004 or less counts as a hit.
            eps = (double)0.001 * Math.Min(r1Len, r2Len);

            // запоминаем минимальное расстояние - начальное расстояние
            double minDist = double.MaxValue;
            // Holds the midpoint gap of the current pass, while R1_R2_Cond keeps the previous
            // pass's gap for the stall test. Both start at MaxValue, so the stall test cannot fire
            // on the first pass.
            double M_R1_R2_dist = double.MaxValue;
            double R1_R2_Cond = double.MaxValue;

            bool boolRes = false;
            // Always assigned, so on false the caller gets a vertex at the origin with DMU index
            // -1.
            intersectionPoint = new CPolyVertex();

            // The search works on copies, which leaves this rib and rib2 unchanged.
            CRib rCurrent100 = new CRib();
            CRib rNext100 = new CRib();

            this.CopyTo(rCurrent100);
            rib2.CopyTo(rNext100);

            bool condition100 = false;
            while (condition100 == false)
            {
                CPolyVertex M_R1 = new CPolyVertex();
                M_R1.Coordinates[0] = (rCurrent100.StartPoint.Coordinates[0] + rCurrent100.EndPoint.Coordinates[0]) / 2;
                M_R1.Coordinates[1] = (rCurrent100.StartPoint.Coordinates[1] + rCurrent100.EndPoint.Coordinates[1]) / 2;
                M_R1.Coordinates[2] = (rCurrent100.StartPoint.Coordinates[2] + rCurrent100.EndPoint.Coordinates[2]) / 2;
                CPolyVertex M_R2 = new CPolyVertex();
                M_R2.Coordinates[0] = (rNext100.StartPoint.Coordinates[0] + rNext100.EndPoint.Coordinates[0]) / 2;
                M_R2.Coordinates[1] = (rNext100.StartPoint.Coordinates[1] + rNext100.EndPoint.Coordinates[1]) / 2;
                M_R2.Coordinates[2] = (rNext100.StartPoint.Coordinates[2] + rNext100.EndPoint.Coordinates[2]) / 2;

                R1_R2_Cond = M_R1_R2_dist;
                M_R1_R2_dist = M_R1.GetEuclidDistanceTo(M_R2);
                // Hit: the reported point lies halfway between the two midpoints and carries this
                // rib's start DMU index.
                if (M_R1_R2_dist <= eps)
                {
                    condition100 = true;
                    boolRes = true;
                    CPolyVertex InPoint = M_R1.GetMidPointOfRib(M_R2);
                    InPoint.IndexOfDMU = this._startPoint.IndexOfDMU;
                    InPoint.CopyTo(intersectionPoint);
                }
                else if (Math.Abs(M_R1_R2_dist - R1_R2_Cond) <= (eps * eps * eps))
                {
                    // Stall: the gap changed by no more than eps cubed since the previous pass
                    // (eps 0.004 gives 6.4e-8), so the ribs are not drawing closer and no crossing
                    // is reported.
                    condition100 = true;
                    boolRes = false;
                }
                else
                {
                    if (M_R1_R2_dist < minDist)
                    {
                        minDist = M_R1_R2_dist;
                    }

                    // Each pass replaces both ribs by one quarter of themselves, so their lengths
                    // shrink by a factor of 4 per pass.
                    CRib optR1 = new CRib();
                    CRib optR2 = new CRib();
                    this.GetBestRib(rCurrent100, rNext100, M_R1, M_R2, out optR1, out optR2);

                    optR1.CopyTo(rCurrent100);
                    optR2.CopyTo(rNext100);
                }
            }

            return boolRes;
        }

        /// <summary>
        /// Splits r1 and r2 into four equal quarters each, using m_r1 and m_r2 as the halfway
        /// points, so those must be the ribs' midpoints. For r1 running from x = 0 to x = 8, the
        /// quarters are [0,2], [2,4], [4,6] and [6,8]. All 16 pairs are compared by the distance
        /// between their midpoints, and the closest pair is returned as copies.
        /// </summary>
        private void GetBestRib(CRib r1, CRib r2, CPolyVertex m_r1, CPolyVertex m_r2, out CRib newR1, out CRib newR2)
        {
            // новое ребро, получим, если разобьем по средним точкам 
            newR1 = new CRib();
            newR2 = new CRib();
            List<CRib> nRibs_r1 = new List<CRib>();
            CRib nRib1_r1 = new CRib();
            r1.StartPoint.CopyTo(nRib1_r1.StartPoint);
            CPolyVertex m_r1_1 = r1.StartPoint.GetMidPointOfRib(m_r1);
            m_r1_1.CopyTo(nRib1_r1.EndPoint);
            nRibs_r1.Add(nRib1_r1);
            CRib nRib2_r1 = new CRib();
            m_r1_1.CopyTo(nRib2_r1.StartPoint);
            m_r1.CopyTo(nRib2_r1.EndPoint);
            nRibs_r1.Add(nRib2_r1);
            CRib nRib3_r1 = new CRib();
            m_r1.CopyTo(nRib3_r1.StartPoint);
            CPolyVertex m_r1_2 = r1.EndPoint.GetMidPointOfRib(m_r1);
            m_r1_2.CopyTo(nRib3_r1.EndPoint);
            nRibs_r1.Add(nRib3_r1);
            CRib nRib4_r1 = new CRib();
            m_r1_2.CopyTo(nRib4_r1.StartPoint);
            r1.EndPoint.CopyTo(nRib4_r1.EndPoint);
            nRibs_r1.Add(nRib4_r1);
            List<CRib> nRibs_r2 = new List<CRib>();
            CRib nRib1_r2 = new CRib();
            r2.StartPoint.CopyTo(nRib1_r2.StartPoint);
            CPolyVertex m_r2_2 = r2.StartPoint.GetMidPointOfRib(m_r2);
            m_r2_2.CopyTo(nRib1_r2.EndPoint);
            nRibs_r2.Add(nRib1_r2);
            CRib nRib2_r2 = new CRib();
            m_r2_2.CopyTo(nRib2_r2.StartPoint);
            m_r2.CopyTo(nRib2_r2.EndPoint);
            nRibs_r2.Add(nRib2_r2);
            CRib nRib3_r2 = new CRib();
            m_r2.CopyTo(nRib3_r2.StartPoint);
            CPolyVertex m_r2_1 = r2.EndPoint.GetMidPointOfRib(m_r2);
            m_r2_1.CopyTo(nRib3_r2.EndPoint);
            nRibs_r2.Add(nRib3_r2);
            CRib nRib4_r2 = new CRib();
            m_r2_1.CopyTo(nRib4_r2.StartPoint);
            r2.EndPoint.CopyTo(nRib4_r2.EndPoint);
            nRibs_r2.Add(nRib4_r2);

            double minDist = double.MaxValue;
            int best_r1_index = -1;
            int best_r2_index = -1;

            for (int i = 0; i < nRibs_r1.Count; i++)
            {
                for (int j = 0; j < nRibs_r2.Count; j++)
                {
                    CPolyVertex midV1 = nRibs_r1[i].StartPoint.GetMidPointOfRib(nRibs_r1[i].EndPoint);
                    CPolyVertex midV2 = nRibs_r2[j].StartPoint.GetMidPointOfRib(nRibs_r2[j].EndPoint);

                    double dist = midV1.GetEuclidDistanceTo(midV2);

                    // The strict comparison keeps the first pair found on a tie, in r1-major
                    // order.
                    if (minDist > dist)
                    {
                        minDist = dist;
                        best_r1_index = i;
                        best_r2_index = j;
                    }
                }
            }

            nRibs_r1[best_r1_index].CopyTo(newR1);
            nRibs_r2[best_r2_index].CopyTo(newR2);
        }

        /// <summary>
        /// Проверяет, смежно ли данное ребро с другим: совпадает ли (с точностью до эпсилон) хотя бы одна
        /// точка одного ребра с какой-либо точкой другого ребра.
        /// </summary>
        /// <param name="rib2"></param>
        /// <returns></returns>
        public bool IsAdjacentWithRib(CRib rib2)
        {
            bool isEqual = false;

            // The tolerance 0.001 is absolute, not scaled to rib length. The ribs count as
            // adjacent when any of the four endpoint pairs lies closer than that.
            double eps = 0.001;

            double x = this._startPoint.GetEuclidDistanceTo(rib2.StartPoint);
            double y = this._startPoint.GetEuclidDistanceTo(rib2.EndPoint);
            double z = this._endPoint.GetEuclidDistanceTo(rib2.StartPoint);
            double t = this._endPoint.GetEuclidDistanceTo(rib2.EndPoint);

            if (x < eps || y < eps || z < eps || t < eps)
            {
                isEqual = true;
            }
            else
            {
                isEqual = false;
            }

            return isEqual;
        }

        /// <summary>
        /// Estimates y on the rib for a point (x, z) by averaging two position fractions along the
        /// rib, (x - x1) / (x2 - x1) and (z - z1) / (z2 - z1), then scaling by y2 - y1. For start
        /// (0, 0, 0) and end (2, 4, 2), the point (1, 1) gives fractions 0.5 and 0.5, so y = 2.
        /// </summary>
        public double GetYAtLine(double x, double z)
        {
            double eps = 0.001;

            double x1 = this._startPoint.Coordinates[0];
            double y1 = this._startPoint.Coordinates[1];
            double z1 = this._startPoint.Coordinates[2];
            double x2 = this._endPoint.Coordinates[0];
            double y2 = this._endPoint.Coordinates[1];
            double z2 = this._endPoint.Coordinates[2];

            double res = 0;

            res = (((x - x1) * (z2 - z1) + (z - z1) * (x2 - x1)) * (y2 - y1)) / (2 * (x2 - x1) * (z2 - z1)) + y1;

            // Within 0.001 of an endpoint in both x and z, the endpoint's own y replaces the
            // formula's result. This also yields a finite answer at the endpoints when the rib is
            // parallel to X or Z, where the formula divides by zero.
            if (Math.Abs(x - x1) < eps && Math.Abs(z - z1) < eps)
            {
                // то есть точка (x, z) равна начальной точке ребра
                res = y1;
            }
            else if (Math.Abs(x - x2) < eps && Math.Abs(z - z2) < eps)
            {
                // то есть точка (x, z) равна конечной точке ребра
                res = y2;
            }

            return res;
        }

        /// <summary>
        /// Labels the endpoints by GetAngleWithX, which returns x / z; the larger value becomes
        /// Left. For start (1, 0, 2) and end (2, 0, 1) the values are 0.5 and 2, so start is Right
        /// and end is Left. Equal values fall back to distance from the origin, with the farther
        /// point becoming Right, and a full tie makes start Left. Both calls also overwrite the
        /// vertices' cached angle and distance.
        /// </summary>
        public void GetPointsOrientation()
        {
            double startPointAngle = this._startPoint.GetAngleWithX();
            double endPointAngle = this._endPoint.GetAngleWithX();

            if (startPointAngle > endPointAngle)
            {
                _startPoint.VertexOrientation = Orientation.Left;
                _endPoint.VertexOrientation = Orientation.Right;
            }
            else if (startPointAngle < endPointAngle)
            {
                _startPoint.VertexOrientation = Orientation.Right;
                _endPoint.VertexOrientation = Orientation.Left;
            }
            else
            {
                double startDistToZero = this._startPoint.GetDistanceToZero();
                double endDistToZero = this._endPoint.GetDistanceToZero();

                if (startDistToZero > endDistToZero)
                {
                    _startPoint.VertexOrientation = Orientation.Right;
                    _endPoint.VertexOrientation = Orientation.Left;
                }
                else if (startDistToZero < endDistToZero)
                {
                    _startPoint.VertexOrientation = Orientation.Left;
                    _endPoint.VertexOrientation = Orientation.Right;
                }
                else
                {
                    _startPoint.VertexOrientation = Orientation.Left;
                    _endPoint.VertexOrientation = Orientation.Right;
                }
            }
        }

        /// <summary>
        /// Reads the vertex orientations, so GetPointsOrientation or the caller must set them
        /// first. The result is Right only when the start is Left and farther from the origin than
        /// the end. Every other case, including equal distances or a Right start, gives Left.
        /// </summary>
        public Orientation GetRibOrientation()
        {
            Orientation ribOrient = Orientation.Left;
            double sDist = _startPoint.GetDistanceToZero();
            double eDist = _endPoint.GetDistanceToZero();
            if ((_startPoint.VertexOrientation == Orientation.Left) && (sDist < eDist))
            {
                ribOrient = Orientation.Left;
            }
            else if ((_startPoint.VertexOrientation == Orientation.Left) && (sDist > eDist))
            {
                ribOrient = Orientation.Right;
            }

            return ribOrient;
        }

        /// <summary>
        /// Keeps the points off this rib's line whose angle from GetGamma lies on the opposite side
        /// of the rib angle from the stored gamma. With GetAlphaOX at 60 and RibAngleWithAvgPoint
        /// at 80, a point is kept when its angle is below 60. The list holds the given instances,
        /// not copies, and empty input gives an empty list.
        /// </summary>
        public List<CPolyVertex> GetBaseVertexes(CPolyVertex[] sourcePoints_A)
        {
            List<CPolyVertex> vertices = new List<CPolyVertex>();

            for (int i = 0; i < sourcePoints_A.Length; i++)
            {
                if (SelectCurrentPointOK(sourcePoints_A[i], this._startPoint, this._endPoint))
                {
                    // GetAlphaOX depends only on the rib, so it returns the same value for every
                    // point.
                    double alphaOX = GetAlphaOX();
                    double gamma = this._angleAvgPoint;
                    double beta = GetGamma(sourcePoints_A[i]);

                    // When alphaOX equals gamma, neither side test holds and no point is added.
                    if ((alphaOX < gamma && beta < alphaOX) || (alphaOX > gamma && beta > alphaOX))
                    {
                        vertices.Add(sourcePoints_A[i]);
                    }
                }
            }

            return vertices;
        }

        /// <summary>
        /// Rejects a point that is an endpoint or lies on the line through both endpoints. The ==
        /// test compares array references, so it only catches a vertex sharing the same coordinate
        /// array. A separate vertex with equal coordinates is still rejected by BelongsToLine,
        /// because its offset from the start is either zero or the rib itself.
        /// </summary>
        public bool SelectCurrentPointOK(CPolyVertex currentPoint, CPolyVertex inPoint_start, CPolyVertex inPoint_end)
        {
            bool b = true;
            // если выбранная точка равна начальной или конечной 
            if ((currentPoint.Coordinates == inPoint_start.Coordinates) ||
                (currentPoint.Coordinates == inPoint_end.Coordinates))
            {
                b = false;
            }
            // если точка лежит на одной прямой с начальной и конечной точками
            else if (currentPoint.BelongsToLine(inPoint_start, inPoint_end))
            {
                b = false;
            }

            return b;
        }

        /// <summary>
        /// Returns where the rib's line in the XZ plane meets z = 0; y stays 0 and the DMU index is
        /// -1. For start (1, _, 2) and end (3, _, 6), the slope is 2, the intercept is 0, and the
        /// crossing is at x = 0.
        /// </summary>
        public CPolyVertex GetLineIntersectionWithX()
        {
            CPolyVertex pointIntersectedX = new CPolyVertex();
            pointIntersectedX.Coordinates = new double[] { 0, 0, 0 };

            // если же (_endPoint[0] == _startPoint[0] == _x)
            if ((_endPoint.Coordinates[0] == _startPoint.Coordinates[0])
                && (_endPoint.Coordinates[2] != _startPoint.Coordinates[2]))
            {
                // уравнение прямой x = x1;
                pointIntersectedX.Coordinates[0] = _endPoint.Coordinates[0];
                pointIntersectedX.Coordinates[2] = 0;
            }
            else if ((_endPoint.Coordinates[0] != _startPoint.Coordinates[0])
                && (_endPoint.Coordinates[2] == _startPoint.Coordinates[2]))
            {
                // Uses a shifted copy of the endpoint's z so the slope is nonzero; the stored
                // endpoint stays as it is.
                double endZ = _endPoint.Coordinates[2] + 0.0001;

                // For a rib with equal z at both ends, the shifted z gives slope 0.0001 / (x2 -
                // x1), so the crossing lands far away: start (0, _, 1) and end (1, _, 1) give k =
                // 0.0001, b = 1 and x = -10000.
                double k = (endZ - _startPoint.Coordinates[2]) / (_endPoint.Coordinates[0] - _startPoint.Coordinates[0]);
                double b = _startPoint.Coordinates[2] - k * _startPoint.Coordinates[0];

                double x = -b / k;
                double z = 0;
                pointIntersectedX.Coordinates[0] = x;
                pointIntersectedX.Coordinates[2] = z;
            }
            else
            {
                // General case. Endpoints that coincide in XZ also land here, where k is 0 / 0 and
                // the result is NaN.
                double k = (_endPoint.Coordinates[2] - _startPoint.Coordinates[2]) / (_endPoint.Coordinates[0] - _startPoint.Coordinates[0]);
                double b = _startPoint.Coordinates[2] - k * _startPoint.Coordinates[0];

                double x = -b / k;
                double z = 0;
                pointIntersectedX.Coordinates[0] = x;
                pointIntersectedX.Coordinates[2] = z;
            }


            return pointIntersectedX;
        }

        /// <summary>
        /// Returns 180, 0, 90 or 270 when bp and p share z or x in XZ, chosen by their order. In
        /// all other cases bp and p are not used, and the result is this rib's own angle, computed
        /// as in GetAlphaOX.
        /// </summary>
        public double GetAlphaOX2Ribs(CPolyVertex bp, CPolyVertex p)
        {
            double alpha_1 = 0;

            // если по оси Y равные значения, то, соответственно,
            // угол равен либо 0, либо 180
            if ((bp.Coordinates[2] == p.Coordinates[2]) && (bp.Coordinates[0] > p.Coordinates[0]))
            {
                return 180;
            }
            if ((bp.Coordinates[2] == p.Coordinates[2]) && (bp.Coordinates[0] < p.Coordinates[0]))
            {
                return 00;
            }
            // если по оси X равные значения, то, соответственно,
            // угол равен либо 90, либо 270
            if ((bp.Coordinates[0] == p.Coordinates[0]) && (bp.Coordinates[2] < p.Coordinates[2]))
            {
                return 90;
            }
            if ((bp.Coordinates[0] == p.Coordinates[0]) && (bp.Coordinates[2] > p.Coordinates[2]))
            {
                return 270;
            }

            CPolyVertex A = this.GetLineIntersectionWithX();
            double Ax1, Ay1, Ax2, Ay2, Ax3;

            // Ax1, Ay1 is the endpoint with the larger z (the start on a tie), and Ax2, Ay2 is the
            // other endpoint.
            if (this._startPoint.Coordinates[2] < this._endPoint.Coordinates[2])
            {
                Ax1 = this._endPoint.Coordinates[0];
                Ay1 = this._endPoint.Coordinates[2];
                Ax2 = this._startPoint.Coordinates[0];
                Ay2 = this._startPoint.Coordinates[2];
            }
            else
            {
                Ax1 = this._startPoint.Coordinates[0];
                Ay1 = this._startPoint.Coordinates[2];
                Ax2 = this._endPoint.Coordinates[0];
                Ay2 = this._endPoint.Coordinates[2];
            }

            // The lower endpoint lies left of the upper one, so the line rises to the right and
            // the angle is acute.
            if (Ax2 < Ax1)
            {
                double alpha_1_rad = 0;
                Ax3 = A.Coordinates[0];

                // Both branches divide Ay1 by Ax1 - Ax3, because for a negative Ax3 the sum Ax1 +
                // |Ax3| is the same value.
                if (Ax3 >= 0)
                {
                    double tanAlpha = Ay1 / (Ax1 - Ax3);
                    alpha_1_rad = Math.Atan(tanAlpha);
                }
                else
                {
                    double tanAlpha = Ay1 / (Ax1 + Math.Abs(Ax3));
                    alpha_1_rad = Math.Atan(tanAlpha);
                }

                return MathEx.RadToDeg(alpha_1_rad);
            }
            else
            {
                // Otherwise the line rises to the left, so the angle is 180 minus the acute angle.
                double alpha_1_rad = 0;
                Ax3 = A.Coordinates[0];
                double tanAlpha = Ay1 / (Ax3 - Ax1);
                alpha_1_rad = Math.Atan(tanAlpha);

                alpha_1_rad = Math.PI - Math.Abs(alpha_1_rad);

                return MathEx.RadToDeg(alpha_1_rad);
            }
        }

        /// <summary>
        /// Angle in degrees between the X axis and the rib's line in XZ. For start (1, _, 2) and
        /// end (3, _, 6) it is atan(6 / 3) = 63.43. For start (3, _, 2) and end (1, _, 6), the
        /// crossing is at x = 4 and the result is 180 - atan(6 / 3) = 116.57.
        /// </summary>
        public double GetAlphaOX()
        {
            double alpha_1 = 0;

            // если по оси Y равные значения, то, соответственно,
            // угол равен либо 0, либо 180
            if ( ( this._startPoint.Coordinates[2] == this._endPoint.Coordinates[2] )
                && ( this._avgPoint_Triangle.Coordinates[2] > this._endPoint.Coordinates[2] ) )
            {
                // Edges parallel to X return 179.9999 whether the inner point is above or below.
                // AvgTrianglePoint is read only when the endpoints share z or x, so it must be set
                // for such edges.
                alpha_1 = (180.0 - 0.0001);
                return alpha_1;
            }

            if ( ( this._startPoint.Coordinates[2] == this._endPoint.Coordinates[2] )
                && ( this._avgPoint_Triangle.Coordinates[2] < this._endPoint.Coordinates[2] ) )
            {
                alpha_1 = (180.0 - 0.0001);
                return alpha_1;
            }

            // если по оси X равные значения, то, соответственно,
            // угол равен либо 90, либо 270
            if ( ( this._startPoint.Coordinates[0] == this._endPoint.Coordinates[0] )
                && ( this._avgPoint_Triangle.Coordinates[0] > this._endPoint.Coordinates[0] ) )
            {
                // Edges parallel to Z return 89.9999 when the inner point has larger x and 90.0001
                // when it has smaller x. An inner point with the same x as the edge skips these
                // returns.
                alpha_1 = (90.0 - 0.0001);
                return alpha_1;
            }

            if ( ( this._startPoint.Coordinates[0] == this._endPoint.Coordinates[0] )
                && ( this._avgPoint_Triangle.Coordinates[0] < this._endPoint.Coordinates[0] ) )
            {
                alpha_1 = (90.0 + 0.0001);
                return alpha_1;
            }

            // The general path follows GetAlphaOX2Ribs step by step.
            CPolyVertex A = this.GetLineIntersectionWithX();
            double Ax1, Ay1, Ax2, Ay2, Ax3;

            if (this._startPoint.Coordinates[2] < this._endPoint.Coordinates[2])
            {
                Ax1 = this._endPoint.Coordinates[0];
                Ay1 = this._endPoint.Coordinates[2];
                Ax2 = this._startPoint.Coordinates[0];
                Ay2 = this._startPoint.Coordinates[2];
            }
            else
            {
                Ax1 = this._startPoint.Coordinates[0];
                Ay1 = this._startPoint.Coordinates[2];
                Ax2 = this._endPoint.Coordinates[0];
                Ay2 = this._endPoint.Coordinates[2];
            }

            if (Ax2 < Ax1)
            {
                double alpha_1_rad = 0;
                Ax3 = A.Coordinates[0];

                if (Ax3 >= 0)
                {
                    double tanAlpha = Ay1 / (Ax1 - Ax3);
                    alpha_1_rad = Math.Atan(tanAlpha);
                }
                else
                {
                    double tanAlpha = Ay1 / (Ax1 + Math.Abs(Ax3));
                    alpha_1_rad = Math.Atan(tanAlpha);
                }

                return MathEx.RadToDeg(alpha_1_rad);
            }
            else
            {
                double alpha_1_rad = 0;
                // отличие пересечения осью ОХ слева на положительной полуоси и справа на отрицательной полуоси
                Ax3 = A.Coordinates[0];
                double tanAlpha = Ay1 / (Ax3 - Ax1);
                alpha_1_rad = Math.Atan(tanAlpha);

                alpha_1_rad = Math.PI - Math.Abs(alpha_1_rad);

                return MathEx.RadToDeg(alpha_1_rad);
            }
        }

        /// <summary>
        /// Angle in degrees, measured at the rib line's X-axis crossing, from the X axis to
        /// pointGamma. With the crossing at the origin, (2, _, 2) gives atan 1 = 45 and (-2, _, 2)
        /// gives 180 - 45 = 135. A point on the axis gives tangent 0 and therefore 180.
        /// </summary>
        public double GetGamma(CPolyVertex pointGamma)
        {
            double gamma = 0;
            CPolyVertex pointIntersectedX = GetLineIntersectionWithX();
            double x0 = pointIntersectedX.Coordinates[0];
            double z0 = pointIntersectedX.Coordinates[2];
            double x1 = pointGamma.Coordinates[0];
            double z1 = pointGamma.Coordinates[2];
            double x3 = _endPoint.Coordinates[0];
            double z3 = _endPoint.Coordinates[2];

            // A point straight above or below the crossing returns 89.9997 when the rib's end lies
            // left of the crossing and 90.0003 when it lies right. These offsets differ from
            // GetAlphaOX's 0.0001 values.
            if ( ( x1 == x0 ) && ( x3 < x0 ) )
            {
                gamma = 90 - 0.0003;
                return gamma;
            }

            if ( ( x1 == x0 ) && ( x3 > x0 ) )
            {
                gamma = 90 + 0.0003;
                return gamma;
            }

            // если по оси Y равные значения, то, соответственно,
            // угол равен либо 0, либо 180
            if ((this._startPoint.Coordinates[2] == this._endPoint.Coordinates[2])
                && (this._avgPoint_Triangle.Coordinates[2] > this._endPoint.Coordinates[2]) && (pointGamma.Coordinates[2] < this._endPoint.Coordinates[2]))
            {
                // For edges parallel to X or Z, these returns apply only when pointGamma lies on
                // the side opposite the inner point. A point on the same side as the inner point
                // takes the general formula.
                gamma = 180 + 0.0003;
                return gamma;
            }

            if ((this._startPoint.Coordinates[2] == this._endPoint.Coordinates[2])
                && (this._avgPoint_Triangle.Coordinates[2] < this._endPoint.Coordinates[2]) && (pointGamma.Coordinates[2] > this._endPoint.Coordinates[2]))
            {
                gamma = 180 - 0.0003;
                return gamma;
            }

            // если по оси X равные значения, то, соответственно,
            // угол равен либо 90, либо 270
            if ((this._startPoint.Coordinates[0] == this._endPoint.Coordinates[0])
                && (this._avgPoint_Triangle.Coordinates[0] < this._endPoint.Coordinates[0]) && (pointGamma.Coordinates[0] > this._endPoint.Coordinates[0]))
            {
                gamma = 90 - 0.0003;
                return gamma;
            }

            if ((this._startPoint.Coordinates[0] == this._endPoint.Coordinates[0])
                && (this._avgPoint_Triangle.Coordinates[0] > this._endPoint.Coordinates[0]) && (pointGamma.Coordinates[0] < this._endPoint.Coordinates[0]))
            {
                gamma = 90 + 0.0003;
                return gamma;
            }

            double tanGamma = (z1 - z0) / (x1 - x0);
            double gammaRad = 0;
            gammaRad = Math.Atan(tanGamma);

            // Non-positive tangents are mapped to 180 minus the acute angle, so the general
            // formula yields values above 0 up to 180 instead of Atan's -90 to 90.
            if (tanGamma <= 0)
            {
                gammaRad = Math.PI - Math.Abs(gammaRad);
            }

            gamma = MathEx.RadToDeg(gammaRad);

            return gamma;
        }
        /// <summary>
        /// Computes the same angle as GetGamma, with offsets of 0.0002. For edges parallel to an
        /// axis, the result depends only on the inner point's side, not on the given point. It
        /// reads AvgTrianglePoint on every call, so that must be set even for slanted edges.
        /// </summary>
        public double GetBeta(CPolyVertex point)
        {
            double beta = 0;
            double beta_rad = 0;
            CPolyVertex pointIntersectedX = GetLineIntersectionWithX();

            double x0 = pointIntersectedX.Coordinates[0];
            double z0 = pointIntersectedX.Coordinates[2];
            double x1 = point.Coordinates[0];
            double z1 = point.Coordinates[2];

            double x2 = this._startPoint.Coordinates[0];
            double z2 = this._startPoint.Coordinates[2];
            double x3 = this._endPoint.Coordinates[0];
            double z3 = this._endPoint.Coordinates[2];
            double x4 = this._avgPoint_Triangle.Coordinates[0];
            double z4 = this._avgPoint_Triangle.Coordinates[2];

            if ( ( x1 == x0 ) && ( x3 < x0 ) )
            {
                beta = 90 - 0.0002;
                return beta;
            }

            if ( ( x1 == x0 ) && ( x3 > x0 ) )
            {
                beta = 90 + 0.0002;
                return beta;
            }

            // если по оси Y равные значения, то, соответственно,
            // угол равен либо 0, либо 180
            if ((this._startPoint.Coordinates[2] == this._endPoint.Coordinates[2])
                && (this._avgPoint_Triangle.Coordinates[2] > this._endPoint.Coordinates[2]))
            {
                // For an edge parallel to X, this returns 179.9998 with the inner point above and
                // 180.0002 with it below.
                beta = 180 - 0.0002;
                return beta;
            }

            if ((this._startPoint.Coordinates[2] == this._endPoint.Coordinates[2])
                && (this._avgPoint_Triangle.Coordinates[2] < this._endPoint.Coordinates[2]))
            {
                beta = 180 + 0.0002;
                return beta;
            }

            // если по оси X равные значения, то, соответственно,
            // угол равен либо 90, либо 270
            if ((this._startPoint.Coordinates[0] == this._endPoint.Coordinates[0])
                && (this._avgPoint_Triangle.Coordinates[0] > this._endPoint.Coordinates[0]))
            {
                // For an edge parallel to Z, this returns 89.9998 with the inner point to the
                // right and 90.0002 with it to the left.
                beta = 90 - 0.0002;
                return beta;
            }

            if ((this._startPoint.Coordinates[0] == this._endPoint.Coordinates[0])
                && (this._avgPoint_Triangle.Coordinates[0] < this._endPoint.Coordinates[0]))
            {
                beta = 90 + 0.0002;
                return beta;
            }

            double tanBeta = (z1 - z0) / (x1 - x0);
            beta_rad = Math.Atan(tanBeta);

            if (tanBeta <= 0)
            {
                beta_rad = Math.PI - Math.Abs(beta_rad);
            }

            beta = MathEx.RadToDeg(beta_rad);

            return beta;
        }
    }
}
