/*
 * Builds label and plane geometry for a 3D view of units stored as rows of coordinate arrays
 * shared across the partial class testSL. Four label builders turn a unit's citing or super-citing
 * list into numbered rectangle labels whose arrow end points sit on coordinate rows.
 * CreateArrowsForLabels then copies such a list, gets ribs from
 * LabelContent.CreateComplexRectangleLabels and fills in arrow start points by matching rib ends
 * to label ends. The remaining methods build the CCR efficient frontier or its unfolding from the
 * rows in CCRBestList, build a vertical quad through the origin and a chosen unit, and project CCR
 * points onto three coordinate planes to build Pareto polygons. Shared state is the class's
 * coordinate arrays, unit name lists, box sizes (globalX…, globalX_ccr…) and eps_eff.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

namespace NordeZo.DeaVision
{
    partial class testSL
    {
        /// <summary>
        /// Builds two labels per unit in the BCC citing list of currObject, so n citing units give
        /// 2n labels numbered 0..2n-1: even numbers sit on the citing unit's BCCSource3D row and
        /// odd numbers on its BCCTargets3D row. Each label's arrow end point equals its label
        /// point; the arrow start stays as the new CComplexLabel holds it until
        /// CreateArrowsForLabels fills it. An empty citing list yields an empty result; every
        /// listed index must be a valid row of BCCSource3D, BCCTargets3D and BCCUnitNames.
        /// </summary>
        public List<CComplexLabel> CreateLabelsDescription_TargetsAndCiting_BCC(int currObject)
        {
            List<CComplexLabel> complexLabels = new List<CComplexLabel>();
            int i = currObject;

            // The name of currObject itself, not of the citing unit, goes into the text of every
            // citing label built below.
            string source_i_Name = BCCUnitNames[i];
            // q is one running counter for both labels of each iteration, so numbering continues
            // across citing and target labels instead of restarting per unit.
            int q = 0;
            List<LabelContent> labelCont = new List<LabelContent>();
            // Citing indices are taken in the order dfT_ioBCC returns them, which fixes the order
            // and numbering of the output labels.
            List<int> citingList_i = dfT_ioBCC.GetCitingList(i);
            for (int j = 0; j < citingList_i.Count; ++j)
            {
                //для ЦИТИРУЮЩЕГО цели 
                int cting_j_number = citingList_i[j];
                double[] citingPoint;
                // Columns 0, 1 and 2 of the row are taken as X, Y and Z.
                citingPoint = new double[] { BCCSource3D[cting_j_number, 0], BCCSource3D[cting_j_number, 1], BCCSource3D[cting_j_number, 2] };

                LabelContent labelDescript_forCiting = new LabelContent();
                labelDescript_forCiting.LblNumber = q;
                labelDescript_forCiting.LblType = LabelType.Rectangle;

                labelDescript_forCiting.LblPointXYZ[0] = citingPoint[0];
                labelDescript_forCiting.LblPointXYZ[1] = citingPoint[1];
                labelDescript_forCiting.LblPointXYZ[2] = citingPoint[2];
                labelDescript_forCiting.LblText = "Цитирующий " + source_i_Name; //for текст для print
                labelCont.Add(labelDescript_forCiting);
                q++;

                CComplexLabel complabelDescript_forCiting = new CComplexLabel();
                complabelDescript_forCiting.Label = labelDescript_forCiting;
                complabelDescript_forCiting.LabelNumber = labelDescript_forCiting.LblNumber;

                // The arrow end is pinned to the label point; CreateArrowsForLabels later finds
                // this label again by comparing this end point with rib end points.
                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[0] = citingPoint[0];
                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[1] = citingPoint[1];
                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[2] = citingPoint[2];

                complexLabels.Add(complabelDescript_forCiting);

                //для ЦЕЛИ ЦИТИРУЮЩЕГО
                double[] targetStarPoint;
                // The target point is read from the citing unit's row (cting_j_number), not from
                // currObject's, and its text uses the citing unit's own name.
                targetStarPoint = new double[] { BCCTargets3D[cting_j_number, 0], BCCTargets3D[cting_j_number, 1], BCCTargets3D[cting_j_number, 2] };

                string citing_j_Name = BCCUnitNames[cting_j_number];
                string name_VRS = ("VRS-идеал " + citing_j_Name);

                LabelContent labelDescript_targets = new LabelContent();
                // q was already incremented after the citing label, so this target label gets the
                // next odd number, e.g. 1 for the first citing unit and 3 for the second.
                labelDescript_targets.LblNumber = q;
                labelDescript_targets.LblType = LabelType.Rectangle;


                labelDescript_targets.LblPointXYZ[0] = targetStarPoint[0];
                labelDescript_targets.LblPointXYZ[1] = targetStarPoint[1];
                labelDescript_targets.LblPointXYZ[2] = targetStarPoint[2];
                labelDescript_targets.LblText = name_VRS; //for текст для print
                labelCont.Add(labelDescript_targets);
                q++;

                CComplexLabel complabelDescript_targets = new CComplexLabel();
                complabelDescript_targets.Label = labelDescript_targets;
                complabelDescript_targets.LabelNumber = labelDescript_targets.LblNumber;

                complabelDescript_targets.Arrow.EndPoint.Coordinates[0] = targetStarPoint[0];
                complabelDescript_targets.Arrow.EndPoint.Coordinates[1] = targetStarPoint[1];
                complabelDescript_targets.Arrow.EndPoint.Coordinates[2] = targetStarPoint[2];

                complexLabels.Add(complabelDescript_targets);
            }

            return complexLabels;
        }

        /// <summary>
        /// Builds one label per entry of the super-citing list that dfT_SUPioBCC returns for
        /// currObject, placed on that unit's BCCSource3D row and numbered 0..n-1 in list order; no
        /// target labels are added. The text is currObject's BCC name, a space and the localized
        /// string AppCtrl.ResString returns for key proc_0320_, the same for every label of one
        /// call. An empty list gives an empty result.
        /// </summary>
        public List<CComplexLabel> CreateLabelsDescription_Citing_Big_SuperBCC(int currObject)
        {
            List<CComplexLabel> complexLabels = new List<CComplexLabel>();
            int i = currObject;

            string source_i_Name = BCCUnitNames[i];
            int q = 0;
            List<LabelContent> labelCont = new List<LabelContent>();
            List<int> citingList_i = dfT_SUPioBCC.GetSuperCitingList(i);
            for (int j = 0; j < citingList_i.Count; ++j)
            {
                //для ЦИТИРУЮЩЕГО цели 
                int cting_j_number = citingList_i[j];
                double[] citingPoint;
                citingPoint = new double[] { BCCSource3D[cting_j_number, 0], BCCSource3D[cting_j_number, 1], BCCSource3D[cting_j_number, 2] };

                LabelContent labelDescript_forCiting = new LabelContent();
                labelDescript_forCiting.LblNumber = q;
                labelDescript_forCiting.LblType = LabelType.Rectangle;


                labelDescript_forCiting.LblPointXYZ[0] = citingPoint[0];
                labelDescript_forCiting.LblPointXYZ[1] = citingPoint[1];
                labelDescript_forCiting.LblPointXYZ[2] = citingPoint[2];
                // The resource string is fetched on each iteration, but its value does not depend
                // on j.
                string temptex = AppCtrl.ResString("proc_0320_");
                labelDescript_forCiting.LblText = (source_i_Name + " " + temptex); //for текст для print

                labelCont.Add(labelDescript_forCiting);
                q++;

                CComplexLabel complabelDescript_forCiting = new CComplexLabel();
                complabelDescript_forCiting.Label = labelDescript_forCiting;
                complabelDescript_forCiting.LabelNumber = labelDescript_forCiting.LblNumber;

                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[0] = citingPoint[0];
                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[1] = citingPoint[1];
                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[2] = citingPoint[2];

                complexLabels.Add(complabelDescript_forCiting);
            }
            return complexLabels;
        }

        /// <summary>
        /// CCR counterpart of the super-citing builder: one label per entry of dfT_SUPioCCR's
        /// super-citing list for currObject, placed on that unit's CCRSource3D row, numbered in
        /// list order and texted with the fixed prefix and currObject's CCR name. Each super-citing
        /// index must be a valid row of CCRSource3D.
        /// </summary>
        public List<CComplexLabel> CreateLabelsDescription_Citing_Big_SuperCCR(int currObject)
        {
            List<CComplexLabel> complexLabels = new List<CComplexLabel>();
            int i = currObject;

            string source_i_Name = CCRUnitNames[i];
            int q = 0;
            List<LabelContent> labelCont = new List<LabelContent>();
            List<int> citingList_i = dfT_SUPioCCR.GetSuperCitingList(i);
            for (int j = 0; j < citingList_i.Count; ++j)
            {
                //для ЦИТИРУЮЩЕГО цели 
                int cting_j_number = citingList_i[j];
                double[] citingPoint;
                citingPoint = new double[] { CCRSource3D[cting_j_number, 0], CCRSource3D[cting_j_number, 1], CCRSource3D[cting_j_number, 2] };

                LabelContent labelDescript_forCiting = new LabelContent();
                labelDescript_forCiting.LblNumber = q;
                labelDescript_forCiting.LblType = LabelType.Rectangle;


                labelDescript_forCiting.LblPointXYZ[0] = citingPoint[0];
                labelDescript_forCiting.LblPointXYZ[1] = citingPoint[1];
                labelDescript_forCiting.LblPointXYZ[2] = citingPoint[2];

                labelDescript_forCiting.LblText = "Цитирующий " + source_i_Name; //for текст для print

                labelCont.Add(labelDescript_forCiting);
                q++;

                CComplexLabel complabelDescript_forCiting = new CComplexLabel();
                complabelDescript_forCiting.Label = labelDescript_forCiting;
                complabelDescript_forCiting.LabelNumber = labelDescript_forCiting.LblNumber;

                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[0] = citingPoint[0];
                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[1] = citingPoint[1];
                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[2] = citingPoint[2];

                complexLabels.Add(complabelDescript_forCiting);
            }
            return complexLabels;
        }

        /// <summary>
        /// CCR counterpart of CreateLabelsDescription_TargetsAndCiting_BCC: for each unit in
        /// dfT_ioCCR's citing list of currObject it adds a label on the unit's CCRSource3D row and
        /// one on its CCRTargets3D row, numbered alternately 0, 1, 2, 3 and so on. Citing labels
        /// carry currObject's name, target labels the citing unit's name. Arrow ends equal label
        /// points, as in the BCC version.
        /// </summary>
        public List<CComplexLabel> CreateLabelsDescription_TargetsAndCiting_CCR(int currObject)
        {
            List<CComplexLabel> complexLabels = new List<CComplexLabel>();
            int i = currObject;

            string source_i_Name = CCRUnitNames[i];
            int q = 0;
            List<LabelContent> labelCont = new List<LabelContent>();
            List<int> citingList_i = dfT_ioCCR.GetCitingList(i);
            for (int j = 0; j < citingList_i.Count; ++j)
            {
                //для ЦИТИРУЮЩЕГО цели 
                int cting_j_number = citingList_i[j];
                double[] citingPoint;
                citingPoint = new double[] { CCRSource3D[cting_j_number, 0], CCRSource3D[cting_j_number, 1], CCRSource3D[cting_j_number, 2] };

                LabelContent labelDescript_forCiting = new LabelContent();
                labelDescript_forCiting.LblNumber = q;
                labelDescript_forCiting.LblType = LabelType.Rectangle;


                labelDescript_forCiting.LblPointXYZ[0] = citingPoint[0];
                labelDescript_forCiting.LblPointXYZ[1] = citingPoint[1];
                labelDescript_forCiting.LblPointXYZ[2] = citingPoint[2];
                labelDescript_forCiting.LblText = "Цитирующий " + source_i_Name; //for текст для print
                labelCont.Add(labelDescript_forCiting);
                q++;

                CComplexLabel complabelDescript_forCiting = new CComplexLabel();
                complabelDescript_forCiting.Label = labelDescript_forCiting;
                complabelDescript_forCiting.LabelNumber = labelDescript_forCiting.LblNumber;

                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[0] = citingPoint[0];
                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[1] = citingPoint[1];
                complabelDescript_forCiting.Arrow.EndPoint.Coordinates[2] = citingPoint[2];

                complexLabels.Add(complabelDescript_forCiting);


                //для ЦЕЛИ ЦИТИРУЮЩЕГО
                double[] targetStarPoint;
                // The target row is indexed by the citing unit, so CCRTargets3D needs a row for
                // every index the citing list can return.
                targetStarPoint = new double[] { CCRTargets3D[cting_j_number, 0], CCRTargets3D[cting_j_number, 1], CCRTargets3D[cting_j_number, 2] };

                string citing_j_Name = CCRUnitNames[cting_j_number];
                string name_CRS = ("CRS-идеал " + citing_j_Name);

                LabelContent labelDescript_targets = new LabelContent();
                labelDescript_targets.LblNumber = q;
                labelDescript_targets.LblType = LabelType.Rectangle;


                labelDescript_targets.LblPointXYZ[0] = targetStarPoint[0];
                labelDescript_targets.LblPointXYZ[1] = targetStarPoint[1];
                labelDescript_targets.LblPointXYZ[2] = targetStarPoint[2];
                labelDescript_targets.LblText = name_CRS; //for текст для print
                labelCont.Add(labelDescript_targets);
                q++;

                CComplexLabel complabelDescript_targets = new CComplexLabel();
                complabelDescript_targets.Label = labelDescript_targets;
                complabelDescript_targets.LabelNumber = labelDescript_targets.LblNumber;

                complabelDescript_targets.Arrow.EndPoint.Coordinates[0] = targetStarPoint[0];
                complabelDescript_targets.Arrow.EndPoint.Coordinates[1] = targetStarPoint[1];
                complabelDescript_targets.Arrow.EndPoint.Coordinates[2] = targetStarPoint[2];

                complexLabels.Add(complabelDescript_targets);
            }

            return complexLabels;
        }

        /// <summary>
        /// Returns copies of the given labels with arrow start points taken from ribs built by
        /// LabelContent.CreateComplexRectangleLabels. Ribs are built once against the CCR box
        /// (globalX_ccr…) and once against the BCC box (globalX…); the BCC ribs are used whenever
        /// that list is non-empty, the CCR ribs only when the BCC list is empty, and with both
        /// empty no start point is changed. qTestOptimization is passed unchanged to both calls.
        /// </summary>
        public List<CComplexLabel> CreateArrowsForLabels(List<CComplexLabel> complexLabels, int qTestOptimization)
        {
            // eps is the matching tolerance: a rib belongs to a label when the Euclidean distance
            // between their end points is below it.
            double eps = eps_eff;
            List<CComplexLabel> restruct_complexLabels = new List<CComplexLabel>();
            LabelContent labelCreation = new LabelContent();
            // Field-by-field copy into new CComplexLabel objects, so the start points written
            // further down go to the copies and this method's own lines never write into the
            // caller's list; the copies keep the input order.
            for (int i = 0; i < complexLabels.Count; i++)
            {
                CComplexLabel labels_i = new CComplexLabel();
                labels_i.Arrow.StartPoint.Coordinates[0] = complexLabels[i].Arrow.StartPoint.Coordinates[0];
                labels_i.Arrow.StartPoint.Coordinates[1] = complexLabels[i].Arrow.StartPoint.Coordinates[1];
                labels_i.Arrow.StartPoint.Coordinates[2] = complexLabels[i].Arrow.StartPoint.Coordinates[2];

                labels_i.Arrow.EndPoint.Coordinates[0] = complexLabels[i].Arrow.EndPoint.Coordinates[0];
                labels_i.Arrow.EndPoint.Coordinates[1] = complexLabels[i].Arrow.EndPoint.Coordinates[1];
                labels_i.Arrow.EndPoint.Coordinates[2] = complexLabels[i].Arrow.EndPoint.Coordinates[2];

                labels_i.Label.LblNumber = complexLabels[i].Label.LblNumber;
                labels_i.Label.LblPointXYZ[0] = complexLabels[i].Label.LblPointXYZ[0];
                labels_i.Label.LblPointXYZ[1] = complexLabels[i].Label.LblPointXYZ[1];
                labels_i.Label.LblPointXYZ[2] = complexLabels[i].Label.LblPointXYZ[2];
                labels_i.Label.LblText = complexLabels[i].Label.LblText;
                labels_i.Label.LblType = complexLabels[i].Label.LblType;
                labels_i.LabelNumber = complexLabels[i].LabelNumber;

                restruct_complexLabels.Add(labels_i);
            }

            List<PackagesLib.CRib> list_coordinatesForArrows = new List<PackagesLib.CRib>();
            List<PackagesLib.CRib> ccr_list_cunstructionRibs = new List<PackagesLib.CRib>();
            List<PackagesLib.CRib> bcc_list_cunstructionRibs = new List<PackagesLib.CRib>();
            // Both calls receive the same copied list; the branches below decide which result is
            // used.
            ccr_list_cunstructionRibs = labelCreation.CreateComplexRectangleLabels(restruct_complexLabels, globalX_ccr, globalY_ccr, globalZ_ccr, qTestOptimization);
            bcc_list_cunstructionRibs = labelCreation.CreateComplexRectangleLabels(restruct_complexLabels, globalX, globalY, globalZ, qTestOptimization);  
            // Each branch copies exactly complexLabels.Count ribs by index, so the chosen list
            // must hold at least one rib per label, otherwise the List indexer throws
            // ArgumentOutOfRangeException; ribs beyond that count are ignored.
            if (ccr_list_cunstructionRibs.Count != 0 && bcc_list_cunstructionRibs.Count != 0)
            {
                for (int i = 0; i < complexLabels.Count; i++)
                {
                    PackagesLib.CRib cRib_i = new PackagesLib.CRib();
                    bcc_list_cunstructionRibs[i].CopyTo(cRib_i);
                    list_coordinatesForArrows.Add(cRib_i);
                }
            }
            else if (ccr_list_cunstructionRibs.Count == 0 && bcc_list_cunstructionRibs.Count != 0)
            {
                for (int i = 0; i < complexLabels.Count; i++)
                {
                    PackagesLib.CRib cRib_i = new PackagesLib.CRib();
                    bcc_list_cunstructionRibs[i].CopyTo(cRib_i);
                    list_coordinatesForArrows.Add(cRib_i);
                }
            }
            else if (ccr_list_cunstructionRibs.Count != 0 && bcc_list_cunstructionRibs.Count == 0)
            {
                for (int i = 0; i < complexLabels.Count; i++)
                {
                    PackagesLib.CRib cRib_i = new PackagesLib.CRib();
                    ccr_list_cunstructionRibs[i].CopyTo(cRib_i);
                    list_coordinatesForArrows.Add(cRib_i);
                }            
            }

            // Both flags are cleared first because the pairing loop uses IsResearched to mark a
            // rib or a label as already paired.
            for (int i = 0; i < list_coordinatesForArrows.Count; i++)
            {
                list_coordinatesForArrows[i].IsResearched = false;
            }

            for (int i = 0; i < restruct_complexLabels.Count; i++)
            {
                restruct_complexLabels[i].IsResearched = false;
            }


            // Greedy one-to-one pairing: each unpaired rib, in list order, takes the first
            // unpaired label whose arrow end lies within eps of the rib's end, and that label's
            // arrow start becomes the rib's start. Example with eps 0.01: a rib ending at (1, 2,
            // 3) and a label ending at (1.005, 2, 3) are 0.005 apart and pair up. When two labels
            // share an end point, the earlier one takes the first such rib. Unpaired labels keep
            // their copied start point.
            for (int i = 0; i < list_coordinatesForArrows.Count; i++)
            {
                if (list_coordinatesForArrows[i].IsResearched == false)
                {
                    for (int j = 0; j < restruct_complexLabels.Count; j++)
                    {
                        if (restruct_complexLabels[j].IsResearched == false)
                        {
                            double dist_temp = PackagesLib.MathEx.GetEuclidDistance(list_coordinatesForArrows[i].EndPoint.Coordinates, restruct_complexLabels[j].Arrow.EndPoint.Coordinates);
                            if (dist_temp < eps)
                            {
                                {
                                    restruct_complexLabels[j].Arrow.StartPoint.Coordinates[0] = list_coordinatesForArrows[i].StartPoint.Coordinates[0];
                                    restruct_complexLabels[j].Arrow.StartPoint.Coordinates[1] = list_coordinatesForArrows[i].StartPoint.Coordinates[1];
                                    restruct_complexLabels[j].Arrow.StartPoint.Coordinates[2] = list_coordinatesForArrows[i].StartPoint.Coordinates[2];

                                    list_coordinatesForArrows[i].IsResearched = true;
                                    restruct_complexLabels[j].IsResearched = true;

                                    // Setting j to Count ends the inner scan, so one rib is never
                                    // assigned to two labels.
                                    j = restruct_complexLabels.Count;
                                } // if (dist_temp < eps)
                            }
                        }
                    }
                } //if (list_coordinatesForArrows[i].IsResearched == false)
            }

            // The result has the same length and order as complexLabels.
            return restruct_complexLabels;
        }

        /// <summary>
        /// Re-places the labels evenly along Y in the plane X = 0, Z = globZ: label i gets point
        /// (0, (i+1)·globY/n, globZ), used both as arrow end and label point. Example: globY = 10
        /// and four labels give step 2.5 and Y values 2.5, 5, 7.5, 10, so the last label lands
        /// exactly on globY. An empty input returns an empty list; the division by zero gives
        /// infinity but no point is built from it.
        /// </summary>
        private List<CComplexLabel> RecodeLabels(List<CComplexLabel> complexLabels_temp, double globX, double globY, double globZ)
        {
            List<CComplexLabel> complexLabels = new List<CComplexLabel>();
            List<PackagesLib.CPolyVertex> ends_labels = new List<PackagesLib.CPolyVertex>();
            {
                double step_ri = (globY / complexLabels_temp.Count);
                for (int i = 0; i < complexLabels_temp.Count; i++)
                {
                    PackagesLib.CPolyVertex arrow_end = new PackagesLib.CPolyVertex((0), ((i + 1) * step_ri), globZ);
                    ends_labels.Add(arrow_end);
                }

                for (int i = 0; i < complexLabels_temp.Count; i++)
                {
                    // Each entry is built by the CComplexLabel constructor from the source label
                    // and arrow, then its end point and label point are overwritten from
                    // ends_labels[i], so input index i maps to output index i.
                    CComplexLabel complLabel_i = new CComplexLabel(complexLabels_temp[i].Label, complexLabels_temp[i].Arrow);
                    ends_labels[i].CopyTo(complLabel_i.Arrow.EndPoint);
                    complLabel_i.Label.LblPointXYZ[0] = ends_labels[i].Coordinates[0];
                    complLabel_i.Label.LblPointXYZ[1] = ends_labels[i].Coordinates[1];
                    complLabel_i.Label.LblPointXYZ[2] = ends_labels[i].Coordinates[2];
                    complexLabels.Add(complLabel_i);
                }
            }

            return complexLabels;
        }


        /// <summary>
        /// Rebuilds the CCR efficient frontier from the CCRSource3D rows listed in CCRBestList,
        /// bounded by the CCR box, and stores it in the field effFrontierCCR instead of returning
        /// it; it must be called again after those fields change for the stored frontier to follow
        /// them.
        /// </summary>
        public void GetEffFrontierCCR()
        {
            List<PackagesLib.CPolyVertex> bestPoints = CreateBestPointsList(CCRSource3D, CCRBestList);
            PackagesLib.CPolygon generalFrontier_i = new PackagesLib.CPolygon();
            effFrontierCCR = generalFrontier_i.EffEnvelopCCR(bestPoints, globalX_ccr, globalY_ccr, globalZ_ccr);
        }

        /// <summary>
        /// Same input as GetEffFrontierCCR, but returns the unfolded frontier from EffUnenvelopCCR
        /// as a list of polygons and sets no field.
        /// </summary>
        private List<PackagesLib.CPolygon> GetEffUnenvelopCCR()
        {
            List<PackagesLib.CPolyVertex> bestPoints = CreateBestPointsList(CCRSource3D, CCRBestList);
            PackagesLib.CPolygon generalFrontier_i = new PackagesLib.CPolygon();
            List<PackagesLib.CPolygon> plgEffFrontier = generalFrontier_i.EffUnenvelopCCR(bestPoints, globalX_ccr, globalY_ccr, globalZ_ccr);
            return plgEffFrontier;
        }

        /// <summary>
        /// Collects vertices of the unfolded CCR frontier whose X or Z coordinate lies within
        /// eps_eff of the box size. Duplicate vertices shared by neighbouring polygons are all added.
        /// </summary>
        private List<PackagesLib.CPolyVertex> GetEffUnenvelopPointsCCR()
        {
            double eps = eps_eff;
            List<PackagesLib.CPolyVertex> effUnenvelopPoints = new List<PackagesLib.CPolyVertex>();        //список для вершин развертки эффективной границы
            // The unfolding is rebuilt on every call from the current CCRSource3D and CCRBestList,
            // so nothing is cached between calls.
            List<PackagesLib.CPolygon> effUnenvelopVerxList = GetEffUnenvelopCCR();        //список для вершин развертки эффективной границы, "две вершины поели" - для нелинейного участка
            //получили развертку эффективной границы, найдем 
            for (int i = 0; i < effUnenvelopVerxList.Count; i++)    //экстремальные точки (Х и Z-максимальные), чтобы отзеркалить
            {
                for (int j = 0; j < effUnenvelopVerxList[i].Vertexes.Count; j++)
                {
                    // Only X and Z are tested, with an OR: a vertex near globalX_ccr qualifies
                    // however far its Z is from globalZ_ccr, and Y is never checked. Example with
                    // eps 0.001 and globalX_ccr 10: X = 9.9995 qualifies.
                    if (Math.Abs(effUnenvelopVerxList[i].Vertexes[j].Coordinates[0] - globalX_ccr) < eps ||
                        Math.Abs(effUnenvelopVerxList[i].Vertexes[j].Coordinates[2] - globalZ_ccr) < eps)
                    {
                        effUnenvelopPoints.Add(effUnenvelopVerxList[i].Vertexes[j]);
                    }
                }
            }
            return effUnenvelopPoints;
        }

        /// <summary>
        /// Builds a closed triangle for currObject from three points: its CCRSource3D row; a point
        /// at Y = globalY − 0.0005 with X lowered by 0.0001 and Z raised by 0.0001 relative to the
        /// unit; and (0.0001, 0.0001, 0.0001) next to the origin. The small offsets keep the second
        /// point from sharing X or Z with the first. Vertex order matters because
        /// GetNormalVectorForPlane reads the first three vertices in list order.
        /// </summary>
        private PackagesLib.CPolygon CreateTriangleForTechnologyPlane(int currObject)
        {
            PackagesLib.CPolygon planeTri = new PackagesLib.CPolygon();
            {
                PackagesLib.CPolygon planeTri_0 = new PackagesLib.CPolygon();
                planeTri_0.Vertexes = new List<PackagesLib.CPolyVertex>();
                planeTri_0.Ribs = new List<PackagesLib.CRib>();
                PackagesLib.CPolyVertex v01 = new PackagesLib.CPolyVertex();
                v01.Coordinates[0] = CCRSource3D[currObject, 0];
                v01.Coordinates[1] = CCRSource3D[currObject, 1];
                v01.Coordinates[2] = CCRSource3D[currObject, 2];
                PackagesLib.CPolyVertex v02 = new PackagesLib.CPolyVertex();
                v02.Coordinates[0] = CCRSource3D[currObject, 0] - 1 * 0.0001;
                v02.Coordinates[1] = globalY - 1 * 0.0005;
                v02.Coordinates[2] = CCRSource3D[currObject, 2] + 1 * 0.0001;
                PackagesLib.CPolyVertex v03 = new PackagesLib.CPolyVertex();
                v03.Coordinates[0] = 0.0001;
                v03.Coordinates[1] = 0.0001; ;
                v03.Coordinates[2] = 0.0001;
                planeTri_0.Vertexes.Add(v01);
                planeTri_0.Vertexes.Add(v02);
                planeTri_0.Vertexes.Add(v03);
                // The loop links each vertex to the next (0→1, 1→2); the extra rib after it closes
                // the triangle from vertex 0 to the last vertex.
                for (int j = 1; j < planeTri_0.Vertexes.Count; j++)
                {
                    PackagesLib.CRib tempRib = new PackagesLib.CRib();
                    tempRib.StartPoint = planeTri_0.Vertexes[j - 1];
                    tempRib.EndPoint = planeTri_0.Vertexes[j];
                    planeTri_0.Ribs.Add(tempRib);
                }
                PackagesLib.CRib tempRib_02 = new PackagesLib.CRib();
                tempRib_02.StartPoint = planeTri_0.Vertexes[0];
                tempRib_02.EndPoint = planeTri_0.Vertexes[planeTri_0.Vertexes.Count - 1];
                planeTri_0.Ribs.Add(tempRib_02);
                planeTri = planeTri_0;
            }
            return planeTri;
        }

        /// <summary>
        /// Passes the first three vertices, in list order, to CPolygon.GetNormalVector; a polygon
        /// with fewer than three vertices makes Vertexes[2] throw.
        /// </summary>
        private double[] GetNormalVectorForPlane(PackagesLib.CPolygon planeTriangle)
        {
            PackagesLib.CPolyVertex p1 = planeTriangle.Vertexes[0];
            PackagesLib.CPolyVertex p2 = planeTriangle.Vertexes[1];
            PackagesLib.CPolyVertex p3 = planeTriangle.Vertexes[2];
            double[] normalVect = planeTriangle.GetNormalVector(p1, p2, p3);
            return normalVect;
        }

        /// <summary>
        /// Returns the vertices whose Y lies strictly above the mean Y of all vertices. Example: Y
        /// values 0, 0, 10, 10 give mean 5 and return the two vertices at 10. If every vertex has
        /// the same Y none is returned; an empty polygon gives a NaN mean and an empty result.
        /// </summary>
        private List<PackagesLib.CPolyVertex> GetUpperPlanePoints(PackagesLib.CPolygon plane)
        {
            List<PackagesLib.CPolyVertex> upperPlanePoints = new List<PackagesLib.CPolyVertex>();
            double averY = 0;
            double refY = 0;
            List<PackagesLib.CPolyVertex> points = plane.Vertexes;
            for (int i = 0; i < points.Count; i++)
            {
                averY = averY + points[i].Coordinates[1];
            }
            refY = averY / points.Count;
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].Coordinates[1] > refY)
                {
                    upperPlanePoints.Add(points[i]);
                }
            }
            return upperPlanePoints;
        }

        /// <summary>
        /// Builds a vertical quad for currObject: the triangle from
        /// CreateTriangleForTechnologyPlane gives a normal, GetIntersectionPlane_Global cuts the
        /// CCR box with that plane, and only the largest X and largest Z of the cut's vertices are
        /// kept. The vertices are then replaced by (maxX+eps, globalY_ccr, maxZ), (eps,
        /// globalY_ccr, 0), the origin and (maxX, 0, maxZ), so the quad spans Y from 0 to
        /// globalY_ccr along the line from the origin to (maxX, maxZ), its top edge shifted by eps
        /// along X.
        /// </summary>
        private PackagesLib.CPolygon CreateTechnologyPlaneCCR_BCC(int currObject)
        {
            double eps = 0.0001;
            PackagesLib.CPolygon technologyPlane = new PackagesLib.CPolygon();
            PackagesLib.CPolygon planeTriangle = CreateTriangleForTechnologyPlane(currObject);      //create плоскости по трем точкам
            double[] normalVectorForTriangle = GetNormalVectorForPlane(planeTriangle);
            // The triangle's normal defines the cutting plane; technologyPlane only serves to call
            // GetIntersectionPlane_Global and is not what the method returns.
            PackagesLib.CPolygon plane = technologyPlane.GetIntersectionPlane_Global(normalVectorForTriangle, globalX_ccr, globalY_ccr, globalZ_ccr);

            // The two maxima are taken independently, so maxX and maxZ may come from different
            // vertices; with no vertices both stay at double.MinValue.
            double max_X = double.MinValue;
            for (int i = 0; i < plane.Vertexes.Count; i++)
            {
                if (max_X < plane.Vertexes[i].Coordinates[0])
                {
                    max_X = plane.Vertexes[i].Coordinates[0];
                }
            }
            double max_Z = double.MinValue;
            for (int i = 0; i < plane.Vertexes.Count; i++)
            {
                if (max_Z < plane.Vertexes[i].Coordinates[2])
                {
                    max_Z = plane.Vertexes[i].Coordinates[2];
                }
            }

            PackagesLib.CPolyVertex p_1 = new PackagesLib.CPolyVertex();
            p_1.Coordinates[0] = max_X + eps;
            p_1.Coordinates[1] = globalY_ccr;
            p_1.Coordinates[2] = max_Z;

            PackagesLib.CPolyVertex p_2 = new PackagesLib.CPolyVertex();
            p_2.Coordinates[0] = 0 + eps;
            p_2.Coordinates[1] = globalY_ccr;
            p_2.Coordinates[2] = 0;

            PackagesLib.CPolyVertex p_3 = new PackagesLib.CPolyVertex();
            p_3.Coordinates[0] = 0;
            p_3.Coordinates[1] = 0;
            p_3.Coordinates[2] = 0;

            PackagesLib.CPolyVertex p_4 = new PackagesLib.CPolyVertex();
            p_4.Coordinates[0] = max_X;
            p_4.Coordinates[1] = 0;
            p_4.Coordinates[2] = max_Z;

            // Clearing drops the cut's own vertices; only maxX and maxZ carry over into the four
            // new points.
            plane.Vertexes.Clear();
            plane.Vertexes.Add(p_1);
            plane.Vertexes.Add(p_2);
            plane.Vertexes.Add(p_3);
            plane.Vertexes.Add(p_4);
            return plane;
        }

        /// <summary>
        /// Builds a vertical quad through the origin along the direction of the chosen unit's (X,
        /// Z), reaching the box wall that this ray hits first. The box size comes from the task
        /// type (CCR types use globalX_ccr…, BCC types globalX…), and the unit's coordinates come
        /// from CCRSource3D, BCCSource3D, CCRSuperSource3D or BCCSuperSource3D by type. Task types
        /// outside these eight leave the box sizes at zero.
        /// </summary>
        private PackagesLib.CPolygon CreateTechnologyPlaneCCR_BCC_B(int currObject, DEA.DeaTaskType deaTaskType)
        {
            double max_Temp_X = 0;//первое упрощение
            double max_Temp_Y = 0;//первое упрощение
            double max_Temp_Z = 0;//первое упрощение
            if(deaTaskType == DEA.DeaTaskType.tInputCCR || deaTaskType == DEA.DeaTaskType.tOutputCCR || 
                deaTaskType == DEA.DeaTaskType.tSuperInputCCR || deaTaskType == DEA.DeaTaskType.tSuperOutputCCR)
            {
                max_Temp_X = globalX_ccr;
                max_Temp_Y = globalY_ccr;
                max_Temp_Z = globalZ_ccr;
            }
            else
                if(deaTaskType == DEA.DeaTaskType.tInputBCC || deaTaskType == DEA.DeaTaskType.tOutputBCC || 
                    deaTaskType == DEA.DeaTaskType.tSuperInputBCC || deaTaskType == DEA.DeaTaskType.tSuperOutputBCC)
            {
                max_Temp_X = globalX;
                max_Temp_Y = globalY;
                max_Temp_Z = globalZ;
            }
            // eps_eff is the stopping tolerance of both bisections below: each stops once the
            // computed coordinate is within eps of the box edge.
            double eps = eps_eff; 
            //плоскость проходит через начало координат и через i-ый объект, при пересечении с горизонтальными плоскостями находим точки
            //всегда получаем 4 точки многоугольн
            PackagesLib.CPolyVertex i_object_Coordinates = new PackagesLib.CPolyVertex();
            // Plain and super variants read different arrays, so currObject must be a valid row of
            // the array its task type selects.
            if(deaTaskType == DEA.DeaTaskType.tInputCCR || deaTaskType == DEA.DeaTaskType.tOutputCCR)
            {
                i_object_Coordinates.Coordinates[0] = CCRSource3D[currObject, 0];
                i_object_Coordinates.Coordinates[1] = CCRSource3D[currObject, 1];
                i_object_Coordinates.Coordinates[2] = CCRSource3D[currObject, 2];
            }
            else if (deaTaskType == DEA.DeaTaskType.tInputBCC || deaTaskType == DEA.DeaTaskType.tOutputBCC)
            {
                i_object_Coordinates.Coordinates[0] = BCCSource3D[currObject, 0];
                i_object_Coordinates.Coordinates[1] = BCCSource3D[currObject, 1];
                i_object_Coordinates.Coordinates[2] = BCCSource3D[currObject, 2];
            }
            else if(deaTaskType == DEA.DeaTaskType.tSuperInputCCR || deaTaskType == DEA.DeaTaskType.tSuperOutputCCR)
            {
                i_object_Coordinates.Coordinates[0] = CCRSuperSource3D[currObject, 0];
                i_object_Coordinates.Coordinates[1] = CCRSuperSource3D[currObject, 1];
                i_object_Coordinates.Coordinates[2] = CCRSuperSource3D[currObject, 2];
            }
            else if(deaTaskType == DEA.DeaTaskType.tSuperInputBCC || deaTaskType == DEA.DeaTaskType.tSuperOutputBCC)
            {
                i_object_Coordinates.Coordinates[0] = BCCSuperSource3D[currObject, 0];
                i_object_Coordinates.Coordinates[1] = BCCSuperSource3D[currObject, 1];
                i_object_Coordinates.Coordinates[2] = BCCSuperSource3D[currObject, 2];
            }
            PackagesLib.CRib rib_0i = new PackagesLib.CRib();
            rib_0i.StartPoint.Coordinates[0] = 0;
            rib_0i.StartPoint.Coordinates[1] = 0;
            rib_0i.StartPoint.Coordinates[2] = 0;
            i_object_Coordinates.CopyTo(rib_0i.EndPoint);

            PackagesLib.CRib rib_top_3_4 = new PackagesLib.CRib(); //верхнее ребро (вытянутое вдоль СС-частоты)
            rib_top_3_4.StartPoint.Coordinates[0] = 0;
            rib_top_3_4.StartPoint.Coordinates[1] = 0;
            rib_top_3_4.StartPoint.Coordinates[2] = max_Temp_Z;
            rib_top_3_4.EndPoint.Coordinates[0] = max_Temp_X;
            rib_top_3_4.EndPoint.Coordinates[1] = 0;
            rib_top_3_4.EndPoint.Coordinates[2] = max_Temp_Z;

            PackagesLib.CRib rib_right_a4 = new PackagesLib.CRib(); //правое ребро (вытянутое вдоль BCC-ось)
            rib_right_a4.StartPoint.Coordinates[0] = max_Temp_X;
            rib_right_a4.StartPoint.Coordinates[1] = 0;
            rib_right_a4.StartPoint.Coordinates[2] = 0;
            rib_right_a4.EndPoint.Coordinates[0] = max_Temp_X; //указывает вверх
            rib_right_a4.EndPoint.Coordinates[1] = 0;
            rib_right_a4.EndPoint.Coordinates[2] = max_Temp_Z;

            PackagesLib.CPolyVertex rib_intersect_top_right = new PackagesLib.CPolyVertex(); //координаты точки пересечения и правого верхнего ребра во фронтальной плоскости
            // Finds where the ray from the origin through the unit's (X, Z) leaves the rectangle
            // [0, maxX] × [0, maxZ], with Y fixed at 0. A unit with X = 0 lies on the Z axis, so
            // the exit is (0, 0, maxZ).
            if (i_object_Coordinates.Coordinates[0] != 0)
            {
                // tg is the ray's slope Z/X; comparing it with the box diagonal maxZ/maxX picks
                // the exit edge: steeper leaves through the top edge Z = maxZ, shallower through
                // the right edge X = maxX, equal slopes through the corner.
                double tg = (i_object_Coordinates.Coordinates[2] / i_object_Coordinates.Coordinates[0]);    //тут вопрос, вправо вьехало i_object_Coordinates или влево
                if (tg - (max_Temp_Z) / (max_Temp_X) > 0)
                {
                    //двоичный поиск точки пересечения для шкалы OX после подгонки по координатам факторов/факторома
                    double start = 0;
                    double end = max_Temp_X;
                    double middle = (start + end) / 2;
                    double overAll_h = tg * middle;
                    while (System.Math.Abs(overAll_h - (max_Temp_Z)) > eps)
                    {
                        if (overAll_h > max_Temp_Z)
                        {
                            end = middle;
                        }
                        else
                        {
                            start = middle;
                        }
                        middle = (start + end) / 2;
                        overAll_h = tg * middle;

                    }
                    rib_intersect_top_right.Coordinates[0] = middle;
                    rib_intersect_top_right.Coordinates[1] = 0;
                    rib_intersect_top_right.Coordinates[2] = (max_Temp_Z);
                }
                else
                {
                    // Shallower ray: the search runs on the negative interval [−maxZ, 0] with the
                    // inverse slope X/Z, and the found middle is negated to give the exit Z on the
                    // right edge.
                    if (tg - (max_Temp_Z) / (max_Temp_X) < 0)
                    {
                        if (i_object_Coordinates.Coordinates[2] != 0)
                        {
                            // Example: box 10 × 5 and unit (4, 1) give tg 0.25 < 0.5 and tg_new 4;
                            // middle −2.5 gives overAll_x = 10, which matches maxX at once, so the
                            // exit is (10, 0, 2.5).
                            double tg_new = i_object_Coordinates.Coordinates[0] / i_object_Coordinates.Coordinates[2];
                            double start = 0;
                            double end = (-1) * (max_Temp_Z);
                            double middle = (start + end) / 2;
                            double overAll_x = (-1) * tg_new * middle;
                            while (System.Math.Abs(Math.Abs(overAll_x) - max_Temp_X) > eps)
                            {
                                if (overAll_x > max_Temp_X)
                                {
                                    end = middle;
                                }
                                else
                                {
                                    start = middle;
                                }
                                middle = (start + end) / 2;
                                overAll_x = (-1) * tg_new * middle;

                            }
                            rib_intersect_top_right.Coordinates[0] = max_Temp_X;
                            rib_intersect_top_right.Coordinates[1] = 0;
                            rib_intersect_top_right.Coordinates[2] = (middle) * (-1);
                        }
                        else
                        {
                            // Z = 0 puts the unit on the X axis, so the ray leaves through (maxX,
                            // 0, 0).
                            rib_intersect_top_right.Coordinates[0] = max_Temp_X;
                            rib_intersect_top_right.Coordinates[1] = 0;
                            rib_intersect_top_right.Coordinates[2] = 0;
                        }
                    }
                    else
                    {
                        // Equal slopes: the ray runs along the box diagonal and exits at the
                        // corner (maxX, 0, maxZ).
                        rib_intersect_top_right.Coordinates[0] = max_Temp_X;
                        rib_intersect_top_right.Coordinates[1] = 0;
                        rib_intersect_top_right.Coordinates[2] = (max_Temp_Z);
                    }
                }
            }
            else
            {
                rib_intersect_top_right.Coordinates[0] = 0;
                rib_intersect_top_right.Coordinates[1] = 0;
                rib_intersect_top_right.Coordinates[2] = (max_Temp_Z);
            }

            // Quad vertices in order: the origin, the origin raised to maxY, the exit point raised
            // to maxY, and the exit point at Y = 0; vertices 0 and 3 form the bottom edge.
            PackagesLib.CPolygon technologyPlane = new PackagesLib.CPolygon(); //create плоскость по точкам
            technologyPlane.Vertexes = new List<PackagesLib.CPolyVertex>();
            technologyPlane.Ribs = new List<PackagesLib.CRib>();
            double sh_y = (0.0001 * max_Temp_Y) / 20; //to shift points from axes
            PackagesLib.CPolyVertex p01 = new PackagesLib.CPolyVertex();
            p01.Coordinates[0] = 0;
            p01.Coordinates[1] = 0;
            p01.Coordinates[2] = 0;

            PackagesLib.CPolyVertex p02 = new PackagesLib.CPolyVertex(); 
            p02.Coordinates[0] = 0;
            p02.Coordinates[1] = max_Temp_Y;   //переменная Y
            p02.Coordinates[2] = 0;

            PackagesLib.CPolyVertex p03 = new PackagesLib.CPolyVertex();   //верх
            p03.Coordinates[0] = rib_intersect_top_right.Coordinates[0];
            p03.Coordinates[1] = max_Temp_Y;       //переменная Y
            p03.Coordinates[2] = rib_intersect_top_right.Coordinates[2];

            PackagesLib.CPolyVertex p04 = new PackagesLib.CPolyVertex(); //низ
            p04.Coordinates[0] = rib_intersect_top_right.Coordinates[0];
            p04.Coordinates[1] = 0;
            p04.Coordinates[2] = rib_intersect_top_right.Coordinates[2];

            technologyPlane.Vertexes.Clear();
            technologyPlane.Vertexes.Add(p01);
            technologyPlane.Vertexes.Add(p02);
            technologyPlane.Vertexes.Add(p03);
            technologyPlane.Vertexes.Add(p04);

            // Only the bottom pair is moved, down in Z by 0.2 % of maxZ; for maxZ = 5 that is
            // 0.01, so the origin vertex ends at Z = −0.01.
            double sh_z = 0.002 * max_Temp_Z;
            technologyPlane.Vertexes[0].Coordinates[2] -= sh_z;     //() чтобы не пересекались с квадратиками-разделителямии убирать
            technologyPlane.Vertexes[3].Coordinates[2] -= sh_z;
            return technologyPlane;
        }

        /// <summary>
        /// Projects the CCR unit points onto the ZOX, YOX and ZOY planes and runs the same pipeline
        /// per plane: projection, 2D Pareto–Slater selection, 2D efficient frontier, then unfolding
        /// into polygons returned through the first three out parameters. Each plane's polygon list
        /// is then merged by CreatePolygonZOX, CreatePolygonYOX or CreatePolygonZOY into the last
        /// three out parameters, so the unfoldings must run before the merges. All three unfold
        /// calls receive globalX and globalZ as box sizes.
        /// </summary>
        private void CreateParetoPolygons(
            out List<PackagesLib.CPolygon> polygonsParetoZOX,
            out List<PackagesLib.CPolygon> polygonsParetoYOX,
            out List<PackagesLib.CPolygon> polygonsParetoZOY,
            out PackagesLib.CPolygon polygonZOX,
            out PackagesLib.CPolygon polygonYOX,
            out PackagesLib.CPolygon polygonZOY)
        {
            PackagesLib.CPolygon frontierCreation = new PackagesLib.CPolygon();
            // One source array built from CCRSource3D feeds all three projections.
            PackagesLib.CPolyVertex[] sourceOssMatrix_PLATFORM_TO_Deconv = CreateSourcePointsArray(CCRSource3D);

            List<PackagesLib.CPolyVertex> frontierProjection_00 = frontierCreation.CreateFrontierProjectionZOX(sourceOssMatrix_PLATFORM_TO_Deconv);
            List<PackagesLib.CPolyVertex> pareto_00 = frontierCreation.CreateParetoSlater2D_ZOX(frontierProjection_00);
            List<PackagesLib.CPolyVertex> borderPointsForEffFrontier1 = frontierCreation.CreateEffFrontier2D_ZOX(pareto_00);

            List<PackagesLib.CPolyVertex> ABC_все_вершины = new List<PackagesLib.CPolyVertex>();   //список вершин
            List<PackagesLib.CRib> list_обобщениеABC_рёбер = new List<PackagesLib.CRib>(); //список рёбер
            List<PackagesLib.CRib> list_decompose_построение_ABC_рёбер = new List<PackagesLib.CRib>();
            polygonsParetoZOX = new List<PackagesLib.CPolygon>();
            {
                frontierCreation.UnenvelopZOX(borderPointsForEffFrontier1, globalX, globalZ,
                    out ABC_все_вершины, out list_обобщениеABC_рёбер,
                    out list_decompose_построение_ABC_рёбер, out polygonsParetoZOX);
            }
            
            List<PackagesLib.CPolyVertex> frontierProjection_OY = frontierCreation.CreateFrontierProjectionYOX(sourceOssMatrix_PLATFORM_TO_Deconv);
            List<PackagesLib.CPolyVertex> pareto_OY = frontierCreation.CreateParetoSlater2D_YOX(frontierProjection_OY);
            List<PackagesLib.CPolyVertex> borderPointsForEffFrontier_OY = frontierCreation.CreateEffFrontier2D_YOX(pareto_OY);

            List<PackagesLib.CPolyVertex> ABC_все_вершины_OY = new List<PackagesLib.CPolyVertex>();
            List<PackagesLib.CRib> list_обобщениеABC_рёбер_OY = new List<PackagesLib.CRib>();
            List<PackagesLib.CRib> list_decompose_построение_ABC_рёбер_OY = new List<PackagesLib.CRib>();
            polygonsParetoYOX = new List<PackagesLib.CPolygon>();
            {
                frontierCreation.UnenvelopYOX(borderPointsForEffFrontier_OY, globalX, globalZ,
                    out ABC_все_вершины_OY, out list_обобщениеABC_рёбер_OY,
                    out list_decompose_построение_ABC_рёбер_OY, out polygonsParetoYOX);
            }

            List<PackagesLib.CPolyVertex> frontierProjection_ZOY = frontierCreation.CreateFrontierProjectionZOY(sourceOssMatrix_PLATFORM_TO_Deconv);
            List<PackagesLib.CPolyVertex> pareto_ZOY = frontierCreation.CreateParetoSlater2D_ZOY(frontierProjection_ZOY);
            List<PackagesLib.CPolyVertex> borderPointsForEffFrontier_ZOY = frontierCreation.CreateEffFrontier2D_ZOY(pareto_ZOY);

            List<PackagesLib.CPolyVertex> ABC_все_вершины_ZOY = new List<PackagesLib.CPolyVertex>();
            List<PackagesLib.CRib> list_обобщениеABC_рёбер_ZOY = new List<PackagesLib.CRib>();
            List<PackagesLib.CRib> list_decompose_построение_ABC_рёбер_ZOY = new List<PackagesLib.CRib>();
            polygonsParetoZOY = new List<PackagesLib.CPolygon>();
            {
                frontierCreation.UnenvelopZOY(borderPointsForEffFrontier_ZOY, globalX, globalZ,
                    out ABC_все_вершины_ZOY, out list_обобщениеABC_рёбер_ZOY,
                    out list_decompose_построение_ABC_рёбер_ZOY, out polygonsParetoZOY);
            }

            polygonZOX = frontierCreation.CreatePolygonZOX(polygonsParetoZOX);
            polygonYOX = frontierCreation.CreatePolygonYOX(polygonsParetoYOX);
            polygonZOY = frontierCreation.CreatePolygonZOY(polygonsParetoZOY);
        }

    }
}
