/*
 * Helpers of the partial testSL class that turn computed model data into text and render-ready
 * geometry. A header matrix is laid out as aligned text. A point is projected onto an ellipsoid
 * surface. Best and poor object names are filled into a message template. Three-column coordinate
 * tables become index-keyed xyz dictionaries and vertex lists. Rays from the origin are clipped to
 * the CCR bounding box, and numbered label descriptions are built for a unit's targets, peers and
 * efficiency under the CCR, BCC and super variants. The geometry and label methods read instance
 * fields of the class (global box sizes, eps_eff, the dfT_* result objects, the *Source3D and
 * *Targets3D tables and the unit-name arrays), so those must be filled before any of these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DEA;
using System.Windows.Forms;
using PackagesLib;


namespace NordeZo.DeaVision
{
    partial class testSL
    {
        #region Util fn
        /// <summary>
        /// На основании матрицы фактически значений внутри матрицы ее таблачного представления 
        /// и заданного размера заголовка таблицы создается вспомогательный массив данных для
        /// списка - представления ordered-data задачи
        /// </summary>
        /// <param name="matrHeaders">матрица заголовков ячеек</param>
        /// <param name="hdrSize">размер заголовков в ячейках</param>
        /// <param name="rows">вспомогательный массив данных ordered-data задачи</param>
        public string GetMatrixStringWithHeaders(object[,] matrHeaders, int hdrSize, out List<string> rows)
        {
            // j and k bound the output loops below; every cell in the j-by-k rectangle is visited.
            int j = matrHeaders.GetLength(0);                                    //# of rows
            int k = matrHeaders.GetLength(1);                                    //# of columns

            StringBuilder sb = new StringBuilder();
            int maxStrLen = Int32.MinValue;
            int i;
            // Every cell goes through ToString here, so a null cell throws NullReferenceException
            // before any text is built.
            for (i = 0; i < matrHeaders.GetLength(0); i++)
            {
                int m;
                for (m = 0; m < matrHeaders.GetLength(1); m++)
                {
                    string s = matrHeaders[i, m].ToString();
                    if (maxStrLen < s.Length)
                        maxStrLen = s.Length;
                }
            }

            // Padding for the corner cell is measured over column 0 only. Starting from
            // Int32.MinValue lets any real length, even 0, replace it. For row headers "A", "Beta"
            // and "C" the width is 4. A matrix with no rows skips this loop and then fails on the
            // [0, 0] access below.
            maxStrLen = Int32.MinValue;
            int n;
            for (n = 0; n < matrHeaders.GetLength(0); n++)
            {
                string u = matrHeaders[n, 0].ToString();
                if (maxStrLen < u.Length)
                    maxStrLen = u.Length;
            }
            // The cast needs the corner cell to be a string (or null). A boxed number there throws
            // InvalidCastException. An empty corner is widened to spaces so the header row lines
            // up with the row-name column, while a null corner compares unequal to "" and is left
            // alone.
            if ((string)matrHeaders[0, 0] == "")
                matrHeaders[0, 0] = new string(' ', maxStrLen);

            // The StringBuilder is never cleared, so it collects every row for the returned
            // string. Entry x in rows holds only the text of row x.
            rows = new List<string>();
            int x;
            // Each row is laid out cell by cell. The cell's runtime type picks the format, and a
            // cell that is none of Double, Int32 or string appends nothing, which shifts the later
            // cells left.
            for (x = 0; x < j; x++)
            {
                // rowStart marks where this row's text begins inside the shared builder, so the
                // row can be sliced out after the inner loop.
                int rowStart = sb.Length;
                int y;
                for (y = 0; y < k; y++)
                {
                    if (matrHeaders[x, y] is Double)
                    {
                        // Doubles in column 0 get three decimals and a trailing space but no
                        // width, so row headers are not padded.
                        if (y == 0)
                            sb.AppendFormat("{0:0.000} ", matrHeaders[x, y]);
                        else
                        {
                            // The value is first rendered with three decimals to test whether it
                            // fits the column width. With hdrSize 7, 12.3456 gives "12.346" (6
                            // chars) and keeps its decimals as " 12.346 ", while 1234.5678 gives
                            // "1234.568" (8 chars) and falls to the rounded branch.
                            string s = ((double)(matrHeaders[x, y])).ToString("0.000");
                            if (s.Length > hdrSize)
                            {
                                // Math.Round with 0 digits uses round-half-to-even, so 2.5 becomes
                                // 2 and 3.5 becomes 4. The rounded 1234.5678 prints as "   1235 "
                                // at width 7. A value can still exceed hdrSize after rounding, and
                                // alignment only pads, never truncates.
                                double yy = Math.Round(((double)(matrHeaders[x, y])), 0);
                                sb.AppendFormat("{0," + hdrSize.ToString() + "} "
                                                                    , yy);
                            }
                            else
                            {
                                // A fitting value is right-aligned in hdrSize characters with
                                // three decimals, followed by one separating space.
                                sb.AppendFormat("{0," + hdrSize.ToString() + ":0.000} "
                                                                    , matrHeaders[x, y]);
                            }
                        }
                    }
                    else if (matrHeaders[x, y] is Int32)
                    {
                        // Integers in column 0 are written bare with a trailing space. Other
                        // columns are right-aligned to hdrSize, then followed by a space, the same
                        // layout as doubles.
                        if (y == 0)
                            sb.AppendFormat("{0} ",
                                                matrHeaders[x, y]);
                        else
                            sb.AppendFormat("{0," + hdrSize.ToString() + "} ",
                                    matrHeaders[x, y]);
                    }
                    else if (matrHeaders[x, y] is string)
                    {
                        // String cells put the separator before the value rather than after.
                        // Column 0 gets no space at all, and later columns get a leading space,
                        // then the value right-aligned to hdrSize.
                        if (y == 0)
                        {
                            sb.Append(string.Format("{0}", matrHeaders[x, y]));
                        }
                        else
                        {
                            sb.Append(string.Format(" {0," + hdrSize.ToString() + "}", matrHeaders[x, y]));
                        }
                    }
                }   //for y
                // The slice excludes the newline appended next, so each rows entry is the bare row
                // text.
                rows.Add(sb.ToString(rowStart, sb.Length - rowStart));
                // Every row, the last included, ends with "\n" in the returned string, so for j
                // rows the string holds j newlines.
                sb.Append("\n");
            }   //for x

            string str = sb.ToString();
            return str;
        }


        /// <summary>
        /// Solves the ellipsoid equation (x-x0)²/a² + (y-y0)²/b² + (z-z0)²/c² = 1 for y at the
        /// given x and z. The returned flag reports whether the recomputed point satisfies that
        /// equation exactly.
        /// </summary>
        public bool GetYAtEllipsoid(double inX, double inZ,          /*входные координаты в плоскости XOZ*/
                                    double centerX, double centerY, double centerZ,//координаты центра эллипсоида
                                    double xAxis, double yAxis, double zAxis,//полуоси эллипсоиды
                                    out double ellipsoidY   //выводимая у-координата на поверхности эллипсоида
                                    )
        {
            bool bRes = false;

            double a = xAxis;
            double c = zAxis;
            double b = yAxis;

            double x0 = centerX;
            double y0 = centerY;
            double z0 = centerZ;

            double x = inX;
            double z = inZ;
            // Only the positive square root is taken, so the result lies on the upper half, y ≥
            // y0. With a = b = c = 1, centre 0 and x = z = 0, y = 1. Outside the ellipse's
            // footprint, for example x = 2, the root argument is -3 and y becomes NaN.
            double y = b * Math.Sqrt(1 - (x - x0) * (x - x0) / (a * a)
                                 - (z - z0) * (z - z0) / (c * c)) + y0;

            // The check is exact floating-point equality with 1. It holds in the x = z = 0 example
            // above. A NaN y makes the sum NaN and the test false, and rounding in the square root
            // can also make it false for points inside the footprint.
            if (((x - x0) * (x - x0) / (a * a)
                    + (z - z0) * (z - z0) / (c * c) +
                    (y - y0) * (y - y0) / (b * b)) == 1)
            {
                bRes = true;
                // ellipsoidY receives the computed y on both branches, so the out value is set
                // whatever the flag says.
                ellipsoidY = y;
            }
            else
            {
                bRes = false;
                ellipsoidY = y;
            }

            return bRes;
        }
        #endregion

        #region Labels creation


        /// <summary>
        /// Формирует строку отношения двух объектов по шаблону
        /// </summary>
        /// <param name="name_obj1">имя первого объекта сравнения</param>
        /// <param name="objStat1">статус первого объекта</param>
        /// <param name="name_obj2">имя второго объекта</param>
        /// <param name="objStat2">статус второго объекта</param>
        /// <param name="templateString">шаблонная строка сообщения</param>
        public string GetRelationString(string name_obj1, DEAObjectStatus objStat1,
                                        string name_obj2, DEAObjectStatus objStat2,
                                        string templateString)
        {
            // Both names start empty, but one of the branches below always overwrites them.
            string name_obj_best = "";
            string name_obj_poor = "";
            // Only the exact pair (Best, Poor) keeps object 1 as best. Every other combination,
            // including (Poor, Best), (Best, Best) and any other statuses, treats object 2 as
            // best. For template "<best> beats <poor>", (A Best, B Poor) gives "A beats B", and (A
            // Best, B Best) gives "B beats A".
            if (objStat1 == DEAObjectStatus.Best &&
                objStat2 == DEAObjectStatus.Poor)
            {
                name_obj_best = name_obj1;
                name_obj_poor = name_obj2;
            }
            else
            {
                name_obj_best = name_obj2;
                name_obj_poor = name_obj1;
            }

            StringBuilder sb = new StringBuilder(templateString);
            // StringBuilder.Replace substitutes every occurrence, so a template may name each
            // placeholder more than once. A template without the placeholders comes back
            // unchanged.
            sb.Replace("<best>", name_obj_best);
            sb.Replace("<poor>", name_obj_poor);

            string rvStr = sb.ToString();
            return rvStr;
        }

        #region Functions for render data preparation
        /// <summary>
        /// Creates KeyValuePairs with xyz-coordinates of source points
        /// </summary>
        private Dictionary<int, double[]> CreatePairListSource(double[,] Source3D)
        {
            // Keys are row numbers 0..n-1 of Source3D, so entry i holds row i. Only columns 0-2
            // are read, which needs at least three columns; extra columns are ignored.
            Dictionary<int, double[]> dPairListSource = new Dictionary<int, double[]>();
            for (int i = 0; i < Source3D.GetLength(0); i++)
            {
                double[] xyz = new double[3] { Source3D[i, 0], Source3D[i, 1], Source3D[i, 2] };
                // Each row gets its own new array, so editing one entry's coordinates does not
                // touch another entry or Source3D.
                dPairListSource.Add(i, xyz);
            }

            return dPairListSource;
        }

        /// <summary>
        /// Creates KeyValuePairs with xyz-coordinates of labeled source points
        /// </summary>
        private Dictionary<int, double[]> CreatePairListBest(double[,] Source3D, List<int> BestList)
        {
            Dictionary<int, double[]> dPairListBest = new Dictionary<int, double[]>();
            // Only the rows listed in BestList are taken, keyed by their original row number
            // rather than by position in the list. For BestList {4, 1}, keys are 4 and 1.
            for (int i = 0; i < BestList.Count; i++)
            {
                double[] xyz = new double[3] {Source3D[BestList[i], 0],
                                             Source3D[BestList[i], 1],
                                             Source3D[BestList[i], 2]};
                // Dictionary.Add throws ArgumentException if BestList repeats an index. An index
                // beyond Source3D's rows throws IndexOutOfRangeException one line earlier.
                dPairListBest.Add(BestList[i], xyz);
            }
            return dPairListBest;
        }

        /// <summary>
        /// Creates List with coords of effective(labeled) points
        /// (!)N.B. primarily we need to get the only effective (from BestList!!!)
        /// Source3D - full data set
        /// </summary>
        private List<CPolyVertex> CreateBestPointsList(double[,] Source3D, List<int> BestList)
        {
            // Builds the same row-number-keyed dictionary as CreatePairListBest, so the same
            // duplicate and range rules apply to BestList.
            Dictionary<int, double[]> PairListBest = new Dictionary<int, double[]>();
            for (int i = 0; i < BestList.Count; i++)
            {
                double[] xyz = new double[3] {Source3D[BestList[i], 0],
                                             Source3D[BestList[i], 1],
                                             Source3D[BestList[i], 2]};
                PairListBest.Add(BestList[i], xyz);
            }

            // The dictionary is handed to EffTrianglesMaker.CreateSource_R, whose returned vertex
            // array supplies the result.
            CPolyVertex[] BestPointsArray =
                                EffTrianglesMaker.CreateSource_R(PairListBest);
            List<CPolyVertex> BestPointsList = new List<CPolyVertex>();
            // The array is copied element by element into a new list, keeping CreateSource_R's
            // order.
            for (int i = 0; i < BestPointsArray.Length; i++)
                BestPointsList.Add(BestPointsArray[i]);
            return BestPointsList;
        }

        /// <summary>
        /// Feeds every row of Source3D, keyed 0..n-1, through EffTrianglesMaker.CreateSource_R and
        /// returns its array as is.
        /// </summary>
        private CPolyVertex[] CreateSourcePointsArray(double[,] Source3D)
        {
            Dictionary<int, double[]> PairListSource = new Dictionary<int, double[]>();
            for (int i = 0; i < Source3D.GetLength(0); i++)
            {
                double[] xyz = new double[3] { Source3D[i, 0], Source3D[i, 1], Source3D[i, 2] };
                PairListSource.Add(i, xyz);
            }

            CPolyVertex[] SourcePointsArray = EffTrianglesMaker.CreateSource_R(PairListSource);
            return SourcePointsArray;
        }

        /// <summary>
        /// Same conversion as CreateSourcePointsArray, with the resulting vertices copied in order
        /// into a List.
        /// </summary>
        private List<CPolyVertex> CreateSourcePointsList(double[,] Source3D)
        {
            Dictionary<int, double[]> PairListSource = new Dictionary<int, double[]>();
            for (int i = 0; i < Source3D.GetLength(0); i++)
            {
                double[] xyz = new double[3] { Source3D[i, 0], Source3D[i, 1], Source3D[i, 2] };
                PairListSource.Add(i, xyz);
            }

            CPolyVertex[] SourcePointsArray =
                                EffTrianglesMaker.CreateSource_R(PairListSource);
            List<CPolyVertex> SourcePointsList = new List<CPolyVertex>();
            for (int i = 0; i < SourcePointsArray.Length; i++)
                SourcePointsList.Add(SourcePointsArray[i]);
            return SourcePointsList;
        }

        /// <summary>
        /// Применяется только в УРПЛ CCR
        /// </summary>
        private CRib CreateFrontierCCR_2D_YOX(double x, double y)
        {
            // Builds a 2-D segment from the origin along the ray through (x, y) to where that ray
            // meets the box [0, globalX_ccr] × [0, globalY_ccr]. Z is fixed at 0 on both ends.
            CRib ribCCR_FRONT_itme = new CRib();

            // eps_eff is the bisection tolerance. Each loop below ends only once the gap to the
            // box edge falls below it, so it must be positive.
            double eps = eps_eff;
            double X = 0, Y = 0;

            // The ray's slope is compared with the box diagonal. A steeper ray leaves through the
            // top edge y = globalY_ccr, and bisection on X in [0, globalX_ccr] finds where slope·X
            // reaches that height. For x = 0 with y > 0, y/x is +∞ and this branch is taken.
            if (globalY_ccr / globalX_ccr < y / x)
            {
                double lowBind = 0;
                double upBind = globalX_ccr;
                // For x = 0 the midpoint starts at 0 and the loop is skipped (B is true), giving
                // the point (0, globalY_ccr) straight up the Y axis.
                double midXBind = (x == 0) ? 0 : (lowBind + upBind) / 2;
                double midYBind = 0;
                double tgAlpha_BA = y / x;

                bool B = (x == 0);
                while (B == false)
                {
                    midYBind = tgAlpha_BA * midXBind;
                    if (Math.Abs(globalY_ccr - midYBind) < eps)
                        B = true;
                    else
                    {
                        // Standard bisection. Below the target height the answer lies to the
                        // right, otherwise to the left. With box 10 × 5 and point (2, 4), slope 2:
                        // mid 5 gives y 10, so the upper bound becomes 5. Mid 2.5 gives y 5,
                        // within eps, so the end point is (2.5, 5), matching globalY·x/y exactly.
                        if ((globalY_ccr - midYBind) > 0)
                            lowBind = midXBind;
                        else
                            upBind = midXBind;
                        midXBind = (lowBind + upBind) / 2;
                        B = false;
                    }
                }
                X = midXBind;
                Y = globalY_ccr;
            }
            else if (globalY_ccr / globalX_ccr == y / x)
            {
                X = globalX_ccr;
                Y = globalY_ccr;
            }
            else if (globalY_ccr / globalX_ccr > y / x)
            {
                // A shallower ray leaves through the right edge x = globalX_ccr. Here the
                // bisection runs over Y in [0, globalY_ccr], using the inverse slope x/y to turn Y
                // into X.
                double kY_OX = y;
                double kX_OX = x;
                double lowBind = 0;
                double upBind = globalY_ccr;
                double midYBind = (lowBind + upBind) / 2;           // (!) середина отрезка
                double midXBind = 0;
                // Inverse slope: X = (x / y)·Y. With box 10 × 5 and point (4, 1), tg is 4, and the
                // first midpoint Y = 2.5 already gives X = 10, so the end point is (10, 2.5).
                double tgAlpha_BA = kX_OX / kY_OX;

                bool B = false;
                while (B == false)
                {
                    midXBind = tgAlpha_BA * midYBind;
                    if (Math.Abs(globalX_ccr - midXBind) < eps)
                        B = true;
                    else
                    {
                        if ((globalX_ccr - midXBind) > 0)
                            lowBind = midYBind;
                        else
                            upBind = midYBind;
                        midYBind = (lowBind + upBind) / 2;
                        B = false;
                    }
                    // X and Y are assigned inside the loop, so after the final pass they hold the
                    // accepted midpoint, with X pinned to the right edge.
                    Y = midYBind;
                    X = globalX_ccr;
                }
            }

            // The start point is always the origin, so the segment is the origin-to-box-edge part
            // of the ray.
            ribCCR_FRONT_itme.StartPoint.Coordinates[0] = 0;
            ribCCR_FRONT_itme.StartPoint.Coordinates[1] = 0;
            ribCCR_FRONT_itme.StartPoint.Coordinates[2] = 0;

            ribCCR_FRONT_itme.EndPoint.Coordinates[0] = X;
            ribCCR_FRONT_itme.EndPoint.Coordinates[1] = Y;
            ribCCR_FRONT_itme.EndPoint.Coordinates[2] = 0;

            return ribCCR_FRONT_itme;
        }

        /// <summary>
        /// Применяется только в УРПЛ CCR
        /// </summary>
        private List<CRib> GetRibsCCR(List<CPolyVertex> CCRBestPointsList)
        {
            // Produces one rib per best point, in list order. Each rib runs from the origin to
            // where the ray through that point meets the CCR bounding region, and is tagged with
            // the point's IndexOfDMU.
            List<CRib> ribsList = new List<CRib>();

            // vtx is the origin vertex used as the start of the rays built below.
            CPolyVertex vtx = new CPolyVertex();
            vtx.Coordinates[0] = 0;
            vtx.Coordinates[1] = 0;
            vtx.Coordinates[2] = 0;
            for (int i = 0; i < CCRBestPointsList.Count; i++)
            {
                CRib Rib = new CRib();
                Rib.StartPoint = vtx;
                Rib.EndPoint = CCRBestPointsList[i];
                CPolygon Plane = new CPolygon();
                CPolyVertex PolyVertex = new CPolyVertex();

                // The clipping method depends on the task category. ClassicSlacks uses the 2-D box
                // clip on the point's x and y with z forced to 0. Any other category asks
                // CPolygon.GetIntersectionCubePlane for the hit of the origin-to-point rib against
                // the globalX_ccr × globalY_ccr × globalZ_ccr region.
                if (GetTaskCategory() == DataTaskCategory.ClassicSlacks)
                {
                    CRib ribCCR_FRONT = CreateFrontierCCR_2D_YOX(CCRBestPointsList[i].Coordinates[0],
                                                                 CCRBestPointsList[i].Coordinates[1]);
                    PolyVertex.Coordinates[0] = ribCCR_FRONT.EndPoint.Coordinates[0];
                    PolyVertex.Coordinates[1] = ribCCR_FRONT.EndPoint.Coordinates[1];
                    PolyVertex.Coordinates[2] = 0;
                }
                else
                    PolyVertex = Plane.GetIntersectionCubePlane(Rib, globalX_ccr, globalY_ccr, globalZ_ccr);
                // A fresh rib carries the result, so the returned ribs start at the origin and end
                // at the clipped point, not at the best point.
                CRib UnitItemRib = new CRib();
                UnitItemRib.StartPoint = vtx;
                // Both ends take the best point's IndexOfDMU, so each rib can be traced back to
                // its unit.
                UnitItemRib.StartPoint.IndexOfDMU = CCRBestPointsList[i].IndexOfDMU;
                UnitItemRib.EndPoint = PolyVertex;
                UnitItemRib.EndPoint.IndexOfDMU = CCRBestPointsList[i].IndexOfDMU;
                ribsList.Add(UnitItemRib);
            }     //for(int i=0...
            return ribsList;
        }
        #endregion


        /// <summary>
        /// Создает описания текстовых меток и пейнтеров для моделей оболочек CCR и BCC
        /// </summary>
        public List<CComplexLabel> CreateLabelsDescription_TargetsAndPeers(int currObject)
        {
            // Builds the labels for unit currObject under both models in one list: the CCR target
            // and CCR peers first, then the BCC target and BCC peers. Each CComplexLabel's arrow
            // end point equals its label point.
            List<CComplexLabel> Labels = new List<CComplexLabel>();
            int j = currObject;
            // Peer lists are unit indices that address rows of CCRSource3D and BCCSource3D
            // respectively. currObject must be a valid row of the targets tables and of
            // CCRUnitNames.
            List<int> PeerList = dfT_ioCCR.GetPeerList(j);

            List<int> PeerListBCC = dfT_ioBCC.GetPeerList(j);

            // Target coordinates come from row j of the targets tables.
            double[] targSourceCCR = { CCRTargets3D[j, 0],
                                       CCRTargets3D[j, 1],
                                       CCRTargets3D[j, 2] };
            double[] targSourceBCC = { BCCTargets3D[j, 0],
                                       BCCTargets3D[j, 1],
                                       BCCTargets3D[j, 2] };

            //CCR model creation
            #region ccr model
            string DMU_Name = CCRUnitNames[j];
            // lblNumber is shared by both model sections, so numbers run on without a gap. With 2
            // CCR peers and 3 BCC peers: CCR target 0, peers 1-2, BCC target 3, BCC peers 4-6,
            // giving seven labels.
            int lblNumber = 0;
            string str = AppCtrl.ResString("proc_0330_");
            // Label text is a resource string looked up by key, a space, then the unit's name.
            string msg = str + " " + DMU_Name;
            List<LabelContent> Lbls = new List<LabelContent>();
            LabelContent LblStart = new LabelContent();
            LblStart.LblNumber = lblNumber;
            LblStart.LblType = LabelType.Rectangle;
            LblStart.LblPointXYZ[0] = targSourceCCR[0];
            LblStart.LblPointXYZ[1] = targSourceCCR[1];
            LblStart.LblPointXYZ[2] = targSourceCCR[2];
            LblStart.LblText = msg;
            Lbls.Add(LblStart);
            lblNumber++;
            // The complex label copies the label's number and points its arrow end at the same
            // xyz, so arrow and text box meet at the plotted point.
            CComplexLabel TargetLabelS = new CComplexLabel();
            TargetLabelS.Label = LblStart;
            TargetLabelS.LabelNumber = LblStart.LblNumber;
            TargetLabelS.Arrow.EndPoint.Coordinates[0] = targSourceCCR[0];
            TargetLabelS.Arrow.EndPoint.Coordinates[1] = targSourceCCR[1];
            TargetLabelS.Arrow.EndPoint.Coordinates[2] = targSourceCCR[2];
            Labels.Add(TargetLabelS);

            // One label per CCR peer, placed at the peer's source coordinates. An empty peer list
            // yields just the target label for this model.
            for (int k = 0; k < PeerList.Count; k++)
            {
                int n = PeerList[k];
                double[] peerArrowEnd_XYZ_CCR =
                    new double[3] { CCRSource3D[n,0],
                                    CCRSource3D[n,1],
                                    CCRSource3D[n,2]};
                LabelContent LblEnd = new LabelContent();
                LblEnd.LblNumber = lblNumber;
                LblEnd.LblType = LabelType.Rectangle;
                LblEnd.LblPointXYZ[0] = peerArrowEnd_XYZ_CCR[0];
                LblEnd.LblPointXYZ[1] = peerArrowEnd_XYZ_CCR[1];
                LblEnd.LblPointXYZ[2] = peerArrowEnd_XYZ_CCR[2];
                string peerStr = AppCtrl.ResString("proc_0340_");
                // The peer label's text names the current unit j, not peer n, so every peer label
                // of this unit carries the same name.
                LblEnd.LblText = peerStr + " " + DMU_Name;
                Lbls.Add(LblEnd);

                lblNumber++;
                CComplexLabel PeerLabelI = new CComplexLabel();
                PeerLabelI.Label = LblEnd;
                PeerLabelI.LabelNumber = LblEnd.LblNumber;
                PeerLabelI.Arrow.EndPoint.Coordinates[0] = peerArrowEnd_XYZ_CCR[0];
                PeerLabelI.Arrow.EndPoint.Coordinates[1] = peerArrowEnd_XYZ_CCR[1];
                PeerLabelI.Arrow.EndPoint.Coordinates[2] = peerArrowEnd_XYZ_CCR[2];
                Labels.Add(PeerLabelI);
            }
            #endregion

            //BCC model creation
            #region bcc model
            string projr = AppCtrl.ResString("proc_0350_");
            // The BCC section reuses DMU_Name taken from CCRUnitNames above.
            string msg2 = projr + " " + DMU_Name;
            LabelContent LblProj = new LabelContent();
            // Numbering continues from the CCR section instead of restarting at 0.
            LblProj.LblNumber = lblNumber;
            LblProj.LblType = LabelType.Rectangle;
            LblProj.LblPointXYZ[0] = targSourceBCC[0];
            LblProj.LblPointXYZ[1] = targSourceBCC[1];
            LblProj.LblPointXYZ[2] = targSourceBCC[2];
            LblProj.LblText = msg2;
            Lbls.Add(LblProj);
            lblNumber++;

            CComplexLabel TargetLabelProj = new CComplexLabel();
            TargetLabelProj.Label = LblProj;
            TargetLabelProj.LabelNumber = LblProj.LblNumber;
            TargetLabelProj.Arrow.EndPoint.Coordinates[0] = targSourceBCC[0];
            TargetLabelProj.Arrow.EndPoint.Coordinates[1] = targSourceBCC[1];
            TargetLabelProj.Arrow.EndPoint.Coordinates[2] = targSourceBCC[2];
            Labels.Add(TargetLabelProj);

            // BCC peers index BCCSource3D, with the same per-peer layout as the CCR loop.
            for (int k = 0; k < PeerListBCC.Count; k++)
            {
                int n = PeerListBCC[k];
                double[] peerArrowEnd_XYZ_BCC =
                    new double[3] {  BCCSource3D[n,0],
                                        BCCSource3D[n,1],
                                        BCCSource3D[n,2] };
                LabelContent LblEnd = new LabelContent();
                LblEnd.LblNumber = lblNumber;
                LblEnd.LblType = LabelType.Rectangle;
                LblEnd.LblPointXYZ[0] = peerArrowEnd_XYZ_BCC[0];
                LblEnd.LblPointXYZ[1] = peerArrowEnd_XYZ_BCC[1];
                LblEnd.LblPointXYZ[2] = peerArrowEnd_XYZ_BCC[2];
                string rStr = AppCtrl.ResString("proc_0360_");
                LblEnd.LblText = rStr + " " + DMU_Name;
                Lbls.Add(LblEnd);
                lblNumber++;
                CComplexLabel PeerLabelI = new CComplexLabel();
                PeerLabelI.Label = LblEnd;
                PeerLabelI.LabelNumber = LblEnd.LblNumber;
                PeerLabelI.Arrow.EndPoint.Coordinates[0] = peerArrowEnd_XYZ_BCC[0];
                PeerLabelI.Arrow.EndPoint.Coordinates[1] = peerArrowEnd_XYZ_BCC[1];
                PeerLabelI.Arrow.EndPoint.Coordinates[2] = peerArrowEnd_XYZ_BCC[2];
                Labels.Add(PeerLabelI);
            }
            #endregion

            return Labels;
        } //public List<CComplexLabel> CreateLabelsDescription_TargetsAndPeers(int currObject)

        /// <summary>
        /// Создает описания текстовых меток и пейнтеров для модели оболочки BCC  
        /// </summary>
        public List<CComplexLabel> CreateLabelsDescription_TargetsAndPeers_BCC(int currObject)
        {
            // Builds BCC-only labels for unit currObject: the target point (number 0), the unit's
            // own source point with its efficiency (number 1), then one label per peer (numbers 2
            // onward).
            List<CComplexLabel> Labels = new List<CComplexLabel>();

            int j = currObject;
            List<int> PeerListBCC = dfT_ioBCC.GetPeerList(j);

            double[] targSourceBCC = { BCCTargets3D[j, 0],
                                       BCCTargets3D[j, 1],
                                       BCCTargets3D[j, 2] };
            // effBCC is indexed by the same unit index j, so it must have at least j+1 entries.
            double[] effBCC = dfT_ioBCC.getEffArr();

            //BCC model creation
            #region bcc model
            string DMU_Name = BCCUnitNames[j];
            int lblNumber = 0;
            List<LabelContent> Lbls = new List<LabelContent>();
            // Name and resource keys differ from the combined method, so these texts come from
            // separate resource entries.
            string projr = AppCtrl.ResString("proc_0260_");
            string msg2 = projr + " " + DMU_Name;
            LabelContent LblProj = new LabelContent();
            LblProj.LblNumber = lblNumber;
            LblProj.LblType = LabelType.Rectangle;
            LblProj.LblPointXYZ[0] = targSourceBCC[0];
            LblProj.LblPointXYZ[1] = targSourceBCC[1];
            LblProj.LblPointXYZ[2] = targSourceBCC[2];
            LblProj.LblText = msg2;
            Lbls.Add(LblProj);
            lblNumber++;

            CComplexLabel TargetLabelProj = new CComplexLabel();
            TargetLabelProj.Label = LblProj;
            TargetLabelProj.LabelNumber = LblProj.LblNumber;
            TargetLabelProj.Arrow.EndPoint.Coordinates[0] = targSourceBCC[0];
            TargetLabelProj.Arrow.EndPoint.Coordinates[1] = targSourceBCC[1];
            TargetLabelProj.Arrow.EndPoint.Coordinates[2] = targSourceBCC[2];
            Labels.Add(TargetLabelProj);

            // Three-decimal formatting: an efficiency of 0.87654 shows as 0.877.
            string str = effBCC[j].ToString("0.000");
            string currItemEff_tmplt = AppCtrl.ResString("proc_0270_");
            // The "\n" puts the efficiency on a second line of the label, "EffVRS = 0.877" in the
            // example.
            string rStr = currItemEff_tmplt + " " +
                                DMU_Name + "\nEffVRS = " + str;

            LabelContent LblCurrItemEff = new LabelContent();
            LblCurrItemEff.LblNumber = lblNumber;
            LblCurrItemEff.LblType = LabelType.Rectangle;
            // This label sits on the unit's own source point rather than its target, so the target
            // and actual positions each get a label.
            LblCurrItemEff.LblPointXYZ[0] = BCCSource3D[j, 0];
            LblCurrItemEff.LblPointXYZ[1] = BCCSource3D[j, 1];
            LblCurrItemEff.LblPointXYZ[2] = BCCSource3D[j, 2];
            LblCurrItemEff.LblText = rStr;
            Lbls.Add(LblCurrItemEff);
            lblNumber++;

            CComplexLabel CurrItemEffLabel = new CComplexLabel();
            CurrItemEffLabel.Label = LblCurrItemEff;
            CurrItemEffLabel.LabelNumber = LblCurrItemEff.LblNumber;
            CurrItemEffLabel.Arrow.EndPoint.Coordinates[0] = BCCSource3D[j, 0];
            CurrItemEffLabel.Arrow.EndPoint.Coordinates[1] = BCCSource3D[j, 1];
            CurrItemEffLabel.Arrow.EndPoint.Coordinates[2] = BCCSource3D[j, 2];
            Labels.Add(CurrItemEffLabel);

            // Peer labels start at number 2 here, after the target and efficiency labels. As
            // before, each names the current unit.
            for (int k = 0; k < PeerListBCC.Count; k++)
            {
                int n = PeerListBCC[k];
                double[] peerArrowEnd_XYZ_BCC = new double[3] {BCCSource3D[n,0],
                                                               BCCSource3D[n,1],
                                                               BCCSource3D[n,2] };
                LabelContent LblEnd = new LabelContent();
                LblEnd.LblNumber = lblNumber;
                LblEnd.LblType = LabelType.Rectangle;
                LblEnd.LblPointXYZ[0] = peerArrowEnd_XYZ_BCC[0];
                LblEnd.LblPointXYZ[1] = peerArrowEnd_XYZ_BCC[1];
                LblEnd.LblPointXYZ[2] = peerArrowEnd_XYZ_BCC[2];
                string peerStr = AppCtrl.ResString("proc_0280_");
                LblEnd.LblText = peerStr + " " + DMU_Name;
                Lbls.Add(LblEnd);
                lblNumber++;
                CComplexLabel PeerLabelI = new CComplexLabel();
                PeerLabelI.Label = LblEnd;
                PeerLabelI.LabelNumber = LblEnd.LblNumber;
                PeerLabelI.Arrow.EndPoint.Coordinates[0] = peerArrowEnd_XYZ_BCC[0];
                PeerLabelI.Arrow.EndPoint.Coordinates[1] = peerArrowEnd_XYZ_BCC[1];
                PeerLabelI.Arrow.EndPoint.Coordinates[2] = peerArrowEnd_XYZ_BCC[2];
                Labels.Add(PeerLabelI);
            }
            #endregion

            return Labels;
        } //public List<CComplexLabel> CreateLabelsDescription_TargetsAndPeers_BCC(int currObject)

        /// <summary>
        /// Создает описания текстовых меток и пейнтеров для модели оболочки CCR  
        /// </summary>
        public List<CComplexLabel> CreateLabelsDescription_TargetsAndPeers_CCR(int currObject)
        {
            // CCR-only twin of the BCC method: target label 0, efficiency label 1 at the unit's
            // source point, then peer labels from 2, all read from the CCR fields.
            List<CComplexLabel> Labels = new List<CComplexLabel>();

            int j = currObject;
            List<int> PeerList = dfT_ioCCR.GetPeerList(j);
            double[] targSourceCCR = { CCRTargets3D[j, 0],
                                       CCRTargets3D[j, 1],
                                       CCRTargets3D[j, 2] };
            string DMU_Name = CCRUnitNames[j];
            // effCCR comes from dfT_ioCCR and is indexed by the same unit index j.
            double[] effCCR = dfT_ioCCR.getEffArr();

            //CCR model creation
            #region ccr model
            int lblNumber = 0;
            List<LabelContent> Lbls = new List<LabelContent>();
            string str = AppCtrl.ResString("proc_0200_");
            string msg = str + " " + DMU_Name;
            LabelContent LblStart = new LabelContent();
            LblStart.LblNumber = lblNumber;
            LblStart.LblType = LabelType.Rectangle;
            LblStart.LblPointXYZ[0] = targSourceCCR[0];
            LblStart.LblPointXYZ[1] = targSourceCCR[1];
            LblStart.LblPointXYZ[2] = targSourceCCR[2];
            LblStart.LblText = msg;
            Lbls.Add(LblStart);
            lblNumber++;
            CComplexLabel TargetLabelS = new CComplexLabel();
            TargetLabelS.Label = LblStart;
            TargetLabelS.LabelNumber = LblStart.LblNumber;
            TargetLabelS.Arrow.EndPoint.Coordinates[0] = targSourceCCR[0];
            TargetLabelS.Arrow.EndPoint.Coordinates[1] = targSourceCCR[1];
            TargetLabelS.Arrow.EndPoint.Coordinates[2] = targSourceCCR[2];
            Labels.Add(TargetLabelS);


            // Formatted as in the BCC method, but shown under the "EffCRS" caption on the label's
            // second line.
            string str1 = effCCR[j].ToString("0.000");
            string currItemEff_tmplt = AppCtrl.ResString("proc_0210_");
            string rStr = currItemEff_tmplt + " " +
                DMU_Name + "\nEffCRS = " + str1;
            LabelContent LblCurrItemEff = new LabelContent();
            LblCurrItemEff.LblNumber = lblNumber;
            LblCurrItemEff.LblType = LabelType.Rectangle;
            // The efficiency label is anchored at row j of CCRSource3D, the unit's own plotted
            // point.
            LblCurrItemEff.LblPointXYZ[0] = CCRSource3D[j, 0];
            LblCurrItemEff.LblPointXYZ[1] = CCRSource3D[j, 1];
            LblCurrItemEff.LblPointXYZ[2] = CCRSource3D[j, 2];
            LblCurrItemEff.LblText = rStr;
            Lbls.Add(LblCurrItemEff);
            lblNumber++;

            CComplexLabel CurrItemEffLabel = new CComplexLabel();
            CurrItemEffLabel.Label = LblCurrItemEff;
            CurrItemEffLabel.LabelNumber = LblCurrItemEff.LblNumber;
            CurrItemEffLabel.Arrow.EndPoint.Coordinates[0] = CCRSource3D[j, 0];
            CurrItemEffLabel.Arrow.EndPoint.Coordinates[1] = CCRSource3D[j, 1];
            CurrItemEffLabel.Arrow.EndPoint.Coordinates[2] = CCRSource3D[j, 2];
            Labels.Add(CurrItemEffLabel);

            // Peer indices come from dfT_ioCCR and address rows of CCRSource3D.
            for (int k = 0; k < PeerList.Count; k++)
            {
                int n = PeerList[k];
                double[] peerArrowEnd_XYZ_CCR =
                    new double[3] {CCRSource3D[n,0],
                                   CCRSource3D[n,1],
                                   CCRSource3D[n,2]};
                LabelContent LblEnd = new LabelContent();
                LblEnd.LblNumber = lblNumber;
                LblEnd.LblType = LabelType.Rectangle;
                LblEnd.LblPointXYZ[0] = peerArrowEnd_XYZ_CCR[0];
                LblEnd.LblPointXYZ[1] = peerArrowEnd_XYZ_CCR[1];
                LblEnd.LblPointXYZ[2] = peerArrowEnd_XYZ_CCR[2];
                string peerStr = AppCtrl.ResString("proc_0220_");
                LblEnd.LblText = peerStr + " " + DMU_Name;
                Lbls.Add(LblEnd);
                lblNumber++;
                CComplexLabel PeerLabelI = new CComplexLabel();
                PeerLabelI.Label = LblEnd;
                PeerLabelI.LabelNumber = LblEnd.LblNumber;
                PeerLabelI.Arrow.EndPoint.Coordinates[0] = peerArrowEnd_XYZ_CCR[0];
                PeerLabelI.Arrow.EndPoint.Coordinates[1] = peerArrowEnd_XYZ_CCR[1];
                PeerLabelI.Arrow.EndPoint.Coordinates[2] = peerArrowEnd_XYZ_CCR[2];
                Labels.Add(PeerLabelI);
            }
            #endregion

            return Labels;
        } //public List<CComplexLabel> CreateLabelsDescription_TargetsAndPeers_CCR(int currObject)

        /// <summary>
        /// Создает описания текстовых меток и пейнтеров для модели оболочки SUPER-CCR  
        /// </summary>
        public List<CComplexLabel> CreateLabelsDescription_TargetsPeersCiting_SuperCCR(int currObject)
        {
            // Labels for the super-CCR model of unit currObject: one target label (number 0), then
            // one label per super peer (numbers 1 onward). No efficiency label is built here.
            List<CComplexLabel> Labels = new List<CComplexLabel>();

            int j = currObject;
            // Super peer indices come from dfT_SUPioCCR and address rows of CCRSuperSource3D, not
            // CCRSource3D.
            List<int> PeerList = dfT_SUPioCCR.GetSuperPeerList(j);
            List<int> CitingList = dfT_SUPioCCR.GetSuperCitingList(j);
            // The target and name come from the super tables, so currObject indexes
            // CCRSuperTargets3D and CCRSuperUnitNames.
            double[] targSourceCCR = { CCRSuperTargets3D[j, 0],
                                       CCRSuperTargets3D[j, 1],
                                       CCRSuperTargets3D[j, 2] };
            string DMU_Name = CCRSuperUnitNames[j];

            //CCR model creation
            #region ccr model
            int lblNumber = 0;
            List<LabelContent> Lbls = new List<LabelContent>();
            string str = AppCtrl.ResString("proc_0230_");
            string msg = str + " " + DMU_Name;
            LabelContent LblStart = new LabelContent();
            LblStart.LblNumber = lblNumber;
            LblStart.LblType = LabelType.Rectangle;
            LblStart.LblPointXYZ[0] = targSourceCCR[0];
            LblStart.LblPointXYZ[1] = targSourceCCR[1];
            LblStart.LblPointXYZ[2] = targSourceCCR[2];
            LblStart.LblText = msg;
            Lbls.Add(LblStart);
            lblNumber++;
            CComplexLabel TargetLabelS = new CComplexLabel();
            TargetLabelS.Label = LblStart;
            TargetLabelS.LabelNumber = LblStart.LblNumber;
            TargetLabelS.Arrow.EndPoint.Coordinates[0] = targSourceCCR[0];
            TargetLabelS.Arrow.EndPoint.Coordinates[1] = targSourceCCR[1];
            TargetLabelS.Arrow.EndPoint.Coordinates[2] = targSourceCCR[2];
            Labels.Add(TargetLabelS);

            // An empty super peer list yields only the target label.
            for (int k = 0; k < PeerList.Count; k++)
            {
                int n = PeerList[k];
                double[] peerArrowEnd_XYZ_CCR =
                    new double[3] {CCRSuperSource3D[n,0],
                                   CCRSuperSource3D[n,1],
                                   CCRSuperSource3D[n,2]};
                LabelContent LblEnd = new LabelContent();
                LblEnd.LblNumber = lblNumber;
                LblEnd.LblType = LabelType.Rectangle;
                LblEnd.LblPointXYZ[0] = peerArrowEnd_XYZ_CCR[0];
                LblEnd.LblPointXYZ[1] = peerArrowEnd_XYZ_CCR[1];
                LblEnd.LblPointXYZ[2] = peerArrowEnd_XYZ_CCR[2];

                string peerStr = AppCtrl.ResString("proc_0240_");
                // As in the other methods, each peer label carries the current unit's name under
                // its own resource key.
                LblEnd.LblText = peerStr + " " + DMU_Name;
                Lbls.Add(LblEnd);

                lblNumber++;
                CComplexLabel PeerLabelI = new CComplexLabel();
                PeerLabelI.Label = LblEnd;
                PeerLabelI.LabelNumber = LblEnd.LblNumber;
                PeerLabelI.Arrow.EndPoint.Coordinates[0] = peerArrowEnd_XYZ_CCR[0];
                PeerLabelI.Arrow.EndPoint.Coordinates[1] = peerArrowEnd_XYZ_CCR[1];
                PeerLabelI.Arrow.EndPoint.Coordinates[2] = peerArrowEnd_XYZ_CCR[2];
                Labels.Add(PeerLabelI);
            }
            #endregion

            return Labels;
        } //public List<CComplexLabel> CreateLabelsDescription_TargetsPeersCiting_SuperCCR(int currObject)

        /// <summary>
        /// Создает описания текстовых меток и пейнтеров для модели оболочки SUPER-BCC  
        /// </summary>
        public List<CComplexLabel> CreateLabelsDescription_TargetsPeersCiting_SuperBCC(int currObject)
        {
            // Super-BCC counterpart of the super-CCR method: target label 0, then super peer
            // labels from 1, reading only the BCCSuper* fields and dfT_SUPioBCC.
            List<CComplexLabel> Labels = new List<CComplexLabel>();

            int j = currObject;
            // Peer indices address rows of BCCSuperSource3D. An index beyond its rows throws
            // IndexOutOfRangeException while the list is being built.
            List<int> PeerList = dfT_SUPioBCC.GetSuperPeerList(j);
            List<int> CitingList = dfT_SUPioBCC.GetSuperCitingList(j);
            // currObject must be a valid row of BCCSuperTargets3D and BCCSuperUnitNames.
            double[] targSourceBCC = { BCCSuperTargets3D[j, 0],
                                       BCCSuperTargets3D[j, 1],
                                       BCCSuperTargets3D[j, 2] };
            string DMU_Name = BCCSuperUnitNames[j];

            //BCC model creation
            #region BCC model
            int lblNumber = 0;
            List<LabelContent> Lbls = new List<LabelContent>();
            string str = AppCtrl.ResString("proc_0300_");
            string msg = str + " " + DMU_Name;
            LabelContent LblStart = new LabelContent();
            LblStart.LblNumber = lblNumber;
            LblStart.LblType = LabelType.Rectangle;
            LblStart.LblPointXYZ[0] = targSourceBCC[0];
            LblStart.LblPointXYZ[1] = targSourceBCC[1];
            LblStart.LblPointXYZ[2] = targSourceBCC[2];
            LblStart.LblText = msg;
            Lbls.Add(LblStart);
            lblNumber++;
            CComplexLabel TargetLabelS = new CComplexLabel();
            TargetLabelS.Label = LblStart;
            TargetLabelS.LabelNumber = LblStart.LblNumber;
            TargetLabelS.Arrow.EndPoint.Coordinates[0] = targSourceBCC[0];
            TargetLabelS.Arrow.EndPoint.Coordinates[1] = targSourceBCC[1];
            TargetLabelS.Arrow.EndPoint.Coordinates[2] = targSourceBCC[2];
            Labels.Add(TargetLabelS);

            // The local name peerArrowEnd_XYZ_CCR holds BCC super coordinates here. Only the data
            // source differs from the CCR loop.
            for (int k = 0; k < PeerList.Count; k++)
            {
                int n = PeerList[k];
                double[] peerArrowEnd_XYZ_CCR =
                    new double[3] {BCCSuperSource3D[n,0],
                                   BCCSuperSource3D[n,1],
                                   BCCSuperSource3D[n,2]};
                LabelContent LblEnd = new LabelContent();
                LblEnd.LblNumber = lblNumber;
                LblEnd.LblType = LabelType.Rectangle;
                LblEnd.LblPointXYZ[0] = peerArrowEnd_XYZ_CCR[0];
                LblEnd.LblPointXYZ[1] = peerArrowEnd_XYZ_CCR[1];
                LblEnd.LblPointXYZ[2] = peerArrowEnd_XYZ_CCR[2];

                string peerStr = AppCtrl.ResString("proc_0310_");
                // Peer text uses the current unit's name, so all peer labels of one unit read
                // alike apart from position.
                LblEnd.LblText = peerStr + " " + DMU_Name;
                Lbls.Add(LblEnd);

                lblNumber++;
                CComplexLabel PeerLabelI = new CComplexLabel();
                PeerLabelI.Label = LblEnd;
                PeerLabelI.LabelNumber = LblEnd.LblNumber;
                PeerLabelI.Arrow.EndPoint.Coordinates[0] = peerArrowEnd_XYZ_CCR[0];
                PeerLabelI.Arrow.EndPoint.Coordinates[1] = peerArrowEnd_XYZ_CCR[1];
                PeerLabelI.Arrow.EndPoint.Coordinates[2] = peerArrowEnd_XYZ_CCR[2];
                Labels.Add(PeerLabelI);
            }

            //END BCC model creation
            #endregion

            return Labels;
        } //public List<CComplexLabel> CreateLabelsDescription_TargetsPeersCiting_SuperBCC(int currObject)
        #endregion
    }
}
