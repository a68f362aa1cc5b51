/*
 * Builds two-dimensional frontiers from projected points, reading Coordinates[0] as X, [1] as Y
 * and [2] as Z as each method's name suggests. The Pareto and ParetoSlater builders walk the
 * points column by column from the smallest X. From each column they keep the extreme points and
 * discard every point that column already covers, which yields an ordered staircase. The Slater
 * builders then put back the full first column and the full last row, using the class's SortPoints
 * helpers. The EffFrontier methods slice such a staircase list by position, between the end of its
 * first column and the start of its last row, and walk the slice by steepest slope. The builders
 * clear and refill the list passed in, so the caller's list is empty when they return.
 */
using System;
using System.Collections.Generic;

namespace PackagesLib
{
    public partial class CPolygon
    {
        /// <summary>
        /// Builds an x–y staircase. Each pass takes the leftmost remaining column, keeps its lowest
        /// and highest point, and drops every point not above that column's top, so each later
        /// column starts strictly higher. The result runs in order of rising x, plus one point that
        /// stretches the last height to the right. Empty input throws, because the column search
        /// finds no point and indexes with -1. Example with A(1,2), B(1,5), C(2,4), D(3,7), E(5,7):
        /// the result is A, B, D, E.
        /// </summary>
        public List<CPolyVertex> CreatePareto2D_YOX(List<CPolyVertex> projectionPointsYOX)
        {
            List<CPolyVertex> pareto2dYOX = new List<CPolyVertex>();

            // Shallow copy of the input, kept because the loop below consumes projectionPointsYOX;
            // the final step searches this copy for points at the last height.
            List<CPolyVertex> projectionPointsYOX1 = new List<CPolyVertex>();
            for (int i = 0; i < projectionPointsYOX.Count; i++)
            {
                projectionPointsYOX1.Add(projectionPointsYOX[i]);
            }

            bool end1 = false;

            // Each pass handles one column. All of that column's points have y at or below its
            // top, so every pass removes at least them and the loop ends.
            while (!end1)
            {
                // Smallest x among the points still in play; exact double equality below then
                // gathers the whole column at that x.
                double minOutput1 = double.MaxValue;
                for (int i = 0; i < projectionPointsYOX.Count; i++)
                {
                    if (minOutput1 > projectionPointsYOX[i].Coordinates[0])
                    {
                        minOutput1 = projectionPointsYOX[i].Coordinates[0];
                    }
                }


                List<CPolyVertex> projectionPointsYOX1Filter = new List<CPolyVertex>();
                projectionPointsYOX1Filter.Clear();

                for (int i = 0; i < projectionPointsYOX.Count; i++)
                {
                    if (projectionPointsYOX[i].Coordinates[0] == minOutput1)
                    {
                        projectionPointsYOX1Filter.Add(projectionPointsYOX[i]);
                    }
                }


                // Lowest and highest y in the column. The strict comparisons keep the first point
                // met on ties, so when every point in the column has the same y, both searches
                // return the same element.
                double minOutput2 = double.MaxValue;
                int indexMinOutput2 = -1;
                for (int i = 0; i < projectionPointsYOX1Filter.Count; i++)
                {
                    if (minOutput2 > projectionPointsYOX1Filter[i].Coordinates[1])
                    {
                        minOutput2 = projectionPointsYOX1Filter[i].Coordinates[1];
                        indexMinOutput2 = i;
                    }
                }


                double maxOutput2 = double.MinValue;
                int indexMaxOutput2 = -1;
                for (int i = 0; i < projectionPointsYOX1Filter.Count; i++)
                {
                    if (maxOutput2 < projectionPointsYOX1Filter[i].Coordinates[1])
                    {
                        maxOutput2 = projectionPointsYOX1Filter[i].Coordinates[1];
                        indexMaxOutput2 = i;
                    }
                }

                // Adds one entry when bottom and top are the same point or carry the same
                // IndexOfDMU; otherwise adds bottom then top, so entries rise in y within a
                // column.
                if (projectionPointsYOX1Filter[indexMaxOutput2].IndexOfDMU == projectionPointsYOX1Filter[indexMinOutput2].IndexOfDMU)
                {
                    pareto2dYOX.Add(projectionPointsYOX1Filter[indexMinOutput2]);
                }
                else
                {
                    pareto2dYOX.Add(projectionPointsYOX1Filter[indexMinOutput2]);
                    pareto2dYOX.Add(projectionPointsYOX1Filter[indexMaxOutput2]);
                }

                List<CPolyVertex> pointsWhithLargestOX1 = new List<CPolyVertex>();

                pointsWhithLargestOX1.Clear();
                // Only points strictly above the column's top survive. In the example the first
                // pass keeps D and E and drops C(2,4), which B(1,5) covers.
                for (int i = 0; i < projectionPointsYOX.Count; i++)
                {
                    if (projectionPointsYOX[i].Coordinates[1] > maxOutput2)
                    {
                        pointsWhithLargestOX1.Add(projectionPointsYOX[i]);
                    }
                }

                // Rewrites the caller's list in place; it is empty when the loop stops.
                projectionPointsYOX.Clear();

                for (int i = 0; i < pointsWhithLargestOX1.Count; i++)
                {
                    projectionPointsYOX.Add(pointsWhithLargestOX1[i]);
                }


                if (projectionPointsYOX.Count != 0)
                {
                    end1 = false;
                }
                else
                {
                    end1 = true;
                }

            }

            // The last point added is the top of the last column; the full copy is searched for
            // points at exactly that y further right.
            double OpposIdealY2 = pareto2dYOX[pareto2dYOX.Count - 1].Coordinates[1];
            double AntiIdealX1 = pareto2dYOX[pareto2dYOX.Count - 1].Coordinates[0];
            List<CPolyVertex> aux1 = new List<CPolyVertex>();
            for (int i = 0; i < projectionPointsYOX1.Count; i++)
            {
                // Strictly greater x excludes the last point itself, so aux is empty when nothing
                // lies to its right at that height.
                if (projectionPointsYOX1[i].Coordinates[1] == OpposIdealY2 && projectionPointsYOX1[i].Coordinates[0] > AntiIdealX1)
                {
                    aux1.Add(projectionPointsYOX1[i]);
                }
            }

            if (aux1.Count != 0)
            {
                // minCoordx1 starts at double.MinValue and rises to the largest x, so only the
                // rightmost point at that height is appended. In the example D(3,7) is last and
                // E(5,7) is added.
                double minCoordx1 = double.MinValue;
                int minIndex1 = -1;
                for (int i = 0; i < aux1.Count; i++)
                {
                    if (aux1[i].Coordinates[0] > minCoordx1)
                    {
                        minCoordx1 = aux1[i].Coordinates[0];
                        minIndex1 = i;
                    }
                }
                pareto2dYOX.Add(aux1[minIndex1]);
            }
            return pareto2dYOX;
        }

        /// <summary>
        /// Same column walk as CreatePareto2D_YOX, but the result keeps every point of the first
        /// column and of the final row, not only their ends. Points in those two groups are fresh
        /// CPolyVertex copies; the rest are the input objects. The input list is emptied. Example,
        /// traced below: A(1,2), B(1,3), B2(1,5), D(3,7), F(4,7), E(5,7) gives copies of A, B, B2
        /// as SortPointsIncreaseY orders them, then copies of D, F, E as SortPointsIncreaseX orders
        /// them.
        /// </summary>
        public List<CPolyVertex> CreateParetoSlater2D_YOX(List<CPolyVertex> projectionPointsYOX)
        {
            List<CPolyVertex> pointsForLast = new List<CPolyVertex>();

            List<CPolyVertex> strongEff2PointsYOX = new List<CPolyVertex>();
            // N counts passes. Only the first pass (N == 0) copies its column into
            // strongEff2PointsYOX, and firstColumnEntries records whether that pass put one or two
            // points into p.
            int N = 0;
            int firstColumnEntries = 0;

            List<CPolyVertex> projectionPointsYOX1 = new List<CPolyVertex>();

            for (int i = 0; i < projectionPointsYOX.Count; i++)
            {
                projectionPointsYOX1.Add(projectionPointsYOX[i]);

            }

            List<CPolyVertex> p = new List<CPolyVertex>();

            bool end = false;

            while (!end)
            {
                double minOutput1 = double.MaxValue;
                for (int i = 0; i < projectionPointsYOX.Count; i++)
                {
                    if (minOutput1 > projectionPointsYOX[i].Coordinates[0])
                    {
                        minOutput1 = projectionPointsYOX[i].Coordinates[0];
                    }
                }


                List<CPolyVertex> projectionPointsYOXFilter = new List<CPolyVertex>();
                projectionPointsYOXFilter.Clear();

                for (int i = 0; i < projectionPointsYOX.Count; i++)
                {
                    if (projectionPointsYOX[i].Coordinates[0] == minOutput1)
                    {
                        projectionPointsYOXFilter.Add(projectionPointsYOX[i]);
                    }
                }


                double minOutput2 = double.MaxValue;
                int indexMinOutput2 = -1;
                for (int i = 0; i < projectionPointsYOXFilter.Count; i++)
                {
                    if (minOutput2 > projectionPointsYOXFilter[i].Coordinates[1])
                    {
                        minOutput2 = projectionPointsYOXFilter[i].Coordinates[1];
                        indexMinOutput2 = i;
                    }
                }


                double maxOutput2 = double.MinValue;
                int indexMaxOutput2 = -1;
                for (int i = 0; i < projectionPointsYOXFilter.Count; i++)
                {
                    if (maxOutput2 < projectionPointsYOXFilter[i].Coordinates[1])
                    {
                        maxOutput2 = projectionPointsYOXFilter[i].Coordinates[1];
                        indexMaxOutput2 = i;
                    }
                }

                // Deep copy of the first column into new vertices with new three-element arrays;
                // Coordinates[2] is read, so every input point needs at least three coordinates.
                if (N == 0)
                {
                    strongEff2PointsYOX.Clear();
                    for (int i = 0; i < projectionPointsYOXFilter.Count; i++)
                    {
                        strongEff2PointsYOX.Add(new CPolyVertex());
                        strongEff2PointsYOX[i].Coordinates = new double[3];
                        strongEff2PointsYOX[i].IndexOfDMU = projectionPointsYOXFilter[i].IndexOfDMU;
                        strongEff2PointsYOX[i].Coordinates[0] = projectionPointsYOXFilter[i].Coordinates[0];
                        strongEff2PointsYOX[i].Coordinates[1] = projectionPointsYOXFilter[i].Coordinates[1];
                        strongEff2PointsYOX[i].Coordinates[2] = projectionPointsYOXFilter[i].Coordinates[2];
                    }
                }

                N++;

                // Same one-or-two rule as CreatePareto2D_YOX, so p lists bottom then top for each
                // column.
                if (projectionPointsYOXFilter[indexMaxOutput2].IndexOfDMU == projectionPointsYOXFilter[indexMinOutput2].IndexOfDMU)
                {
                    p.Add(projectionPointsYOXFilter[indexMinOutput2]);
                }
                else
                {
                    p.Add(projectionPointsYOXFilter[indexMinOutput2]);
                    p.Add(projectionPointsYOXFilter[indexMaxOutput2]);
                }
                // After the first pass p holds 1 or 2 points; the rebuild below uses this count to
                // know how many leading entries of p belong to the first column.
                if (N == 1)
                {
                    firstColumnEntries = p.Count;
                }

                List<CPolyVertex> pointsWhithLargestOX1 = new List<CPolyVertex>();

                pointsWhithLargestOX1.Clear();
                for (int i = 0; i < projectionPointsYOX.Count; i++)
                {
                    if (projectionPointsYOX[i].Coordinates[1] > maxOutput2)
                    {
                        pointsWhithLargestOX1.Add(projectionPointsYOX[i]);
                    }
                }

                // The caller's list is rewritten here as in CreatePareto2D_YOX and is empty when
                // the loop ends.
                projectionPointsYOX.Clear();

                for (int i = 0; i < pointsWhithLargestOX1.Count; i++)
                {
                    projectionPointsYOX.Add(pointsWhithLargestOX1[i]);
                }

                if (projectionPointsYOX.Count != 0)
                {
                    end = false;
                }
                else
                {
                    end = true;
                }

            }
            // Top of the last column; its y and x define the final row searched for below.
            double OpposIdealY = p[p.Count - 1].Coordinates[1];
            double AntiIdealX = p[p.Count - 1].Coordinates[0];
            List<CPolyVertex> aux = new List<CPolyVertex>();

            for (int i = 0; i < projectionPointsYOX1.Count; i++)
            {
                // Unlike CreatePareto2D_YOX, >= admits the last point itself, so a count above 1
                // means the row has other points to its right.
                if (projectionPointsYOX1[i].Coordinates[1] == OpposIdealY && projectionPointsYOX1[i].Coordinates[0] >= AntiIdealX)
                {
                    aux.Add(projectionPointsYOX1[i]);
                }
            }

            // Appends the rightmost row point. In the example aux holds D, F, E and E is appended,
            // giving p = A, B2, D, E.
            if (aux.Count > 1)
            {
                double minCoordx = double.MinValue;
                int minIndex = -1;
                for (int i = 0; i < aux.Count; i++)
                {
                    if (aux[i].Coordinates[0] > minCoordx)
                    {
                        minCoordx = aux[i].Coordinates[0];
                        minIndex = i;
                    }
                }
                p.Add(aux[minIndex]);
            }

            // pointsForLast holds copies of the whole final row, used below to replace the row's
            // two end entries.
            pointsForLast.Clear();

            for (int i = 0; i < aux.Count; i++)
            {
                pointsForLast.Add(new CPolyVertex());
                pointsForLast[i].Coordinates = new double[3];
                pointsForLast[i].IndexOfDMU = aux[i].IndexOfDMU;
                pointsForLast[i].Coordinates[0] = aux[i].Coordinates[0];
                pointsForLast[i].Coordinates[1] = aux[i].Coordinates[1];
                pointsForLast[i].Coordinates[2] = aux[i].Coordinates[2];
            }

            List<CPolyVertex> paretoSlaterYOX = new List<CPolyVertex>();

            // When the first column had several points, p's first two entries are that column's
            // bottom and top. They are swapped out for the full column, ordered by
            // SortPointsIncreaseY, so that vertical edge keeps every point. If the column gave
            // only one entry, only that entry is removed.
            if (strongEff2PointsYOX.Count > 1)
            {
                p.RemoveAt(0);
                if (firstColumnEntries > 1)
                {
                    p.RemoveAt(0);
                }
                // In the example strongEff2PointsYOX holds copies of A, B, B2 and
                // firstColumnEntries is 2, so A and B2 leave p, and D, E follow the column copies.
                List<CPolyVertex> sortedStrongEffY1 = SortPointsIncreaseY(strongEff2PointsYOX);
                for (int i = 0; i < sortedStrongEffY1.Count; i++)
                {
                    paretoSlaterYOX.Add(sortedStrongEffY1[i]);
                }

                for (int i = 0; i < p.Count; i++)
                {
                    paretoSlaterYOX.Add(p[i]);
                }
            }
            else
            {
                // A single-point first column leaves p as it is.
                for (int i = 0; i < p.Count; i++)
                {
                    paretoSlaterYOX.Add(p[i]);
                }
            }

            // The two trailing entries are the rightmost row point appended above and the entry
            // before it, D in the example. They are dropped and copies of the whole row, D, F, E,
            // are appended after B2.
            if (pointsForLast.Count > 1)
            {
                paretoSlaterYOX.RemoveAt(paretoSlaterYOX.Count - 1);
                paretoSlaterYOX.RemoveAt(paretoSlaterYOX.Count - 1);
                List<CPolyVertex> sortedPointsForLast = SortPointsIncreaseX(pointsForLast);
                for (int i = 0; i < sortedPointsForLast.Count; i++)
                {
                    paretoSlaterYOX.Add(sortedPointsForLast[i]);
                }
            }
            return paretoSlaterYOX;
        }

        /// <summary>
        /// Mirror of CreateParetoSlater2D_YOX in the x–z plane, with z falling. Each column
        /// contributes its top then its bottom, and only points strictly below the column's lowest
        /// z reach the next pass, so the staircase steps down as x grows. The first column is
        /// rebuilt through SortPointsDecreaseZ, and the final row at the last column's lowest z
        /// through SortPointsIncreaseX. The input list is emptied.
        /// </summary>
        public List<CPolyVertex> CreateParetoSlater2D_ZOX(List<CPolyVertex> projectionPointsZOX)
        {
            List<CPolyVertex> pointsForLast = new List<CPolyVertex>();

            List<CPolyVertex> strongEff2PointsZOX = new List<CPolyVertex>();
            int n = 0;
            int firstColumnEntries = 0;

            List<CPolyVertex> projectionPointsZOX1 = new List<CPolyVertex>();

            for (int i = 0; i < projectionPointsZOX.Count; i++)
            {
                projectionPointsZOX1.Add(projectionPointsZOX[i]);

            }

            List<CPolyVertex> p = new List<CPolyVertex>();

            bool end = false;

            while (!end)
            {
                double minOutput1 = double.MaxValue;
                for (int i = 0; i < projectionPointsZOX.Count; i++)
                {
                    if (minOutput1 > projectionPointsZOX[i].Coordinates[0])
                    {
                        minOutput1 = projectionPointsZOX[i].Coordinates[0];
                    }
                }


                List<CPolyVertex> projectionPointsZOXFilter = new List<CPolyVertex>();
                projectionPointsZOXFilter.Clear();

                for (int i = 0; i < projectionPointsZOX.Count; i++)
                {
                    if (projectionPointsZOX[i].Coordinates[0] == minOutput1)
                    {
                        projectionPointsZOXFilter.Add(projectionPointsZOX[i]);
                    }
                }


                // The second axis here is Coordinates[2].
                double minOutput2 = double.MaxValue;
                int indexMinOutput2 = -1;
                for (int i = 0; i < projectionPointsZOXFilter.Count; i++)
                {
                    if (minOutput2 > projectionPointsZOXFilter[i].Coordinates[2])
                    {
                        minOutput2 = projectionPointsZOXFilter[i].Coordinates[2];
                        indexMinOutput2 = i;
                    }
                }


                double maxOutput2 = double.MinValue;
                int indexMaxOutput2 = -1;
                for (int i = 0; i < projectionPointsZOXFilter.Count; i++)
                {
                    if (maxOutput2 < projectionPointsZOXFilter[i].Coordinates[2])
                    {
                        maxOutput2 = projectionPointsZOXFilter[i].Coordinates[2];
                        indexMaxOutput2 = i;
                    }
                }

                if (n == 0)
                {
                    strongEff2PointsZOX.Clear();
                    for (int i = 0; i < projectionPointsZOXFilter.Count; i++)
                    {
                        strongEff2PointsZOX.Add(new CPolyVertex());
                        strongEff2PointsZOX[i].Coordinates = new double[3];
                        strongEff2PointsZOX[i].IndexOfDMU = projectionPointsZOXFilter[i].IndexOfDMU;
                        strongEff2PointsZOX[i].Coordinates[0] = projectionPointsZOXFilter[i].Coordinates[0];
                        strongEff2PointsZOX[i].Coordinates[1] = projectionPointsZOXFilter[i].Coordinates[1];
                        strongEff2PointsZOX[i].Coordinates[2] = projectionPointsZOXFilter[i].Coordinates[2];
                    }
                }

                n++;

                // Order is reversed from the YOX builder: higher z first, so p runs downward
                // within each column.
                if (projectionPointsZOXFilter[indexMaxOutput2].IndexOfDMU == projectionPointsZOXFilter[indexMinOutput2].IndexOfDMU)
                {
                    p.Add(projectionPointsZOXFilter[indexMinOutput2]);
                }
                else
                {
                    p.Add(projectionPointsZOXFilter[indexMaxOutput2]);
                    p.Add(projectionPointsZOXFilter[indexMinOutput2]);
                }
                if (n == 1)
                {
                    firstColumnEntries = p.Count;
                }

                List<CPolyVertex> pointsWhithLargestOX1 = new List<CPolyVertex>();

                pointsWhithLargestOX1.Clear();
                // Keeps points strictly below the column's lowest z. With (x, z) points A(1,6),
                // B(1,4), C(2,5), D(3,1), E(6,1), the first pass adds A then B and keeps only D
                // and E. C is dropped because its z of 5 is not below 4.
                for (int i = 0; i < projectionPointsZOX.Count; i++)
                {
                    if (projectionPointsZOX[i].Coordinates[2] < minOutput2)
                    {
                        pointsWhithLargestOX1.Add(projectionPointsZOX[i]);
                    }
                }

                projectionPointsZOX.Clear();

                for (int i = 0; i < pointsWhithLargestOX1.Count; i++)
                {
                    projectionPointsZOX.Add(pointsWhithLargestOX1[i]);
                }

                if (projectionPointsZOX.Count != 0)
                {
                    end = false;
                }
                else
                {
                    end = true;
                }

            }
            // The last entry is the bottom of the last column, D(3,1) in the example. aux gathers
            // D and E, E is appended, and D and E are later replaced by copies of the full row.
            double OpposIdealZ = p[p.Count - 1].Coordinates[2];
            double AntiIdealX = p[p.Count - 1].Coordinates[0];
            List<CPolyVertex> aux = new List<CPolyVertex>();

            for (int i = 0; i < projectionPointsZOX1.Count; i++)
            {
                if (projectionPointsZOX1[i].Coordinates[2] == OpposIdealZ && projectionPointsZOX1[i].Coordinates[0] >= AntiIdealX)
                {
                    aux.Add(projectionPointsZOX1[i]);
                }
            }

            if (aux.Count > 1)
            {
                double minCoordx = double.MinValue;
                int minIndex = -1;
                for (int i = 0; i < aux.Count; i++)
                {
                    if (aux[i].Coordinates[0] > minCoordx)
                    {
                        minCoordx = aux[i].Coordinates[0];
                        minIndex = i;
                    }
                }
                p.Add(aux[minIndex]);
            }


            pointsForLast.Clear();
            for (int i = 0; i < aux.Count; i++)
            {
                pointsForLast.Add(new CPolyVertex());
                pointsForLast[i].Coordinates = new double[3];
                pointsForLast[i].IndexOfDMU = aux[i].IndexOfDMU;
                pointsForLast[i].Coordinates[0] = aux[i].Coordinates[0];
                pointsForLast[i].Coordinates[1] = aux[i].Coordinates[1];
                pointsForLast[i].Coordinates[2] = aux[i].Coordinates[2];
            }

            List<CPolyVertex> paretoSlaterZOX = new List<CPolyVertex>();

            // Same rebuild as the YOX builder. In the example A and B leave p and are replaced by
            // copies of A and B in SortPointsDecreaseZ order.
            if (strongEff2PointsZOX.Count > 1)
            {
                p.RemoveAt(0);
                if (firstColumnEntries > 1)
                {
                    p.RemoveAt(0);
                }
                List<CPolyVertex> sortedStrongEffZ1 = SortPointsDecreaseZ(strongEff2PointsZOX);
                for (int i = 0; i < sortedStrongEffZ1.Count; i++)
                {
                    paretoSlaterZOX.Add(sortedStrongEffZ1[i]);
                }

                for (int i = 0; i < p.Count; i++)
                {
                    paretoSlaterZOX.Add(p[i]);
                }
            }
            else
            {
                for (int i = 0; i < p.Count; i++)
                {
                    paretoSlaterZOX.Add(p[i]);
                }
            }
            // Same row replacement as the YOX builder: the two trailing entries go, and copies of
            // the whole row follow in SortPointsIncreaseX order.
            if (pointsForLast.Count > 1)
            {
                paretoSlaterZOX.RemoveAt(paretoSlaterZOX.Count - 1);
                paretoSlaterZOX.RemoveAt(paretoSlaterZOX.Count - 1);
                List<CPolyVertex> sortedPointsForLast = SortPointsIncreaseX(pointsForLast);
                for (int i = 0; i < sortedPointsForLast.Count; i++)
                {
                    paretoSlaterZOX.Add(sortedPointsForLast[i]);
                }
            }
            return paretoSlaterZOX;
        }

        /// <summary>
        /// Takes an ordered x–z staircase, such as CreateParetoSlater2D_ZOX returns. It returns all
        /// points at the smallest x, then the points picked by a steepest-slope walk, then all
        /// points at the smallest z. The walk covers the list slice from the smallest-x column's
        /// lowest-z entry to the smallest-z row's leftmost entry, so it depends on list order. The
        /// list must be non-empty, or the index lookups below use -1.
        /// </summary>
        public List<CPolyVertex> CreateEffFrontier2D_ZOX(List<CPolyVertex> ParetoSlater2D_ZOX)
        {
            // minZ holds the smallest x (Coordinates[0]); points with exactly that x, and their
            // list positions, are collected next.
            double minZ = double.MaxValue;
            for (int i = 0; i < ParetoSlater2D_ZOX.Count; i++)
            {
                if (minZ > ParetoSlater2D_ZOX[i].Coordinates[0])
                {
                    minZ = ParetoSlater2D_ZOX[i].Coordinates[0];
                }
            }

            List<CPolyVertex> minZ_ParetoSlater2D_ZOX = new List<CPolyVertex>();
            List<int> minZ_indexes = new List<int>();
            for (int i = 0; i < ParetoSlater2D_ZOX.Count; i++)
            {
                if (ParetoSlater2D_ZOX[i].Coordinates[0] == minZ)
                {
                    minZ_ParetoSlater2D_ZOX.Add(ParetoSlater2D_ZOX[i]);
                    minZ_indexes.Add(i);
                }
            }

            // The lowest z in that column, and its position, give firstIndex, where the walk
            // starts.
            double amnmZ = double.MaxValue;
            int amnmZ_index = -1;

            for (int i = 0; i < minZ_ParetoSlater2D_ZOX.Count; i++)
            {
                if (amnmZ > minZ_ParetoSlater2D_ZOX[i].Coordinates[2])
                {
                    amnmZ = minZ_ParetoSlater2D_ZOX[i].Coordinates[2];
                    amnmZ_index = i;
                }
            }

            double minmmZ = double.MinValue;

            for (int i = 0; i < minZ_ParetoSlater2D_ZOX.Count; i++)
            {
                if (minmmZ < minZ_ParetoSlater2D_ZOX[i].Coordinates[2])
                {
                    minmmZ = minZ_ParetoSlater2D_ZOX[i].Coordinates[2];
                }
            }


            // maxZ starts at double.MaxValue and only moves down, so it ends as the smallest z
            // over the whole list.
            double maxZ = double.MaxValue;
            for (int i = 0; i < ParetoSlater2D_ZOX.Count; i++)
            {
                if (maxZ > ParetoSlater2D_ZOX[i].Coordinates[2])
                {
                    maxZ = ParetoSlater2D_ZOX[i].Coordinates[2];
                }
            }

            List<CPolyVertex> maxZ_ParetoSlater2D_ZOX = new List<CPolyVertex>();
            List<int> maxZ_indexes = new List<int>();
            maxZ_ParetoSlater2D_ZOX.Clear();
            for (int i = 0; i < ParetoSlater2D_ZOX.Count; i++)
            {
                if (ParetoSlater2D_ZOX[i].Coordinates[2] == maxZ)
                {
                    maxZ_ParetoSlater2D_ZOX.Add(ParetoSlater2D_ZOX[i]);
                    maxZ_indexes.Add(i);
                }
            }


            // The leftmost point of the smallest-z row; its list position becomes lastII, where
            // the slice ends.
            double mamnZ = double.MaxValue;
            int mamnmZ_index = -1;
            for (int i = 0; i < maxZ_ParetoSlater2D_ZOX.Count; i++)
            {
                if (mamnZ > maxZ_ParetoSlater2D_ZOX[i].Coordinates[0])
                {
                    mamnZ = maxZ_ParetoSlater2D_ZOX[i].Coordinates[0];
                    mamnmZ_index = i;
                }
            }

            double mminmZ = double.MinValue;
            for (int i = 0; i < maxZ_ParetoSlater2D_ZOX.Count; i++)
            {
                if (mminmZ < maxZ_ParetoSlater2D_ZOX[i].Coordinates[0])
                {
                    mminmZ = maxZ_ParetoSlater2D_ZOX[i].Coordinates[0];
                }
            }

            List<CPolyVertex> s_between = new List<CPolyVertex>();
            s_between.Clear();

            // Slice bounds are positions in the input list. If firstIndex exceeds lastII the slice
            // is empty, the walk is skipped, and only the column and the row are returned.
            int firstIndex = minZ_indexes[amnmZ_index];
            int lastII= maxZ_indexes[mamnmZ_index];

            for (int i = firstIndex; i <= lastII;i++)
            {
                s_between.Add(ParetoSlater2D_ZOX[i]); 
            }

            List<CPolyVertex> lastList = new List<CPolyVertex>();

            List<double> rValues = new List<double>();
            List<int> indexesValues = new List<int>();

            double r;

            // Greedy walk from s_between[0]: each later point gets r = |dz| / |dx|, and the
            // steepest becomes the new start. maxIndex is at least 1, so the slice shrinks every
            // pass and the loop ends at two or fewer points. Example, (x, z): P0(1,6), P1(2,3),
            // P2(4,2), P3(5,0) give r of 3, 1.33 and 1.5, so P1 is kept. From P1, P2 gives 0.5 and
            // P3 gives 1, so P3 is kept.
            while (s_between.Count > 2)
            {
                rValues.Clear();
                indexesValues.Clear();
                for (int i = 1; i < s_between.Count; i++)
                {
                    // A point with the same x as the start but a different z gives +Infinity under
                    // IEEE division and so wins. The same x and z gives NaN, which never passes
                    // the comparison.
                    r = Math.Abs(s_between[0].Coordinates[2] - s_between[i].Coordinates[2]) / Math.Abs(s_between[0].Coordinates[0] - s_between[i].Coordinates[0]);
                    rValues.Add(r);
                    indexesValues.Add(i);
                }

                double maxr = double.MinValue;

                int maxIndex = -1;
                for (int i = 0; i < rValues.Count; i++)
                {
                    // Strict comparison: on equal r the earliest, nearest point wins.
                    if (maxr < rValues[i])
                    {
                        maxr = rValues[i];
                        maxIndex = indexesValues[i];
                    }
                }
                // The pick is recorded before trimming, so lastList can end with the slice's last
                // element, which is also the row's leftmost point.
                lastList.Add(s_between[maxIndex]);
                for (int i = 0; i < maxIndex; i++)
                {
                    s_between.RemoveAt(0);
                }
            }

            // Column points in input order, then walk picks in walk order, then row points in
            // input order.
            List<CPolyVertex> finallyListZOX = new List<CPolyVertex>();

            for (int i = 0; i < minZ_ParetoSlater2D_ZOX.Count; i++)
            {
                finallyListZOX.Add(minZ_ParetoSlater2D_ZOX[i]);
            }

            for (int i = 0; i < lastList.Count; i++)
            {
                finallyListZOX.Add(lastList[i]);
            }

            for (int i = 0; i < maxZ_ParetoSlater2D_ZOX.Count; i++)
            {
                finallyListZOX.Add(maxZ_ParetoSlater2D_ZOX[i]);
            }
            return finallyListZOX;
        }

        /// <summary>
        /// Same column, walk and row scheme as CreateEffFrontier2D_ZOX, in the x–y plane, for a
        /// staircase whose y rises with x. The walk starts at the smallest-x column's highest-y
        /// entry and ends at the leftmost entry of the highest-y row, with r = |dy| / |dx|. It
        /// differs only in how ties in r are settled.
        /// </summary>
        public List<CPolyVertex> CreateEffFrontier2D_YOX(List<CPolyVertex> ParetoSlater2D_YOX)
        {
            double minX = double.MaxValue;
            for (int i = 0; i < ParetoSlater2D_YOX.Count; i++)
            {
                if (minX > ParetoSlater2D_YOX[i].Coordinates[0])
                {
                    minX = ParetoSlater2D_YOX[i].Coordinates[0];
                }
            }

            List<CPolyVertex> minX_ParetoSlater2D_YOX = new List<CPolyVertex>();
            List<int> minX_indexes = new List<int>();
            for (int i = 0; i < ParetoSlater2D_YOX.Count; i++)
            {
                if (ParetoSlater2D_YOX[i].Coordinates[0] == minX)
                {
                    minX_ParetoSlater2D_YOX.Add(ParetoSlater2D_YOX[i]);
                    minX_indexes.Add(i);
                }
            }

            double amnmY = double.MaxValue;

            for (int i = 0; i < minX_ParetoSlater2D_YOX.Count; i++)
            {
                if (amnmY > minX_ParetoSlater2D_YOX[i].Coordinates[1])
                {
                    amnmY = minX_ParetoSlater2D_YOX[i].Coordinates[1];
                }
            }

            // Highest y in the smallest-x column; its list position becomes firstIndex.
            double minmmY = double.MinValue;
            int minmmY_index = -1;

            for (int i = 0; i < minX_ParetoSlater2D_YOX.Count; i++)
            {
                if (minmmY < minX_ParetoSlater2D_YOX[i].Coordinates[1])
                {
                    minmmY = minX_ParetoSlater2D_YOX[i].Coordinates[1];
                    minmmY_index = i;
                }
            }


            // Largest y over the whole list; the points at it form the final row, and the leftmost
            // of them gives lastII.
            double maxY = double.MinValue;
            for (int i = 0; i < ParetoSlater2D_YOX.Count; i++)
            {
                if (maxY < ParetoSlater2D_YOX[i].Coordinates[1])
                {
                    maxY = ParetoSlater2D_YOX[i].Coordinates[1];
                }
            }

            List<CPolyVertex> maxY_ParetoSlater2D_YOX = new List<CPolyVertex>();
            List<int> maxY_indexes = new List<int>();
            maxY_ParetoSlater2D_YOX.Clear();
            for (int i = 0; i < ParetoSlater2D_YOX.Count; i++)
            {
                if (ParetoSlater2D_YOX[i].Coordinates[1] == maxY)
                {
                    maxY_ParetoSlater2D_YOX.Add(ParetoSlater2D_YOX[i]);
                    maxY_indexes.Add(i);
                }
            }


            double mamnY = double.MaxValue;
            int mamnmY_index = -1;
            for (int i = 0; i < maxY_ParetoSlater2D_YOX.Count; i++)
            {
                if (mamnY > maxY_ParetoSlater2D_YOX[i].Coordinates[0])
                {
                    mamnY = maxY_ParetoSlater2D_YOX[i].Coordinates[0];
                    mamnmY_index = i;
                }
            }

            double mminmY = double.MinValue;
            for (int i = 0; i < maxY_ParetoSlater2D_YOX.Count; i++)
            {
                if (mminmY < maxY_ParetoSlater2D_YOX[i].Coordinates[0])
                {
                    mminmY = maxY_ParetoSlater2D_YOX[i].Coordinates[0];
                }
            }

            List<CPolyVertex> s_between = new List<CPolyVertex>();
            s_between.Clear();

            int firstIndex = minX_indexes[minmmY_index];
            int lastII = maxY_indexes[mamnmY_index];

            for (int i = firstIndex; i <= lastII; i++)
            {
                s_between.Add(ParetoSlater2D_YOX[i]);
            }

            List<CPolyVertex> lastList = new List<CPolyVertex>();

            List<double> rValues = new List<double>();
            List<int> indexesValues = new List<int>();

            List<CPolyVertex> equalPoints = new List<CPolyVertex>();

            List<int> indexEqPoints = new List<int>();

            double r;

            // Same trimming walk as the ZOX variant; equalPoints and indexEqPoints are refilled on
            // each pass.
            while (s_between.Count > 2)
            {
                rValues.Clear();
                indexesValues.Clear();
                for (int i = 1; i < s_between.Count; i++)
                {
                    r = Math.Abs(s_between[0].Coordinates[1] - s_between[i].Coordinates[1]) / Math.Abs(s_between[0].Coordinates[0] - s_between[i].Coordinates[0]);
                    rValues.Add(r);
                    indexesValues.Add(i);
                }

                equalPoints.Clear();
                indexEqPoints.Clear();

                double maxr = double.MinValue;

                int maxIndex = -1;
                for (int i = 0; i < rValues.Count; i++)
                {
                    // The comparison is non-strict. Every point that matches or raises the running
                    // maximum is added to equalPoints, so the list holds the final winner together
                    // with earlier leaders, not only exact ties.
                    if (maxr <= rValues[i])
                    {
                        maxr = rValues[i];
                        maxIndex = indexesValues[i];
                        equalPoints.Add(s_between[maxIndex]);
                        indexEqPoints.Add(maxIndex);
                    }
                }

                // With more than one candidate, the one with the largest y replaces maxIndex, the
                // first such on equal y. Example from start A(1,2) with B(2,4), C(3,6), D(5,7): r
                // is 2, 2 and 1.25. B and C enter equalPoints, and C, with y of 6, is kept.
                if (equalPoints.Count != 1)
                {
                    if (equalPoints.Count > 1)
                    {
                        double maxEqY = double.MinValue;
                        for (int i = 0; i < equalPoints.Count; i++)
                        {
                            if (maxEqY < equalPoints[i].Coordinates[1])
                            {
                                maxEqY = equalPoints[i].Coordinates[1];
                                maxIndex = indexEqPoints[i];
                            }
                        }
                    }
                }

                // Removing the first maxIndex points makes the chosen point s_between[0] for the
                // next pass.
                lastList.Add(s_between[maxIndex]);
                for (int i = 0; i < maxIndex; i++)
                {
                    s_between.RemoveAt(0);
                }
            }

            List<CPolyVertex> finallyListZOX = new List<CPolyVertex>();

            for (int i = 0; i < minX_ParetoSlater2D_YOX.Count; i++)
            {
                finallyListZOX.Add(minX_ParetoSlater2D_YOX[i]);
            }

            for (int i = 0; i < lastList.Count; i++)
            {
                finallyListZOX.Add(lastList[i]);
            }

            for (int i = 0; i < maxY_ParetoSlater2D_YOX.Count; i++)
            {
                finallyListZOX.Add(maxY_ParetoSlater2D_YOX[i]);
            }
            return finallyListZOX;
        }


        /// <summary>
        /// Same scheme in the z–y plane, with z (Coordinates[2]) as the horizontal axis. The column
        /// is the points at the smallest z, and the walk starts at its highest-y entry. It ends at
        /// the smallest-z entry of the highest-y row, using r = |dy| / |dz| and the strict,
        /// first-wins tie rule of the ZOX variant.
        /// </summary>
        public List<CPolyVertex> CreateEffFrontier2D_ZOY(List<CPolyVertex> ParetoSlater2D_ZOY)
        {
            // Only Coordinates[1] and [2] are read in this method; minZ is the smallest
            // Coordinates[2].
            double minZ = double.MaxValue;
            for (int i = 0; i < ParetoSlater2D_ZOY.Count; i++)
            {
                if (minZ > ParetoSlater2D_ZOY[i].Coordinates[2])
                {
                    minZ = ParetoSlater2D_ZOY[i].Coordinates[2];
                }
            }

            List<CPolyVertex> minZ_ParetoSlater2D_ZOY = new List<CPolyVertex>();
            List<int> minZ_indexes = new List<int>();
            for (int i = 0; i < ParetoSlater2D_ZOY.Count; i++)
            {
                if (ParetoSlater2D_ZOY[i].Coordinates[2] == minZ)
                {
                    minZ_ParetoSlater2D_ZOY.Add(ParetoSlater2D_ZOY[i]);
                    minZ_indexes.Add(i);
                }
            }

            double amnmY = double.MaxValue;

            for (int i = 0; i < minZ_ParetoSlater2D_ZOY.Count; i++)
            {
                if (amnmY > minZ_ParetoSlater2D_ZOY[i].Coordinates[1])
                {
                    amnmY = minZ_ParetoSlater2D_ZOY[i].Coordinates[1];
                }
            }

            double minmmY = double.MinValue;
            int minmmY_index = -1;

            for (int i = 0; i < minZ_ParetoSlater2D_ZOY.Count; i++)
            {
                if (minmmY < minZ_ParetoSlater2D_ZOY[i].Coordinates[1])
                {
                    minmmY = minZ_ParetoSlater2D_ZOY[i].Coordinates[1];
                    minmmY_index = i;
                }
            }


            double maxY = double.MinValue;
            for (int i = 0; i < ParetoSlater2D_ZOY.Count; i++)
            {
                if (maxY < ParetoSlater2D_ZOY[i].Coordinates[1])
                {
                    maxY = ParetoSlater2D_ZOY[i].Coordinates[1];
                }
            }

            List<CPolyVertex> maxY_ParetoSlater2D_ZOY = new List<CPolyVertex>();
            List<int> maxY_indexes = new List<int>();
            maxY_ParetoSlater2D_ZOY.Clear();
            for (int i = 0; i < ParetoSlater2D_ZOY.Count; i++)
            {
                if (ParetoSlater2D_ZOY[i].Coordinates[1] == maxY)
                {
                    maxY_ParetoSlater2D_ZOY.Add(ParetoSlater2D_ZOY[i]);
                    maxY_indexes.Add(i);
                }
            }


            double mamnZ = double.MaxValue;
            int mamnZ_index = -1;
            for (int i = 0; i < maxY_ParetoSlater2D_ZOY.Count; i++)
            {
                if (mamnZ > maxY_ParetoSlater2D_ZOY[i].Coordinates[2])
                {
                    mamnZ = maxY_ParetoSlater2D_ZOY[i].Coordinates[2];
                    mamnZ_index = i;
                }
            }

            double mminmZ = double.MinValue;
            for (int i = 0; i < maxY_ParetoSlater2D_ZOY.Count; i++)
            {
                if (mminmZ < maxY_ParetoSlater2D_ZOY[i].Coordinates[2])
                {
                    mminmZ = maxY_ParetoSlater2D_ZOY[i].Coordinates[2];
                }
            }

            List<CPolyVertex> s_between = new List<CPolyVertex>();
            s_between.Clear();

            // These are positions in the input list, so the list must already run from that column
            // to that row in order. An empty list fails here, because the stored index is still
            // -1.
            int firstIndex = minZ_indexes[minmmY_index];
            int lastII = maxY_indexes[mamnZ_index];

            for (int i = firstIndex; i <= lastII; i++)
            {
                s_between.Add(ParetoSlater2D_ZOY[i]);
            }

            List<CPolyVertex> lastList = new List<CPolyVertex>();

            List<double> rValues = new List<double>();
            List<int> indexesValues = new List<int>();

            double r;

            while (s_between.Count > 2)
            {
                rValues.Clear();
                indexesValues.Clear();
                for (int i = 1; i < s_between.Count; i++)
                {
                    // Example, (z, y): start Q0(1,1) with Q1(2,4), Q2(3,5) gives r of 3 and 2. Q1
                    // is kept, the slice becomes Q1, Q2, and the loop ends.
                    r = Math.Abs(s_between[0].Coordinates[1] - s_between[i].Coordinates[1]) / Math.Abs(s_between[0].Coordinates[2] - s_between[i].Coordinates[2]);
                    rValues.Add(r);
                    indexesValues.Add(i);
                }

                double maxr = double.MinValue;

                int maxIndex = -1;
                for (int i = 0; i < rValues.Count; i++)
                {
                    if (maxr < rValues[i])
                    {
                        maxr = rValues[i];
                        maxIndex = indexesValues[i];
                    }
                }
                // The picked point is recorded, then the points before it are dropped so it starts
                // the next pass.
                lastList.Add(s_between[maxIndex]);
                for (int i = 0; i < maxIndex; i++)
                {
                    s_between.RemoveAt(0);
                }
            }

            // Column points, then walk picks, then row points, each group in its own order.
            List<CPolyVertex> finallyListZOX = new List<CPolyVertex>();

            for (int i = 0; i < minZ_ParetoSlater2D_ZOY.Count; i++)
            {
                finallyListZOX.Add(minZ_ParetoSlater2D_ZOY[i]);
            }

            for (int i = 0; i < lastList.Count; i++)
            {
                finallyListZOX.Add(lastList[i]);
            }

            for (int i = 0; i < maxY_ParetoSlater2D_ZOY.Count; i++)
            {
                finallyListZOX.Add(maxY_ParetoSlater2D_ZOY[i]);
            }
            return finallyListZOX;
        }
    }
}
