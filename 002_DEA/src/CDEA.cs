/*
 * Holds a DEA model as lists of objects, parameters and (object, parameter, value) entries, sends
 * it to the DeaLibDN DeaCtrl solver in calcIdeals, and reads back efficiencies, ideal values,
 * lambda weights and peer pairs. Entries are kept in two lists: the main data set and a second
 * one. The Mix task types send the second set to the solver alongside the main one, and
 * TransformData swaps the two. The Clone methods build new models from the same object and
 * parameter references, with some entries replaced. Results exist only after calcIdeals, so a
 * clone must be calculated again, and accessors such as Eff, getEffArr, getLamb and CountPeers
 * need createEff or calcIdeals to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeaLibDN;

namespace DEA
{
    public class CDEA
    {
        private List<IObjDEA> _obj;
        private List<CParamDEA> _prms;
        private List<CValDEA> _vals;
        /// <summary>
        /// Second data set. calcIdeals reads it at the same positions as _vals for the Mix task
        /// types, so it must then hold at least as many entries as _vals.
        /// </summary>
        private List<CValDEA> _vals2;
        /// <summary>
        /// Ideal values produced by calcIdeals, in object-major order: for a objects and n
        /// parameters it holds a*n entries.
        /// </summary>
        private List<CValDEA> _ideals;
        private List<Peer> _peers;
        /// <summary>
        /// Efficiency records keyed by IDobj and rebuilt by createEff; objects that share an IDobj
        /// share one record.
        /// </summary>
        private Dictionary<int, CEff> _EffCol;

        /// <summary>
        /// Lambda weights from the last calcIdeals, a square matrix indexed [source object, other
        /// object]; it is null until then.
        /// </summary>
        private double[,] mLamb;
        /// <summary>
        /// Passed unchanged to the solver through setForCalc.
        /// </summary>
        private bool[] _calced;
        /// <summary>
        /// Index array for the second data set, passed to setInxData2 only for the Mix task types.
        /// </summary>
        private int[] _inx2;

        /// <summary>
        /// _peers, the lambda matrix and both arrays stay null until they are set.
        /// </summary>
        public CDEA()
        {
            _obj = new List<IObjDEA>();
            _prms = new List<CParamDEA>();
            _vals = new List<CValDEA>();
            _vals2 = new List<CValDEA>();
            _ideals = new List<CValDEA>();
            _EffCol = new Dictionary<int, CEff>();
        }

        //Создание копии модели
        public CDEA Clone()
        {
            // The copy holds the same object and parameter references and the same _calced and
            // _inx2 arrays as this model, so changes to them show in both. Efficiencies, ideals
            // and peers are not carried over.
            CDEA res = new CDEA();
            foreach (IObjDEA iObj in _obj)
            {
                res.AddObj(iObj);
            }
            foreach (CParamDEA prm in _prms)
            {
                res.AddParam(prm);
            }

            foreach (CValDEA val in _vals)
            {
                res.AddVal(val);
            }

            foreach (CValDEA val in _vals2)
            {
                res.AddVal2(val);
            }
            // Arrays are assigned by reference, not copied.
            res._calced = _calced;
            res._inx2 = _inx2;
            return res;
        }

        //Создание копии модели, но без одного ДМЕ
        //Если это супер, то указываем его индекс и вводим его выходы или входы(указывается вместо второй половтны данных)
        public CDEA CloneWithoutSuper(int inxSuperDmu_Without, double[] paramValsForSuper)
        {
            // Entries of object inxSuperDmu_Without take new values from paramValsForSuper in the
            // order the entries appear, and get parameter index j instead of their own InxPrm. The
            // array therefore needs one value per such entry, and the object's entries are assumed
            // to come in parameter order.
            CDEA res = new CDEA();
            foreach (IObjDEA iObj in _obj)
            {
                res.AddObj(iObj);
            }
            foreach (CParamDEA prm in _prms)
            {
                res.AddParam(prm);
            }

            int j = 0;
            for (int i = 0; i < _vals.Count; i++)
            {
                if (_vals[i].InxObj != inxSuperDmu_Without)
                {
                    res.AddVal(_vals[i]);
                }
                else
                {
                    // Example: if the object's entries are stored for parameters 0, 1 and 2 in
                    // that order, they become paramValsForSuper[0], [1] and [2].
                    res.AddVal(new CValDEA(inxSuperDmu_Without, j, paramValsForSuper[j]));
                    j++;
                }
            }

            // The same replacement values are used again for the second data set, counting from
            // zero.
            j = 0;
            for (int i = 0; i < _vals2.Count; i++)
            {
                if (_vals2[i].InxObj != inxSuperDmu_Without)
                {
                    res.AddVal2(_vals2[i]);
                }
                else
                {
                    res.AddVal2(new CValDEA(inxSuperDmu_Without, j, paramValsForSuper[j]));
                    j++;
                }
            }

            res._calced = _calced;
            res._inx2 = _inx2;
            return res;
        }

        //Создание копии модели, но для эффективной границы Фэна-Синха
        public CDEA CloneForEffFrontier(List<int> poorsFrontier, List<double[]> paramValsForSuper)
        {
            // Entries of objects listed in poorsFrontier are replaced with values from the
            // matching row of paramValsForSuper, and all other entries are copied. The rule
            // depends on entries being stored object-major with exactly three per object, so that
            // object k sits at positions 3k, 3k+1 and 3k+2.
            CDEA res = new CDEA();
            foreach (IObjDEA iObj in _obj)
            {
                res.AddObj(iObj);
            }
            foreach (CParamDEA prm in _prms)
            {
                res.AddParam(prm);
            }

            int d = 0, d2 = 0, d3 = 0;

            for (int i = 0; i < _vals.Count; i++)
            {
                bool found = false;

                int foundIndexInPoorFrontier = 0;
                // Finds the first position of this entry's object in poorsFrontier; found stays
                // false if the object is not listed.
                for (int j = 0; j < poorsFrontier.Count; j++)
                {
                    if (_vals[i].InxObj != poorsFrontier[j])
                        found = false;
                    else
                    {
                        found = true;
                        foundIndexInPoorFrontier = j;
                        break;
                    }
                }

                if (found == false)
                {
                    res.AddVal(_vals[i]);
                }
                else
                {
                    // Example: for inx = 2, position 6 gets parameter 0 from row[0], position 8
                    // gets parameter 2 from row[1], and position 7 gets parameter 1 from row[2].
                    // An entry of that object at any other position is not copied.
                    int inx = poorsFrontier[foundIndexInPoorFrontier];

                    d = 3 * inx; // номер k-ой ДМЕ входа 1
                    if (i == d)
                        res.AddVal(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 0, paramValsForSuper[foundIndexInPoorFrontier][0]));
                    d2 = 3 * inx + 2; // номер k-ой ДМЕ входа 2
                    if (i == d2)
                        res.AddVal(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 2, paramValsForSuper[foundIndexInPoorFrontier][1]));
                    d3 = 3 * inx + 1; // номер k-ой ДМЕ выхода 1
                    if (i == d3)
                        res.AddVal(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 1, paramValsForSuper[foundIndexInPoorFrontier][2]));
                }
            }

            // Параметры
            d = 0; d2 = 0; d3 = 0;
            // The second data set is handled with the same position rule and the same replacement
            // rows.
            for (int i = 0; i < _vals2.Count; i++)
            {
                int foundIndexInPoorFrontier = 0;
                bool found = false;

                for (int j = 0; j < poorsFrontier.Count; j++)
                {
                    if (_vals2[i].InxObj != poorsFrontier[j])
                        found = false;
                    else
                    {
                        found = true;
                        foundIndexInPoorFrontier = j;
                        break;
                    }
                }

                if (found == false)
                {
                    res.AddVal2(_vals2[i]);
                }
                else
                {
                    int inx = poorsFrontier[foundIndexInPoorFrontier];
                    d = 3 * inx; //номер k-ой ДМЕ входа 1
                    if (i == d)
                        res.AddVal2(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 0, paramValsForSuper[foundIndexInPoorFrontier][0]));
                    d2 = 3 * inx + 2; // номер k-ой ДМЕ входа 2
                    if (i == d2)
                        res.AddVal2(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 2, paramValsForSuper[foundIndexInPoorFrontier][1]));
                    d3 = 3 * inx + 1; // номер k-ой ДМЕ выхода 1
                    if (i == d3)
                        res.AddVal2(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 1, paramValsForSuper[foundIndexInPoorFrontier][2]));
                }
            }

            res._calced = _calced;
            res._inx2 = _inx2;
            return res;
        }

        public CDEA CloneNewProblem(List<int> poorsFrontier, List<double[]> paramValsForSuper)
        {
            // Works like CloneForEffFrontier, but also appends one new object.
            CDEA res = new CDEA();
            foreach (IObjDEA iObj in _obj)
            {
                res.AddObj(iObj);
            }

            // Новый ДМЕ, который будет результатом решения данной задачи
            IObjDEA obj = new CObjDEA();
            // The new object takes index _obj.Count in the result, after all copied objects. Fixed
            // values for its parameters 0, 1 and 2 are appended at the end of both data sets.
            res.AddObj(obj);

            foreach (CParamDEA prm in _prms)
            {
                res.AddParam(prm);
            }

            int d = 0, d2 = 0, d3 = 0;

            for (int i = 0; i < _vals.Count; i++)
            {
                bool found = false;

                int foundIndexInPoorFrontier = 0;
                for (int j = 0; j < poorsFrontier.Count; j++)
                {
                    if (_vals[i].InxObj != poorsFrontier[j])
                        found = false;
                    else
                    {
                        found = true;
                        foundIndexInPoorFrontier = j;
                        break;
                    }
                }

                if (found == false)
                {
                    res.AddVal(_vals[i]);
                }
                else
                {
                    int inx = poorsFrontier[foundIndexInPoorFrontier];

                    d = 3 * inx; // номер k-ой ДМЕ входа 1
                    if (i == d)
                        res.AddVal(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 0, paramValsForSuper[foundIndexInPoorFrontier][0]));
                    d2 = 3 * inx + 2; // номер k-ой ДМЕ входа 2
                    if (i == d2)
                        res.AddVal(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 2, paramValsForSuper[foundIndexInPoorFrontier][1]));
                    d3 = 3 * inx + 1; // номер k-ой ДМЕ выхода 1
                    if (i == d3)
                        res.AddVal(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 1, paramValsForSuper[foundIndexInPoorFrontier][2]));
                }
            }
            // Устанавливаем параметры для нового ДМЕ
            res.AddVal(new CValDEA(_obj.Count, 0, 12000));
            res.AddVal(new CValDEA(_obj.Count, 1, 269784));
            res.AddVal(new CValDEA(_obj.Count, 2, 4536));

            // Параметры
            d = 0; d2 = 0; d3 = 0;
            for (int i = 0; i < _vals2.Count; i++)
            {
                int foundIndexInPoorFrontier = 0;
                bool found = false;

                for (int j = 0; j < poorsFrontier.Count; j++)
                {
                    if (_vals2[i].InxObj != poorsFrontier[j])
                        found = false;
                    else
                    {
                        found = true;
                        foundIndexInPoorFrontier = j;
                        break;
                    }
                }

                if (found == false)
                {
                    res.AddVal2(_vals2[i]);
                }
                else
                {
                    int inx = poorsFrontier[foundIndexInPoorFrontier];
                    d = 3 * inx; //номер k-ой ДМЕ входа 1
                    if (i == d)
                        res.AddVal2(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 0, paramValsForSuper[foundIndexInPoorFrontier][0]));
                    d2 = 3 * inx + 2; // номер k-ой ДМЕ входа 2
                    if (i == d2)
                        res.AddVal2(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 2, paramValsForSuper[foundIndexInPoorFrontier][1]));
                    d3 = 3 * inx + 1; // номер k-ой ДМЕ выхода 1
                    if (i == d3)
                        res.AddVal2(new CValDEA(poorsFrontier[foundIndexInPoorFrontier], 1, paramValsForSuper[foundIndexInPoorFrontier][2]));
                }
            }
            // Устанавливаем параметры для нового ДМЕ
            res.AddVal2(new CValDEA(_obj.Count, 0, 12000));
            res.AddVal2(new CValDEA(_obj.Count, 1, 269784));
            res.AddVal2(new CValDEA(_obj.Count, 2, 4536));

            res._calced = _calced;
            res._inx2 = _inx2;
            return res;
        }

        public CDEA CloneForEfficientRibs(List<int> dmuIndices, List<double[]> paramsDmus, int inxX, int inxY, int inxZ)
        {
            // Builds a model made only of new objects, one per element of dmuIndices and numbered
            // from 0; of the original model, only the parameters are copied.
            CDEA res = new CDEA();

            // Добавляем n ДМУ, где n – мощность дополнения множества Xj
            for (int t = 0; t < dmuIndices.Count; t++)
            {
                IObjDEA obj = new CObjDEA();
                res.AddObj(obj);
            }

            foreach (CParamDEA prm in _prms)
            {
                res.AddParam(prm);
            }

            // Добавляем входы выходы
            for (int i = 0; i < dmuIndices.Count; i++)
            {
                // Object i gets paramsDmus[i][0], [1] and [2] at parameter indices inxX, inxY and
                // inxZ, so paramsDmus needs at least as many rows as dmuIndices has elements. The
                // same values go into both data sets.
                res.AddVal(new CValDEA(i, inxX, paramsDmus[i][0]));
                res.AddVal(new CValDEA(i, inxY, paramsDmus[i][1]));
                res.AddVal(new CValDEA(i, inxZ, paramsDmus[i][2]));
            }

            // Добавляем параметры
            for (int i = 0; i < dmuIndices.Count; i++)
            {
                res.AddVal2(new CValDEA(i, inxX, paramsDmus[i][0]));
                res.AddVal2(new CValDEA(i, inxY, paramsDmus[i][1]));
                res.AddVal2(new CValDEA(i, inxZ, paramsDmus[i][2]));
            }

            res._calced = _calced;
            res._inx2 = _inx2;
            return res;
        }

        //Получить трудоемкую структуру идеалов
        public double[,] getIdealArr()
        {
            // Cells with no entry in _ideals stay 0, so before calcIdeals the result is all zeros.
            double[,] Res = new double[this._obj.Count, this._prms.Count];
            foreach (CValDEA val in this._ideals)
            {
                Res[val.InxObj, val.InxPrm] = val.Val;
            }
            return Res;
        }
        //Функция трансформации данных, когла с входными данными так же поступают и выходные данные
        public void TransformData()
        {
            // Only the references are swapped, so a second call restores the original assignment.
            List<CValDEA> Temp;
            Temp = _vals;
            _vals = _vals2;
            _vals2 = Temp;
        }

        //--------- Переменные
        public bool[] Calced
        {
            get { return this._calced; }
            set { this._calced = value; }
        }

        public int[] Inx2
        {
            get { return _inx2; }
            set { _inx2 = value; }
        }

        //--------- Функции
        public void AddObj(IObjDEA obj)
        {
            this._obj.Add(obj);
        }

        public void AddParam(CParamDEA prm)
        {
            this._prms.Add(prm);
        }

        public void AddVal(CValDEA val)
        {
            this._vals.Add(val);
        }

        public void AddVal(int inxObj, int inxPrm, double val)
        {
            CValDEA val1 = new CValDEA(inxObj, inxPrm, val);
            this._vals.Add(val1);
        }

        public void AddVal2(CValDEA val)
        {
            this._vals2.Add(val);
        }

        public void AddVal2(int inxObj, int inxPrm, double val)
        {
            CValDEA val1 = new CValDEA(inxObj, inxPrm, val);
            this._vals2.Add(val1);
        }

        public void ClearObj()
        {
            this._obj.Clear();
        }

        public void ClearParams()
        {
            this._prms.Clear();
        }

        public void ClearVals()
        {
            this._vals.Clear();
        }

        public void sortEffLst(List<CEff> lst)
        {
            // Sorts the caller's list in place with CEff's comparer.
            lst.Sort(CEff.createComparer());
        }

        // ----- Вызовы функций

        public int CountObj { get { return this._obj.Count; } }

        public int CountPrm { get { return this._prms.Count; } }

        /// <summary>
        /// Counts only the main data set.
        /// </summary>
        public int CountVal { get { return this._vals.Count; } }

        public IObjDEA ObjItem(int inx)
        {
            return this._obj[inx];
        }

        public CParamDEA PrmItem(int inx)
        {
            return this._prms[inx];
        }

        public CValDEA ValItem(int inx)
        {
            return this._vals[inx];
        }

        public CEff Eff(int idObj)
        {
            // Throws KeyNotFoundException for an ID that has no record, for example before
            // createEff.
            return this._EffCol[idObj];
        }

        public void createEff()
        {
            // Clearing first drops the records of a previous run, so efficiencies must be
            // calculated again afterwards.
            this._EffCol.Clear();
            IObjDEA obj;
            CEff eff;
            for (int i = 0; i < this._obj.Count; i++)
            {
                obj = this._obj[i];
                // Only the first object with a given IDobj gets a record.
                if (!this._EffCol.ContainsKey(obj.IDobj))
                {
                    eff = new CEff();
                    eff.ObjDEA = obj;
                    this._EffCol.Add(obj.IDobj, eff);
                }
            }
        }

        internal List<CValDEA> getEffVals()
        {

            // Each efficiency becomes an entry with parameter 0. Its object index follows the
            // dictionary's enumeration order, not the position in _obj.
            List<CValDEA> vals = new List<CValDEA>();
            CValDEA val;
            CEff eff;
            int inx = 0;
            foreach (var KeyValue in this._EffCol)
            {
                eff = KeyValue.Value;
                val = new CValDEA(inx, 0, eff.Eff);
                vals.Add(val);
                inx++;
            }

            return vals;
        }

        public List<CEff> getEffList()
        {
            CEff eff;
            KeyValuePair<int, CEff> pEff;
            // Records come in dictionary enumeration order, and the list holds the same CEff
            // references.
            Dictionary<int, CEff>.Enumerator EnmDict = this._EffCol.GetEnumerator();
            List<CEff> Res = new List<CEff>();

            while (EnmDict.MoveNext())
            {
                pEff = EnmDict.Current;
                eff = pEff.Value;
                Res.Add(eff);
            }
            return Res;
        }

        public double[] getEffArr()
        {
            // Ordered by _obj, so Res[i] belongs to object i.
            double[] Res = new double[this._obj.Count];
            CEff eff;
            IObjDEA obj;
            for (int i = 0; i < this._obj.Count; i++)
            {
                obj = _obj[i];
                eff = _EffCol[obj.IDobj];
                Res[i] = eff.Eff;
            }
            return Res;

        }

        //--------- Главная процедура описания задачи и ее расчет
        public void calcIdeals(DeaTaskType tmdl)
        {
            // Sends the model to the solver, runs it, and stores the results: efficiency and IsBig
            // flag per object, ideal values, the lambda matrix and the peer list. At least one
            // object and one parameter are required.
            int a, n, i, j;
            CParamDEA prm;
            IObjDEA obj;
            CValDEA val;
            CValDEA val2;
            CEff eff;

            DeaCtrl dc = new DeaCtrl();
            // Rebuilding the records resets earlier efficiencies before the new run.
            createEff();
            double xval;
            // This is a numeric cast, so DeaTaskType values must match the values of TaskTypeE.
            TaskTypeE tme = (TaskTypeE)tmdl;

            a = this._obj.Count;
            n = this._prms.Count;

            if (a < 1) throw new Exception("Too few objects for DEA analysis");
            if (n < 1) throw new Exception("Too few parameters for DEA analysis");

            this.mLamb = new double[a, a];

            // Установить параметры библиотеки
            dc.put_TaskType(tme);
            dc.setDimTask(a, n);
            // The Mix types need the second data set sized before any values are set.
            if (tme == TaskTypeE.tteInputCCRMix || tme == TaskTypeE.tteOutputCCRMix)
                dc.setDimData2(a);

            for (i = 0; i < this._prms.Count; i++)
            {
                prm = this._prms[i];
                // Each parameter works out its solver variable type for this task type, and the
                // types are registered in parameter order.
                prm.calcDeaType(tme);
                dc.addVarType(prm.PrmDeaType);
            }

            // Maps (object, parameter) to the entry's position in _vals, so that ideals for big
            // objects can reuse the original entries; a later entry for the same pair overwrites
            // an earlier one.
            int[,] idx = new int[a, n];
            for (i = 0; i < this._vals.Count; i++)
            {
                val = this._vals[i];
                dc.setVal(val.InxObj, val.InxPrm, val.Val);
                idx[val.InxObj, val.InxPrm] = i;
                if (tme == TaskTypeE.tteInputCCRMix || tme == TaskTypeE.tteOutputCCRMix)
                {
                    // The second data set is read at the same position i, so entries are paired by
                    // position rather than by object and parameter.
                    val = this._vals2[i];
                    dc.setVal2(val.InxObj, val.InxPrm, val.Val);
                }
            }

            if (tme == TaskTypeE.tteInputCCRMix || tme == TaskTypeE.tteOutputCCRMix)
            {
                dc.setInxData2(this._inx2);
            }

            dc.setForCalc(this._calced);

            // Вызвать главную процедуру анализа
            n = dc.Run();

            // Any positive return code is treated as an error, and code 10000 gets its own
            // message.
            if (n > 0) // Ошибка
            {
                if (n == 10000) throw new Exception("Simplex is impossible to regularize!");
                throw new Exception("DEA analysis error!");
            }

            //Получить результат
            this._ideals = new List<CValDEA>();
            // Both lists are recreated, so results from an earlier run are dropped.
            this._peers = new List<Peer>();
            for (i = 0; i < this._obj.Count; i++)
            {
                obj = this._obj[i];
                eff = this._EffCol[obj.IDobj];
                // Solver results are read by position i in _obj, while the record is found by
                // IDobj.
                eff.Eff = dc.getEff(i);
                eff.IsBig = dc.IsDmuBig(i);
                // For objects the solver marks as big, the ideals are the object's own entries
                // from _vals rather than values from the solver.
                if (eff.IsBig)
                {
                    for (j = 0; j < this._prms.Count; j++)
                    {
                        prm = this._prms[j];
                        val = this._vals[idx[i, j]];
                        this._ideals.Add(val);
                    }
                }
                else
                {
                    for (j = 0; j < this._prms.Count; j++)
                    {
                        prm = this._prms[j];
                        // Other objects take their ideal values from the solver, one per
                        // parameter, in parameter order.
                        xval = dc.getIdealVar(i, j);
                        val = new CValDEA(i, j, xval);
                        this._ideals.Add(val);
                    }
                }

                // Clearing first keeps ideals from earlier runs from piling up on the object.
                obj.clearIdeals();
                for (j = 0; j < this._obj.Count; j++)
                {
                    this.mLamb[i, j] = dc.getLamb(i, j);
                    // Lambdas are stored for every pair, but only pairs the solver marks as ideal
                    // become peers, each carrying lambda[i, j].
                    if (dc.IsDmuIdeal(i, j))
                    {
                        obj.addIdeal(j);

                        Peer peer = new Peer();
                        peer.InxSrc = i;
                        peer.InxIdeal = j;
                        peer.Lambda = mLamb[i, j];
                        this._peers.Add(peer);
                    }
                }

            }

        }

        public double getLamb(int iDmu1, int iDmu2)
        {
            // Throws NullReferenceException before calcIdeals, because mLamb is not yet allocated.
            return this.mLamb[iDmu1, iDmu2];
        }

        public bool IsBig(int inxDmu)
        {
            CEff eff;
            // The lookup goes by the object's IDobj, so objects sharing an ID report the same
            // flag.
            IObjDEA obj = this._obj[inxDmu];
            eff = this._EffCol[obj.IDobj];
            return eff.IsBig;
        }

        /// <summary>
        /// _peers is null until calcIdeals runs.
        /// </summary>
        public int CountPeers { get { return this._peers.Count; } }

        public Peer getPeer(int inx)
        {
            return this._peers[inx];
        }
    }
}
