/*
 * Turns the results of one solved DEA model into unit classifications, derived matrices and report
 * cells. A DeaCalculator passed to the constructor does the solving. CreateTestDea or
 * CreateTestDea_WithoutSuper must run first, because almost every member reads the facade and task
 * type those two store. From the facade's efficiency array, per-unit λ vectors and source matrix,
 * IsBest and IsSuperBest classify units, peer and citing lists follow from λ weights above
 * dea_eps, and the target and slack methods combine λ, efficiency and each parameter's
 * IsOut/IsCtrl flags. CreateList3D picks the columns the *3D methods project onto, and the
 * CreateReport methods lay values out as CReport cells that CreateReportMatrix turns into a string
 * grid.
 */
using NordeZo.DeaVision;
using System;
using System.Collections.Generic;

namespace DEA
{
    internal partial class DeaFacade_Tools
    {
        /// <summary>
        /// Fixed width, in characters, that GetDmuNames pads or truncates CompoundName and
        /// InputName to. A 9-character name gains 11 trailing spaces; a 25-character name loses its
        /// last 5 characters.
        /// </summary>
        public const int globalNameLength = 20;

        /// <summary>
        /// Fixed width that GetParamNames pads or cuts parameter names to, by the same rule as
        /// globalNameLength, so report rows of parameter names line up.
        /// </summary>
        public const int globalPrmNameLength = 20;

        /// <summary>
        /// The solved model that every query reads. It is null from construction until
        /// CreateTestDea or CreateTestDea_WithoutSuper assigns it, so members that dereference it
        /// throw NullReferenceException before then.
        /// </summary>
        private DeaFacade _dFacade;

        /// <summary>
        /// Tolerance for every near-zero and near-one test in this class. A λ weight counts as
        /// positive only above 0.001, and an efficiency counts as 1 within 0.001. For example, a λ
        /// of 0.0008 is treated as zero, so that unit is not a peer.
        /// </summary>
        private double dea_eps = 0.001;

        private const double eps_eff = 0.001;

        /// <summary>
        /// Solver that produces each DeaFacade. Methods that need a model of another task type call
        /// it again, and CreateList3D asks it which parameter column belongs to each axis.
        /// </summary>
        private DeaCalculator _deaC;

        /// <summary>
        /// Task type of the stored facade, set together with it. It selects the branches in the
        /// slack, target, status and percentage code, so the two must always describe the same
        /// model.
        /// </summary>
        private DeaTaskType _dTaskType;

        /// <summary>
        /// Parameter column indices, one per plotted axis, filled by CreateList3D. The *3D methods
        /// read its Count (2 or 3) and its entries, so it must be built before they are called.
        /// </summary>
        public List<int> List3D;

        public DeaFacade Facade
        {
            get
            {
                return this._dFacade;
            }
        }

        public DeaTaskType dTaskType
        {
            get
            {
                return this._dTaskType;
            }
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="dea"></param>
        public DeaFacade_Tools(DeaCalculator dea)
        {
            // Only the calculator is kept here; no model is solved yet.
            this._deaC = dea;
            // The facade is assigned only by the CreateTestDea methods, and until then every
            // delegating member below fails on it.
            this._dFacade = null;
        }

        /// <summary>
        /// создание тестового ДЕА
        /// </summary>
        public void CreateTestDea(DeaTaskType deaTaskType)
        {
            //Запускаем подсчет ДЕА - модели
            this._dTaskType = deaTaskType;
            // Solves a fresh model of the given type and replaces the stored facade. The task type
            // is stored first so that type and facade describe the same model. Results from
            // earlier calls are not kept.
            this._dFacade = this.CreateTestDea_Internal(this._dTaskType);
        }

        /// <summary>
        /// Works like CreateTestDea, but the model comes from RunDeaWithoutSuper with the unit
        /// index supplied by the caller. The stored task type is still the one passed in, and the
        /// branching code below uses it to read the result.
        /// </summary>
        public void CreateTestDea_WithoutSuper(DeaTaskType deaTaskType, int inxSuperDmu_Without)
        {
            this._dTaskType = deaTaskType;
            this._dFacade = this._deaC.RunDeaWithoutSuper(this._dTaskType, inxSuperDmu_Without);
        }

        /// <summary>
        /// Создает объект DeaFacade, на его основании производятся все расчеты
        /// </summary>
        /// <param name="taskType_local">тип ДЕА модели</param>
        private DeaFacade CreateTestDea_Internal(DeaTaskType taskType_local)
        {
            // Each call runs the calculator anew and returns a separate facade. CreateTestDea
            // stores that facade, while GetEarlyBestList, GetEfficienciesPercent and the CRS/VRS
            // reports only keep it in a local variable.
            DeaFacade deaf = this._deaC.RunDea(taskType_local);

            return deaf;
        }

        /// <summary>
        /// Возвращает количество объектов
        /// </summary>
        public int CountDmu
        {
            get
            {
                // Number of units, read from the current facade; every per-unit loop and every
                // array size in this class depends on it.
                return this._dFacade.CountDmu;
            }
        }

        /// <summary>
        /// Возвращает количество параметров
        /// </summary>
        public int CountPrm
        {
            get
            {
                // Number of parameters, which is the column count of the source, target and slack
                // matrices built below.
                return this._dFacade.CountPrm;
            }
        }

        /// <summary>
        /// возвращает массив исходных значений, которые вводил пользователь
        /// </summary>
        public double[,] getSrcValArr()
        {
            // Source matrix indexed [unit, parameter]. The target and slack methods index it with
            // the same unit and parameter order as CountDmu and CountPrm.
            return this._dFacade.getSrcValArr();
        }

        /// <summary>
        /// возвращает параметр по его индексу
        /// </summary>
        /// <param name="inxPrm">индекс параметра</param>
        public CParamDEA getPrm(int inxPrm)
        {
            return this._dFacade.getPrm(inxPrm);
        }

        public string getDmuName(int inxDmu)
        {
            return this._dFacade.getDmuName(inxDmu);
        }

        /// <summary>
        /// возвращает массив оценок эффективности по Фарелю
        /// без процентов
        /// </summary>
        public double[] getEffArr()
        {
            // Raw efficiency per unit, indexed like the units. Input-oriented values are fractions
            // such as 0.8, and GetEfficiencyPercentage converts them for display.
            return this._dFacade.getEffArr();
        }

        /// <summary>
        /// возвращает массив идеальных значений
        /// каждая строка означает перечень идеальных значений по каждому из параметров для i-го объекта
        /// </summary>
        public double[,] getIdealArr()
        {
            return this._dFacade.getIdealArr();
        }

        public List<Peer> getListPeers()
        {
            return this._dFacade.getListPeers();
        }

        public int[] getPeerInxArrForDmu(int inxDmu)
        {
            // Delegates to the facade. The peer methods of this class instead derive peers from λ
            // weights and dea_eps.
            return this._dFacade.getPeerInxArrForDmu(inxDmu);
        }

        /// <summary>
        /// Задает массив индексов тех параметров, по которым строятся 3D-графики
        /// если размерность 2, то используются только первых два элемента
        /// </summary>
        public void CreateList3D(int dimNum)
        {
            // Replaces any earlier list, so each call starts fresh. A dimNum other than 2 or 3
            // leaves the list empty, and the *3D methods then return all-zero arrays.
            List3D = new List<int>();
            if (dimNum == 2)
            {
                // Each entry is the parameter column the calculator assigns to that axis. The X,
                // Y, Z order fixes which column of the *3D arrays each axis fills.
                this.List3D.Add(this._deaC.GetInxParamForAxis(AxisNames.AxisX));
                this.List3D.Add(this._deaC.GetInxParamForAxis(AxisNames.AxisY));
            }
            else if (dimNum == 3)
            {
                this.List3D.Add(this._deaC.GetInxParamForAxis(AxisNames.AxisX));
                this.List3D.Add(this._deaC.GetInxParamForAxis(AxisNames.AxisY));
                this.List3D.Add(this._deaC.GetInxParamForAxis(AxisNames.AxisZ));
            }
        }

        /// <summary>
        /// возвращает символьный код объекта по его порядковому номеру
        /// </summary>
        /// <param name="currObjectNumber">порядковый номер объекта (индекс в массиве)</param>
        /// <returns>возвращает символьный код объекта по его порядковому номеру (индексу в массиве)</returns>
        public string GetObjectCodeByNumber(int currObjectNumber)
        {
            // Letters give units 0 to 25 a single-letter code; beyond that a numeric suffix counts
            // how many whole alphabets lie before the unit.
            string[] codeNamesLetters = new string[]
            {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O",
                "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"
            };

            string result = "";

            // Negative numbers also take this branch and index the letter array out of range.
            if (currObjectNumber < codeNamesLetters.Length)
            {
                result = codeNamesLetters[currObjectNumber];
            }
            else
            {
                // Integer division gives the suffix: for unit 27, 27 / 26 = 1, so the suffix is 1.
                int currNumber = System.Convert.ToInt32(currObjectNumber / codeNamesLetters.Length);

                // Remainder after removing whole alphabets: for unit 27 it is 27 − 26·1 = 1,
                // giving letter B and code "B1". Unit 26 gives "A1" and unit 52 gives "A2".
                int currIndOfLetter = currObjectNumber - codeNamesLetters.Length * currNumber;

                result = codeNamesLetters[currIndOfLetter] + currNumber.ToString();
            }

            return result;
        }

        /// <summary>
        /// Возвращает массив коротких сокращений идентификации объектов
        /// </summary>
        public string[] GetUnitNamesArray()
        {
            // The short names come from GetDmuNames, so each one is already padded or cut to four
            // characters, such as "A   " or "B1  ".
            DMUName[] dmu = this.GetDmuNames();

            string[] shortDmuName = new string[this.CountDmu];
            for (int dmuInx = 0; dmuInx < this.CountDmu; dmuInx++)
            {
                shortDmuName[dmuInx] = dmu[dmuInx].ShortName;
            }
            return shortDmuName;
        }

        /// <summary>
        /// Возвращает массив названий объектов
        /// названия объектов собраны в структуре, в каждом из полей которой отводится определенное количество
        /// места под название
        /// оно впоследствии будет печататься
        /// </summary>
        public DMUName[] GetDmuNames()
        {
            // Builds three names per unit and then forces each to a fixed width for column
            // printing: CompoundName and InputName to globalNameLength, ShortName to four
            // characters.
            DMUName[] dmu = new DMUName[this.CountDmu];
            for (int i = 0; i < this.CountDmu; i++)
            {
                dmu[i] = new DMUName();
                dmu[i].InputName = this._dFacade.Dea.ObjItem(i).Name;
                // The code comes from the unit index, so the names follow the facade's unit order.
                dmu[i].ShortName = this.GetObjectCodeByNumber(i);
                // CompoundName is built before the short code is padded, so it contains the bare
                // code, for example "B1 - Plant" before padding.
                dmu[i].CompoundName = dmu[i].ShortName + " - " + dmu[i].InputName;
                //расширяем до нужной длины
                if (dmu[i].CompoundName.Length > DeaFacade_Tools.globalNameLength)
                {
                    // Names longer than the width are cut at 20 characters with no marker that
                    // text was dropped.
                    string tmpStr = dmu[i].CompoundName.Substring(0, DeaFacade_Tools.globalNameLength);
                    dmu[i].CompoundName = tmpStr;
                }
                else
                {
                    int currNamLength = dmu[i].CompoundName.Length;
                    int addSpaceCout = DeaFacade_Tools.globalNameLength - currNamLength;
                    // Padding example: "A - Plant" has 9 characters, so 11 spaces are appended to
                    // reach 20.
                    string sp = new string(' ', addSpaceCout);
                    dmu[i].CompoundName += sp;
                }
                //расширяем до нужной длины
                if (dmu[i].InputName.Length > DeaFacade_Tools.globalNameLength)
                {
                    // The same width rule applies to the plain input name.
                    string tmpStr = dmu[i].InputName.Substring(0, DeaFacade_Tools.globalNameLength);
                    dmu[i].InputName = tmpStr;
                }
                else
                {
                    int currNamLength = dmu[i].InputName.Length;
                    int addSpaceCout = DeaFacade_Tools.globalNameLength - currNamLength;
                    string sp = new string(' ', addSpaceCout);
                    dmu[i].InputName += sp;
                }
                // Codes longer than four characters are cut. This starts at unit index 26·1000 =
                // 26000, whose code "A1000" becomes "A100".
                int codeLength = 4;
                if (dmu[i].ShortName.Length > codeLength)
                {
                    string tmpStr = dmu[i].ShortName.Substring(0, codeLength);
                    dmu[i].ShortName = tmpStr;
                }
                else
                {
                    int currNamLength = dmu[i].ShortName.Length;
                    int addSpaceCout = codeLength - currNamLength;
                    string sp = new string(' ', addSpaceCout);
                    dmu[i].ShortName += sp;
                }

            }
            return dmu;
        }

        /// <summary>
        /// возвращает названия объектов в том виде, в каком их использует компонент диаграмм
        /// </summary>
        /// <returns></returns>
        public DMUName[] GetDmuNamesForLabels()
        {
            // Same three names as GetDmuNames, but without padding or truncation, so chart labels
            // keep their full length.
            DMUName[] dmu = new DMUName[this.CountDmu];
            for (int i = 0; i < this.CountDmu; i++)
            {
                dmu[i] = new DMUName();
                dmu[i].InputName = this._dFacade.Dea.ObjItem(i).Name;
                dmu[i].ShortName = this.GetObjectCodeByNumber(i);
                dmu[i].CompoundName = dmu[i].ShortName + " - " + dmu[i].InputName;
            }
            return dmu;
        }

        /// <summary>
        /// возвращает названия параметров, расширенные или обрезанные до globalPrmNameLength
        /// </summary>
        public string[] GetParamNames()
        {
            // Names are forced to globalPrmNameLength so report rows line up; a 12-character name
            // gains 8 spaces, and a 25-character name loses 5 characters.
            string[] names = new string[this.CountPrm];
            for (int i = 0; i < this.CountPrm; i++)
            {
                names[i] = this._dFacade.getPrm(i).Name;
                if (names[i].Length > DeaFacade_Tools.globalPrmNameLength)
                {
                    names[i] = names[i].Substring(0, DeaFacade_Tools.globalPrmNameLength);
                }
                else
                {
                    names[i] += new string(' ', DeaFacade_Tools.globalPrmNameLength - names[i].Length);
                }
            }
            return names;
        }

        /// <summary>
        /// возвращает массив λ-весов, показывающих относительный вклад каждого эффективного объекта на рациональность и эффективность данного объекта
        /// </summary>
        public double[] GetLambdaForDmu(int inxDmu)
        {
            // λ vector of the unit's solution, indexed by unit: position k is the weight this
            // unit's solution puts on unit k.
            double[] lmbs = this._dFacade.getLambdaForDmu(inxDmu);
            return lmbs;
        }

        /// <summary>
        /// получение массива исходных данных
        /// </summary>
        public double[,] GetSource3D()
        {
            // Projects the source matrix onto the List3D axes. The result always has one row per
            // unit and three columns, whatever the number of axes.
            double[,] arr3d = new double[this.CountDmu, 3];
            double[,] srcArr = this.getSrcValArr();
            // Only two or three axes are handled; any other count returns the zero-filled array
            // unchanged. List3D must not be null, so CreateList3D has to run first.
            if (this.List3D.Count == 2)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        // Column j takes the source column for axis j. With List3D = [4, 1], row i
                        // becomes (src[i,4], src[i,1], 0).
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                    // The unused third coordinate is set to zero, so two-axis data lies in one
                    // plane.
                    arr3d[i, 2] = 0;
                }
            }
            else if (this.List3D.Count == 3)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                }
            }
            return arr3d;
        }

        /// <summary>
        /// возвращает матрицу целей,
        /// длина строки матрицы = количество параметров
        /// если параметр входной, то он либо уменьшается до эффективного уровня, либо не изменяется
        /// если выходной - то увеличивается
        /// </summary>
        public double[,] GetTargets3D()
        {
            // Same projection as GetSource3D, applied to GetTargets. The full target matrix is
            // computed before it is cut down to the chosen columns.
            double[,] arr3d = new double[this.CountDmu, 3];
            double[,] srcArr = this.GetTargets();
            if (this.List3D.Count == 2)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                    arr3d[i, 2] = 0;
                }
            }
            else if (this.List3D.Count == 3)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                }
            }
            return arr3d;
        }

        /// <summary>
        /// возвращает матрицу "чистых целей",
        /// длина строки матрицы = количество параметров
        /// если параметр входной, то он уменьшается до эффективного уровня, если он "НЕ СПРАВЕДЛИВЫЙ ВЫХОД", либо не изменяется, если он "СПРАВЕДЛИВЫЙ ВЫХОД"
        /// если выходной - то увеличивается
        /// </summary>
        public double[,] GetTargetsWithoutSlacks3D()
        {
            double[,] arr3d = new double[this.CountDmu, 3];
            // Takes its values from GetTargetsWithoutSlacks, which returns null unless the task
            // type is one of the four ordinary ones. With two or three axes, a super task type
            // makes the indexing below throw.
            double[,] srcArr = this.GetTargetsWithoutSlacks();
            if (this.List3D.Count == 2)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                    arr3d[i, 2] = 0;
                }
            }
            else if (this.List3D.Count == 3)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                }
            }
            return arr3d;
        }

        /// <summary>
        /// возвращает матрицу целей,
        /// длина строки матрицы = количество параметров
        /// </summary>
        public double[,] GetSuperTargets3D()
        {
            double[,] arr3d = new double[this.CountDmu, 3];
            // Projects GetSuperTargets, which for super task types keeps outliers at their source
            // values.
            double[,] srcArr = this.GetSuperTargets();
            if (this.List3D.Count == 2)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                    arr3d[i, 2] = 0;
                }
            }
            else if (this.List3D.Count == 3)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                }
            }
            return arr3d;
        }

        /// <summary>
        /// возвращает матрицу "чистых целей",
        /// длина строки матрицы = количество параметров
        /// если параметр входной, то он уменьшается до эффективного уровня, если он "НЕ СПРАВЕДЛИВЫЙ ВЫХОД", либо не изменяется, если он "СПРАВЕДЛИВЫЙ ВЫХОД"
        /// если выходной - то увеличивается
        /// </summary>
        public double[,] GetSuperTargetsWithoutSlacks3D()
        {
            double[,] arr3d = new double[this.CountDmu, 3];
            // The source here is GetSuperTargetsWithoutSlacks, the super counterpart of the
            // source GetTargetsWithoutSlacks3D uses.
            double[,] srcArr = this.GetSuperTargetsWithoutSlacks();
            // GetSuperTargetsWithoutSlacks returns null for the ordinary task types, so reaching
            // either loop then throws.
            if (this.List3D.Count == 2)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                    arr3d[i, 2] = 0;
                }
            }
            else if (this.List3D.Count == 3)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                }
            }
            return arr3d;
        }

        /// <summary>
        /// возвращает матрицу слэков
        /// длина строки матрицы = количество параметров
        /// если ДЕА обычная и параметр ВХОДОВОЙ
        /// то это величина, собственно, слэка. На прямоугольных графиках она равна расстоянию от исходной точки до "цели", "плана",
        /// которым является высота, проведенная из этой точки к эффективной границе.
        /// Для "чистых слэков" все аналогично, только "цель", "план" - это "чистые цели"
        /// если это СУПЕР-ДЕА, то значения слэка приравниваем нулю, потому что в граничность мы его не включаем
        /// когда для него мы строим эффективную границу, именно он был крайней точкой
        /// наша эффективость незаинтересована в том, сколько он истратил на входной параметр,
        /// так как в любом случае превзошел относительно остальных
        /// если ДЕА обычная и параметр ВЫХОДНОЙ (или для этого же объекта в СУПЕР-ДЕА и метература ВЫХОДНОЙ)
        /// то слэк - это величина, собственно, слэка. На прямоугольных графиках она равна расстоянию от "цели", "плана" до фактического значения выходного параметра
        /// </summary>
        public double[,] GetSlacks3D()
        {
            double[,] arr3d = new double[this.CountDmu, 3];
            // GetSlacks returns null for the super task types. With two or three axes the loops
            // below would then fail, so this method needs an ordinary model.
            double[,] srcArr = this.GetSlacks();
            if (this.List3D.Count == 2)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                    arr3d[i, 2] = 0;
                }
            }
            else if (this.List3D.Count == 3)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                }
            }
            return arr3d;
        }

        /// <summary>
        /// возвращает матрицу слэков
        /// длина строки матрицы = количество параметров
        /// если ДЕА обычная и параметр ВХОДОВОЙ
        /// то это величина, собственно, слэка. На прямоугольных графиках она равна расстоянию от исходной точки до "цели", "плана",
        /// которым является высота, проведенная из этой точки к эффективной границе.
        /// Для "чистых слэков" все аналогично, только "цель", "план" - это "чистые цели"
        /// если это СУПЕР-ДЕА, то значения слэка приравниваем нулю, потому что в граничность мы его не включаем
        /// когда для него мы строим эффективную границу, именно он был крайней точкой
        /// наша эффективость незаинтересована в том, сколько он истратил на входной параметр,
        /// так как в любом случае превзошел относительно остальных
        /// если ДЕА обычная и параметр ВЫХОДНОЙ (или для этого же объекта в СУПЕР-ДЕА и метература ВЫХОДНОЙ)
        /// то слэк - это величина, собственно, слэка. На прямоугольных графиках она равна расстоянию от "цели", "плана" до фактического значения выходного параметра
        /// </summary>
        public double[,] GetSuperSlacks3D()
        {
            double[,] arr3d = new double[this.CountDmu, 3];
            // GetSuperSlacks returns null unless the task type is a super one, so this projection
            // needs a super model.
            double[,] srcArr = this.GetSuperSlacks();
            if (this.List3D.Count == 2)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    for (int j = 0; j < this.List3D.Count; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                    arr3d[i, 2] = 0;
                }
            }
            else if (this.List3D.Count == 3)
            {
                for (int i = 0; i < this.CountDmu; i++)
                {
                    // The bound is the literal 3, which equals List3D.Count in this branch.
                    for (int j = 0; j < 3; j++)
                    {
                        arr3d[i, j] = srcArr[i, this.List3D[j]];
                    }
                }
            }
            return arr3d;
        }

        /// <summary>
        /// определяет, является ли данный объект эффективным
        /// </summary>
        /// <param name="inxDmu"></param>
        /// <returns></returns>
        public bool IsBest(int inxDmu)
        {
            // Uses the stored facade and task type; IsBest_Internal holds the rule.
            return this.IsBest_Internal(inxDmu, this._dTaskType, this._dFacade);
        }

        /// <summary>
        /// определяет, является ли данный объект эффективным
        /// </summary>
        private bool IsBest_Internal(int inxDmu, DeaTaskType taskType_local, DeaFacade refFacade)
        {
            // The result starts true. The tests in both branches may set it to false, but each
            // branch ends with the peer loop, which sets it again.
            bool res = true;


            //данный объект эффективен по Фарелю или выпуклой обочге
            double[] lambdaD = refFacade.getLambdaForDmu(inxDmu);

            //количество объектов
            int cDmu = lambdaD.Length;

            //массив с оценками эффективности по объектам
            double[] effD = refFacade.getEffArr();

            //текущая эффективность
            double currEff = effD[inxDmu];
            // Only input CCR and input BCC come here; output types, the four super types and any
            // other value take the else branch.
            if (taskType_local == DeaTaskType.tInputCCR || taskType_local == DeaTaskType.tInputBCC)
            {
                //независно от знака СУПЕРЭФФЕКТИВНОСТИ объекта
                //если вес объекта больше допустимой близости (eps) то этот объект эффективен, эффективность =1
                if (currEff > 1.0 - dea_eps && lambdaD[inxDmu] > 1.0 - dea_eps)
                {
                    //и если все остальные веса, кроме объекта, равны нулю (0.0001 будем считать нулем)
                    for (int cD = 0; cD < cDmu; cD++)
                    {
                        // Any other unit with a weight above dea_eps in this unit's own solution
                        // marks the unit as a composite of others.
                        if (cD != inxDmu && lambdaD[cD] > this.dea_eps)
                        {
                            res = false;
                        }
                    }
                }
                //если при переборе этой суперЭФФЕКТИВНОСТИ результат везде равен 1, то эффективный объект
                //с заданной близостью к 1 проверяем – входит ли хотя бы один объект с лямбдой > 0 в формирование перечня эффективности текущего объекта
                bool isPeerExistinEff = false;
                // In the input-oriented branch, this loop alone decides the returned value. The
                // result is true exactly when some unit i has λ[inxDmu] > dea_eps in its own
                // solution, so the λ checks above never change what is returned. The λ values are
                // read from refFacade.
                for (int i = 0; i < this.CountDmu; i++)
                {
                    if (refFacade.getLambdaForDmu(i)[inxDmu] > this.dea_eps)
                    {
                        isPeerExistinEff = true;
                    }
                }
                if (isPeerExistinEff == true)
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            else
            {
                //ЕСЛИ ЭФФЕКТИВНОСТЬ МЕНЬШЕ ИЛИ РАВНА едениице, НО БОЛЬШЕ ИЛИ РАВНА
                if (currEff < 1.0 + dea_eps)
                {
                    //и если все остальные веса, кроме объекта, равны нулю (0.0001 будем считать нулем)
                    if (lambdaD[inxDmu] > 1.0 - dea_eps)
                    {
                        //и если все остальные веса, кроме объекта, равны нулю (0.0001 будем считать нулем)
                        for (int cD = 0; cD < cDmu; cD++)
                        {
                            if (cD != inxDmu && lambdaD[cD] > this.dea_eps)
                            {
                                res = false;
                            }
                        }
                    }
                    else
                    {
                        res = false;
                    }
                }
                //если при переборе этой суперЭФФЕКТИВНОСТИ результат везде равен 1, то эффективный объект
                //с заданной близостью к 1 проверяем – входит ли хотя бы один объект с лямбдой > 0 в формирование перечня эффективности текущего объекта
                bool isPeerExistinEff = false;
                // As in the input branch, this loop alone fixes the result: it is true when at
                // least one unit, this one included, has a weight above dea_eps on inxDmu.
                // Example: if unit 3's own λ puts 1.0 on unit 3, unit 3 is efficient; if no row
                // puts more than 0.001 on it, it is not. The loop runs to this.CountDmu but reads
                // refFacade, so both facades must hold the same units.
                for (int i = 0; i < this.CountDmu; i++)
                {
                    if (refFacade.getLambdaForDmu(i)[inxDmu] > this.dea_eps)
                    {
                        isPeerExistinEff = true;
                    }
                }
                if (isPeerExistinEff == true)
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            return res;
        }

        /// <summary>
        /// возвращает массив эффективностей объектов по заданной модели
        /// </summary>
        public double[] GetEfficiencyArray(DeaFacade dFacade)
        {
            // Works on any facade passed in, not only the stored one.
            double[] eff = dFacade.getEffArr();
            return eff;
        }

        /// <summary>
        /// возвращает массив эффективностей объектов по заданной модели
        /// </summary>
        public double[] GetEffArray()
        {
            double[] eff = this._dFacade.getEffArr();
            return eff;
        }

        /// <summary>
        /// возвращает массив эффективностей объектов по заданной модели в %
        /// </summary>
        public double[] GetEffPrcArray()
        {
            // Converts with the stored task type; GetEfficiencyPercentage holds the formula.
            double[] effPrc = this.GetEfficienciesPercent(this._dTaskType);
            return effPrc;
        }

        /// <summary>
        /// возвращает массив параметров по индексу
        /// </summary>
        public double[] GetParamValues(int inxPrm)
        {
            // Copies one parameter column across units. The loop bound is the source row count, so
            // that count must not exceed CountDmu.
            double[] massPrm = new double[this.CountDmu];
            double[,] srcMas = this.getSrcValArr();
            for (int i = 0; i < srcMas.GetLength(0); i++)
            {
                massPrm[i] = srcMas[i, inxPrm];
            }
            return massPrm;
        }

        /// <summary>
        /// возвращает минимальное значение в массиве
        /// </summary>
        public double GetMin(double[] massive)
        {
            double[] massForExp = massive;
            // Array.Sort reorders the caller's array in place, because massForExp refers to the
            // same array, so the argument comes back sorted ascending. An empty array throws on
            // index 0.
            Array.Sort(massForExp);
            double Min = massForExp[0];
            return Min;
        }

        /// <summary>
        /// возвращает максимальное значение в массиве
        /// </summary>
        public double GetMax(double[] massive)
        {
            double[] massForExp = massive;
            Array.Sort(massForExp);
            // After the ascending sort, the last element is the maximum. Like GetMin, this leaves
            // the caller's array sorted and throws on an empty array.
            double Max = massForExp[massForExp.GetLength(0) - 1];
            return Max;
        }

        /// <summary>
        /// возвращает среднее арифметическое значение в массиве
        /// </summary>
        public double GetMean(double[] massive)
        {
            double resSum = 0;
            double resMean = 0;
            for (int i = 0; i < massive.GetLength(0); i++)
            {
                resSum += massive[i];
            }
            // An empty array gives 0.0 / 0, which is NaN.
            resMean = resSum / (massive.GetLength(0));
            return resMean;
        }

        /// <summary>
        /// возвращает стандартное отклонение в массиве
        /// </summary>
        public double GetStdDev(double[] massive)
        {
            double sum = 0;
            double std = 0;
            double avg = this.GetMean(massive);
            for (int i = 0; i < massive.GetLength(0); i++)
            {

                sum += Math.Pow(massive[i] - avg, 2);
            }
            // Divides by n, not n − 1, so this is the population deviation. For [2, 4, 4, 4, 5, 5,
            // 7, 9] the mean is 5, the squared deviations sum to 32, 32 / 8 = 4, and the result is
            // 2.
            sum /= massive.GetLength(0);

            std = Math.Sqrt(sum);
            return std;
        }

        /// <summary>
        /// возвращает суммарное значение массива
        /// </summary>
        public double GetTotal(double[] massive)
        {
            // Plain sum of the elements; an empty array gives 0.
            double resSum = 0;
            for (int i = 0; i < massive.GetLength(0); i++)
            {
                resSum += massive[i];
            }
            return resSum;
        }

        /// <summary>
        /// Создает список объектов эффективностей
        /// </summary>
        public List<int> GetBestList()
        {
           // Classification uses the stored facade and task type.
           List<int> bl = this.GetBestList_Internal(this._dTaskType, this._dFacade);
           return bl;
        }

        private List<int> GetBestList_Internal(DeaTaskType taskType_local, DeaFacade refFacade)
        {
            List<int> bestList = new List<int>();

            //перебираем все объекты
            // бежим по исходному массиву объектов
            for (int i = 0; i < refFacade.CountDmu; i++)
            {
                // Units are visited in ascending index order, so the list comes out sorted. The
                // BinarySearch lookups in IsSuperBest, GetShortStatus, GetLongStatus and
                // GetStatusSimple_Internal depend on that order.
                if (this.IsBest_Internal(i, taskType_local, refFacade))
                {
                    bestList.Add(i);
                }
            }

            return bestList;
        }

        /// <summary>
        /// Создает список неэффективных объектов
        /// </summary>
        public List<int> GetPoorList()
        {
            List<int> poorList = new List<int>();
            //перебираем все объекты
            for (int i = 0; i < this._dFacade.CountDmu; i++)
            {
                // This is the complement of GetBestList in the same ascending order. Each IsBest
                // call reads every unit's λ vector, so the work grows with the square of the unit
                // count.
                if ((this.IsBest(i) == false))
                {
                    poorList.Add(i);
                }
            }
            return poorList;
        }

        /// <summary>
        /// Определяет, является ли 2-й объект эталоном для рассматриваемого 1-го
        /// все объекты сконструированы по принипу опорной системы и являются "балансными" (веса λ для них равны единице),а не суперпозициями)
        /// </summary>
        public bool IsPeer(int inxDmu, int inxP)
        {
            double[] lambdaD = this._dFacade.getLambdaForDmu(inxDmu);
            // λ[inxP] is the weight inxDmu's solution puts on inxP, and a weight above dea_eps
            // makes inxP a peer. IsPeer(i, i) can be true, which is why GetPeerList excludes it.
            if (lambdaD[inxP] > this.dea_eps)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Возвращает список эталонов для каждого объекта
        /// </summary>
        public List<int> GetPeerList(int inxDmu)
        {
            List<int> peerList = new List<int>();
            for (int i = 0; i < this._dFacade.CountDmu; i++)
            {
                // The unit itself is left out. An efficient unit whose λ sits only on itself
                // therefore has an empty peer list, and the reports then print blanks for peer
                // means.
                if (this.IsPeer(inxDmu, i) && inxDmu != i)
                {
                    peerList.Add(i);
                }
            }
            return peerList;
        }

        /// <summary>
        /// определяет, является ли данный объект цитирующим для другого 
        /// </summary>
        public bool IsCiting(int inxBst, int inxCit)//1 - эффективный объект, 2 - рассматриваемый
        {
            double[] lambdaCit = this._dFacade.getLambdaForDmu(inxCit);
            // The candidate benchmark must itself pass IsBest, whatever weights the citing unit's
            // solution holds.
            if (this.IsBest(inxBst) == false)//неэффективный объект не может быть эталоном
            {
                return false;
            }

            // Citing means the citing unit's solution gives the benchmark a weight above dea_eps.
            // For example, λ_cit = [0, 0.7, 0.3] cites units 1 and 2.
            if (lambdaCit[inxBst] > this.dea_eps)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Возвращает список объектов,для которых данный эффективный объект является эталонным
        /// </summary>
        public List<int> GetCitingList(int inxDmu)
        {
            List<int> citlst = new List<int>();
            if (this.IsBest(inxDmu) == false)
            {
                // Returns null rather than an empty list for a unit that IsBest rejects. Callers
                // such as CreateReportL_3_8 and CreateReport03 therefore need an efficient index;
                // CreateReport03 only passes members of GetBestList.
                return null;
            }
            for (int i = 0; i < this._dFacade.CountDmu; i++)
            {
                // IsCiting repeats the IsBest test for inxDmu on every pass, although that test
                // has already passed above.
                if (this.IsCiting(inxDmu, i) && inxDmu != i)
                {
                    citlst.Add(i);
                }
            }
            return citlst;
        }

        /// <summary>
        /// возвращает матрицу целей,
        /// длина строки матрицы = количество параметров
        /// если параметр входной, то он либо уменьшается до эффективного уровня, либо не изменяется
        /// если выходной - то увеличивается
        /// </summary>
        public double[,] GetTargets()
        {
            // Targets for the ordinary model: an inefficient unit's target is the λ-weighted sum
            // of all units' values, and an efficient unit keeps its own values.
            double[,] targets = new double[this._dFacade.CountDmu, this._dFacade.CountPrm];
            double[,] srcArr = this._dFacade.getSrcValArr();

            for (int i = 0; i < this._dFacade.CountDmu; i++)
            {
                if (this.IsBest(i) == false)
                {
                    // Example for one column: λ = [0, 0.5, 0.5] and source values [10, 4, 6] give
                    // 0·10 + 0.5·4 + 0.5·6 = 5.
                    double[] lambda = this._dFacade.getLambdaForDmu(i);
                    for (int j = 0; j < this._dFacade.CountPrm; j++)
                    {
                        for (int k = 0; k < this._dFacade.CountDmu; k++)
                        {
                            // targets starts zero-filled, so += accumulates the weighted sum from
                            // zero.
                            targets[i, j] += srcArr[k, j] * lambda[k];
                        }
                    }
                }
                // IsBest is evaluated again rather than reused. Both calls read the same facade,
                // so exactly one of the two blocks runs for each unit.
                if (this.IsBest(i) == true)
                {
                    for (int j = 0; j < this._dFacade.CountPrm; j++)
                    {
                        targets[i, j] = srcArr[i, j];
                    }
                }
            }
            return targets;
        }

        /// <summary>
        /// возвращает матрицу целей,
        /// длина строки матрицы = количество параметров
        /// если параметр входной, то он либо уменьшается до эффективного уровня, либо не изменяется
        /// если выходной - то увеличивается
        /// </summary>
        private double[,] GetTargets_Internal(DeaFacade deaFacade)
        {
            // Applies the target rule of GetTargets to a facade other than the stored one; the
            // CRS/VRS comparison uses it with the facade of the other scale model.
            double[,] targets = new double[deaFacade.CountDmu, deaFacade.CountPrm];
            double[,] srcArr = deaFacade.getSrcValArr();

            // Same construction as GetTargets, but the sizes, λ and source values come from
            // deaFacade. The efficient/inefficient split is also decided from deaFacade's λ
            // values.
            for (int i = 0; i < deaFacade.CountDmu; i++)
            {
                // The stored task type is passed, not the type of deaFacade. IsBest_Internal's
                // result does not depend on it, because both of its branches end in the same peer
                // test.
                if (this.IsBest_Internal(i, this._dTaskType, deaFacade) == false)
                {
                    double[] lambda = deaFacade.getLambdaForDmu(i);
                    for (int j = 0; j < deaFacade.CountPrm; j++)
                    {
                        for (int k = 0; k < deaFacade.CountDmu; k++)
                        {
                            targets[i, j] += srcArr[k, j] * lambda[k];
                        }
                    }
                }
                if (this.IsBest_Internal(i, this._dTaskType, deaFacade) == true)
                {
                    for (int j = 0; j < deaFacade.CountPrm; j++)
                    {
                        targets[i, j] = srcArr[i, j];
                    }
                }
            }
            return targets;
        }

        /// <summary>
        /// Создает список параметров для DEA
        /// </summary>
        private List<CParamDEA> GetParamsDEA()
        {
            //создаем список параметров
            List<CParamDEA> prms = new List<CParamDEA>();
            // Parameters are added in index order, so prms[j] describes column j of the source,
            // target and slack matrices.
            for (int i = 0; i < this._dFacade.CountPrm; i++)
            {
                prms.Add(this._dFacade.getPrm(i));
            }
            return prms;
        }

        /// <summary>
        /// возвращает матрицу слэков
        /// если ДЕА обычная и параметр ВХОДОВОЙ
        /// то это величина, собственно, слэка. На прямоугольных графиках она равна расстоянию от исходной точки до "цели", "плана",
        /// которым является высота, проведенная из этой точки к эффективной границе.
        /// Для "чистых слэков" все аналогично, только "цель", "план" - это "чистые цели"
        /// если ДЕА обычная и параметр ВЫХОДНОЙ
        /// то слэк - это величина, собственно, слэка. На прямоугольных графиках она равна расстоянию от "цели", "плана" до фактического значения выходного параметра
        /// </summary>
        public double[,] GetSlacks()
        {
            // Ordinary-model slacks per unit and parameter. The parameter's IsOut and IsCtrl flags
            // and the model's orientation choose the formula, and efficient units get zero.
            List<CParamDEA> prms = this.GetParamsDEA();

            //получаем множество исходных значений
            double[,] sourceArr = this._dFacade.getSrcValArr();

            // Parameters, targets and efficiencies are fetched before the task-type check, so they
            // are computed even when the method then returns null.
            double[,] targArr = this.GetTargets();

            double[] effValues = this._dFacade.getEffArr();
            double[,] slacks = new double[this._dFacade.CountDmu, this._dFacade.CountPrm];

            // Only the four ordinary task types are handled. For super types and any other value
            // the method returns null, and callers that index the result then throw.
            if ((DeaTaskType.tOutputCCR != this._dTaskType) && (DeaTaskType.tOutputBCC != this._dTaskType) && (DeaTaskType.tInputCCR != this._dTaskType) && (DeaTaskType.tInputBCC != this._dTaskType))
            {
                return null;
            }
            //перебираем все объекты
            for (int i = 0; i < this.CountDmu; i++)
            {
                if (this.IsBest(i) == false)//если объект неэффективный, то рассчитываем слэки
                {
                    if (this._dTaskType == DeaTaskType.tInputCCR || this._dTaskType == DeaTaskType.tInputBCC)//если ДЕА = 0 или 3
                    {
                        //перебираем параметры
                        for (int j = 0; j < this.CountPrm; j++)
                        {
                            if ((prms[j].IsOut == false) && (prms[j].IsCtrl == true))
                            {
                                // Controllable input in an input-oriented model: the radially
                                // scaled input θ·x minus the target. With θ = 0.8, x = 10 and
                                // target 7, the slack is 8 − 7 = 1.
                                slacks[i, j] = effValues[i] * sourceArr[i, j] - targArr[i, j];//чистый вход - наша цель
                            }
                            else if ((prms[j].IsOut == false) && (prms[j].IsCtrl == false))
                            {
                                // Non-controllable inputs are not scaled by θ, so the slack is the
                                // gap between the raw value and the target.
                                slacks[i, j] = sourceArr[i, j] - targArr[i, j];//справедливый вход - наша цель фактически равна значению параметра
                            }
                            else if (prms[j].IsOut == true)//выход
                            {
                                // Outputs in an input-oriented model: the shortfall of the actual
                                // output below the target, so target 12 against actual 10 gives 2.
                                slacks[i, j] = targArr[i, j] - sourceArr[i, j]; //выход
                            }
                        }
                    }
                    //ВНИМАНИЕ!!
                    else if (this._dTaskType == DeaTaskType.tOutputCCR || this._dTaskType == DeaTaskType.tOutputBCC)//если ДЕА = 1 или 4
                    {
                        //перебираем параметры
                        for (int j = 0; j < this.CountPrm; j++)
                        {
                            // Output orientation mirrors the input case; here controllable outputs
                            // are the ones scaled by the efficiency value.
                            if ((prms[j].IsOut == true) && (prms[j].IsCtrl == true))
                            {
                                // Example: φ = 1.25 and y = 8 give a scaled output of 10, and with
                                // target 11 the slack is 1.
                                slacks[i, j] = targArr[i, j] - effValues[i] * sourceArr[i, j];//чистый выход - наша цель
                            }
                            else if ((prms[j].IsOut == true) && (prms[j].IsCtrl == false))
                            {
                                slacks[i, j] = targArr[i, j] - sourceArr[i, j];//справедливый выход - наша цель фактически равна значению параметра
                            }
                            else if (prms[j].IsOut == false)//вход
                            {
                                // Inputs in an output-oriented model: the excess of the actual
                                // input over the target.
                                slacks[i, j] = sourceArr[i, j] - targArr[i, j];//вход
                            }
                        }
                    }
                }
                else if (this.IsBest(i) == true)//если объект эффективный, то слэки равны нулю
                {
                    // Efficient units keep zero slacks. The array is already zero-filled, so this
                    // loop only makes the rule explicit.
                    for (int j = 0; j < this.CountPrm; j++)
                    {
                        slacks[i, j] = 0.0d;
                    }
                }
            }
            return slacks;
        }

        /// <summary>
        /// возвращает чистую цель,
        /// то есть если параметр входной, то он либо уменьшается до эффективного уровня, либо остается неизменным
        /// </summary>
        public double[,] GetTargetsWithoutSlacks()
        {
            // Targets after the radial step alone: only the controllable parameters on the
            // oriented side are scaled by the efficiency, and every other value stays at its
            // source value.
            List<CParamDEA> prms = this.GetParamsDEA();

            //получаем множество исходных значений
            double[,] sourceArr = this._dFacade.getSrcValArr();

            double[,] targArr = this.GetTargets();

            double[] effValues = this._dFacade.getEffArr();
            double[,] targ = new double[this._dFacade.CountDmu, this._dFacade.CountPrm];

            // Returns null for all but the four ordinary task types, after its inputs have been
            // computed.
            if ((DeaTaskType.tOutputCCR != this._dTaskType) && (DeaTaskType.tOutputBCC != this._dTaskType) && (DeaTaskType.tInputCCR != this._dTaskType) && (DeaTaskType.tInputBCC != this._dTaskType))
            {
                return null;
            }

            //перебираем все объекты
            for (int i = 0; i < this.CountDmu; i++)
            {
                if (this.IsBest(i) == false)
                {
                    //ВНИМАНИЕ!!
                    if (this._dTaskType == DeaTaskType.tInputCCR || this._dTaskType == DeaTaskType.tInputBCC)//если ДЕА = 0 или 3
                    {
                        //перебираем параметры
                        for (int j = 0; j < this.CountPrm; j++)
                        {
                            //ВНИМАНИЕ!!
                            if ((prms[j].IsOut == false) && (prms[j].IsCtrl == true))
                            {
                                // Input orientation example: θ = 0.8 and x = 10 give a target of
                                // 8; GetSlacks then measures what remains between 8 and the full
                                // target.
                                targ[i, j] = effValues[i] * sourceArr[i, j];//чистый вход - наша цель
                            }
                            //ВНИМАНИЕ!!
                            else if ((prms[j].IsOut == false) && (prms[j].IsCtrl == false))
                            {
                                // Non-controllable inputs and all outputs keep their source values
                                // in input orientation.
                                targ[i, j] = sourceArr[i, j];//справедливый вход - наша цель фактически равна значению параметра
                            }
                            else if (prms[j].IsOut == true)//выход
                            {
                                targ[i, j] = sourceArr[i, j]; //выход
                            }
                        }
                    }
                    else if (this._dTaskType == DeaTaskType.tOutputCCR || this._dTaskType == DeaTaskType.tOutputBCC)//если ДЕА = 1 или 4
                    {
                        //перебираем параметры
                        for (int j = 0; j < this.CountPrm; j++)
                        {
                            if ((prms[j].IsOut == true) && (prms[j].IsCtrl == true))
                            {
                                // Output orientation example: φ = 1.25 and y = 8 give 10.
                                targ[i, j] = effValues[i] * sourceArr[i, j];//чистый выход - наша цель
                            }
                            else if ((prms[j].IsOut == true) && (prms[j].IsCtrl == false))
                            {
                                targ[i, j] = sourceArr[i, j];//справедливый выход - наша цель фактически равна значению параметра
                            }
                            else if (prms[j].IsOut == false)//вход
                            {
                                targ[i, j] = sourceArr[i, j];//вход
                            }
                        }
                    }
                }
                else if (this.IsBest(i) == true)//если объект эффективный, то слэки равны нулю
                {
                    for (int j = 0; j < this.CountPrm; j++)
                    {
                        // Efficient units keep their source row unchanged.
                        targ[i, j] = sourceArr[i, j];
                    }
                }
            }

            return targ;

        }

        /// <summary>
        /// Создает список не охваченных эталонами объектов
        /// Не охваченными называются объекты, слэк которых не равен нулю
        /// </summary>
        public List<int> GetUnenvelopList()
        {
            // Needs an ordinary task type, because GetSlacks returns null otherwise and the
            // indexing below then throws.
            double[,] slacks = this.GetSlacks();

            List<int> unenvList = new List<int>();
            for (int i = 0; i < this.CountDmu; i++)
            {
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // Only positive slacks above dea_eps count. BinarySearch works because units
                    // are added in ascending order, and it stops a unit with several slack
                    // parameters from being added more than once.
                    if (slacks[i, j] > this.dea_eps && (unenvList.BinarySearch(i) < 0))
                    {
                        unenvList.Add(i);
                    }
                }
            }
            return unenvList;
        }

        /// <summary>
        /// определяет, является ли данный объект выбросом (большим)
        /// </summary>
        public bool IsBig(int inxDmu)
        {
            // Outlier test of the facade; IsSuperBest maps a true result to code 2.
            return this._dFacade.IsBig(inxDmu);
        }

        /// <summary>
        /// Maps each super task type to its ordinary counterpart, then solves that model afresh.
        /// For example, tSuperInputCCR is mapped to tInputCCR. Any other task type is passed
        /// through unchanged.
        /// </summary>
        private List<int> GetEarlyBestList()
        {
            //массив объектов,которые являются эффективными при решении "обычной" задачи
            List<int> tmpBestList = new List<int>();

            // Ordinary task types and any other value pass through unchanged.
            DeaTaskType dTaskType_local = this._dTaskType;
            if (this._dTaskType == DeaTaskType.tSuperInputCCR)
            {
                dTaskType_local = DeaTaskType.tInputCCR;
            }
            else if (this._dTaskType == DeaTaskType.tSuperOutputCCR)
            {
                dTaskType_local = DeaTaskType.tOutputCCR;
            }
            else if (this._dTaskType == DeaTaskType.tSuperInputBCC)
            {
                dTaskType_local = DeaTaskType.tInputBCC;
            }
            else if (this._dTaskType == DeaTaskType.tSuperOutputBCC)
            {
                dTaskType_local = DeaTaskType.tOutputBCC;
            }

            // Solves the ordinary counterpart afresh on each call, so every IsSuperBest call runs
            // the calculator once.
            DeaFacade deaFacadeWithoutSuper = this.CreateTestDea_Internal(dTaskType_local);
            // Classifies against the new facade, which gives an ascending list of units that are
            // efficient in the ordinary model.
            tmpBestList = this.GetBestList_Internal(dTaskType_local, deaFacadeWithoutSuper);

            return tmpBestList;
        }

        /// <summary>
        /// Returns a code: −1 when the stored type is not a super type, 2 for an outlier, 1 for a
        /// unit that is efficient in the ordinary model and whose super efficiency clears the
        /// orientation's threshold, and 0 otherwise. GetSuperBestList, GetSuperPoorList and
        /// GetSuperBigList each filter on one of these codes.
        /// </summary>
        public int IsSuperBest(int inxDmu)
        {
            // The ordinary model is solved before the type check, so even a −1 answer costs one
            // calculator run.
            List<int> tmpBestList = GetEarlyBestList();

            if ((this._dTaskType != DeaTaskType.tSuperInputCCR) && (this._dTaskType != DeaTaskType.tSuperInputBCC) && (this._dTaskType != DeaTaskType.tSuperOutputCCR) && (this._dTaskType != DeaTaskType.tSuperOutputBCC))
            {
                return -1;
            }

            double[] effD = this.getEffArr();

            // Outliers are reported as 2 before any efficiency test.
            if (this.IsBig(inxDmu))
            {
                return 2;
            }

            if (this._dTaskType == DeaTaskType.tSuperInputCCR || this._dTaskType == DeaTaskType.tSuperInputBCC)
            {
                // Input orientation: the unit must be efficient in the ordinary model and have a
                // super efficiency of at least 0.999. Example: a listed unit at 1.15 gives 1,
                // while a value of 0.9 or absence from the list gives 0. BinarySearch relies on
                // the ascending list.
                if (tmpBestList.BinarySearch(inxDmu) >= 0 && effD[inxDmu] >= 1.0 - dea_eps)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else if (this._dTaskType == DeaTaskType.tSuperOutputCCR || this._dTaskType == DeaTaskType.tSuperOutputBCC)
            {
                // Output orientation uses the opposite side: super efficiency below 0.999. A
                // listed unit at 0.85 gives 1, and one at 1.2 gives 0.
                if (tmpBestList.BinarySearch(inxDmu) >= 0 && effD[inxDmu] < 1.0 - dea_eps)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            // Not reached for the four super types, each of which returns above.
            return -1;
        }

        /// <summary>
        /// Создает список Супер эталонных объектов
        /// </summary>
        public List<int> GetSuperBestList()
        {
            // Collects units with code 1. Each IsSuperBest call solves the ordinary model again,
            // so this makes CountDmu extra calculator runs. For an ordinary task type every code
            // is −1 and the list is empty.
            List<int> superBestList = new List<int>();
            //перебираем все объекты
            for (int i = 0; i < this.CountDmu; i++)
            {
                if (this.IsSuperBest(i) == 1)
                {
                    superBestList.Add(i);
                }
            }
            return superBestList;
        }

        /// <summary>
        /// Создает список Супер неэффективных объектов
        /// </summary>
        public List<int> GetSuperPoorList()
        {
            // Units with code 0; the list is empty for ordinary task types.
            List<int> superBestList = new List<int>();
            //перебираем все объекты
            for (int i = 0; i < this.CountDmu; i++)
            {
                if (this.IsSuperBest(i) == 0)
                {
                    superBestList.Add(i);
                }
            }
            return superBestList;
        }

        /// <summary>
        /// Создает список выбросов
        /// </summary>
        public List<int> GetSuperBigList()
        {
            // Outliers, code 2. The list is built in ascending order, which the BinarySearch in
            // the status methods relies on.
            List<int> superBestList = new List<int>();
            //перебираем все объекты
            for (int i = 0; i < this.CountDmu; i++)
            {
                if (this.IsSuperBest(i) == 2)
                {
                    superBestList.Add(i);
                }
            }
            return superBestList;
        }

        /// <summary>
        /// Определяет, является ли 2-й объект эталоном для рассматриваемого 1-го в СУПЕР-ДЕА
        /// все объекты сконструированы по принипу опорной системы и являются "балансными" (веса λ для них равны единице),а не суперпозициями)
        /// </summary>
        public bool IsSuperPeer(int inxDmu, int inxP)
        {
            // An outlier has no super peers at all.
            if ((this.IsBig(inxDmu)) == true)
            {
                return false;
            }

            // Otherwise the peers are the units weighted above dea_eps in inxDmu's λ. Unlike in
            // GetPeerList, the unit itself may be included.
            double[] lambdaD = this._dFacade.getLambdaForDmu(inxDmu);
            if (lambdaD[inxP] > this.dea_eps)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Возвращает список эталонов для каждого объекта
        /// </summary>
        public List<int> GetSuperPeerList(int inxDmu)
        {
            // Keeps every unit for which IsSuperPeer holds, including the unit itself when its own
            // weight exceeds dea_eps.
            List<int> superpeersL = new List<int>();
            for (int i = 0; i < this.CountDmu; i++)
            {
                if (this.IsSuperPeer(inxDmu, i) == true)
                {
                    superpeersL.Add(i);
                }
            }
            return superpeersL;
        }

        /// <summary>
        /// определяет, является ли данный объект цитирующим для другого 
        /// все объекты сконструированы по принипу опорной системы и являются "балансными" (веса λ для них равны единице),а не суперпозициями)
        /// </summary>
        public bool IsSuperCiting(int inxBst, int inxCit)//1 - эффективный объект, 2 - рассматриваемый объект
        {
            double[] lambdaCit = this._dFacade.getLambdaForDmu(inxCit);
            // Unlike IsCiting, this does not require the benchmark to pass any efficiency test; it
            // only requires that the citing unit is not an outlier.
            if (lambdaCit[inxBst] > this.dea_eps && !IsBig(inxCit))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Возвращает список объектов,для которых данный эффективный объект является эталонным в СУПЕР-ДЕА
        /// </summary>
        public List<int> GetSuperCitingList(int inxDmu)
        {
            List<int> supercitlst = new List<int>();
            for (int i = 0; i < this.CountDmu; i++)
            {
                // The IsBig check repeats the one inside IsSuperCiting, and the unit itself is
                // excluded.
                if (this.IsSuperCiting(inxDmu, i) && inxDmu != i && !IsBig(i))
                {
                    supercitlst.Add(i);
                }
            }
            return supercitlst;
        }

        /// <summary>
        /// возвращает матрицу целей,
        /// длина строки матрицы = количество параметров
        /// </summary>
        public double[,] GetSuperTargets()
        {
            // Super-model targets: outliers (code 2) keep their source values, and every other
            // unit gets the λ-weighted sum over all units, as in GetTargets.
            double[,] targets = new double[this.CountDmu, this.CountPrm];
            double[,] speararr = this._dFacade.getSrcValArr();
            for (int k = 0; k < this.CountDmu; k++)
            {
                // IsSuperBest runs the calculator once per unit here. For an ordinary task type it
                // returns −1, so every unit takes the λ path.
                if (this.IsSuperBest(k) == 2)
                {
                    for (int i = 0; i < this.CountPrm; i++)
                    {
                        targets[k, i] = speararr[k, i];
                    }
                }
                else
                {
                    double[] lamb = this._dFacade.getLambdaForDmu(k);
                    for (int i = 0; i < this.CountPrm; i++)
                    {
                        for (int j = 0; j < this.CountDmu; j++)
                        {
                            // Accumulates from the zero-filled array. For example, λ = [0.4, 0,
                            // 0.6] on column values [5, 9, 10] gives 2 + 6 = 8.
                            targets[k, i] += speararr[j, i] * lamb[j];
                        }
                    }
                }
            }
            return targets;
        }

        /// <summary>
        /// возвращает матрицу слэков
        /// чтобы получить положительные слэки необходимо использовать то же, что и для обычного ДЕА,а так же, если рассматриваемый объект — выброс то слэки = 0
        /// </summary>
        public double[,] GetSuperSlacks()
        {
            // Applies the slack formulas of GetSlacks to the super model and sets outliers to
            // zero.
            List<CParamDEA> prms = this.GetParamsDEA();

            double[,] speararr = this._dFacade.getSrcValArr();
            // The targets come from GetTargets, which is the ordinary target rule evaluated with
            // this model's λ weights and IsBest, not from GetSuperTargets.
            double[,] targs = this.GetTargets();
            double[] effs = this.getEffArr();
            double[,] slacks = new double[this.CountDmu, this.CountPrm];    // слэки - строки, строки параметры

            // проверка, что вызвали для СУПЕРДЕА
            if ((this._dTaskType != DeaTaskType.tSuperOutputCCR) && (this._dTaskType != DeaTaskType.tSuperOutputBCC) && (this._dTaskType != DeaTaskType.tSuperInputCCR) && (this._dTaskType != DeaTaskType.tSuperInputBCC))
            {
                // Returns null for the four ordinary types and for any other non-super value.
                return null;
            }
            //Перебираем все объекты
            for (int i = 0; i < this.CountDmu; i++)
            {
                //если объект --выброс // для него слэки = 0
                if (this.IsSuperBest(i) == 2)
                {
                    // Outliers get zero slack in every parameter.
                    for (int j = 0; j < this.CountPrm; j++)
                    {
                        slacks[i, j] = 0;
                    }
                }
                else
                {
                    if (this._dTaskType == DeaTaskType.tSuperInputCCR || this._dTaskType == DeaTaskType.tSuperInputBCC)//если ДЕА = 0 или 3
                    {
                        //перебираем параметры
                        for (int j = 0; j < this.CountPrm; j++)
                        {
                            if ((prms[j].IsOut == false) && (prms[j].IsCtrl == true))
                            {
                                // Input orientation uses θ·x − target for controllable inputs; for
                                // example, 1.2·10 − 11 = 1.
                                slacks[i, j] = effs[i] * speararr[i, j] - targs[i, j];//чистый вход - наша цель
                            }
                            else if ((prms[j].IsOut == false) && (prms[j].IsCtrl == false))
                            {
                                slacks[i, j] = speararr[i, j] - targs[i, j];//справедливый вход - наша цель фактически равна значению параметра
                            }
                            else if (prms[j].IsOut == true)//выход
                            {
                                slacks[i, j] = targs[i, j] - speararr[i, j]; //выход
                            }
                        }
                    }
                    // для выходов мы берем слэки, которые получены при решениии задачи с конусом
                    else if (this._dTaskType == DeaTaskType.tSuperOutputCCR || this._dTaskType == DeaTaskType.tSuperOutputBCC)//если ДЕА = 1 или 4
                    {
                        //перебираем параметры
                        for (int j = 0; j < this.CountPrm; j++)
                        {
                            if ((prms[j].IsOut == true) && (prms[j].IsCtrl == true))
                            {
                                // Output orientation uses the target minus the efficiency-scaled
                                // output for controllable outputs.
                                slacks[i, j] = targs[i, j] - effs[i] * speararr[i, j];//чистый выход - наша цель
                            }
                            else if ((prms[j].IsOut == true) && (prms[j].IsCtrl == false))
                            {
                                slacks[i, j] = targs[i, j] - speararr[i, j];//справедливый выход - наша цель фактически равна значению параметра
                            }

                            else if (prms[j].IsOut == false)//вход
                            {
                                slacks[i, j] = speararr[i, j] - targs[i, j];//вход
                            }
                        }
                    }
                }
            }
            return slacks;
        }

        /// <summary>
        /// возвращает чистую цель,
        /// то есть если параметр входной, то он либо уменьшается до эффективного уровня, либо остается неизменным
        /// </summary>
        public double[,] GetSuperTargetsWithoutSlacks()
        {
            // Super counterpart of GetTargetsWithoutSlacks: outliers keep their source values, and
            // other units scale only the controllable parameters on the oriented side by their
            // efficiency.
            List<CParamDEA> prms = this.GetParamsDEA();

            double[,] speararr = this._dFacade.getSrcValArr();
            double[,] targs = this.GetTargets();
            double[] effs = this.getEffArr();
            double[,] targWithout = new double[this.CountDmu, this.CountPrm];
            if ((this._dTaskType != DeaTaskType.tSuperOutputCCR) && (this._dTaskType != DeaTaskType.tSuperOutputBCC) && (this._dTaskType != DeaTaskType.tSuperInputCCR) && (this._dTaskType != DeaTaskType.tSuperInputBCC))
            {
                return null;
            }
            for (int i = 0; i < this.CountDmu; i++)
            {
                // Each IsSuperBest call here solves the ordinary model again.
                if (this.IsSuperBest(i) == 2)
                {
                    for (int j = 0; j < this.CountPrm; j++)
                    {
                        targWithout[i, j] = speararr[i, j];
                    }
                }
                else
                {
                    if (this._dTaskType == DeaTaskType.tSuperInputCCR || this._dTaskType == DeaTaskType.tSuperInputBCC)//если ДЕА = 0 или 3
                    {
                        //перебираем параметры
                        for (int j = 0; j < this.CountPrm; j++)
                        {
                            //вход
                            if ((prms[j].IsOut == false) && (prms[j].IsCtrl == true))
                            {
                                // Example: a super efficiency of 1.2 with x = 10 gives 12, which
                                // is above the source value.
                                targWithout[i, j] = effs[i] * speararr[i, j];//чистый вход - наша цель
                            }
                            else if ((prms[j].IsOut == false) && (prms[j].IsCtrl == false))
                            {
                                targWithout[i, j] = speararr[i, j];//справедливый вход - наша цель фактически равна значению параметра
                            }
                            else if (prms[j].IsOut == true) //выход
                            {
                                targWithout[i, j] = speararr[i, j]; //выход
                            }
                        }
                    }
                    else if (this._dTaskType == DeaTaskType.tSuperOutputCCR || this._dTaskType == DeaTaskType.tSuperOutputBCC)//если ДЕА = 1 или 4
                    {
                        //перебираем параметры
                        for (int j = 0; j < this.CountPrm; j++)
                        {
                            //выход
                            if ((prms[j].IsOut == true) && (prms[j].IsCtrl == true))
                            {
                                // Controllable outputs are scaled by the efficiency value; for
                                // example, 0.9·20 = 18.
                                targWithout[i, j] = effs[i] * speararr[i, j];//чистый выход - наша цель
                            }
                            else if ((prms[j].IsOut == true) && (prms[j].IsCtrl == false))
                            {
                                targWithout[i, j] = speararr[i, j];//справедливый выход - наша цель фактически равна значению параметра
                            }

                            else if (prms[j].IsOut == false) //вход
                            {
                                targWithout[i, j] = speararr[i, j];//вход
                            }
                        }
                    }
                }
            }

            return targWithout;
        }

        /// <summary>
        /// Создает список Супер не охваченных эталонами объектов
        /// Не охваченными называются объекты, слэк которых не равен нулю
        /// </summary>
        public List<int> GetSuperUnenvelopList()
        {
            // Needs a super task type, because GetSuperSlacks returns null otherwise.
            double[,] slacks = this.GetSuperSlacks();
            List<int> superUnenvList = new List<int>();
            for (int i = 0; i < this.CountDmu; i++)
            {
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // Same duplicate guard as GetUnenvelopList: ascending insertion keeps
                    // BinarySearch valid.
                    if (slacks[i, j] > this.dea_eps && (superUnenvList.BinarySearch(i) < 0))
                    {
                        superUnenvList.Add(i);
                    }
                }
            }
            return superUnenvList;
        }

        /// <summary>
        /// заполняет и возвращает объект элемент. 
        /// создает название строки - строковый тип
        /// </summary>
        /// <param name="x">столбец - int</param>
        /// <param name="y">строка - int</param>
        /// <param name="val">строковое значение - string</param>
        /// <returns></returns>
        public CReport CreateRowName(int x, int y, string val)
        {
            // Row-name cell with a white background and no rotation. NumericValue is set to
            // double.MaxValue because the cell carries text.
            CReport currReport = new CReport();
            currReport.X = x;
            currReport.Y = y;
            currReport.Z = 0;
            currReport.StringValue = val;
            currReport.NumericValue = double.MaxValue;
            currReport.ElementType = TypeOfElement.RowName;
            currReport.TypeOfVal = TypeOfValue.String;
            currReport.BackColor = BackgroundColor.White;
            currReport.Dir = Direction.Grad0;
            currReport.FontFace = Font.Arial;

            return currReport;
        }
        /// <summary>
        /// заполняет и возвращает объект элемент. 
        /// созадает заголовок - строковый тип
        /// </summary>
        /// <param name="x">столбец - int</param>
        /// <param name="y">строка - int</param>
        /// <param name="val">строковое значение - string</param>
        /// <returns></returns>
        public CReport CreateHeader(int x, int y, string val)
        {
            // Header cell with a blue background and the Grad75 direction; otherwise it is built
            // like CreateRowName.
            CReport currReport = new CReport();
            currReport.X = x;
            currReport.Y = y;
            currReport.Z = 0;
            currReport.StringValue = val;
            currReport.NumericValue = double.MaxValue;
            currReport.ElementType = TypeOfElement.Header;
            currReport.TypeOfVal = TypeOfValue.String;
            currReport.BackColor = BackgroundColor.Blue;
            currReport.Dir = Direction.Grad75;
            currReport.FontFace = Font.Arial;

            return currReport;
        }
        /// <summary>
        /// заполняет и возвращает объект элемент. 
        /// создает элемент - численный тип
        /// </summary>
        /// <param name="x">столбец - int</param>
        /// <param name="y">строка - int</param>
        /// <param name="val">численное значение - double</param>
        /// <returns></returns>
        public CReport CreateElementN(int x, int y, double val)
        {
            // Numeric cell. StringValue is the marker "empty", which CreateReportMatrix reads to
            // print NumericValue instead of text.
            CReport currReport = new CReport();
            currReport.X = x;
            currReport.Y = y;
            currReport.Z = 0;
            currReport.StringValue = "empty";
            currReport.NumericValue = val;
            currReport.ElementType = TypeOfElement.ElementName;
            currReport.TypeOfVal = TypeOfValue.Number;
            currReport.BackColor = BackgroundColor.Blue;
            currReport.Dir = Direction.Grad75;
            currReport.FontFace = Font.Arial;

            return currReport;
        }
        /// <summary>
        /// заполняет и возвращает объект элемент. 
        /// создает элемент - строковый тип
        /// </summary>
        /// <param name="x">столбец - int</param>
        /// <param name="y">строка - int</param>
        /// <param name="val">строковое значение - string</param>
        /// <returns></returns>
        public CReport CreateElementS(int x, int y, string val)
        {
            // Text cell with the same look as CreateElementN. Its StringValue is the given text,
            // so CreateReportMatrix prints the text.
            CReport currReport = new CReport();
            currReport.X = x;
            currReport.Y = y;
            currReport.Z = 0;
            currReport.StringValue = val;
            currReport.NumericValue = double.MaxValue;
            currReport.ElementType = TypeOfElement.ElementName;
            currReport.TypeOfVal = TypeOfValue.Number;
            currReport.BackColor = BackgroundColor.Blue;
            currReport.Dir = Direction.Grad75;
            currReport.FontFace = Font.Arial;

            return currReport;
        }

        /// <summary>
        /// возвращает эффективность в %
        /// </summary>
        public double GetEfficiencyPercentage(double efficiency, DeaTaskType dTaskType_local)
        {
            // Any task type outside the eight listed returns 0.
            double result = 0;
            if (dTaskType_local == DeaTaskType.tInputCCR || dTaskType_local == DeaTaskType.tInputBCC || dTaskType_local == DeaTaskType.tSuperInputCCR || dTaskType_local == DeaTaskType.tSuperInputBCC)
            {
                // Input orientation multiplies the fraction by 100, so 0.8 gives 80.
                result = efficiency * 100;
            }
            else if (dTaskType_local == DeaTaskType.tOutputCCR || dTaskType_local == DeaTaskType.tOutputBCC || dTaskType_local == DeaTaskType.tSuperOutputCCR || dTaskType_local == DeaTaskType.tSuperOutputBCC)
            {
                // Output orientation stores an expansion factor, so its reciprocal is used: 1.25
                // gives 100 / 1.25 = 80. An efficiency of 0 gives positive infinity.
                result = (1 / efficiency) * 100;
            }
            return result;
        }
        /// <summary>
        /// Создает массив эффективностей в %
        /// </summary>
        public double[] GetEfficienciesPercent(DeaTaskType dTaskType_local)
        {
            double[] efficienciesPrc = new double[this.CountDmu];//массив эффективностей в процентах

            double[] eff = new double[efficienciesPrc.Length];

            // The stored facade is reused for its own task type. Any other type is solved anew, so
            // asking for a different type costs a calculator run.
            if (dTaskType_local == this._dTaskType)
            {
                eff = this._dFacade.getEffArr();
            }
            else
            {
                DeaFacade currDeaFacade = this.CreateTestDea_Internal(dTaskType_local);
                eff = currDeaFacade.getEffArr();
            }

            // The loop runs over CountDmu, so another model's array must have at least that many
            // entries.
            for (int i = 0; i < efficienciesPrc.Length; i++)
            {
                efficienciesPrc[i] = this.GetEfficiencyPercentage(eff[i], dTaskType_local);
            }

            return efficienciesPrc;
        }
        /// <summary>
        /// Возвращает массив коротких статусов объектов
        /// </summary>
        public string[] GetShortStatus()
        {
            // The four ordinary types get an efficient/inefficient label. Every other type, the
            // super ones included, takes the three-way super labelling.
            if (this._dTaskType == DeaTaskType.tInputCCR || this._dTaskType == DeaTaskType.tInputBCC || this._dTaskType == DeaTaskType.tOutputCCR || this._dTaskType == DeaTaskType.tOutputBCC)
            {
                string[] stss = new string[this.CountDmu];
                List<int> bstList = this.GetBestList();
                for (int i = 0; i < this.CountDmu; i++)
                {
                    string s1 = NordeZo.AppCtrl.ResString("proc_0051_");
                    string s2 = NordeZo.AppCtrl.ResString("proc_0052_");
                    // BinarySearch works because GetBestList is ascending. Units not found get the
                    // first label.
                    if (bstList.BinarySearch(i) < 0)
                    {
                        stss[i] = s1;
                    }
                    else
                    {
                        stss[i] = s2;
                    }
                }
                return stss;
            }
            else
            {
                string[] stss = new string[this.CountDmu];
                // For super types the super-efficient label comes first, then the outlier label,
                // then the remaining one. Building each list costs CountDmu calculator runs
                // through IsSuperBest.
                List<int> bstList = this.GetSuperBestList();
                List<int> bigList = this.GetSuperBigList();
                for (int i = 0; i < this.CountDmu; i++)
                {
                    string st1 = NordeZo.AppCtrl.ResString("proc_0053_");
                    string st2 = NordeZo.AppCtrl.ResString("proc_0054_");
                    string st3 = NordeZo.AppCtrl.ResString("proc_0055_");
                    if (bstList.BinarySearch(i) >= 0)
                    {
                        stss[i] = st1;
                    }
                    else
                        if (bigList.BinarySearch(i) >= 0)
                        {
                            stss[i] = st2;
                        }
                        else
                        {
                            stss[i] = st3;
                        }
                }
                return stss;
            }

        }


        /// <summary>
        /// Создает отчет "Объекты и их цели"
        /// приоритет интерфейса 4, приоритет расчетов 1
        /// </summary>
        public List<CReport> CreateReport_ObjectsAndTargets()
        {
            // Builds one block of cells per unit; the blocks are laid side by side along X.
            DMUName[] dmuNames = this.GetDmuNames();
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            double[,] srcArr = this.getSrcValArr();
            double[,] targArr = this.GetTargets();
            // These are the two-line status strings from GetLongStatus, despite the variable name.
            string[] shortState = this.GetLongStatus();

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();

            //шаг итерации
            int iterStep = 4 + this.CountPrm + 1;
            // Each unit's block spans iterStep = 5 + CountPrm X positions: offsets 0 to 3 hold the
            // header rows, 4 to 3 + CountPrm the parameters, then one blank. With 3 parameters a
            // block is 8 wide, so unit 2 starts at X = 16.
            for (int i = 0; i < this.CountDmu; i++)
            {

                List<int> peersList = this.GetPeerList(i);

                //заполняем начальные значения

                int currShift = iterStep * i;

                //количество приверженцев

                string s1 = NordeZo.AppCtrl.ResString("proc_0470_");
                string s2 = NordeZo.AppCtrl.ResString("proc_0480_");
                currReport.Add(this.CreateHeader(currShift, 0, s1));
                currReport.Add(this.CreateHeader(currShift, 1, s2));
                // Peer count from GetPeerList, which excludes the unit itself.
                currReport.Add(this.CreateElementN(currShift, 2, peersList.Count));

                //текущий элемент
                currReport.Add(this.CreateElementS(1 + currShift, 0, names[i]));
                currReport.Add(this.CreateElementS(1 + currShift, 1, dmuNames[i].InputName));

                //коэффициент эффективности

                string s3 = NordeZo.AppCtrl.ResString("proc_0490_");
                string s4 = NordeZo.AppCtrl.ResString("proc_0500_");
                currReport.Add(this.CreateHeader(2 + currShift, 0, s3));
                // Efficiency is rounded to three places and the percentage to two before display.
                currReport.Add(this.CreateElementN(2 + currShift, 1, Math.Round(efficiencies[i], 3)));
                currReport.Add(this.CreateRowName(2 + currShift, 2, s4));
                currReport.Add(this.CreateElementN(2 + currShift, 3, Math.Round(effPrcArr[i], 2)));

                //статус объекта
                currReport.Add(this.CreateElementS(3 + currShift, 0, shortState[i]));

                //параметры
                for (int j = 0; j < this.CountPrm; j++)
                {
                    CParamDEA[] prms = new CParamDEA[this.CountPrm];
                    prms[j] = this.getPrm(j);
                    // Parameter names are read from Dea.PrmItem(j).Name directly, so no
                    // fixed-width padding is applied.
                    currReport.Add(this.CreateRowName(4 + j + currShift, 0, this._dFacade.Dea.PrmItem(j).Name));
                }
                //пустая строка под параметрами
                currReport.Add(this.CreateRowName(4 + this.CountPrm + currShift, 0, ""));
                //Исходные данные

                string s5 = NordeZo.AppCtrl.ResString("proc_0510_");
                // Headers for the data columns share X offset 3 with the status cell, which sits
                // at Y 0; the data columns occupy Y 1 to 5.
                currReport.Add(this.CreateHeader(3 + currShift, 1, s5));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(4 + j + currShift, 1, srcArr[i, j]));
                }
                //пустая строка под параметрами
                currReport.Add(this.CreateRowName(4 + this.CountPrm + currShift, 1, ""));

                //цели
                string s6 = NordeZo.AppCtrl.ResString("proc_0520_");
                currReport.Add(this.CreateHeader(3 + currShift, 2, s6));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(4 + j + currShift, 2, targArr[i, j]));
                }
                //пустая строка под параметрами
                currReport.Add(this.CreateRowName(4 + this.CountPrm + currShift, 2, ""));

                //слэки

                string s7 = NordeZo.AppCtrl.ResString("proc_0530_");
                currReport.Add(this.CreateHeader(3 + currShift, 3, s7));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // The slack column shows target − source. For an efficient unit this is zero,
                    // because its target equals its source.
                    currReport.Add(this.CreateElementN(4 + j + currShift, 3, targArr[i, j] - srcArr[i, j]));
                }
                //пустая строка под параметрами
                currReport.Add(this.CreateRowName(4 + this.CountPrm + currShift, 3, ""));

                //среднее для приверженцев

                string s8 = NordeZo.AppCtrl.ResString("proc_0540_");
                currReport.Add(this.CreateHeader(3 + currShift, 4, s8));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // Mean of each peer's source value for this parameter. With no peers a blank
                    // text cell is written instead, which avoids dividing by zero.
                    double tmpSum = 0;
                    for (int k = 0; k < peersList.Count; k++)
                    {
                        tmpSum += srcArr[peersList[k], j];
                    }
                    if (peersList.Count != 0)
                    {
                        currReport.Add(this.CreateElementN(4 + j + currShift, 4, tmpSum / peersList.Count));
                    }
                    else
                    {
                        currReport.Add(this.CreateElementS(4 + j + currShift, 4, ""));
                    }
                }
                //пустая строка под параметрами
                currReport.Add(this.CreateRowName(4 + this.CountPrm + currShift, 4, ""));

                //охват эталонов
                string s9 = NordeZo.AppCtrl.ResString("proc_0550_");
                currReport.Add(this.CreateHeader(3 + currShift, 5, s9));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    double tmpSum = 0;
                    for (int k = 0; k < peersList.Count; k++)
                    {
                        tmpSum += srcArr[peersList[k], j];
                    }
                    if (peersList.Count != 0)
                    {
                        // Peer mean minus the unit's own value; peers at 8 and 12 against 7 give
                        // 10 − 7 = 3.
                        currReport.Add(this.CreateElementN(4 + j + currShift, 5, tmpSum / peersList.Count - srcArr[i, j]));
                    }
                    else
                    {
                        currReport.Add(this.CreateElementS(4 + j + currShift, 5, ""));
                    }
                }
                //пустая строка под параметрами
                currReport.Add(this.CreateRowName(4 + this.CountPrm + currShift, 5, ""));
            }//for
            return currReport;
        }

        /// <summary>
        /// Создает отчет "Супер рацональность объектов"
        /// </summary>
        public List<CReport> CreateReportSU_5_10(int inxDmu)
        {
            // Single-unit report for the super model: the unit's own rows come first at X 0 to 3 +
            // CountPrm, then one block per super peer.
            DMUName[] dmuNames = this.GetDmuNames();
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            List<int> superPeerList = this.GetSuperPeerList(inxDmu);
            double[,] srcArr = this.getSrcValArr();
            // Targets here come from GetSuperTargets, so an outlier keeps its source values and
            // its slack column shows zeros.
            double[,] targArr = this.GetSuperTargets();
            string[] shortState = this.GetLongStatus();
            double[] lambdaD = this._dFacade.getLambdaForDmu(inxDmu);
            string[] paramNames = this.GetParamNames();

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();
            //количество приверженцев

            string s1 = NordeZo.AppCtrl.ResString("proc_0560_");
            string s2 = NordeZo.AppCtrl.ResString("proc_0570_");
            currReport.Add(this.CreateHeader(0, 0, s1));
            currReport.Add(this.CreateHeader(0, 1, s2));
            // Count from GetSuperPeerList, which can include the unit itself.
            currReport.Add(this.CreateElementN(0, 2, superPeerList.Count));

            //текущий элемент
            currReport.Add(this.CreateElementS(1, 0, names[inxDmu]));
            // This cell has the same coordinates as the one above. CreateReportMatrix writes cells
            // in list order, so the compound name is what shows there.
            currReport.Add(this.CreateElementS(1, 0, dmuNames[inxDmu].CompoundName));

            //коэффициент эффективности

            string s3 = NordeZo.AppCtrl.ResString("proc_0580_");
            string s4 = NordeZo.AppCtrl.ResString("proc_0590_");
            currReport.Add(this.CreateHeader(2, 0, s3));
            currReport.Add(this.CreateElementN(2, 1, Math.Round(efficiencies[inxDmu], 3)));
            currReport.Add(this.CreateRowName(2, 2, s4));
            currReport.Add(this.CreateElementN(2, 3, Math.Round(effPrcArr[inxDmu], 2)));

            //статус объекта
            currReport.Add(this.CreateElementS(3, 0, shortState[inxDmu]));

            //параметры
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);
                currReport.Add(this.CreateRowName(4 + j, 0, paramNames[j]));
            }

            //Исходные данные

            string s5 = NordeZo.AppCtrl.ResString("proc_0600_");
            currReport.Add(this.CreateHeader(3, 1, s5));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 1, srcArr[inxDmu, j]));
            }

            //цели

            string s6 = NordeZo.AppCtrl.ResString("proc_0610_");
            currReport.Add(this.CreateHeader(3, 2, s6));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 2, targArr[inxDmu, j]));
            }

            //слэки

            string s7 = NordeZo.AppCtrl.ResString("proc_0620_");
            currReport.Add(this.CreateHeader(3, 3, s7));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 3, targArr[inxDmu, j] - srcArr[inxDmu, j]));
            }

            //среднее для приверженцев

            string s8 = NordeZo.AppCtrl.ResString("proc_0630_");
            currReport.Add(this.CreateHeader(3, 4, s8));
            for (int j = 0; j < this.CountPrm; j++)
            {
                double tmpSum = 0;
                for (int k = 0; k < superPeerList.Count; k++)
                {
                    tmpSum += srcArr[superPeerList[k], j];
                }
                // With an empty super peer list this is 0.0 / 0, which is NaN.
                currReport.Add(this.CreateElementN(4 + j, 4, tmpSum / superPeerList.Count));
            }

            //охват эталонов

            string s9 = NordeZo.AppCtrl.ResString("proc_0640_");
            currReport.Add(this.CreateHeader(3, 5, s9));
            for (int j = 0; j < this.CountPrm; j++)
            {
                double tmpSum = 0;
                for (int k = 0; k < superPeerList.Count; k++)
                {
                    tmpSum += srcArr[superPeerList[k], j];
                }
                currReport.Add(this.CreateElementN(4 + j, 5, tmpSum / superPeerList.Count - srcArr[inxDmu, j]));
            }

            //номер эталона
            int iterStep = 4 + this.CountPrm;
            // Each peer block starts at 5 + CountPrm + i·(4 + CountPrm): a header at iterStep, the
            // name at +1, column headers at +2, parameters from +3 on, then one blank. With 3
            // parameters the blocks start at X 8, 15 and 22.
            for (int i = 0; i < superPeerList.Count; i++)
            {
                //заполняем начальные значения
                iterStep = 4 + this.CountPrm + i * (3 + this.CountPrm);

                iterStep = iterStep + i + 1;

                string s11 = NordeZo.AppCtrl.ResString("proc_0650_");
                currReport.Add(this.CreateHeader(iterStep, 0, s11));

                string s12 = NordeZo.AppCtrl.ResString("proc_0660_");
                currReport.Add(this.CreateHeader(iterStep, 1, s12));
                // λ weight that the examined unit's solution puts on this peer.
                currReport.Add(this.CreateElementN(iterStep, 2, lambdaD[superPeerList[i]]));

                //текущий элемент
                currReport.Add(this.CreateElementS(1 + iterStep, 0, names[superPeerList[i]]));
                currReport.Add(this.CreateElementS(1 + iterStep, 1, dmuNames[superPeerList[i]].InputName));

                //статус эталона
                currReport.Add(this.CreateHeader(2 + iterStep, 0, shortState[superPeerList[i]]));

                //параметры
                for (int j = 0; j < this.CountPrm; j++)
                {
                    CParamDEA[] prms = new CParamDEA[this.CountPrm];
                    prms[j] = this.getPrm(j);
                    currReport.Add(this.CreateRowName(3 + j + iterStep, 0, paramNames[j]));
                }

                //Исходные данные
                string s13 = NordeZo.AppCtrl.ResString("proc_0670_");
                currReport.Add(this.CreateHeader(2 + iterStep, 1, s13));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 1, srcArr[superPeerList[i], j]));
                }

                //ОХВАТ СУПЕР ЭФФЕКТИВНОГО ОБЪЕКТА
                string s14 = NordeZo.AppCtrl.ResString("proc_0680_");
                currReport.Add(this.CreateHeader(2 + iterStep, 2, s14));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // Peer value minus the unit's own value for each parameter.
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 2, srcArr[superPeerList[i], j] - srcArr[inxDmu, j]));
                }

                //ОХВАТ эталонов для превосходного
                string s15 = NordeZo.AppCtrl.ResString("proc_0690_");
                currReport.Add(this.CreateHeader(2 + iterStep, 3, s15));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // Peer value minus the unit's super target.
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 3, srcArr[superPeerList[i], j] - targArr[inxDmu, j]));
                }

                //LP 
                currReport.Add(this.CreateHeader(2 + iterStep, 4, "LP"));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // LP is the peer's contribution λ·value; for example, 0.5·20 = 10.
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 4, lambdaD[superPeerList[i]] * srcArr[superPeerList[i], j]));
                }

                //LP% 
                currReport.Add(this.CreateHeader(2 + iterStep, 5, "LP%"));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // LP% is that contribution as a share of the unit's target, so 10 against a
                    // target of 10 gives 100. A zero target gives infinity or NaN.
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 5, lambdaD[superPeerList[i]] * srcArr[superPeerList[i], j] / targArr[inxDmu, j] * 100));
                }

            }//for
            return currReport;
        }

        /// <summary>
        /// Создает отчет "Объекты цитирующие ЭО"
        /// </summary>
        public List<CReport> CreateReportL_3_8(int inxDmu)
        {
            // Report on an efficient unit and the units that cite it: its own rows come first,
            // then one block per citing unit.
            DMUName[] dmuNames = this.GetDmuNames();
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            // Null when inxDmu fails IsBest, and the Count reads below then throw, so only
            // efficient units can be passed.
            List<int> citingList = this.GetCitingList(inxDmu);
            double[,] srcArr = this.getSrcValArr();
            double[,] targArr = this.GetTargets();
            string[] longState = this.GetLongStatus();

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();


            //текущий элемент
            currReport.Add(this.CreateElementS(0, 0, names[inxDmu]));
            currReport.Add(this.CreateElementS(0, 1, dmuNames[inxDmu].InputName));

            //количество цитирующих объектов
            string s1 = NordeZo.AppCtrl.ResString("proc_0700_");
            string s2 = NordeZo.AppCtrl.ResString("proc_0710_");
            currReport.Add(this.CreateHeader(1, 0, s1));
            currReport.Add(this.CreateHeader(1, 1, s2));
            // The count excludes the unit itself, as GetCitingList does.
            currReport.Add(this.CreateElementN(1, 2, citingList.Count));

            //коэффициент эффективности
            string s3 = NordeZo.AppCtrl.ResString("proc_0720_");
            currReport.Add(this.CreateRowName(2, 0, s3));
            currReport.Add(this.CreateElementN(2, 1, Math.Round(efficiencies[inxDmu], 3)));

            string s4 = NordeZo.AppCtrl.ResString("proc_0730_");
            currReport.Add(this.CreateRowName(2, 2, s4));
            currReport.Add(this.CreateElementN(2, 3, Math.Round(effPrcArr[inxDmu], 2)));

            currReport.Add(this.CreateElementS(3, 0, ""));

            string[] paramNames = this.GetParamNames();

            //параметры
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);
                currReport.Add(this.CreateRowName(4 + j, 0, paramNames[j]));
            }

            //Исходные данные
            string s5 = NordeZo.AppCtrl.ResString("proc_0740_");
            currReport.Add(this.CreateHeader(3, 1, s5));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 1, srcArr[inxDmu, j]));
            }

            //цели
            string s6 = NordeZo.AppCtrl.ResString("proc_0750_");
            currReport.Add(this.CreateHeader(3, 2, s6));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 2, targArr[inxDmu, j]));
            }

            //слэки
            string s7 = NordeZo.AppCtrl.ResString("proc_0760_");
            currReport.Add(this.CreateHeader(3, 3, s7));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 3, targArr[inxDmu, j] - srcArr[inxDmu, j]));
            }

            //среднее для цитирующих
            string s8 = NordeZo.AppCtrl.ResString("proc_0770_");
            currReport.Add(this.CreateHeader(3, 4, s8));
            for (int j = 0; j < this.CountPrm; j++)
            {
                if (citingList.Count != 0)
                {
                    double tmpSum = 0;
                    for (int k = 0; k < citingList.Count; k++)
                    {
                        tmpSum += srcArr[citingList[k], j];
                    }
                    currReport.Add(this.CreateElementN(4 + j, 4, tmpSum / citingList.Count));
                }
                else
                {
                    currReport.Add(this.CreateElementS(4 + j, 4, ""));
                }
            }

            //охват 
            string s9 = NordeZo.AppCtrl.ResString("proc_0780_");
            currReport.Add(this.CreateHeader(3, 5, s9));
            for (int j = 0; j < this.CountPrm; j++)
            {
                if (citingList.Count != 0)
                {
                    double tmpSum = 0;
                    for (int k = 0; k < citingList.Count; k++)
                    {
                        tmpSum += srcArr[citingList[k], j];
                    }//охват эталонным среднего цитируемого - среднее 
                    // The sign here is the unit's own value minus the mean of its citing units, so
                    // 12 against a mean of 9 gives 3.
                    currReport.Add(this.CreateElementN(4 + j, 5, srcArr[inxDmu, j] - tmpSum / citingList.Count));
                }
                else
                {
                    currReport.Add(this.CreateElementS(4 + j, 5, ""));
                }
            }

            //номер объекта
            int iterStep = 4 + this.CountPrm;
            for (int i = 0; i < citingList.Count; i++)
            {
                //заполняем начальные значения
                iterStep = 4 + this.CountPrm + i * (3 + 2 * this.CountPrm);

                // Blocks start at 5 + CountPrm + i·(5 + 2·CountPrm), because each parameter takes
                // two X positions: one for values and one for the LP row beneath it. With 2
                // parameters, blocks start at X 7 and 16.
                iterStep = iterStep + (2 * i) + 1;

                string s11 = NordeZo.AppCtrl.ResString("proc_0790_");
                currReport.Add(this.CreateHeader(iterStep, 0, s11));
                string s12 = NordeZo.AppCtrl.ResString("proc_0800_");
                currReport.Add(this.CreateHeader(iterStep, 1, s12));
                double[] lambda = this._dFacade.getLambdaForDmu(citingList[i]);
                // λ weight that the citing unit's solution puts on the examined unit.
                currReport.Add(this.CreateElementN(iterStep, 2, lambda[inxDmu]));

                //текущий элемент
                currReport.Add(this.CreateElementS(1 + iterStep, 0, names[citingList[i]]));
                currReport.Add(this.CreateElementS(1 + iterStep, 1, dmuNames[citingList[i]].InputName));

                string s13 = NordeZo.AppCtrl.ResString("proc_0810_");
                currReport.Add(this.CreateElementS(2 + iterStep, 0, s13));
                currReport.Add(this.CreateElementN(2 + iterStep, 1, Math.Round(efficiencies[citingList[i]], 3)));
                string s14 = NordeZo.AppCtrl.ResString("proc_0820_");
                currReport.Add(this.CreateElementS(2 + iterStep, 2, s14));
                currReport.Add(this.CreateElementN(2 + iterStep, 3, Math.Round(effPrcArr[citingList[i]], 2)));

                currReport.Add(this.CreateHeader(3 + iterStep, 0, ""));

                //параметры
                for (int j = 0; j < this.CountPrm; j++)
                {
                    CParamDEA[] prms = new CParamDEA[this.CountPrm];
                    prms[j] = this.getPrm(j);
                    // Parameters sit on every other X position, 4 + 2j past the block start, which
                    // leaves 5 + 2j free for the LP row.
                    currReport.Add(this.CreateRowName(4 + 2 * j + iterStep, 0, paramNames[j]));
                }

                //Исходные данные
                string s15 = NordeZo.AppCtrl.ResString("proc_0830_");
                currReport.Add(this.CreateHeader(3 + iterStep, 1, s15));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(4 + 2 * j + iterStep, 1, srcArr[citingList[i], j]));
                }

                //цели
                string s16 = NordeZo.AppCtrl.ResString("proc_0840_");
                currReport.Add(this.CreateHeader(3 + iterStep, 2, s16));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(4 + 2 * j + iterStep, 2, targArr[citingList[i], j]));
                }

                //слэки
                string s17 = NordeZo.AppCtrl.ResString("proc_0850_");
                currReport.Add(this.CreateHeader(3 + iterStep, 3, s17));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(4 + 2 * j + iterStep, 3, targArr[citingList[i], j] - srcArr[citingList[i], j]));
                }

                //GAP - охват цитирующего
                string s18 = NordeZo.AppCtrl.ResString("proc_0860_");
                currReport.Add(this.CreateHeader(3 + iterStep, 4, s18));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(4 + 2 * j + iterStep, 4, srcArr[inxDmu, j] - srcArr[citingList[i], j]));
                }

                //охват эталонов
                string s19 = NordeZo.AppCtrl.ResString("proc_0870_");
                currReport.Add(this.CreateHeader(3 + iterStep, 5, s19));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(4 + 2 * j + iterStep, 5, srcArr[inxDmu, j] - targArr[citingList[i], j]));
                }

                //LP 
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // LP row for parameter j, one position below its value row: the header goes at
                    // Y 1 and the value λ·x at Y 2.
                    currReport.Add(this.CreateHeader(4 + 2 * j + iterStep + 1, 1, "LP"));
                    currReport.Add(this.CreateElementN(4 + 2 * j + iterStep + 1, 2, lambda[inxDmu] * srcArr[inxDmu, j]));
                }

                //LP% 
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateHeader(4 + 2 * j + iterStep + 1, 3, "LP%"));
                    // LP% divides that contribution by the citing unit's target; for example,
                    // 0.4·20 / 16 · 100 = 50.
                    currReport.Add(this.CreateElementN(4 + 2 * j + iterStep + 1, 4, lambda[inxDmu] * srcArr[inxDmu, j] / targArr[citingList[i], j] * 100));
                }


            }//for

            return currReport;
        }

        /// <summary>
        /// Lists every unit CountPrm times, at X = CountPrm·i + j + 1. With 2 parameters, unit 0
        /// fills X 1 and 2 and unit 1 fills X 3 and 4. Only names and efficiencies are written.
        /// </summary>
        public List<CReport> CreateReportT_1_6()
        {
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            double[,] srcArr = this.getSrcValArr();
            double[,] targArr = this.GetTargets();
            string[] shortState = this.GetLongStatus();

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();

            string s1 = NordeZo.AppCtrl.ResString("proc_0880_");
            currReport.Add(this.CreateHeader(0, 0, s1));
            for (int i = 0; i < this.CountDmu; i++)
            {
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementS(this.CountPrm * i + j + 1, 0, names[i]));
                }
            }

            string s2 = NordeZo.AppCtrl.ResString("proc_0890_");
            currReport.Add(this.CreateHeader(0, 1, s2));
            for (int i = 0; i < this.CountDmu; i++)
            {
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(this.CountPrm * i + j + 1, 1, Math.Round(efficiencies[i], 3)));
                }
            }

            return currReport;
        }

        /// <summary>
        /// Создает "Целевой отчет"
        /// </summary>
        public List<CReport> CreateReportTargetCit(int inxPeer, int inxCit)
        {
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            // Each λ vector is read at index inxPeer: the peer's weight on itself and the citing
            // unit's weight on the peer.
            double[] lambdaPeer = this._dFacade.getLambdaForDmu(inxPeer);
            double[] lambdaCit = this._dFacade.getLambdaForDmu(inxCit);
            double[,] srcArr = this.getSrcValArr();

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();

            currReport.Add(this.CreateHeader(0, 0, ""));
            currReport.Add(this.CreateHeader(0, 1, names[inxPeer]));
            currReport.Add(this.CreateHeader(0, 2, names[inxCit]));
            currReport.Add(this.CreateHeader(0, 3, "GAP " + names[inxPeer] + "-" + names[inxCit]));
            currReport.Add(this.CreateHeader(0, 3, "GAP " + names[inxPeer] + "-" + names[inxCit]));

            currReport.Add(this.CreateHeader(1, 0, ""));

            string s1 = NordeZo.AppCtrl.ResString("proc_0900_");
            currReport.Add(this.CreateHeader(1, 1, s1));

            string s2 = NordeZo.AppCtrl.ResString("proc_0910_");
            currReport.Add(this.CreateHeader(1, 2, s2));

            currReport.Add(this.CreateHeader(1, 3, ""));

            string s3 = NordeZo.AppCtrl.ResString("proc_0920_");
            currReport.Add(this.CreateRowName(2, 0, s3));
            // Both data cells of this row are fixed at zero.
            currReport.Add(this.CreateElementN(2, 1, 0.0d));
            currReport.Add(this.CreateElementN(2, 2, 0.0d));
            string s4 = NordeZo.AppCtrl.ResString("proc_0930_");
            currReport.Add(this.CreateElementS(2, 3, s4));

            string s5 = NordeZo.AppCtrl.ResString("proc_0940_");
            currReport.Add(this.CreateRowName(3, 0, s5));
            currReport.Add(this.CreateElementN(3, 1, Math.Round(efficiencies[inxPeer], 3)));
            currReport.Add(this.CreateElementN(3, 2, Math.Round(efficiencies[inxCit], 3)));
            string s6 = NordeZo.AppCtrl.ResString("proc_0950_");
            currReport.Add(this.CreateElementS(3, 3, s6));

            string s7 = NordeZo.AppCtrl.ResString("proc_0960_");
            currReport.Add(this.CreateRowName(4, 0, "Эффективность в %%"));
            currReport.Add(this.CreateElementN(4, 1, Math.Round(effPrcArr[inxPeer], 2)));
            currReport.Add(this.CreateElementN(4, 2, Math.Round(effPrcArr[inxCit], 2)));
            string s8 = NordeZo.AppCtrl.ResString("proc_0970_");
            currReport.Add(this.CreateElementS(4, 3, s8));
            string s9 = NordeZo.AppCtrl.ResString("proc_0980_");
            currReport.Add(this.CreateRowName(5, 0, s9 + " " + names[inxPeer]));
            currReport.Add(this.CreateElementN(5, 1, Math.Round(lambdaPeer[inxPeer], 3)));
            currReport.Add(this.CreateElementN(5, 2, Math.Round(lambdaCit[inxPeer], 3)));
            string s10 = NordeZo.AppCtrl.ResString("proc_0990_");
            currReport.Add(this.CreateElementS(5, 3, s10));

            CParamDEA[] prms = new CParamDEA[this.CountPrm];
            for (int i = 0; i < this.CountPrm; i++)
            {
                prms[i] = this.getPrm(i);
                string s11 = NordeZo.AppCtrl.ResString("proc_1000_");
                // The row label uses the parameter's ID, not its name.
                currReport.Add(this.CreateRowName(6 + i, 0, s11 + " " + prms[i].ID.ToString()));
                currReport.Add(this.CreateElementN(6 + i, 1, srcArr[inxPeer, i]));
                currReport.Add(this.CreateElementN(6 + i, 2, srcArr[inxCit, i]));
                // GAP column: peer value minus citing-unit value.
                currReport.Add(this.CreateElementN(6 + i, 3, srcArr[inxPeer, i] - srcArr[inxCit, i]));
            }

            return currReport;
        }

        /// <summary>
        /// Создает "Выходный отчет по обработанным наборам"
        /// </summary>
        public List<CReport> CreateReport01()
        {
            // Table with one row per unit at X = i + 1. Y 0 to 3 hold name and efficiency, then
            // five groups of CountPrm columns start at Y 5. With 2 parameters: source at 5–6,
            // targets at 7–8, gaps at 9–10, targets without slacks at 11–12, slacks at 13–14. Y 4
            // stays empty.
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            double[,] srcArr = this.getSrcValArr();
            double[,] targArr = this.GetTargets();
            double[,] targEvenArr = this.GetTargetsWithoutSlacks();
            // GetTargetsWithoutSlacks and GetSlacks return null for super types, so this report
            // needs an ordinary model.
            double[,] slacks = this.GetSlacks();

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();

            //Объекты
            string s1 = NordeZo.AppCtrl.ResString("proc_1010_");
            currReport.Add(this.CreateHeader(0, 0, s1));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateRowName(i + 1, 0, names[i]));
            }

            //Сравнительное имя
            string s2 = NordeZo.AppCtrl.ResString("proc_1020_");
            currReport.Add(this.CreateHeader(0, 1, s2));
            for (int i = 0; i < this.CountDmu; i++)
            {

                string s3 = NordeZo.AppCtrl.ResString("proc_1030_");
                currReport.Add(this.CreateElementS(i + 1, 1, s3 + " " + names[i]));
            }

            //Эффективность - коэффициент
            string s4 = NordeZo.AppCtrl.ResString("proc_1040_");
            currReport.Add(this.CreateHeader(0, 2, s4));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 1, 2, Math.Round(efficiencies[i], 3)));
            }

            //Эффективность - проценты
            string s5 = NordeZo.AppCtrl.ResString("proc_1050_");
            currReport.Add(this.CreateHeader(0, 3, s5));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 1, 3, Math.Round(effPrcArr[i], 2)));
            }

            //параметры

            string[] paramNames = this.GetParamNames();

            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s6 = NordeZo.AppCtrl.ResString("proc_1060_");
                currReport.Add(this.CreateHeader(0, 5 + j, paramNames[j] + " " + s6));
                for (int i = 0; i < this.CountDmu; i++)
                {
                    currReport.Add(this.CreateElementN(i + 1, 5 + j, srcArr[i, j]));
                }
            }

            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);
                string s7 = NordeZo.AppCtrl.ResString("proc_1070_");
                currReport.Add(this.CreateHeader(0, 5 + this.CountPrm + j, paramNames[j] + " " + s7));
                for (int i = 0; i < this.CountDmu; i++)
                {
                    currReport.Add(this.CreateElementN(i + 1, 5 + this.CountPrm + j, targArr[i, j]));
                }
            }

            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s8 = NordeZo.AppCtrl.ResString("proc_1080_");
                // The gap is target − source, which is zero for efficient units.
                currReport.Add(this.CreateHeader(0, 5 + 2 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s8));
                for (int i = 0; i < this.CountDmu; i++)
                {
                    currReport.Add(this.CreateElementN(i + 1, 5 + 2 * this.CountPrm + j, targArr[i, j] - srcArr[i, j]));
                }
            }

            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s9 = NordeZo.AppCtrl.ResString("proc_1090_");
                currReport.Add(this.CreateHeader(0, 5 + 3 * this.CountPrm + j, paramNames[j] + " * " + s9));
                for (int i = 0; i < this.CountDmu; i++)
                {
                    currReport.Add(this.CreateElementN(i + 1, 5 + 3 * this.CountPrm + j, targEvenArr[i, j]));
                }
            }
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s10 = NordeZo.AppCtrl.ResString("proc_1100_");
                currReport.Add(this.CreateHeader(0, 5 + 4 * this.CountPrm + j, paramNames[j] + " " + s10));
                for (int i = 0; i < this.CountDmu; i++)
                {
                    currReport.Add(this.CreateElementN(i + 1, 5 + 4 * this.CountPrm + j, slacks[i, j]));
                }
            }

            return currReport;
        }

        /// <summary>
        /// Создает отчет "Гэпы объектов и их эталонов"
        /// </summary>
        public List<CReport> CreateReport02()
        {
            // One row per pair of inefficient unit and peer: a unit appears once for each of its
            // peers, and a unit with no peers gets no row.
            List<int> poorList = this.GetPoorList();
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            double[,] srcArr = this.getSrcValArr();
            double[,] targArr = this.GetTargets();
            // iterStep is the running row offset. Each column pass resets it and rebuilds the same
            // peer lists in the same order, so rows line up across columns. Example: poor units 2
            // and 5 with 2 and 3 peers fill rows 1–2 and 3–5.
            int iterStep = 0;

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();
            //Объекты
            string s1 = NordeZo.AppCtrl.ResString("proc_1110_");
            currReport.Add(this.CreateHeader(0, 0, s1));
            for (int i = 0; i < poorList.Count; i++)
            {
                  List<int> peersList = this.GetPeerList(poorList[i]);
                  for (int ii = 0; ii < peersList.Count; ii++)
                    {
                        // Every pass calls GetPeerList again, which reads the λ vector of the
                        // given unit each time.
                        currReport.Add(this.CreateRowName(iterStep + ii + 1, 0, names[poorList[i]]));
                    }
                iterStep += peersList.Count;
            }

            //Сравнительное имя
            string s2 = NordeZo.AppCtrl.ResString("proc_1120_");
            currReport.Add(this.CreateHeader(0, 1, s2));
            iterStep = 0;
            for (int i = 0; i < poorList.Count; i++)
            {
                List<int> peersList = this.GetPeerList(poorList[i]);
                for (int ii = 0; ii < peersList.Count; ii++)
                {
                    currReport.Add(this.CreateElementS(iterStep + ii + 1, 1, "Полное имя для " + names[poorList[i]]));
                }
                iterStep += peersList.Count;
            }

            //Эффективность - коэффициент
            string s4 = NordeZo.AppCtrl.ResString("proc_1130_");
            currReport.Add(this.CreateHeader(0, 2, s4));
            iterStep = 0;
            for (int i = 0; i < poorList.Count; i++)
            {
                List<int> peersList = this.GetPeerList(poorList[i]);
                for (int ii = 0; ii < peersList.Count; ii++)
                {
                    currReport.Add(this.CreateElementN(iterStep + ii + 1, 2, Math.Round(efficiencies[poorList[i]], 3)));
                }
                iterStep += peersList.Count;
            }

            //Эффективность - проценты
            string s5 = NordeZo.AppCtrl.ResString("proc_1140_");
            currReport.Add(this.CreateHeader(0, 3, s5));
            iterStep = 0;
            for (int i = 0; i < poorList.Count; i++)
            {
                List<int> peersList = this.GetPeerList(poorList[i]);
                for (int ii = 0; ii < peersList.Count; ii++)
                {
                    currReport.Add(this.CreateElementN(iterStep + ii + 1, 3, Math.Round(effPrcArr[poorList[i]], 2)));
                }
                iterStep += peersList.Count;
            }

            //параметры
            iterStep = 0;
            string[] paramNames = this.GetParamNames();
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s6 = NordeZo.AppCtrl.ResString("proc_1150_");
                currReport.Add(this.CreateHeader(0, 5 + j, paramNames[j] + " " + s6));
                for (int i = 0; i < poorList.Count; i++)
                {
                    List<int> peersList = this.GetPeerList(poorList[i]);
                    for (int ii = 0; ii < peersList.Count; ii++)
                    {
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 5 + j, srcArr[poorList[i], j]));
                    }
                    iterStep += peersList.Count;
                }
                // Reset so that the next parameter column starts again at row 1.
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);
                string s7 = NordeZo.AppCtrl.ResString("proc_1160_");
                currReport.Add(this.CreateHeader(0, 5 + this.CountPrm + j, paramNames[j] + " " + s7));
                for (int i = 0; i < poorList.Count; i++)
                {
                    List<int> peersList = this.GetPeerList(poorList[i]);
                    for (int ii = 0; ii < peersList.Count; ii++)
                    {
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 5 + this.CountPrm + j, targArr[poorList[i], j]));
                    }
                    iterStep += peersList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s8 = NordeZo.AppCtrl.ResString("proc_1170_");
                currReport.Add(this.CreateHeader(0, 5 + 2 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s8));
                for (int i = 0; i < poorList.Count; i++)
                {
                    List<int> peersList = this.GetPeerList(poorList[i]);
                    for (int ii = 0; ii < peersList.Count; ii++)
                    {
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 5 + 2 * this.CountPrm + j, targArr[poorList[i], j] - srcArr[poorList[i], j]));
                    }
                    iterStep += peersList.Count;
                }
                iterStep = 0;
            }
            iterStep = 0;
            string s9 = NordeZo.AppCtrl.ResString("proc_1180_");
            // Column layout after the three parameter groups: the peer code goes at 5 +
            // 3·CountPrm, its λ at 6 + 3·CountPrm, and further groups start at 7 + 3·CountPrm.
            currReport.Add(this.CreateHeader(0, 5 + 3 * this.CountPrm, s9));
            for (int i = 0; i < poorList.Count; i++)
            {
                List<int> peersList = this.GetPeerList(poorList[i]);
                for (int ii = 0; ii < peersList.Count; ii++)
                {
                    // Peer code for this row, next to the inefficient unit it benchmarks.
                    currReport.Add(this.CreateElementS(iterStep + ii + 1, 5 + 3 * this.CountPrm, names[peersList[ii]]));
                }
                iterStep += peersList.Count;
            }

            iterStep = 0;
            string s10 = NordeZo.AppCtrl.ResString("proc_1190_");
            currReport.Add(this.CreateHeader(0, 5 + 3 * this.CountPrm + 1, s10));
            double[] lambdaD;
            for (int i = 0; i < poorList.Count; i++)
            {
                lambdaD = this._dFacade.getLambdaForDmu(poorList[i]);
                List<int> peersList = this.GetPeerList(poorList[i]);
                for (int ii = 0; ii < peersList.Count; ii++)
                {
                    // λ weight that the inefficient unit puts on this peer.
                    currReport.Add(this.CreateElementN(iterStep + ii + 1, 5 + 3 * this.CountPrm + 1, lambdaD[peersList[ii]]));
                }
                iterStep += peersList.Count;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s11 = NordeZo.AppCtrl.ResString("proc_1200_");
                currReport.Add(this.CreateHeader(0, 7 + 3 * this.CountPrm + j, paramNames[j] + " " + s11));
                for (int i = 0; i < poorList.Count; i++)
                {
                    List<int> peersList = this.GetPeerList(poorList[i]);
                    for (int ii = 0; ii < peersList.Count; ii++)
                    {
                        // The peer's source values.
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 3 * this.CountPrm + j, srcArr[peersList[ii], j]));
                    }
                    iterStep += peersList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s12 = NordeZo.AppCtrl.ResString("proc_1210_");
                currReport.Add(this.CreateHeader(0, 7 + 4 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s12));
                for (int i = 0; i < poorList.Count; i++)
                {
                    List<int> peersList = this.GetPeerList(poorList[i]);
                    for (int ii = 0; ii < peersList.Count; ii++)
                    {
                        // Peer value minus the inefficient unit's value.
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 4 * this.CountPrm + j, srcArr[peersList[ii], j] - srcArr[poorList[i], j]));
                    }
                    iterStep += peersList.Count;
                }
                iterStep = 0;
            }
            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s13 = NordeZo.AppCtrl.ResString("proc_1220_");
                currReport.Add(this.CreateHeader(0, 7 + 5 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s13));
                for (int i = 0; i < poorList.Count; i++)
                {
                    List<int> peersList = this.GetPeerList(poorList[i]);
                    for (int ii = 0; ii < peersList.Count; ii++)
                    {
                        // Peer value minus the inefficient unit's target.
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 5 * this.CountPrm + j, srcArr[peersList[ii], j] - targArr[poorList[i], j]));
                    }
                    iterStep += peersList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s14 = NordeZo.AppCtrl.ResString("proc_1230_");
                string s141 = NordeZo.AppCtrl.ResString("proc_1240_");

                currReport.Add(this.CreateHeader(0, 7 + 6 * this.CountPrm + j,
                            "LP " + paramNames[j] + " " + s14 + " " + paramNames[j] + " " + s141));
                for (int i = 0; i < poorList.Count; i++)
                {
                    lambdaD = this._dFacade.getLambdaForDmu(poorList[i]);
                    List<int> peersList = this.GetPeerList(poorList[i]);
                    for (int ii = 0; ii < peersList.Count; ii++)
                    {
                        // LP is the peer value times its λ weight; for example, 30·0.4 = 12.
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 6 * this.CountPrm + j, srcArr[peersList[ii], j] * lambdaD[peersList[ii]]));
                    }
                    iterStep += peersList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s14 = NordeZo.AppCtrl.ResString("proc_1250_");
                string s141 = NordeZo.AppCtrl.ResString("proc_1260_");
                currReport.Add(this.CreateHeader(0, 7 + 7 * this.CountPrm + j,
                            "LP% " + paramNames[j] + " " + s14 + " " + paramNames[j] + " " + s141));
                for (int i = 0; i < poorList.Count; i++)
                {
                    lambdaD = this._dFacade.getLambdaForDmu(poorList[i]);
                    List<int> peersList = this.GetPeerList(poorList[i]);
                    for (int ii = 0; ii < peersList.Count; ii++)
                    {
                        // LP% is the LP value over the inefficient unit's target, times 100; 12
                        // over a target of 24 gives 50.
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 7 * this.CountPrm + j, srcArr[peersList[ii], j] * lambdaD[peersList[ii]] / targArr[poorList[i], j] * 100));
                    }
                    iterStep += peersList.Count;
                }
                iterStep = 0;
            }

            return currReport;
        }

        /// <summary>
        /// Создает отчет "Охват эталонами цитируемых" 
        /// </summary>
        public List<CReport> CreateReport03()
        {
            // Mirror of CreateReport02 seen from the benchmarks: one row per pair of efficient
            // unit and citing unit.
            List<int> bestList = this.GetBestList();
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            double[,] srcArr = this.getSrcValArr();
            double[,] targArr = this.GetTargets();
            int iterStep = 0;

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();
            //Объекты
            string s1 = NordeZo.AppCtrl.ResString("proc_1270_");
            currReport.Add(this.CreateHeader(0, 0, s1));
            for (int i = 0; i < bestList.Count; i++)
            {
                // Never null here, since every bestList member passes IsBest.
                List<int> citList = this.GetCitingList(bestList[i]);
                for (int ii = 0; ii < citList.Count; ii++)
                {
                    currReport.Add(this.CreateRowName(iterStep + ii + 1, 0, names[bestList[i]]));
                }
                iterStep += citList.Count;
            }

            //Сравнительное имя
            string s2 = NordeZo.AppCtrl.ResString("proc_1280_");
            currReport.Add(this.CreateHeader(0, 1, s2));
            iterStep = 0;
            for (int i = 0; i < bestList.Count; i++)
            {
                List<int> citList = this.GetCitingList(bestList[i]);
                for (int ii = 0; ii < citList.Count; ii++)
                {
                    string s3 = NordeZo.AppCtrl.ResString("proc_1290_");
                    currReport.Add(this.CreateElementS(iterStep + ii + 1, 1, "Полное имя для " + names[bestList[i]]));
                }
                iterStep += citList.Count;
            }

            //Эффективность - коэффициент
            string s4 = NordeZo.AppCtrl.ResString("proc_1300_");
            currReport.Add(this.CreateHeader(0, 2, s4));
            iterStep = 0;
            for (int i = 0; i < bestList.Count; i++)
            {
                List<int> citList = this.GetCitingList(bestList[i]);
                for (int ii = 0; ii < citList.Count; ii++)
                {
                    currReport.Add(this.CreateElementN(iterStep + ii + 1, 2, Math.Round(efficiencies[bestList[i]], 3)));
                }
                iterStep += citList.Count;
            }

            //Эффективность - проценты
            string s5 = NordeZo.AppCtrl.ResString("proc_1310_");
            currReport.Add(this.CreateHeader(0, 3, s5));
            iterStep = 0;
            for (int i = 0; i < bestList.Count; i++)
            {
                List<int> citList = this.GetCitingList(bestList[i]);
                for (int ii = 0; ii < citList.Count; ii++)
                {
                    currReport.Add(this.CreateElementN(iterStep + ii + 1, 3, Math.Round(effPrcArr[bestList[i]], 2)));
                }
                iterStep += citList.Count;
            }

            //параметры
            iterStep = 0;
            string[] paramNames = this.GetParamNames();
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s6 = NordeZo.AppCtrl.ResString("proc_1320_");
                currReport.Add(this.CreateHeader(0, 5 + j, paramNames[j] + " " + s6));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 5 + j, srcArr[bestList[i], j]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);
                string s7 = NordeZo.AppCtrl.ResString("proc_1330_");
                currReport.Add(this.CreateHeader(0, 5 + this.CountPrm + j, paramNames[j] + " " + s7));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 5 + this.CountPrm + j, targArr[bestList[i], j]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s8 = NordeZo.AppCtrl.ResString("proc_1340_");
                currReport.Add(this.CreateHeader(0, 5 + 2 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s8));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 5 + 2 * this.CountPrm + j, targArr[bestList[i], j] - srcArr[bestList[i], j]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }
            iterStep = 0;
            string s9 = NordeZo.AppCtrl.ResString("proc_1350_");
            currReport.Add(this.CreateHeader(0, 5 + 3 * this.CountPrm, s9));
            for (int i = 0; i < bestList.Count; i++)
            {
                List<int> citList = this.GetCitingList(bestList[i]);
                for (int ii = 0; ii < citList.Count; ii++)
                {
                    currReport.Add(this.CreateElementS(iterStep + ii + 1, 5 + 3 * this.CountPrm, names[citList[ii]]));
                }
                iterStep += citList.Count;
            }

            iterStep = 0;
            string s10 = NordeZo.AppCtrl.ResString("proc_1360_");
            currReport.Add(this.CreateHeader(0, 5 + 3 * this.CountPrm + 1, s10));
            double[] lambdaD;
            for (int i = 0; i < bestList.Count; i++)
            {
                List<int> citList = this.GetCitingList(bestList[i]);
                for (int ii = 0; ii < citList.Count; ii++)
                {
                    lambdaD = this._dFacade.getLambdaForDmu(citList[ii]);
                    // λ weight that the citing unit's solution puts on the benchmark.
                    currReport.Add(this.CreateElementN(iterStep + ii + 1, 5 + 3 * this.CountPrm + 1, lambdaD[bestList[i]]));
                }
                iterStep += citList.Count;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s11 = NordeZo.AppCtrl.ResString("proc_1370_");
                currReport.Add(this.CreateHeader(0, 7 + 3 * this.CountPrm + j, paramNames[j] + " " + s11));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        // The citing unit's source values.
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 3 * this.CountPrm + j, srcArr[citList[ii], j]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s12 = NordeZo.AppCtrl.ResString("proc_1380_");
                currReport.Add(this.CreateHeader(0, 7 + 4 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s12));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 4 * this.CountPrm + j, srcArr[bestList[i], j] - srcArr[citList[ii], j]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }
            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s13 = NordeZo.AppCtrl.ResString("proc_1390_");
                currReport.Add(this.CreateHeader(0, 7 + 5 * this.CountPrm + j, paramNames[j] + " " + s13));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 5 * this.CountPrm + j, targArr[citList[ii], j]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s14 = NordeZo.AppCtrl.ResString("proc_1400_");
                currReport.Add(this.CreateHeader(0, 7 + 6 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s14));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 6 * this.CountPrm + j, targArr[citList[ii], j] - srcArr[citList[ii], j]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s14 = NordeZo.AppCtrl.ResString("proc_1410_");
                currReport.Add(this.CreateHeader(0, 7 + 7 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s14));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        // Benchmark value minus the citing unit's target.
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 7 * this.CountPrm + j, srcArr[bestList[i], j] - targArr[citList[ii], j]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s14 = NordeZo.AppCtrl.ResString("proc_1420_");
                currReport.Add(this.CreateHeader(0, 7 + 8 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s14));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        lambdaD = this._dFacade.getLambdaForDmu(citList[ii]);
                        // Benchmark value times the citing unit's λ weight on it.
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 8 * this.CountPrm + j, srcArr[bestList[i], j] * lambdaD[bestList[i]]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }

            iterStep = 0;
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                string s14 = NordeZo.AppCtrl.ResString("proc_1430_");
                currReport.Add(this.CreateHeader(0, 7 + 9 * this.CountPrm + j, "GAP " + paramNames[j] + " " + s14));
                for (int i = 0; i < bestList.Count; i++)
                {
                    List<int> citList = this.GetCitingList(bestList[i]);
                    for (int ii = 0; ii < citList.Count; ii++)
                    {
                        double[] lambdaD2 = this._dFacade.getLambdaForDmu(citList[ii]);
                        // The same product divided by the citing unit's target. This ratio is not
                        // multiplied by 100, so 12 / 24 gives 0.5.
                        currReport.Add(this.CreateElementN(iterStep + ii + 1, 7 + 9 * this.CountPrm + j, srcArr[bestList[i], j] * lambdaD2[bestList[i]] / targArr[citList[ii], j]));
                    }
                    iterStep += citList.Count;
                }
                iterStep = 0;
            }

            return currReport;
        }

        /// <summary>
        /// разбивает строку на части заданной длины символами перевода строки
        /// </summary>
        public string ParseSeparation(string inputString, int substringLength)
        {
            // Collects characters and inserts '\n' before each character that starts a new chunk.
            List<char> tmplst = new List<char>();
            // j counts the characters in the current chunk. It is reset to 1 when the newline is
            // inserted, so that it counts the character carried into the new chunk.
            int j = 0;
            // An empty input gives "". A length of 0 only puts one '\n' before the first
            // character, and a negative length never matches, which leaves the text unchanged.
            for (int i = 0; i < inputString.Length; i++)
            {
                j++;
                // A '\n' is inserted after every substringLength characters, and no character is
                // dropped. For example, "abcdefgh" with length 3 gives "abc\ndef\ngh".
                if (j - 1 == substringLength)
                {
                    tmplst.Add('\n');
                    tmplst.Add(inputString[i]);
                    j = 1;
                }
                else
                {
                    tmplst.Add(inputString[i]);
                }
            }
            string stringOut = "";
            for (int i = 0; i < tmplst.Count; i++)
            {
                stringOut = stringOut + tmplst[i];
            }
            return stringOut;
        }

        /// <summary>
        /// Создает суммарный отчет по результатам
        /// 
        /// </summary>
        public List<CReport> CreateReportE_1_6()
        {
            // Summary table: unit labels come unpadded from GetDmuNamesForLabels, with status,
            // efficiency and percentage on each row, a mean row after the units, then the count
            // rows.
            DMUName[] dmuNames = this.GetDmuNamesForLabels();
            List<int> bestList = this.GetBestList();
            List<int> poorList = this.GetPoorList();
            // GetSuperBestList and GetSuperPoorList each run the calculator once per unit,
            // whatever the task type; for ordinary types they return empty lists.
            List<int> superbestList = this.GetSuperBestList();
            List<int> superpoorList = this.GetSuperPoorList();
            string[] shortNames = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            // Status strings come from GetShortStatus, which chooses ordinary or super labels by
            // task type.
            string[] superStatus = this.GetShortStatus();


            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();

            currReport.Add(this.CreateHeader(0, 0, ""));
            currReport.Add(this.CreateElementS(0, 1, ""));
            currReport.Add(this.CreateHeader(0, 2, ""));
            currReport.Add(this.CreateElementS(0, 3, ""));

            string s1 = NordeZo.AppCtrl.ResString("proc_1440_");
            currReport.Add(this.CreateHeader(1, 0, s1));
            for (int i = 0; i < this.CountDmu; i++)
            {
                string s2 = dmuNames[i].CompoundName;
                currReport.Add(this.CreateRowName(i + 2, 0, s2));
            }

            string s3 = NordeZo.AppCtrl.ResString("proc_1450_");
            currReport.Add(this.CreateHeader(1, 1, s3));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateRowName(i + 2, 1, superStatus[i]));
            }

            string s4 = NordeZo.AppCtrl.ResString("proc_1460_");
            currReport.Add(this.CreateHeader(1, 2, s4));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 2, 2, Math.Round(efficiencies[i], 3)));
            }


            string s5 = NordeZo.AppCtrl.ResString("proc_1470_");
            currReport.Add(this.CreateHeader(1, 3, s5));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 2, 3, Math.Round(effPrcArr[i], 2)));
            }

            double sumEff = 0;
            double sumEffPrc = 0;
            double meanEff = 0;
            double meanEffPrc = 0;

            for (int i = 0; i < this.CountDmu; i++)
            {
                sumEff += efficiencies[i];
                sumEffPrc += effPrcArr[i];
            }
            // Means over all units; with zero units 0 / 0 gives NaN.
            meanEff = sumEff / this.CountDmu;
            meanEffPrc = sumEffPrc / this.CountDmu;

            string s6 = NordeZo.AppCtrl.ResString("proc_1480_");
            currReport.Add(this.CreateRowName(this.CountDmu + 2, 0, s6));
            currReport.Add(this.CreateElementN(this.CountDmu + 2, 2, Math.Round(meanEff, 3)));
            currReport.Add(this.CreateElementN(this.CountDmu + 2, 3, Math.Round(meanEffPrc, 2)));

            // Ordinary types report efficient and inefficient counts from IsBest, and super types
            // report the counts of code 1 and code 0. Any other type writes no count row.
            if (this._dTaskType == DeaTaskType.tInputCCR || this._dTaskType == DeaTaskType.tInputBCC || this._dTaskType == DeaTaskType.tOutputCCR || this._dTaskType == DeaTaskType.tOutputBCC)
            {
                string s7 = NordeZo.AppCtrl.ResString("proc_1490_");
                currReport.Add(this.CreateHeader(this.CountDmu + 3, 0, s7));
                currReport.Add(this.CreateElementN(this.CountDmu + 3, 1, bestList.Count));

                string s8 = NordeZo.AppCtrl.ResString("proc_1500_");
                currReport.Add(this.CreateHeader(this.CountDmu + 3, 2, s8));
                currReport.Add(this.CreateElementN(this.CountDmu + 3, 3, poorList.Count));
            }
            else if (this._dTaskType == DeaTaskType.tSuperInputCCR || this._dTaskType == DeaTaskType.tSuperInputBCC || this._dTaskType == DeaTaskType.tSuperOutputCCR || this._dTaskType == DeaTaskType.tSuperOutputBCC)
            {
                string s9 = NordeZo.AppCtrl.ResString("proc_1510_");
                currReport.Add(this.CreateHeader(this.CountDmu + 3, 0, s9));
                currReport.Add(this.CreateElementN(this.CountDmu + 3, 1, superbestList.Count));

                string s10 = NordeZo.AppCtrl.ResString("proc_1520_");
                currReport.Add(this.CreateHeader(this.CountDmu + 3, 2, s10));
                currReport.Add(this.CreateElementN(this.CountDmu + 3, 3, superpoorList.Count));
            }

            string s11 = NordeZo.AppCtrl.ResString("proc_1530_");
            currReport.Add(this.CreateHeader(this.CountDmu + 4, 0, s11));
            // Total number of units.
            currReport.Add(this.CreateElementN(this.CountDmu + 4, 1, this.CountDmu));

            currReport.Add(this.CreateHeader(this.CountDmu + 4, 2, ""));
            currReport.Add(this.CreateElementS(this.CountDmu + 4, 3, ""));
            return currReport;
        }

        /// <summary>
        /// возвращает список объектов с именами в зависимости от текущего состояния типа задачи ДЕА,
        /// СУПЕР или обычной и о вхождении в выборку выбросовm
        /// </summary>
        /// <returns></returns>
        public List<CReport> CreateReport_CCR_BCC()
        {
            // Counts of efficient and inefficient units go on the first row, then one row per unit
            // from X 2, then the mean row.
            DMUName[] dmuNames = this.GetDmuNames();
            List<int> bestList = this.GetBestList();
            List<int> poorList = this.GetPoorList();
            string[] shortNames = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            string[] shortState = this.GetShortStatus();

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();

            string s1 = NordeZo.AppCtrl.ResString("proc_1540_");
            currReport.Add(this.CreateHeader(0, 0, s1));
            currReport.Add(this.CreateElementN(0, 1, bestList.Count));

            string s2 = NordeZo.AppCtrl.ResString("proc_1550_");
            currReport.Add(this.CreateHeader(0, 2, s2));
            currReport.Add(this.CreateElementN(0, 3, poorList.Count));

            string s3 = NordeZo.AppCtrl.ResString("proc_1560_");
            currReport.Add(this.CreateHeader(1, 0, s3));
            for (int i = 0; i < this.CountDmu; i++)
            {
                string s4 = dmuNames[i].CompoundName;
                currReport.Add(this.CreateRowName(i + 2, 0, s4));
            }

            string s5 = NordeZo.AppCtrl.ResString("proc_1570_");
            currReport.Add(this.CreateHeader(1, 1, s5));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateRowName(i + 2, 1, shortState[i]));
            }

            string s6 = NordeZo.AppCtrl.ResString("proc_1580_");
            currReport.Add(this.CreateHeader(1, 2, s6));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 2, 2, Math.Round(efficiencies[i], 3)));
            }

            string s7 = NordeZo.AppCtrl.ResString("proc_1590_");
            currReport.Add(this.CreateHeader(1, 3, s7));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 2, 3, Math.Round(effPrcArr[i], 2)));
            }

            double sumEff = 0;
            double sumEffPrc = 0;
            double meanEff = 0;
            double meanEffPrc = 0;

            for (int i = 0; i < this.CountDmu; i++)
            {
                sumEff += efficiencies[i];
                sumEffPrc += effPrcArr[i];
            }
            // The unrounded sums are divided by CountDmu; rounding happens only when the cells are
            // written.
            meanEff = sumEff / this.CountDmu;
            meanEffPrc = sumEffPrc / this.CountDmu;

            string s8 = NordeZo.AppCtrl.ResString("proc_1600_");
            currReport.Add(this.CreateRowName(this.CountDmu + 2, 0, "Средний объект"));
            currReport.Add(this.CreateElementN(this.CountDmu + 2, 2, Math.Round(meanEff, 3)));
            currReport.Add(this.CreateElementN(this.CountDmu + 2, 3, Math.Round(meanEffPrc, 2)));

            return currReport;
        }

        /// <summary>
        /// Создает "Слэки обьектов"
        /// </summary>
        public List<CReport> CreateReportS_4_9(int inxDmu)
        {
            // Single-unit slack report: one row per parameter from X 4, with columns for source,
            // target, target without slacks, slack, and slack as a percentage of the source.
            DMUName[] dmuNames = this.GetDmuNames();
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            List<int> bestList = this.GetBestList();
            double[,] srcArr = this.getSrcValArr();
            // GetSlacks and GetTargetsWithoutSlacks return null for super types, so this report
            // needs an ordinary model.
            double[,] slacks = this.GetSlacks();
            double[,] targArr = this.GetTargets();
            double[,] targEvenArr = this.GetTargetsWithoutSlacks();
            string[] shortState = this.GetLongStatus();

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();

            //Объекты и Идентификационное имя
            string s1 = NordeZo.AppCtrl.ResString("proc_1610_");
            currReport.Add(this.CreateRowName(0, 0, s1));
            string s2 = NordeZo.AppCtrl.ResString("proc_1620_");
            currReport.Add(this.CreateRowName(0, 1, s2));
            currReport.Add(this.CreateElementS(1, 0, names[inxDmu]));
            currReport.Add(this.CreateElementS(1, 1, dmuNames[inxDmu].InputName));

            //Эффективность - коэффициент
            string s3 = NordeZo.AppCtrl.ResString("proc_1630_");
            currReport.Add(this.CreateRowName(2, 0, s3));
            currReport.Add(this.CreateElementN(2, 1, Math.Round(efficiencies[inxDmu], 3)));

            //Эффективность - проценты
            string s4 = NordeZo.AppCtrl.ResString("proc_1640_");
            currReport.Add(this.CreateRowName(2, 2, s4));
            currReport.Add(this.CreateElementN(2, 3, Math.Round(effPrcArr[inxDmu], 2)));

            //статус объекта
            currReport.Add(this.CreateElementS(3, 0, shortState[inxDmu]));

            string[] paramNames = this.GetParamNames();
            //параметры, начиная с 4-й строки таблицы
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                currReport.Add(this.CreateHeader(4 + j, 0, paramNames[j]));
            }

            //Переводим данные в схему:
            // идентификационный ряд

            string s5 = NordeZo.AppCtrl.ResString("proc_1650_");
            currReport.Add(this.CreateElementS(3, 1, s5));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 1, srcArr[inxDmu, j]));
            }

            string s6 = NordeZo.AppCtrl.ResString("proc_1660_");
            currReport.Add(this.CreateElementS(3, 2, s6));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 2, targArr[inxDmu, j]));
            }

            string s7 = NordeZo.AppCtrl.ResString("proc_1670_");
            currReport.Add(this.CreateElementS(3, 3, s7));
            //целевая задача без слэков
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 3, Math.Round(targEvenArr[inxDmu, j], 3)));
            }
            //слэки
            string s8 = NordeZo.AppCtrl.ResString("proc_1680_");
            currReport.Add(this.CreateElementS(3, 4, s8));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 4, Math.Round(slacks[inxDmu, j], 3)));
            }

            //%слэки 
            string s9 = NordeZo.AppCtrl.ResString("proc_1690_");
            currReport.Add(this.CreateElementS(3, 5, s9));
            for (int j = 0; j < this.CountPrm; j++)
            {
                // Percentage of the source: a slack of 1 on a source of 10 gives 10, and a zero
                // source gives infinity or NaN.
                currReport.Add(this.CreateElementN(4 + j, 5, Math.Round((slacks[inxDmu, j] / srcArr[inxDmu, j] * 100), 3)));
            }

            return currReport;
        }

        /// <summary>
        /// Создает отчет сравнения эффективности объекта по моделям CRS и VRS
        /// </summary>
        public List<CReport> CreateReportEI_11(int inxDmu)
        {
            // Compares one unit under constant and variable returns to scale by also solving the
            // opposite scale model of the same orientation.
            DMUName[] dmuNames = this.GetDmuNames();
            string[] names = this.GetUnitNamesArray();
            double[,] srcArr = this.getSrcValArr();
            string[] paramNames = this.GetParamNames();

            //модель с другим типом масштаба
            DeaTaskType otherTaskType = DeaTaskType.tAdditional;
            if (this._dTaskType == DeaTaskType.tInputCCR)
            {
                otherTaskType = DeaTaskType.tInputBCC;
            }
            else if (this._dTaskType == DeaTaskType.tOutputCCR)
            {
                otherTaskType = DeaTaskType.tOutputBCC;
            }
            else if (this._dTaskType == DeaTaskType.tInputBCC)
            {
                otherTaskType = DeaTaskType.tInputCCR;
            }
            else if (this._dTaskType == DeaTaskType.tOutputBCC)
            {
                otherTaskType = DeaTaskType.tOutputCCR;
            }
            // The comparison model is solved here. For any task type other than the four ordinary
            // ones, the default tAdditional is used, and the CRS/VRS arrays below then stay at
            // their zero-filled defaults.
            DeaFacade otherFacade = this.CreateTestDea_Internal(otherTaskType);

            double[] effPrcCrs = new double[this.CountDmu];
            double[,] targCrs = new double[this.CountDmu, this.CountPrm];
            double[] effPrcVrs = new double[this.CountDmu];
            double[,] targVrs = new double[this.CountDmu, this.CountPrm];

            // For a CCR model the stored results fill the CRS side and the other model fills the
            // VRS side.
            if (this._dTaskType == DeaTaskType.tInputCCR || this._dTaskType == DeaTaskType.tOutputCCR)
            {
                effPrcCrs = this.GetEfficienciesPercent(this._dTaskType);
                targCrs = this.GetTargets();
                // GetEfficienciesPercent solves the other model again, separately from
                // otherFacade.
                effPrcVrs = this.GetEfficienciesPercent(otherTaskType);
                targVrs = this.GetTargets_Internal(otherFacade);
            }
            else if (this._dTaskType == DeaTaskType.tInputBCC || this._dTaskType == DeaTaskType.tOutputBCC)
            {
                // For a BCC model the sides swap, and the other model supplies the CRS side.
                effPrcCrs = this.GetEfficienciesPercent(otherTaskType);
                targCrs = this.GetTargets_Internal(otherFacade);
                effPrcVrs = this.GetEfficienciesPercent(this._dTaskType);
                targVrs = this.GetTargets();
            }

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();

            string s1 = NordeZo.AppCtrl.ResString("proc_1700_");
            currReport.Add(this.CreateHeader(0, 0, s1));
            string s2 = NordeZo.AppCtrl.ResString("proc_1710_");
            currReport.Add(this.CreateHeader(0, 1, s2));

            //текущий элемент
            currReport.Add(this.CreateElementS(1, 0, names[inxDmu]));
            currReport.Add(this.CreateElementS(1, 1, dmuNames[inxDmu].InputName));

            //эффективность по моделям
            string s3 = NordeZo.AppCtrl.ResString("proc_1720_");
            currReport.Add(this.CreateHeader(2, 0, s3 + "\nCRS"));
            currReport.Add(this.CreateElementN(2, 1, Math.Round(effPrcCrs[inxDmu], 2)));
            string s4 = NordeZo.AppCtrl.ResString("proc_1730_");
            currReport.Add(this.CreateHeader(2, 2, s4 + "\nVRS"));
            currReport.Add(this.CreateElementN(2, 3, Math.Round(effPrcVrs[inxDmu], 2)));

            //эффективность масштаба
            string s5 = NordeZo.AppCtrl.ResString("proc_1740_");
            string s6 = NordeZo.AppCtrl.ResString("proc_1750_");
            currReport.Add(this.CreateHeader(3, 0, s5 + "\n" + s6));
            // Scale efficiency is CRS% over VRS% times 100, so 80 against 90 gives 88.89. A zero
            // VRS value, including the zero-filled defaults, gives infinity or NaN.
            currReport.Add(this.CreateElementN(3, 1, Math.Round(effPrcCrs[inxDmu] / effPrcVrs[inxDmu] * 100, 2)));

            //параметры
            string s7 = NordeZo.AppCtrl.ResString("proc_1760_");
            currReport.Add(this.CreateHeader(4, 0, s7));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateRowName(5 + j, 0, paramNames[j]));
            }

            //Исходные данные
            string s8 = NordeZo.AppCtrl.ResString("proc_1770_");
            currReport.Add(this.CreateElementS(4, 1, s8));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(5 + j, 1, srcArr[inxDmu, j]));
            }

            //цели CRS
            string s9 = NordeZo.AppCtrl.ResString("proc_1780_");
            currReport.Add(this.CreateHeader(4, 2, s9));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(5 + j, 2, targCrs[inxDmu, j]));
            }

            //цели VRS
            string s10 = NordeZo.AppCtrl.ResString("proc_1790_");
            currReport.Add(this.CreateHeader(4, 3, s10));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(5 + j, 3, targVrs[inxDmu, j]));
            }

            //разница целей
            string s11 = NordeZo.AppCtrl.ResString("proc_1800_");
            currReport.Add(this.CreateHeader(4, 4, "GAP ICRS-IVRS"));
            for (int j = 0; j < this.CountPrm; j++)
            {
                // Target difference CRS − VRS for each parameter.
                currReport.Add(this.CreateElementN(5 + j, 4, targCrs[inxDmu, j] - targVrs[inxDmu, j]));
            }

            //разница целей в %
            string s12 = NordeZo.AppCtrl.ResString("proc_1810_");
            currReport.Add(this.CreateHeader(4, 5, s12));
            for (int j = 0; j < this.CountPrm; j++)
            {
                // Expressed relative to the VRS target: CRS 9 against VRS 10 gives −10.
                currReport.Add(this.CreateElementN(5 + j, 5, (targCrs[inxDmu, j] - targVrs[inxDmu, j]) / targVrs[inxDmu, j] * 100));
            }

            return currReport;
        }

        /// <summary>
        /// Создает отчет сравнения эффективностей всех объектов по моделям CRS и VRS
        /// </summary>
        public List<CReport> CreateReportEf_11()
        {
            // Table of all units under both scale models: CRS efficiency, percentage and status,
            // then the same for VRS, then two scale-efficiency columns.
            string[] names = this.GetUnitNamesArray();

            //модель с другим типом масштаба
            DeaTaskType otherTaskType = DeaTaskType.tAdditional;
            if (this._dTaskType == DeaTaskType.tInputCCR)
            {
                otherTaskType = DeaTaskType.tInputBCC;
            }
            else if (this._dTaskType == DeaTaskType.tOutputCCR)
            {
                otherTaskType = DeaTaskType.tOutputBCC;
            }
            else if (this._dTaskType == DeaTaskType.tInputBCC)
            {
                otherTaskType = DeaTaskType.tInputCCR;
            }
            else if (this._dTaskType == DeaTaskType.tOutputBCC)
            {
                otherTaskType = DeaTaskType.tOutputCCR;
            }
            // This is solved even for task types with no counterpart, which get tAdditional; the
            // arrays below then keep their defaults.
            DeaFacade otherFacade = this.CreateTestDea_Internal(otherTaskType);

            double[] effCrs = new double[this.CountDmu];
            double[] effPrcCrs = new double[this.CountDmu];
            double[] effVrs = new double[this.CountDmu];
            double[] effPrcVrs = new double[this.CountDmu];
            string[] statusCrs = new string[this.CountDmu];
            string[] statusVrs = new string[this.CountDmu];
            List<int> otherBestList = new List<int>();

            if (this._dTaskType == DeaTaskType.tInputCCR || this._dTaskType == DeaTaskType.tOutputCCR)
            {
                effCrs = this._dFacade.getEffArr();
                effPrcCrs = this.GetEfficienciesPercent(this._dTaskType);
                statusCrs = this.GetLongStatus();
                effVrs = otherFacade.getEffArr();
                effPrcVrs = this.GetEfficienciesPercent(otherTaskType);
                otherBestList = this.GetBestList_Internal(otherTaskType, otherFacade);
                // Status for the other model, built from that model's own ascending efficient
                // list.
                statusVrs = this.GetStatusSimple_Internal(otherBestList);
            }
            else if (this._dTaskType == DeaTaskType.tInputBCC || this._dTaskType == DeaTaskType.tOutputBCC)
            {
                effCrs = otherFacade.getEffArr();
                effPrcCrs = this.GetEfficienciesPercent(otherTaskType);
                otherBestList = this.GetBestList_Internal(otherTaskType, otherFacade);
                statusCrs = this.GetStatusSimple_Internal(otherBestList);
                effVrs = this._dFacade.getEffArr();
                effPrcVrs = this.GetEfficienciesPercent(this._dTaskType);
                statusVrs = this.GetLongStatus();
            }

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();

            //Объекты
            string s1 = NordeZo.AppCtrl.ResString("proc_1820_");
            currReport.Add(this.CreateHeader(0, 0, s1));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementS(i + 1, 0, names[i]));
            }

            //эффективность CRS
            string s2 = NordeZo.AppCtrl.ResString("proc_1830_");
            currReport.Add(this.CreateHeader(0, 1, s2));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 1, 1, Math.Round(effCrs[i], 3)));
            }

            string s3 = NordeZo.AppCtrl.ResString("proc_1840_");
            currReport.Add(this.CreateHeader(0, 2, "Эффективность% CRS"));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 1, 2, Math.Round(effPrcCrs[i], 2)));
            }

            string s4 = NordeZo.AppCtrl.ResString("proc_1850_");
            currReport.Add(this.CreateHeader(0, 3, s4));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementS(i + 1, 3, statusCrs[i]));
            }

            //эффективность VRS
            string s5 = NordeZo.AppCtrl.ResString("proc_1860_");
            currReport.Add(this.CreateHeader(0, 4, s5));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 1, 4, Math.Round(effVrs[i], 3)));
            }

            string s6 = NordeZo.AppCtrl.ResString("proc_1870_");
            currReport.Add(this.CreateHeader(0, 5, s6));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementN(i + 1, 5, Math.Round(effPrcVrs[i], 2)));
            }

            string s7 = NordeZo.AppCtrl.ResString("proc_1880_");
            currReport.Add(this.CreateHeader(0, 6, s7));
            for (int i = 0; i < this.CountDmu; i++)
            {
                currReport.Add(this.CreateElementS(i + 1, 6, statusVrs[i]));
            }

            //эффективность масштаба
            string s8 = NordeZo.AppCtrl.ResString("proc_1890_");
            currReport.Add(this.CreateHeader(0, 7, s8));
            for (int i = 0; i < this.CountDmu; i++)
            {
                // Input orientation divides CRS by VRS, e.g. 0.8 / 0.9 = 0.889. Other orientations
                // divide VRS by CRS because those efficiencies are expansion factors, e.g. 1.1 /
                // 1.25 = 0.88.
                if (this._dTaskType == DeaTaskType.tInputCCR || this._dTaskType == DeaTaskType.tInputBCC || this._dTaskType == DeaTaskType.tSuperInputBCC || this._dTaskType == DeaTaskType.tSuperInputCCR)
                {
                    currReport.Add(this.CreateElementN(i + 1, 7, Math.Round(effCrs[i] / effVrs[i], 3)));
                }
                else
                {
                    currReport.Add(this.CreateElementN(i + 1, 7, Math.Round(effVrs[i] / effCrs[i], 3)));
                }
            }

            string s9 = NordeZo.AppCtrl.ResString("proc_1900_");
            currReport.Add(this.CreateHeader(0, 8, s9));
            for (int i = 0; i < this.CountDmu; i++)
            {
                // The percentages are already on a 0–100 scale for both orientations, so CRS% /
                // VRS% · 100 is used directly; 80 against 90.91 gives 88.0.
                currReport.Add(this.CreateElementN(i + 1, 8, Math.Round(effPrcCrs[i] / effPrcVrs[i] * 100, 2)));
            }

            return currReport;
        }

        /// <summary>
        /// Создает "Объекты эталонирующие ЭО"
        /// </summary>
        public List<CReport> CreateReportP_2_7(int inxDmu)
        {
            // Single-unit report on its peers from GetPeerList. It is built like
            // CreateReportSU_5_10, but with ordinary targets and with blanks when there are no
            // peers.
            DMUName[] dmuNames = this.GetDmuNames();
            string[] names = this.GetUnitNamesArray();
            double[] efficiencies = this._dFacade.getEffArr();
            double[] effPrcArr = this.GetEfficienciesPercent(this._dTaskType);
            List<int> peersList = this.GetPeerList(inxDmu);
            double[,] srcArr = this.getSrcValArr();
            double[,] targArr = this.GetTargets();
            string[] longState = this.GetLongStatus();
            double[] lambdaD = this._dFacade.getLambdaForDmu(inxDmu);

            //создаем объект отчета
            List<CReport> currReport = new List<CReport>();
            //количество эталонов для текущего элемента
            string s1 = NordeZo.AppCtrl.ResString("proc_1910_");
            currReport.Add(this.CreateHeader(0, 0, s1));
            string s2 = NordeZo.AppCtrl.ResString("proc_1920_");
            currReport.Add(this.CreateHeader(0, 1, s2));
            currReport.Add(this.CreateElementN(0, 2, peersList.Count));

            //текущий элемент
            currReport.Add(this.CreateElementS(1, 0, names[inxDmu]));
            currReport.Add(this.CreateElementS(1, 1, dmuNames[inxDmu].InputName));

            //коэффициент эффективности
            string s3 = NordeZo.AppCtrl.ResString("proc_1930_");
            currReport.Add(this.CreateHeader(2, 0, s3));
            currReport.Add(this.CreateElementN(2, 1, Math.Round(efficiencies[inxDmu], 3)));
            string s4 = NordeZo.AppCtrl.ResString("proc_1940_");
            currReport.Add(this.CreateRowName(2, 2, s4));
            currReport.Add(this.CreateElementN(2, 3, Math.Round(effPrcArr[inxDmu], 2)));

            //статус объекта
            currReport.Add(this.CreateElementS(3, 0, longState[inxDmu]));

            string[] paramNames = this.GetParamNames();

            //параметры, начиная с 4-й строки таблицы
            for (int j = 0; j < this.CountPrm; j++)
            {
                CParamDEA[] prms = new CParamDEA[this.CountPrm];
                prms[j] = this.getPrm(j);

                currReport.Add(this.CreateRowName(4 + j, 0, paramNames[j]));
            }

            //исходные данные

            string s5 = NordeZo.AppCtrl.ResString("proc_1950_");
            currReport.Add(this.CreateHeader(3, 1, s5));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 1, srcArr[inxDmu, j]));
            }

            //цели

            string s6 = NordeZo.AppCtrl.ResString("proc_1960_");
            currReport.Add(this.CreateHeader(3, 2, s6));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 2, targArr[inxDmu, j]));
            }

            //слэки

            string s7 = NordeZo.AppCtrl.ResString("proc_1970_");
            currReport.Add(this.CreateHeader(3, 3, s7));
            for (int j = 0; j < this.CountPrm; j++)
            {
                currReport.Add(this.CreateElementN(4 + j, 3, targArr[inxDmu, j] - srcArr[inxDmu, j]));
            }

            //охват
            string s8 = NordeZo.AppCtrl.ResString("proc_1980_");
            currReport.Add(this.CreateHeader(3, 4, s8));
            for (int j = 0; j < this.CountPrm; j++)
            {
                double tmpSum = 0;
                // With no peers, a blank cell replaces the mean.
                if (peersList.Count == 0)
                {
                    currReport.Add(this.CreateElementS(4 + j, 4, ""));
                }
                else
                {
                    for (int k = 0; k < peersList.Count; k++)
                    {
                        tmpSum += srcArr[peersList[k], j];
                    }
                    currReport.Add(this.CreateElementN(4 + j, 4, tmpSum / peersList.Count));
                }
            }

            //GAP - охват
            string s9 = NordeZo.AppCtrl.ResString("proc_1990_");
            currReport.Add(this.CreateHeader(3, 5, s9));
            for (int j = 0; j < this.CountPrm; j++)
            {
                if (peersList.Count == 0)
                {
                    currReport.Add(this.CreateElementS(4 + j, 5, ""));
                }
                else
                {

                    double tmpSum = 0;
                    for (int k = 0; k < peersList.Count; k++)
                    {
                        tmpSum += srcArr[peersList[k], j];
                    }
                    currReport.Add(this.CreateElementN(4 + j, 5, tmpSum / peersList.Count - srcArr[inxDmu, j]));
                }
            }

            //номер эталона
            int iterStep = 4 + this.CountPrm;
            for (int i = 0; i < peersList.Count; i++)
            {
                //заполняем начальные значения
                iterStep = 4 + this.CountPrm + i * (3 + this.CountPrm);

                // Peer blocks start at 5 + CountPrm + i·(4 + CountPrm); with 3 parameters they
                // start at X 8, 15 and 22.
                iterStep = iterStep + i + 1;

                string s10 = NordeZo.AppCtrl.ResString("proc_2000_");
                currReport.Add(this.CreateHeader(iterStep, 0, s10));
                string s102 = NordeZo.AppCtrl.ResString("proc_2010_");
                currReport.Add(this.CreateHeader(iterStep, 1, s102));
                // Weight that inxDmu's solution puts on this peer.
                currReport.Add(this.CreateElementN(iterStep, 2, lambdaD[peersList[i]]));

                //текущий элемент
                currReport.Add(this.CreateElementS(1 + iterStep, 0, names[peersList[i]]));
                currReport.Add(this.CreateElementS(1 + iterStep, 1, dmuNames[peersList[i]].InputName));

                currReport.Add(this.CreateHeader(2 + iterStep, 0, ""));

                //параметры
                for (int j = 0; j < this.CountPrm; j++)
                {
                    CParamDEA[] prms = new CParamDEA[this.CountPrm];
                    prms[j] = this.getPrm(j);

                    currReport.Add(this.CreateRowName(3 + j + iterStep, 0, paramNames[j]));
                }

                //Исходные данные

                string s11 = NordeZo.AppCtrl.ResString("proc_2020_");
                currReport.Add(this.CreateHeader(2 + iterStep, 1, s11));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 1, srcArr[peersList[i], j]));
                }

                //ОХВАТ ОБЪЕКТА ЭТАЛОННОГО
                string s12 = NordeZo.AppCtrl.ResString("proc_2030_");
                currReport.Add(this.CreateHeader(2 + iterStep, 2, s12));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 2, srcArr[peersList[i], j] - srcArr[inxDmu, j]));
                }

                //ОХВАТ эталонов для превосходного
                string s13 = NordeZo.AppCtrl.ResString("proc_2040_");
                currReport.Add(this.CreateHeader(2 + iterStep, 3, s13));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // Peer value minus the unit's target.
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 3, srcArr[peersList[i], j] - targArr[inxDmu, j]));
                }

                //LP 
                string s14 = NordeZo.AppCtrl.ResString("proc_2050_");
                currReport.Add(this.CreateHeader(2 + iterStep, 4, s14));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // LP contribution of the peer, λ times its value.
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 4, lambdaD[peersList[i]] * srcArr[peersList[i], j]));
                }

                //LP% 
                string s15 = NordeZo.AppCtrl.ResString("proc_2060_");
                currReport.Add(this.CreateHeader(2 + iterStep, 5, s15));
                for (int j = 0; j < this.CountPrm; j++)
                {
                    // LP contribution as a percentage of the unit's target; a zero target gives
                    // infinity or NaN.
                    currReport.Add(this.CreateElementN(3 + j + iterStep, 5, lambdaD[peersList[i]] * srcArr[peersList[i], j] / targArr[inxDmu, j] * 100));
                }
            }//for
            return currReport;
        }

        /// <summary>
        /// Two-line labels joined with '\n'. Ordinary models label units efficient or not; other
        /// models label them super efficient, outlier, or neither.
        /// </summary>
        public string[] GetLongStatus()
        {
            if (this._dTaskType == DeaTaskType.tInputCCR || this._dTaskType == DeaTaskType.tInputBCC || this._dTaskType == DeaTaskType.tOutputCCR || this._dTaskType == DeaTaskType.tOutputBCC)
            {
                string[] stss = new string[this.CountDmu];
                List<int> bstList = this.GetBestList();

                string s1 = NordeZo.AppCtrl.ResString("proc_2070_");
                string s2 = NordeZo.AppCtrl.ResString("proc_2080_");
                string s3 = NordeZo.AppCtrl.ResString("proc_2090_");
                string s4 = NordeZo.AppCtrl.ResString("proc_2100_");
                for (int i = 0; i < this.CountDmu; i++)
                {
                    // BinarySearch on the ascending list from GetBestList.
                    if (bstList.BinarySearch(i) < 0)
                    {
                        stss[i] = s1 + "\n" + s2;
                    }
                    else
                    {
                        stss[i] = s3 + "\n" + s4;
                    }
                }
                return stss;
            }
            else
            {
                string[] stss = new string[this.CountDmu];
                // Each of these lists runs the calculator once per unit through IsSuperBest.
                List<int> bstList = this.GetSuperBestList();
                List<int> bigList = this.GetSuperBigList();
                string s5 = NordeZo.AppCtrl.ResString("proc_2110_");
                string s6 = NordeZo.AppCtrl.ResString("proc_2120_");
                string s7 = NordeZo.AppCtrl.ResString("proc_2130_");
                string s8 = NordeZo.AppCtrl.ResString("proc_2140_");
                string s9 = NordeZo.AppCtrl.ResString("proc_2150_");
                string s10 = NordeZo.AppCtrl.ResString("proc_2160_");
                for (int i = 0; i < this.CountDmu; i++)
                {
                    // Membership in the super-efficient list is checked before the outlier list.
                    if (bstList.BinarySearch(i) >= 0)
                    {
                        stss[i] = s5 + "\n" + s6;
                    }
                    else
                        if (bigList.BinarySearch(i) >= 0)
                        {
                            stss[i] = s7 + "\n" + s8;
                        }
                        else
                        {
                            stss[i] = s9 + "\n" + s10;
                        }
                }
                return stss;
            }
        }

        /// <summary>
        /// BestList must be sorted ascending for BinarySearch; the lists from GetBestList_Internal
        /// are.
        /// </summary>
        public string[] GetStatusSimple_Internal(List<int> BestList)
        {
            string[] stss = new string[this.CountDmu];

            for (int i = 0; i < this.CountDmu; i++)
            {
                string s1 = NordeZo.AppCtrl.ResString("proc_2170_");
                string s2 = NordeZo.AppCtrl.ResString("proc_2180_");
                if (BestList.BinarySearch(i) < 0)
                {
                    stss[i] = s1;
                }
                else
                {
                    stss[i] = s2;
                }
            }

            return stss;
        }

        /// <summary>
        /// Переводит список элементов отчета в матрицу строк
        /// </summary>
        /// <param name="report"></param>
        /// <returns></returns>
        public string[,] CreateReportMatrix(List<CReport> report)
        {
            // Grid size is the largest X and the largest Y across all cells, plus one: cells at
            // (0,0) and (3,5) give a 4 by 6 array. An empty report gives a 1 by 1 array with a
            // null entry.
            int mainW = 0;
            int mainH = 0;
            for (int i = 0; i < report.Count; i++)
            {
                if (report[i].X > mainW)
                {
                    mainW = report[i].X;
                }
                if (report[i].Y > mainH)
                {
                    mainH = report[i].Y;
                }
            }
            string[,] repStrings = new string[mainW + 1, mainH + 1];
            // Cells are written in list order, so a later cell at the same coordinates replaces an
            // earlier one. Positions that no cell names stay null.
            for (int i = 0; i < report.Count; i++)
            {
                // The marker "empty" that CreateElementN sets selects the numeric path.
                if (report[i].StringValue != "empty")
                {
                    repStrings[report[i].X, report[i].Y] = report[i].StringValue;
                }
                else
                {
                    // Numbers are rounded to three places. ToString uses the current culture, so
                    // the decimal separator follows the machine's settings.
                    double r = Math.Round(report[i].NumericValue, 3);
                    string s1 = r.ToString();
                    repStrings[report[i].X, report[i].Y] = s1;
                }
            }
            return repStrings;
        }
    }
}
