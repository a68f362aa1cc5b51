/*
 * Builds an ordered chain of vertices on the Y–Z plane (coordinates 1 and 2) by repeatedly taking
 * the lowest-Z group of the remaining vertices. The chain is regrouped with the bubble-sort
 * helpers, which reorder vertex contents in place and return fresh copies.
 * GetRibsForPolygonByVertexes closes a vertex list into a ring of ribs. GetRealEps scales the
 * polygon's mean vertex distance to a step p, then bisects one vertex's X and/or Z on a copy until
 * the copy's normal gains a Y component, and returns the final interval width. The two staircase
 * methods empty the list passed to them, so callers must not reuse it.
 */
using System;
using System.Collections.Generic;

namespace PackagesLib {
    /// <summary>
    /// Класс полигон
    /// </summary>
    public partial class CPolygon {
        #region Методы
        /// <summary>
        /// Метод создание оболочки по Парето Слейтеру для трехмерной области с условием CRS.ZOY
        /// </summary>
        /// <param name="projectionPointsZOY">Список первоначальных вершин</param>
        /// <returns>Список вершин результирующей оболочки</returns>
        public List<CPolyVertex> CreateParetoSlater2D_ZOY(List<CPolyVertex> projectionPointsZOY) {
            // Reads only Y (index 1) and Z (index 2). Each pass of the loop below takes the
            // vertices with the lowest remaining Z and records the smallest-Y and largest-Y
            // vertices of that group. It then drops every vertex whose Y does not exceed that
            // largest Y. As a result, passes produce strictly rising Y and strictly rising Z.
            List<CPolyVertex> PointList = new List<CPolyVertex>();
            List<CPolyVertex> Help = new List<CPolyVertex>();
            // MaxF1 receives field-by-field copies of the whole lowest-Z group, and only on the
            // first pass (control == 0).
            List<CPolyVertex> MaxF1 = new List<CPolyVertex>();
            // HelpMax receives copies of the vertices in the final Y column, built after the loop.
            List<CPolyVertex> HelpMax = new List<CPolyVertex>();
            // control counts passes. firstPassCount keeps how many entries pass one added (1 or
            // 2), so the regrouping step can remove exactly those.
            int control = 0;
            int firstPassCount = 0;
            // Help copies references, not vertices. It therefore still sees every input vertex
            // after the loop has emptied projectionPointsZOY.
            for (int i = 0; i< projectionPointsZOY.Count; i++) {
                Help.Add(projectionPointsZOY[i]);
            }
            List<CPolyVertex> ListVectorPareto = new List<CPolyVertex>();
            bool ForBreak = false;
            // Worked example with (Y,Z) points A(1,0), B(3,0), C(2,1), D(4,2), E(5,2). Pass one: Z
            // 0 gives {A,B}; A and B are added, and only Y > 3 is kept, which is D and E, so C is
            // dropped. Pass two: Z 2 gives {D,E}; both are added, and only Y > 5 is kept, which
            // leaves nothing. The result is A, B, D, E. Every pass shrinks the list, because each
            // group vertex has Y <= maxF1.
            while (ForBreak == false) {
                double min = double.MaxValue;
                for (int j = 0; j< projectionPointsZOY.Count; j++) {
                    if (min > projectionPointsZOY[j].Coordinates[2]) {
                        min = projectionPointsZOY[j].Coordinates[2];
                    }
                }
                List<CPolyVertex> ListWithMinF0 = new List<CPolyVertex>();
                ListWithMinF0.Clear();
                for (int j = 0; j< projectionPointsZOY.Count; j++) {
                    // Exact floating equality: only vertices whose Z equals the minimum exactly
                    // join the group.
                    if (projectionPointsZOY[j].Coordinates[2] == min) {
                        ListWithMinF0.Add(projectionPointsZOY[j]);
                    }
                }
                double minF1 = double.MaxValue;
                int mini = -1;
                // The strict comparisons here and in the next loop keep the first vertex met among
                // ties in Y, for both mini and maxi.
                for (int j = 0; j < ListWithMinF0.Count; j++) {
                    if (minF1 > ListWithMinF0[j].Coordinates[1]) {
                        minF1 = ListWithMinF0[j].Coordinates[1];
                        mini = j;
                    }
                }
                double maxF1 = double.MinValue;
                int maxi = -1;
                for (int j = 0; j < ListWithMinF0.Count; j++) {
                    if (maxF1 < ListWithMinF0[j].Coordinates[1]) {
                        maxF1 = ListWithMinF0[j].Coordinates[1];
                        maxi = j;
                    }
                }
                // The copies carry IndexOfDMU and three coordinates. Because of this, the in-place
                // sort applied to MaxF1 later never alters the caller's vertex objects.
                if (control == 0) {
                    MaxF1.Clear();
                    for (int k = 0; k < ListWithMinF0.Count; k++) {
                        MaxF1.Add(new CPolyVertex());
                        MaxF1[k].Coordinates = new double[3];
                        MaxF1[k].IndexOfDMU = ListWithMinF0[k].IndexOfDMU;
                        MaxF1[k].Coordinates[0] = ListWithMinF0[k].Coordinates[0];
                        MaxF1[k].Coordinates[1] = ListWithMinF0[k].Coordinates[1];
                        MaxF1[k].Coordinates[2] = ListWithMinF0[k].Coordinates[2];
                    }
                }
                control += 1;
                // With an empty input, the group is empty and maxi stays -1, so this indexing
                // throws; at least one vertex is needed. Entries are compared by IndexOfDMU, not
                // by reference. A one-vertex group (mini == maxi) adds one entry, and so does a
                // group whose two extremes share an IndexOfDMU.
                if (ListWithMinF0[maxi].IndexOfDMU == ListWithMinF0[mini].IndexOfDMU) {
                    ListVectorPareto.Add(ListWithMinF0[mini]);
                } else {
                    ListVectorPareto.Add(ListWithMinF0[mini]);
                    ListVectorPareto.Add(ListWithMinF0[maxi]);
                }
                if (control == 1) {
                    firstPassCount = ListVectorPareto.Count;
                }
                PointList.Clear();
                // The test is strictly greater, so vertices at exactly Y == maxF1 but with higher
                // Z are dropped here. The step after the loop brings back those in the final
                // column.
                for (int j = 0; j < projectionPointsZOY.Count; j++) {
                    if (projectionPointsZOY[j].Coordinates[1] > maxF1) {
                        PointList.Add(projectionPointsZOY[j]);
                    }
                }
                // The caller's list is cleared and refilled in place, so it is empty when the
                // method returns.
                projectionPointsZOY.Clear();
                for (int j = 0; j < PointList.Count; j++) {
                    projectionPointsZOY.Add(PointList[j]);
                }
                if (projectionPointsZOY.Count != 0) {
                    ForBreak = false;
                } else {
                    ForBreak = true;
                }
            }
            // Pass one always adds an entry, so the last entry exists. It is the top-Y end of the
            // staircase.
            double coordinateY = ListVectorPareto[ListVectorPareto.Count - 1].Coordinates[1];
            double coordinateZ = ListVectorPareto[ListVectorPareto.Count - 1].Coordinates[2];
            List<CPolyVertex> listWithCoordinateYZ = new List<CPolyVertex>();
            for (int i = 0; i < Help.Count; i++) {
                // The >= test includes that last vertex itself. So Count > 1 means another input
                // vertex shares its Y at equal or higher Z. Example: final E(5,2) plus input
                // G(5,3) and H(5,4) give {E,G,H}, and H is appended.
                if (Help[i].Coordinates[1] == coordinateY && Help[i].Coordinates[2] >= coordinateZ) {
                    listWithCoordinateYZ.Add(Help[i]);
                }
            }
            if (listWithCoordinateYZ.Count > 1) {
                double maxHelp = double.MinValue;
                int maxHelpI = -1;
                for (int i = 0; i < listWithCoordinateYZ.Count; i++) {
                    if (listWithCoordinateYZ[i].Coordinates[2] > maxHelp) {
                        maxHelp = listWithCoordinateYZ[i].Coordinates[2];
                        maxHelpI = i;
                    }
                }
                // Among ties at the highest Z, the first one met in Help wins.
                ListVectorPareto.Add(listWithCoordinateYZ[maxHelpI]);
            }
            HelpMax.Clear();
            // HelpMax copies the whole column, so its count exceeds one exactly when the max-Z
            // vertex was appended above.
            for (int i = 0; i < listWithCoordinateYZ.Count; i++) {
                HelpMax.Add(new CPolyVertex());
                HelpMax[i].Coordinates = new double[3];
                HelpMax[i].IndexOfDMU = listWithCoordinateYZ[i].IndexOfDMU;
                HelpMax[i].Coordinates[0] = listWithCoordinateYZ[i].Coordinates[0];
                HelpMax[i].Coordinates[1] = listWithCoordinateYZ[i].Coordinates[1];
                HelpMax[i].Coordinates[2] = listWithCoordinateYZ[i].Coordinates[2];
            }
            List<CPolyVertex> ListSortedPareto = new List<CPolyVertex>();
            if (MaxF1.Count > 1) {
                // RemoveRange drops the entries the first pass added (the min-Y and max-Y vertices
                // of the lowest-Z group, or one when they are the same). MaxF1.Count > 1 means that
                // group had several vertices, so the whole group, sorted by Y, replaces those entries.
                ListVectorPareto.RemoveRange(0, firstPassCount);
                // The sort swaps values inside MaxF1's own copies and returns new copies. Example:
                // first group A(1,0), F(2,0), B(3,0); pass one added A and B, which are removed,
                // and copies of A, F, B are placed first.
                List<CPolyVertex> sortReverseZ = SortPointsIncreaseY(MaxF1);
                for (int i = 0; i < sortReverseZ.Count; i++) {
                    ListSortedPareto.Add(sortReverseZ[i]);
                }
                for (int i = 0; i < ListVectorPareto.Count; i++) {
                    ListSortedPareto.Add(ListVectorPareto[i]);
                }
            } else {
                // When the first group held at most one vertex, the staircase order is kept
                // unchanged.
                for (int i = 0; i < ListVectorPareto.Count; i++) {
                    ListSortedPareto.Add(ListVectorPareto[i]);
                }
            }

            // The two trailing entries are the max-Z vertex appended above and the column-base
            // vertex before it. They are replaced by the whole column sorted by rising Z. In the
            // E, G, H example, the list ending ..., E, H becomes ..., E, G, H (as copies).
            if (HelpMax.Count > 1) {
                ListSortedPareto.RemoveAt(ListSortedPareto.Count - 1);
                ListSortedPareto.RemoveAt(ListSortedPareto.Count - 1);
                List<CPolyVertex> sortHwlpMAx = SortPointsIncreaseZ(HelpMax);
                for (int i = 0; i < sortHwlpMAx.Count; i++) {
                    ListSortedPareto.Add(sortHwlpMAx[i]);
                }
            }
            // The result mixes references to input vertices with new copies. Editing an entry may
            // therefore change an input vertex or may not.
            return ListSortedPareto;
        }
        /// <summary>
        /// Метод сортировки вершин по возрастанию координаты Y
        /// </summary>
        /// <param name="sourcePoints">Список вершин, которые необходимо отсортировать</param>
        /// <returns>Список отсортированных вершин</returns>
        public List<CPolyVertex> SortPointsIncreaseY(List<CPolyVertex> sourcePoints) {
            // Bubble sort by rising Y that moves values, not objects. Each swap exchanges
            // IndexOfDMU and three coordinates between two vertex objects, so the caller's vertex
            // objects end up holding reordered contents. The strict > keeps equal-Y vertices in
            // their order. Full passes repeat until one pass makes no swap.
            bool ForBreak = false;
            bool ReplyOrder = false;
            List<CPolyVertex> returnPoints = new List<CPolyVertex>();
            while (ForBreak == false) {
                // With zero or one vertex the body never runs, so the first pass already ends the
                // sort.
                for (int i = 0; i < sourcePoints.Count - 1; i++) {
                    if (sourcePoints[i].Coordinates[1] > sourcePoints[i + 1].Coordinates[1]) {
                        int idDMU = sourcePoints[i].IndexOfDMU;
                        double x = sourcePoints[i].Coordinates[0];
                        double y = sourcePoints[i].Coordinates[1];
                        double z = sourcePoints[i].Coordinates[2];

                        sourcePoints[i].IndexOfDMU = sourcePoints[i + 1].IndexOfDMU;
                        sourcePoints[i].Coordinates[0] = sourcePoints[i + 1].Coordinates[0];
                        sourcePoints[i].Coordinates[1] = sourcePoints[i + 1].Coordinates[1];
                        sourcePoints[i].Coordinates[2] = sourcePoints[i + 1].Coordinates[2];

                        sourcePoints[i + 1].IndexOfDMU = idDMU;
                        sourcePoints[i + 1].Coordinates[0] = x;
                        sourcePoints[i + 1].Coordinates[1] = y;
                        sourcePoints[i + 1].Coordinates[2] = z;

                        ReplyOrder = true;
                    }
                }
                // A pass with any swap forces another pass; ReplyOrder is reset so that the next
                // pass can detect a clean run.
                if (ReplyOrder == true) {
                    ForBreak = false;
                    ReplyOrder = false;
                } else { ForBreak = true; }
            }

            // Returns new vertices carrying IndexOfDMU and the first three coordinates. Any other
            // field keeps whatever a new CPolyVertex starts with.
            for (int i = 0; i < sourcePoints.Count; i++) {
                returnPoints.Add(new CPolyVertex());
                returnPoints[i].IndexOfDMU = sourcePoints[i].IndexOfDMU;
                returnPoints[i].Coordinates = new double[3];
                returnPoints[i].Coordinates[0] = sourcePoints[i].Coordinates[0];
                returnPoints[i].Coordinates[1] = sourcePoints[i].Coordinates[1];
                returnPoints[i].Coordinates[2] = sourcePoints[i].Coordinates[2];
            }
            return returnPoints;
        }
        /// <summary>
        /// Метод сортировки вершин по возрастанию координаты X
        /// </summary>
        /// <param name="sourcePoints">Список вершин, которые необходимо отсортировать</param>
        /// <returns>Список отсортированных вершин</returns>
        public List<CPolyVertex> SortPointsIncreaseX(List<CPolyVertex> sourcePoints) {
            // Same in-place bubble sort keyed on X (index 0). Example: X values 3, 1, 2. Pass one
            // swaps to 1, 3, 2 and then to 1, 2, 3; pass two makes no swap, so the loop ends.
            bool ForBreak = false;
            bool ReplyOrder = false;
            List<CPolyVertex> returnPoints = new List<CPolyVertex>();
            while (ForBreak == false) {
                for (int i = 0; i < sourcePoints.Count - 1; i++) {
                    if (sourcePoints[i].Coordinates[0] > sourcePoints[i + 1].Coordinates[0]) {
                        int idDMU = sourcePoints[i].IndexOfDMU;
                        double x = sourcePoints[i].Coordinates[0];
                        double y = sourcePoints[i].Coordinates[1];
                        double z = sourcePoints[i].Coordinates[2];

                        sourcePoints[i].IndexOfDMU = sourcePoints[i + 1].IndexOfDMU;
                        sourcePoints[i].Coordinates[0] = sourcePoints[i + 1].Coordinates[0];
                        sourcePoints[i].Coordinates[1] = sourcePoints[i + 1].Coordinates[1];
                        sourcePoints[i].Coordinates[2] = sourcePoints[i + 1].Coordinates[2];

                        sourcePoints[i + 1].IndexOfDMU = idDMU;
                        sourcePoints[i + 1].Coordinates[0] = x;
                        sourcePoints[i + 1].Coordinates[1] = y;
                        sourcePoints[i + 1].Coordinates[2] = z;

                        ReplyOrder = true;
                    }
                }
                if (ReplyOrder == true) {
                    ForBreak = false;
                    ReplyOrder = false;
                } else { ForBreak = true; }
            }

            // Fresh copies are returned, so later edits to the result do not reach sourcePoints.
            for (int i = 0; i < sourcePoints.Count; i++) {
                returnPoints.Add(new CPolyVertex());
                returnPoints[i].IndexOfDMU = sourcePoints[i].IndexOfDMU;
                returnPoints[i].Coordinates = new double[3];
                returnPoints[i].Coordinates[0] = sourcePoints[i].Coordinates[0];
                returnPoints[i].Coordinates[1] = sourcePoints[i].Coordinates[1];
                returnPoints[i].Coordinates[2] = sourcePoints[i].Coordinates[2];
            }
            return returnPoints;
        }
        /// <summary>
        /// Метод сортировки вершин по возрастанию координаты Z
        /// </summary>
        /// <param name="sourcePoints">Список вершин, которые необходимо отсортировать</param>
        /// <returns>Список отсортированных вершин</returns>
        public List<CPolyVertex> SortPointsIncreaseZ(List<CPolyVertex> sourcePoints) {
            // Same in-place scheme keyed on Z (index 2), rising. CreateParetoSlater2D_ZOY applies
            // it to its copied final Y column.
            bool ForBreak = false;
            bool ReplyOrder = false;
            List<CPolyVertex> returnPoints = new List<CPolyVertex>();
            while (ForBreak == false) {
                for (int i = 0; i < sourcePoints.Count - 1; i++) {
                    if (sourcePoints[i].Coordinates[2] > sourcePoints[i + 1].Coordinates[2]) {
                        int idDMU = sourcePoints[i].IndexOfDMU;
                        double x = sourcePoints[i].Coordinates[0];
                        double y = sourcePoints[i].Coordinates[1];
                        double z = sourcePoints[i].Coordinates[2];

                        sourcePoints[i].IndexOfDMU = sourcePoints[i + 1].IndexOfDMU;
                        sourcePoints[i].Coordinates[0] = sourcePoints[i + 1].Coordinates[0];
                        sourcePoints[i].Coordinates[1] = sourcePoints[i + 1].Coordinates[1];
                        sourcePoints[i].Coordinates[2] = sourcePoints[i + 1].Coordinates[2];

                        sourcePoints[i + 1].IndexOfDMU = idDMU;
                        sourcePoints[i + 1].Coordinates[0] = x;
                        sourcePoints[i + 1].Coordinates[1] = y;
                        sourcePoints[i + 1].Coordinates[2] = z;

                        ReplyOrder = true;
                    }
                }
                if (ReplyOrder == true) {
                    ForBreak = false;
                    ReplyOrder = false;
                } else { ForBreak = true; }
            }

            // Copies again carry only IndexOfDMU and three coordinates.
            for (int i = 0; i < sourcePoints.Count; i++) {
                returnPoints.Add(new CPolyVertex());
                returnPoints[i].IndexOfDMU = sourcePoints[i].IndexOfDMU;
                returnPoints[i].Coordinates = new double[3];
                returnPoints[i].Coordinates[0] = sourcePoints[i].Coordinates[0];
                returnPoints[i].Coordinates[1] = sourcePoints[i].Coordinates[1];
                returnPoints[i].Coordinates[2] = sourcePoints[i].Coordinates[2];
            }
            return returnPoints;
        }
        /// <summary>
        /// Метод обратной сортировки по координате Z
        /// </summary>
        /// <param name="sourcePoints">Список точек для сортировки</param>
        /// <returns>Список отсортированных точек</returns>
        public List<CPolyVertex> SortPointsDecreaseZ(List<CPolyVertex> sourcePoints) {
            // Same scheme keyed on Z, but falling. The swap condition is < instead of >, so
            // equal-Z vertices keep their order.
            bool ForBreak = false;
            bool ReplyOrder = false;
            List<CPolyVertex> returnPoints = new List<CPolyVertex>();
            while (ForBreak == false) {
                for (int i = 0; i < sourcePoints.Count - 1; i++) {
                    if (sourcePoints[i].Coordinates[2] < sourcePoints[i + 1].Coordinates[2]) {
                        int idDMU = sourcePoints[i].IndexOfDMU;
                        double x = sourcePoints[i].Coordinates[0];
                        double y = sourcePoints[i].Coordinates[1];
                        double z = sourcePoints[i].Coordinates[2];

                        sourcePoints[i].IndexOfDMU = sourcePoints[i + 1].IndexOfDMU;
                        sourcePoints[i].Coordinates[0] = sourcePoints[i + 1].Coordinates[0];
                        sourcePoints[i].Coordinates[1] = sourcePoints[i + 1].Coordinates[1];
                        sourcePoints[i].Coordinates[2] = sourcePoints[i + 1].Coordinates[2];

                        sourcePoints[i + 1].IndexOfDMU = idDMU;
                        sourcePoints[i + 1].Coordinates[0] = x;
                        sourcePoints[i + 1].Coordinates[1] = y;
                        sourcePoints[i + 1].Coordinates[2] = z;

                        ReplyOrder = true;
                    }
                }
                if (ReplyOrder == true) {
                    ForBreak = false;
                    ReplyOrder = false;
                } else { ForBreak = true; }
            }

            // Fresh copies in falling-Z order.
            for (int i = 0; i < sourcePoints.Count; i++) {
                returnPoints.Add(new CPolyVertex());
                returnPoints[i].IndexOfDMU = sourcePoints[i].IndexOfDMU;
                returnPoints[i].Coordinates = new double[3];
                returnPoints[i].Coordinates[0] = sourcePoints[i].Coordinates[0];
                returnPoints[i].Coordinates[1] = sourcePoints[i].Coordinates[1];
                returnPoints[i].Coordinates[2] = sourcePoints[i].Coordinates[2];
            }
            return returnPoints;
        }

        #region Старый код
        /// <summary>
        /// Метод создание оболочки по Парето для трехмерной области с условием CRS.ZOY
        /// </summary>
        /// <param name="projectionPointsZOY">Список первоначальных вершин</param>
        /// <returns>Список вершин результирующей оболочки</returns>
        public List<CPolyVertex> CreatePareto2D_ZOY(List<CPolyVertex> projectionPointsZOY) {
            // Runs the same staircase loop as CreateParetoSlater2D_ZOY but without the regrouping.
            // The first lowest-Z group adds only its min-Y and max-Y vertices, and entries stay in
            // pass order. The caller's list is emptied here as well, and an empty input makes the
            // group indexing throw.
            List<CPolyVertex> PointList = new List<CPolyVertex>();
            List<CPolyVertex> Help = new List<CPolyVertex>();
            for (int i = 0; i< projectionPointsZOY.Count; i++) {
                Help.Add(projectionPointsZOY[i]);
            }
            List<CPolyVertex> ListVectorPareto = new List<CPolyVertex>();
            bool ForBreak = false;
            while (ForBreak == false) {
                double min = double.MaxValue;
                for (int j = 0; j< projectionPointsZOY.Count; j++) {
                    if (min > projectionPointsZOY[j].Coordinates[2]) {
                        min = projectionPointsZOY[j].Coordinates[2];
                    }
                }
                List<CPolyVertex> ListWithMinF0 = new List<CPolyVertex>();
                ListWithMinF0.Clear();
                for (int j = 0; j< projectionPointsZOY.Count; j++) {
                    if (projectionPointsZOY[j].Coordinates[2] == min) {
                        ListWithMinF0.Add(projectionPointsZOY[j]);
                    }
                }
                double minF1 = double.MaxValue;
                int mini = -1;
                for (int j = 0; j < ListWithMinF0.Count; j++) {
                    if (minF1 > ListWithMinF0[j].Coordinates[1]) {
                        minF1 = ListWithMinF0[j].Coordinates[1];
                        mini = j;
                    }
                }
                double maxF1 = double.MinValue;
                int maxi = -1;
                for (int j = 0; j < ListWithMinF0.Count; j++) {
                    if (maxF1 < ListWithMinF0[j].Coordinates[1]) {
                        maxF1 = ListWithMinF0[j].Coordinates[1];
                        maxi = j;
                    }
                }
                // Equality is by IndexOfDMU, so a one-vertex group adds a single entry.
                if (ListWithMinF0[maxi].IndexOfDMU == ListWithMinF0[mini].IndexOfDMU) {
                    ListVectorPareto.Add(ListWithMinF0[mini]);
                } else {
                    ListVectorPareto.Add(ListWithMinF0[mini]);
                    ListVectorPareto.Add(ListWithMinF0[maxi]);
                }
                PointList.Clear();
                for (int j = 0; j < projectionPointsZOY.Count; j++) {
                    // Vertices with Y equal to maxF1 are dropped, including higher ones in the
                    // same column.
                    if (projectionPointsZOY[j].Coordinates[1] > maxF1) {
                        PointList.Add(projectionPointsZOY[j]);
                    }
                }
                projectionPointsZOY.Clear();
                for (int j = 0; j < PointList.Count; j++) {
                    projectionPointsZOY.Add(PointList[j]);
                }
                if (projectionPointsZOY.Count != 0) {
                    ForBreak = false;
                } else {
                    ForBreak = true;
                }
            }
            double coordinateY = ListVectorPareto[ListVectorPareto.Count - 1].Coordinates[1];
            double coordinateZ = ListVectorPareto[ListVectorPareto.Count - 1].Coordinates[2];
            List<CPolyVertex> listWithCoordinateYZ = new List<CPolyVertex>();
            for (int i = 0; i < Help.Count; i++) {
                // The strict > excludes the last staircase vertex itself. Any match is therefore a
                // higher vertex in the same Y column, and the highest is appended; nothing is
                // removed or re-sorted.
                if (Help[i].Coordinates[1] == coordinateY && Help[i].Coordinates[2] > coordinateZ) {
                    listWithCoordinateYZ.Add(Help[i]);
                }
            }
            if (listWithCoordinateYZ.Count != 0) {
                double maxHelp = double.MinValue;
                int maxHelpI = -1;
                for (int i = 0; i < listWithCoordinateYZ.Count; i++) {
                    if (listWithCoordinateYZ[i].Coordinates[2] > maxHelp) {
                        maxHelp = listWithCoordinateYZ[i].Coordinates[2];
                        maxHelpI = i;
                    }
                }
                ListVectorPareto.Add(listWithCoordinateYZ[maxHelpI]);
            }
            return ListVectorPareto;
        }
        #endregion

        /// <summary>
        /// Метод, создаёт ребра полигона по его вершинам
        /// </summary>
        /// <param name="points">Список вершин полигона</param>
        /// <returns>Список ребер полигона</returns>
        public List<CRib> GetRibsForPolygonByVertexes(List<CPolyVertex> points) {
            // Produces one rib per vertex: i to i+1, then a closing rib from the last vertex back
            // to the first, so the rib count equals points.Count. Ribs hold the vertex references.
            // Example: A, B, C give AB, BC, CA. A single vertex gives one rib from itself to
            // itself; an empty list makes the closing-rib indexing throw.
            List<CRib> listRibs = new List<CRib>();
            for (int i = 0; i < points.Count - 1; i++) {
                listRibs.Add(new CRib());
                listRibs[i].StartPoint = points[i];
                listRibs[i].EndPoint = points[i + 1];
            }
            // Index points.Count - 1 addresses the rib just added, because the loop added
            // points.Count - 1 ribs.
            listRibs.Add(new CRib());
            listRibs[points.Count - 1].StartPoint = points[points.Count - 1];
            listRibs[points.Count - 1].EndPoint = points[0];
            return listRibs;
        }
        /// <summary>
        /// Метод, предназначен для определения величины eps для полигона
        /// </summary>
        /// <param name="triangle">Полигон для которого необходимо рассчитать величину eps</param>
        /// <returns>Значение eps</returns>
        public double GetRealEps(CPolygon triangle) {
            // eps stays 0 unless the bisection below runs.
            double eps = 0;
            double DistSred = 0;
            double summDist = 0;
            // Sums distances over ordered pairs, so each pair counts twice, then divides by the
            // vertex count rather than the pair count. Example: a triangle with sides 3, 4, 5 sums
            // to 24, so DistSred is 8.
            for (int i = 0; i < triangle.Vertexes.Count; i++) {
                for (int j = 0; j < triangle.Vertexes.Count; j++) {
                    if (i != j) {
                        double Dist = triangle.Vertexes[i].GetEuclidDistanceTo(triangle.Vertexes[j]);
                        summDist += Dist;
                    }
                }
            }
            DistSred = summDist / triangle.Vertexes.Count;
            // DistSred is zero only when all vertices coincide; eps is then 0.
            if (DistSred == 0) {
                return eps;
            }
            // Convert.ToInt32 rounds log10 to the nearest integer, so p is DistSred scaled into
            // roughly 0.32 to 3.16. Example: DistSred 8 gives log10 0.903, h 1, p 0.8; DistSred
            // 250 gives h 2, p 2.5.
            int h = Convert.ToInt32(Math.Log10(DistSred));
            double p = Math.Pow(10, (-1) * h) * DistSred;
            double Bolshoe = 5.999e-05;
            // Only the first three vertices are read, so the polygon needs at least three.
            double[] vectN = triangle.GetNormalVector(triangle.Vertexes[0], triangle.Vertexes[1], triangle.Vertexes[2]);
            // If all four values from GetNormalVector lie within Bolshoe of zero, the method
            // returns 0 without searching.
            if (Math.Abs(vectN[0]) < Bolshoe && Math.Abs(vectN[1]) < Bolshoe && Math.Abs(vectN[2]) < Bolshoe && Math.Abs(vectN[3]) < Bolshoe) {
                eps = 0;
                return eps;
            }
            double minF1 = double.MaxValue;
            int mini = -1;
            // mini is the first vertex with the smallest Y. The search moves only this vertex of
            // the copy.
            for (int i = 0; i < triangle.Vertexes.Count; i++) {
                if (minF1 > triangle.Vertexes[i].Coordinates[1]) {
                    minF1 = triangle.Vertexes[i].Coordinates[1];
                    mini = i;
                }
            }
            // The search edits helpPolygon, filled by CopyTo, and recomputes its normal on every
            // step.
            CPolygon helpPolygon = new CPolygon();
            helpPolygon.Vertexes = new List<CPolyVertex>();
            helpPolygon.Ribs = new List<CRib>();
            triangle.CopyTo(helpPolygon);
            // A search runs only when the normal's Y value (index 1) is within Bolshoe of zero;
            // otherwise eps stays 0. If Z (index 2) is also small, X is searched. If X is small, Z
            // is searched. Otherwise both are searched.
            if (Math.Abs(vectN[1]) < Bolshoe) {
                bool ForBreak = false;
                if (Math.Abs(vectN[2]) < Bolshoe) {
                    // The bracket [XYY, XYX] starts as [x - p, x] with midpoint XYZ. Trace with p
                    // 0.8, assuming the copy's normal matches the triangle's at first: the else
                    // branch sets XYX to x - 0.4, moves the vertex there, and sets eps to 0.4. If
                    // the next normal has a large Y value, XYY becomes x - 0.6, the vertex goes
                    // there, and eps ends at 0.2.
                    double XXXXX = triangle.Vertexes[mini].Coordinates[0];
                    double XYM = XXXXX - p;
                    double XYZ = (XXXXX + XYM) / 2;
                    double XYY = XYM;
                    double XYX = XXXXX;
                    while (ForBreak == false) {
                        vectN = helpPolygon.GetNormalVector(helpPolygon.Vertexes[0], helpPolygon.Vertexes[1], helpPolygon.Vertexes[2]);
                        // Stops the first time the copied triangle's normal gets a Y component
                        // with magnitude above Bolshoe. eps is then the width of the last interval [XYY, XYX],
                        // which halves on each step that does not stop.
                        if (Math.Abs(vectN[1]) > Bolshoe) {
                            XYY = XYZ;
                            XYZ = (XYX + XYY) / 2;
                            helpPolygon.Vertexes[mini].Coordinates[0] = XYY;
                            ForBreak = true;
                        } else if (vectN[1] < Bolshoe) {
                            XYX = XYZ;
                            XYZ = (XYX + XYY) / 2;
                            helpPolygon.Vertexes[mini].Coordinates[0] = XYX;
                            ForBreak = false;
                        }
                        eps = XYX - XYY;
                    }
                } else if (Math.Abs(vectN[0]) < Bolshoe) {
                    // Same bracket and steps applied to Z (index 2) of the mini vertex; the stop
                    // test still reads the Y value of the normal.
                    double XXXXX = triangle.Vertexes[mini].Coordinates[2];
                    double XYM = XXXXX - p;
                    double XYZ = (XXXXX + XYM) / 2;
                    double XYY = XYM;
                    double XYX = XXXXX;
                    while (ForBreak == false) {
                        vectN = helpPolygon.GetNormalVector(helpPolygon.Vertexes[0], helpPolygon.Vertexes[1], helpPolygon.Vertexes[2]);
                        if (Math.Abs(vectN[1]) > Bolshoe) {
                            XYY = XYZ;
                            XYZ = (XYX + XYY) / 2;
                            helpPolygon.Vertexes[mini].Coordinates[2] = XYY;
                            ForBreak = true;
                        } else if (vectN[1] < Bolshoe) {
                            XYX = XYZ;
                            XYZ = (XYX + XYY) / 2;
                            helpPolygon.Vertexes[mini].Coordinates[2] = XYX;
                            ForBreak = false;
                        }
                        eps = XYX - XYY;
                    }
                } else {
                    // Two brackets, on X and on Z, start at the same width p and are updated in
                    // lockstep. Their widths therefore stay equal, and eps, their mean, equals
                    // either width.
                    double XXXXX1 = triangle.Vertexes[mini].Coordinates[0];
                    double XYM1 = XXXXX1 - p;
                    double XYZ1 = (XXXXX1 + XYM1) / 2;
                    double XYY1 = XYM1;
                    double XYX1 = XXXXX1;
                    double XXXXX2 = triangle.Vertexes[mini].Coordinates[2];
                    double XYM2 = XXXXX2 - p;
                    double XYZ2 = (XXXXX2 + XYM2) / 2;
                    double XYY2 = XYM2;
                    double XYX2 = XXXXX2;
                    while (ForBreak == false) {
                        vectN = helpPolygon.GetNormalVector(helpPolygon.Vertexes[0], helpPolygon.Vertexes[1], helpPolygon.Vertexes[2]);
                        // Stopping raises both lower bounds to their midpoints together and places
                        // the vertex at the new lower X and Z.
                        if (Math.Abs(vectN[1]) > Bolshoe) {
                            XYY1 = XYZ1;
                            XYZ1 = (XYX1 + XYY1) / 2;
                            helpPolygon.Vertexes[mini].Coordinates[0] = XYY1;
                            XYY2 = XYZ2;
                            XYZ2 = (XYX2 + XYY2) / 2;
                            helpPolygon.Vertexes[mini].Coordinates[2] = XYY2;
                            ForBreak = true;
                        } else if (vectN[1] < Bolshoe) {
                            XYX1 = XYZ1;
                            XYZ1 = (XYX1 + XYY1) / 2;
                            helpPolygon.Vertexes[mini].Coordinates[0] = XYX1;
                            XYX2 = XYZ2;
                            XYZ2 = (XYX2 + XYY2) / 2;
                            helpPolygon.Vertexes[mini].Coordinates[2] = XYX2;
                            ForBreak = false;
                        }
                        eps = ((XYX1 - XYY1) + (XYX2 - XYY2)) / 2;
                    }
                }
            }
            // Returns the last bracket width, or 0 when no search ran.
            return eps;
        }
        #endregion
    }
}
