/*
 * Builds a Malmquist index task from a DEA data set whose object names have the form "period_DMU",
 * runs it, and writes the results to five CSV files. RunMalmTask is the entry point: it reads the
 * user settings, picks the fixed-base or the sliding-base builder, sets the orientation, calls Run
 * and then the five Save methods in turn. Both builders copy the facade's objects into an object
 * matrix with a header row and a header column, swap rows so that every DMU lists its periods in
 * one shared order, rebuild a DEA task from the matrix and then re-key each value by period index
 * and DMU index. The DeaCalculator, UsrOpt and DbFolderPath properties must be set before
 * RunMalmTask, because the builders and writers read them without null checks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace NordeZo.DeaVision
{
    /// <summary>
    /// Описывает класс для расчета индекса Мальмквиста и вывода результатов в текстовые и отчетные файлы.
    /// </summary>
    class MalmTaskRunner
    {
        // модели входных/обрабатываемых данных
        DeaCalculator _deaC;
        public List<bool> lectureChoice;
        // описывает пользовательские настройки для анализа Data Envelopment Analysis
        private UserSett _usrOpt;
        // путь к папке с входными/выходными файлами
        string _deaDbFolderPath;

        /// <summary>
        /// Settings read by RunMalmTask (period shift, base period index, calculation strategy and
        /// orientation) and by three of the writers, which invert the change ratios when InOut is
        /// Output. They are dereferenced without a null check, so they must be assigned before
        /// RunMalmTask.
        /// </summary>
        public UserSett UsrOpt
        {
            get
            {
                return _usrOpt;
            }
            set
            {

                _usrOpt = value;
            }
        }

        /// <summary>
        /// Folder into which RunMalmTask writes all five CSV files; each path is joined as this
        /// value + "\" + file name, so the value is expected without a trailing separator.
        /// </summary>
        public string DbFolderPath
        {
            get
            {
                return _deaDbFolderPath;
            }
            set
            {
                _deaDbFolderPath = value;

            }
        }


        /// <summary>
        /// Modelсостояние
        /// </summary>
        public DeaCalculator DeaCalculator
        {
            // Source of the data: RunMalmTask, both builders and the matrix helpers call
            // createFacade() on this object to reach the source Dea task and its raw value array,
            // so it must be set before RunMalmTask.
            get
            {
                return _deaC;
            }
            set
            {
                _deaC = value;
            }
        }


        /// <summary>
        /// Returns the distinct period prefixes of the source object names in first-seen order,
        /// taking the text before the first "_" of each name; a name without "_" counts as a period
        /// in full. Example: objects 2019_A, 2019_B, 2020_A give [2019, 2020]. RunMalmTask and the
        /// fixed-base builder both index this list with InxBasePeriod, so both resolve the base
        /// period against the same source order.
        /// </summary>
        private List<string> GetUniqueTimePeriodNames(DEA.CDEA sourceDeaTask)
        {
            string[] strSplitTimeAndOrg = { "_" };
            List<string> lstUniqueTimeNames = new List<string>();
            for (int iitem = 0; iitem < sourceDeaTask.CountObj; iitem++)
            {
                string nameDmu = sourceDeaTask.ObjItem(iitem).Name;
                string[] arstrSplited = nameDmu.Split(strSplitTimeAndOrg, StringSplitOptions.None);

                // Split always returns at least one element, so element 0 exists even for an empty
                // name.
                string tpName = arstrSplited[0];

                // A list rather than a set is used because its insertion order is what later
                // period indices refer to.
                if (!lstUniqueTimeNames.Contains(tpName))
                {
                    lstUniqueTimeNames.Add(tpName);
                }
            }

            return lstUniqueTimeNames;

        }

        // Получает список параметров (входов и выходов) из базы данных DEA

        private List<DEA.CParamDEA> GetDeaParametersInfo(DEA.CDEA sourceDeaTask)
        {
            // Collects the parameter items in source order; GetDeaTaskByDataMatrix adds them back
            // in this same order, so parameter index i keeps naming the same matrix column i + 1.
            List<DEA.CParamDEA> lstParamDEA = new List<DEA.CParamDEA>();

            for (int iprm = 0; iprm < sourceDeaTask.CountPrm; iprm++)
            {
                DEA.CParamDEA itemPrmDEA = sourceDeaTask.PrmItem(iprm);
                lstParamDEA.Add(itemPrmDEA);
            }

            return lstParamDEA;
        }


        // Получает DEA-объект из двумерной матрицы все периоды

        private DEA.CDEA GetDeaTaskByDataMatrix(object[,] matrDeaSourceAllPeriods, List<DEA.CParamDEA> lstParametersInfo)
        {
            // Rebuilds a DEA task from the labelled matrix: row 0 and column 0 are headers, so
            // matrix cell [r, c] becomes the value of object r - 1 and parameter c - 1. It starts
            // from a clone of the facade's task whose objects, parameters and values are then
            // cleared, so only what the matrix and the parameter list supply is filled back in.
            DEA.CDEA newDEATask = _deaC.createFacade().Dea.Clone();
            newDEATask.ClearObj();
            newDEATask.ClearParams();
            newDEATask.ClearVals();

            // Object names come from column 0 in row order, so any row swap made in the matrix
            // before this call changes the object order here and therefore the object index stored
            // with each value below.
            for (int irow = 1; irow < matrDeaSourceAllPeriods.GetLength(0); irow++)
            {
                DEA.IObjDEA objDeaUout = new DEA.CObjDEA();
                objDeaUout.Name = matrDeaSourceAllPeriods[irow, 0].ToString();

                newDEATask.AddObj(objDeaUout);
            }

            for (int iprm = 0; iprm < lstParametersInfo.Count; iprm++)
            {
                newDEATask.AddParam(lstParametersInfo[iprm]);
            }


            for (int irow = 1; irow < matrDeaSourceAllPeriods.GetLength(0); irow++)
            {
                for (int icol = 1; icol < matrDeaSourceAllPeriods.GetLength(1); icol++)
                {
                    DEA.CValDEA valDeaUout = new DEA.CValDEA((irow - 1), (icol - 1), Convert.ToDouble(matrDeaSourceAllPeriods[irow, icol]));
                    DEA.CValDEA valDeaUout2 = new DEA.CValDEA((irow - 1), (icol - 1), Convert.ToDouble(matrDeaSourceAllPeriods[irow, icol]));

                    newDEATask.AddVal(valDeaUout);
                    newDEATask.AddVal2(valDeaUout2);
                }
            }


            return newDEATask;

        }

        /// <summary>
        /// Exchanges two matrix rows in place across every column, header column included, so an
        /// object's name always moves together with its values. Swapping a row with itself leaves
        /// the matrix unchanged; an index outside the row range throws IndexOutOfRangeException on
        /// the first read, before any cell has changed.
        /// </summary>
        private void SwapMatrixRows(object[,] matrSource, int inxRow1, int inxRow2)
        {
            for (int bitem = 0; bitem < matrSource.GetLength(1); bitem++)
            {
                object objTmp = matrSource[inxRow2, bitem];
                matrSource[inxRow2, bitem] = matrSource[inxRow1, bitem];
                matrSource[inxRow1, bitem] = objTmp;
            }
        }

        /// <summary>
        /// Builds an object matrix of (CountObj + 1) rows by (CountPrm + 1) columns: cell [0,0] is
        /// an empty string, row 0 holds the parameter names, column 0 holds the object names and
        /// the body holds the facade's raw values, body cell [r, c] coming from source element [r -
        /// 1, c - 1]. Example: 2 objects and 3 parameters give a 3 x 4 matrix. The raw value array
        /// must be at least CountObj by CountPrm.
        /// </summary>
        private object[,] CreateMatrixDeaAllPeriods(DEA.CDEA dst)
        {
            object[,] matrDeaSourceAllPeriods = new object[dst.CountObj + 1, dst.CountPrm + 1];

            // This holds the row count (dimension 0) and rowsCount holds the column count
            // (dimension 1); the loops below use them in that sense.
            int columnsCount = matrDeaSourceAllPeriods.GetLength(0);
            int rowsCount = matrDeaSourceAllPeriods.GetLength(1);

            // The raw array is read once and indexed by object and parameter, matching the object
            // and parameter order of dst.
            double[,] derSourceArrayAllPeriods = _deaC.createFacade().getSrcValArr();

            for (int irow = 0; irow < columnsCount; irow++)
            {
                for (int icol = 0; icol < rowsCount; icol++)
                {
                    if (icol == 0 && irow == 0)
                    {
                        matrDeaSourceAllPeriods[irow, icol] = "";
                    }
                    else
                        if (icol == 0 && irow > 0)
                    {
                        matrDeaSourceAllPeriods[irow, icol] = dst.ObjItem(irow - 1).Name; ;
                    }
                    else
                        if (icol > 0 && irow == 0)
                    {
                        matrDeaSourceAllPeriods[irow, icol] = dst.PrmItem(icol - 1).Name;
                    }
                    else
                    {
                        matrDeaSourceAllPeriods[irow, icol] = derSourceArrayAllPeriods[irow - 1, icol - 1];
                    }

                }
            }

            return matrDeaSourceAllPeriods;
        }

        /// <summary>
        /// Pairs every source object with its period and DMU parts. Everything after the first "_"
        /// becomes PureDmuName, as in the rebuild methods: "2019_A_B" gives "A_B".
        /// </summary>
        private List<PairTimeObject> GetPairsTimeDmu(DEA.CDEA sourceDeaTask)
        {
            List<PairTimeObject> LstClasses = new List<PairTimeObject>();

            string[] strSplitTimeAndOrg = { "_" };

            for (int iitem = 0; iitem < sourceDeaTask.CountObj; iitem++)
            {
                string nameDmu = sourceDeaTask.ObjItem(iitem).Name;
                string[] arstrSplited = nameDmu.Split(strSplitTimeAndOrg, StringSplitOptions.None);

                string tpName = arstrSplited[0];
                // A name without "_" is shorter than "period_", and Substring throws
                // ArgumentOutOfRangeException.
                string pureDmuName = nameDmu.Substring((tpName + strSplitTimeAndOrg[0]).Length, nameDmu.Length - (tpName + strSplitTimeAndOrg[0]).Length);

                PairTimeObject clsTmp = new PairTimeObject();
                clsTmp.DmuNameInSourceDea = nameDmu;
                // This index is the object's position in the task passed in, one less than its row
                // in the matrix from CreateMatrixDeaAllPeriods, which is why the fixed-base
                // builder adds 1 when it looks up a row.
                clsTmp.InxDmuInSourceDea = iitem;
                clsTmp.TimePeriodName = tpName;
                clsTmp.PureDmuName = pureDmuName;


                LstClasses.Add(clsTmp);
            }

            return LstClasses;
        }

        /// <summary>
        /// Builds the fixed-base Malmquist task: the chosen base period is moved to time index 0,
        /// every DMU's rows are put into the same period order, and the values are re-keyed by
        /// (period, DMU, parameter). lstChangedUniqueTimeNames returns the period names in that new
        /// order, base first, so the writers label period pairs with the same indices the task
        /// uses. Throws when some DMU lacks a period that the first DMU has, or has one the first
        /// DMU lacks.
        /// </summary>
        private DEA.CMalmCtrl CreateMalmTaskWithFixedBase(int inxBasePeriod, out List<string> lstChangedUniqueTimeNames)
        {
            DEA.CDEA baseDeaTask = _deaC.createFacade().Dea;

            // Pairs and parameters are taken from the facade's task before any reordering; the
            // parameter list is what the rebuilt task receives.
            List<PairTimeObject> lstPairsTimeDmu = GetPairsTimeDmu(baseDeaTask);
            List<DEA.CParamDEA> lstDeaParameters = GetDeaParametersInfo(baseDeaTask);

            DEA.CMalmCtrl newMalmRawTask = new DEA.CMalmCtrl();
            string[] strSplitTimeAndOrg = { "_" };

            List<string> lstObjDuout = new List<string>();
            List<string> lstTimeNamesDuout = GetUniqueTimePeriodNames(baseDeaTask);
            // The base period name is resolved from the unmodified source order; an InxBasePeriod
            // past the last period throws ArgumentOutOfRangeException. The list is then cleared
            // and refilled below from the reordered task.
            string newBaseTimeName = lstTimeNamesDuout[inxBasePeriod];
            lstTimeNamesDuout.Clear();

            List<string> lstFullNamesDuout = new List<string>();
            List<string> lstBasicNamesDuout = new List<string>();

            object[,] matrDeaSourceAllPeriods = CreateMatrixDeaAllPeriods(baseDeaTask);

            // меняем местами строчки в матрице + 1 - это так как у матрицы есть заголовки столбцов
            string baseTimeAndDmu = newBaseTimeName + strSplitTimeAndOrg[0] + lstPairsTimeDmu[0].PureDmuName;
            // Looks for the matrix row holding the base-period record of the first object's DMU;
            // -1 remains when no object carries that exact name, and the swap below then throws.
            // Example: source order 2019_A, 2019_B, 2020_A, 2020_B with base 2020 searches for
            // 2020_A, finds it at index 2 and so at matrix row 3.
            int inxOfConcreteDmuInSource = -1;

            for (int icheck = 0; icheck < lstPairsTimeDmu.Count; icheck++)
            {
                if (lstPairsTimeDmu[icheck].DmuNameInSourceDea == baseTimeAndDmu)
                {
                    inxOfConcreteDmuInSource = icheck + 1;
                    break;
                }
            }

            // Moving that record to row 1 makes the base period the first period met in the scan
            // below, so it becomes time index 0. Continuing the example, the rows become 2020_A,
            // 2019_B, 2019_A, 2020_B and the period order becomes [2020, 2019].
            SwapMatrixRows(matrDeaSourceAllPeriods, 1, inxOfConcreteDmuInSource);

            // изменяем DEA-задачу в соответствии с изменениями в матрице
            baseDeaTask = GetDeaTaskByDataMatrix(matrDeaSourceAllPeriods, lstDeaParameters);


            // For each object of the swapped task: lstObjDuout gets its period, lstTimeNamesDuout
            // and lstBasicNamesDuout collect distinct periods and DMUs in first-seen order,
            // lstFullNamesDuout keeps the full names by position and
            // pureDmuNamesAllTimePeriodsReal keeps the DMU part by position.
            List<string> pureDmuNamesAllTimePeriodsReal = new List<string>();
            for (int iobj = 0; iobj < baseDeaTask.CountObj; iobj++)
            {
                string objName = baseDeaTask.ObjItem(iobj).Name;
                string[] arstrSplited = objName.Split(strSplitTimeAndOrg, StringSplitOptions.None);
                string nameTimePeriod = arstrSplited[0];
                lstObjDuout.Add(nameTimePeriod);

                if (!lstTimeNamesDuout.Contains(nameTimePeriod))
                {
                    lstTimeNamesDuout.Add(nameTimePeriod);
                }

                lstFullNamesDuout.Add(objName);

                string nameDmuOnly = objName.Substring((nameTimePeriod + strSplitTimeAndOrg[0]).Length, objName.Length - (nameTimePeriod + strSplitTimeAndOrg[0]).Length);

                if (!lstBasicNamesDuout.Contains(nameDmuOnly))
                {
                    lstBasicNamesDuout.Add(nameDmuOnly);
                }

                pureDmuNamesAllTimePeriodsReal.Add(nameDmuOnly);
            }

            // CountTime is the number of distinct periods, base included; the writers step through
            // CountTime - ShiftValue period pairs, so with ShiftValue 1 and three periods there
            // are two pairs.
            newMalmRawTask.CountTime = lstTimeNamesDuout.Count;

            // означает, сколько периодов должно быть в итоге. я сразу считаю, сколько будет вместе с базовым

            // составляем список уникальных DMU
            // если список уникальных не равен количеству уникальных DMU - это ошибка
            // изменить позиции элементов

            lstChangedUniqueTimeNames = new List<string>(lstTimeNamesDuout);


            // For each distinct DMU, lists the periods of its rows in current row order. In the
            // running example A gives [2020, 2019] and B gives [2019, 2020]; the first DMU's list
            // becomes the order that every other DMU is aligned to.
            List<List<string>> lstsOfTimedmus = new List<List<string>>();
            for (int iuniq = 0; iuniq < lstBasicNamesDuout.Count; iuniq++)
            {
                List<string> lstInner = new List<string>();
                for (int ilast = 0; ilast < baseDeaTask.CountObj; ilast++)
                {
                    if (pureDmuNamesAllTimePeriodsReal[ilast] == lstBasicNamesDuout[iuniq])
                        lstInner.Add(lstObjDuout[ilast]);
                }

                lstsOfTimedmus.Add(new List<string>(lstInner));
            }

            List<string> mandatoryListTimes = new List<string>(lstsOfTimedmus[0]);

            // Compares each other DMU's period list with the first DMU's as sets: any period
            // present in one list but not in the other raises the errMessageNotEnoughTimeData
            // message. Order and repeated periods are not compared here. Example: A with [2020,
            // 2019] and C with [2019] fail because 2020 is missing for C.
            for (int ialllists = 1; ialllists < lstBasicNamesDuout.Count; ialllists++)
            {
                List<string> lstConcreteSource = new List<string>(lstsOfTimedmus[ialllists]);
                bool bRes = true;
                for (int ialltimes = 0; ialltimes < mandatoryListTimes.Count; ialltimes++)
                {
                    for (int iallotherDmu = 0; iallotherDmu < lstConcreteSource.Count; iallotherDmu++)
                    {
                        string obj1 = mandatoryListTimes[ialltimes];
                        string obj2 = lstConcreteSource[iallotherDmu];

                        // если нет такого объекта хотя бы в одном временном списке - ошибка
                        if (!mandatoryListTimes.Contains(obj2) || !lstConcreteSource.Contains(obj1))
                        {
                            bRes = false;
                            break;
                        }

                    }

                    if (!bRes)
                        break;

                }

                if (!bRes)
                {
                    // The message text comes from the resources and the exception leaves the
                    // source task as it was, since only the matrix and the rebuilt clone have been
                    // changed so far.
                    string message = AppCtrl.ResString("errMessageNotEnoughTimeData");
                    throw new Exception(message);
                }

            }

            // изменяем матрицу в соответствии с порядком периоддмишек
            for (int inxList = 1; inxList < lstBasicNamesDuout.Count; inxList++)
            {
                // Aligns every other DMU to the first DMU's period order by swapping matrix rows:
                // at each position where the DMU's period differs, the row of the period found
                // there and the row of the period wanted there are exchanged. Example: B with
                // [2019, 2020] against [2020, 2019] swaps 2019_B (row 2) with 2020_B (row 4),
                // giving rows 2020_A, 2020_B, 2019_A, 2019_B. Each swap stays within one DMU's
                // rows, so the DMU at each row position never changes.
                List<string> innerCurrentList = new List<string>(lstsOfTimedmus[inxList]);

                for (int itm = 0; itm < innerCurrentList.Count; itm++)
                {
                    if (innerCurrentList[itm] != mandatoryListTimes[itm])
                    {
                        string fullName1 = innerCurrentList[itm] + strSplitTimeAndOrg[0] + lstBasicNamesDuout[inxList];

                        int inx1 = lstFullNamesDuout.IndexOf(fullName1);
                        int inx2 = lstFullNamesDuout.IndexOf(mandatoryListTimes[itm] + strSplitTimeAndOrg[0] + lstBasicNamesDuout[inxList]);

                        SwapMatrixRows(matrDeaSourceAllPeriods, inx1 + 1, inx2 + 1);

                        // Mirrors the matrix swap in innerCurrentList, so later positions are
                        // compared against the updated order; IndexOf takes the first occurrence
                        // of the wanted period.
                        string makingTmp = innerCurrentList[innerCurrentList.IndexOf(mandatoryListTimes[itm])];

                        innerCurrentList[innerCurrentList.IndexOf(mandatoryListTimes[itm])] = innerCurrentList[itm];
                        innerCurrentList[itm] = makingTmp;
                    }
                }
            }

            // изменяем
            baseDeaTask.ClearObj();
            // Objects and values are replaced from the reordered matrix while the parameters stay,
            // so parameter indices keep their meaning.
            baseDeaTask.ClearVals();

            for (int irwObj = 1; irwObj < matrDeaSourceAllPeriods.GetLength(0); irwObj++)
            {
                DEA.IObjDEA objDeaUout = new DEA.CObjDEA();
                objDeaUout.Name = matrDeaSourceAllPeriods[irwObj, 0].ToString();

                baseDeaTask.AddObj(objDeaUout);
            }


            for (int irow = 1; irow < matrDeaSourceAllPeriods.GetLength(0); irow++)
            {
                for (int icol = 1; icol < matrDeaSourceAllPeriods.GetLength(1); icol++)
                {
                    DEA.CValDEA valDeaUout = new DEA.CValDEA((irow - 1), (icol - 1), Convert.ToDouble(matrDeaSourceAllPeriods[irow, icol]));
                    DEA.CValDEA valDeaUout2 = new DEA.CValDEA((irow - 1), (icol - 1), Convert.ToDouble(matrDeaSourceAllPeriods[irow, icol]));

                    baseDeaTask.AddVal(valDeaUout);
                    baseDeaTask.AddVal2(valDeaUout2);
                }
            }


            // Period of each row in the final order; pureDmuNamesAllTimePeriodsReal is kept as
            // built before the swaps because no swap moved a row into a position held by another
            // DMU.
            lstObjDuout.Clear();
            for (int iobj = 0; iobj < baseDeaTask.CountObj; iobj++)
            {
                string objName = baseDeaTask.ObjItem(iobj).Name;
                string[] arstrSplited = objName.Split(strSplitTimeAndOrg, StringSplitOptions.None);
                string nameTimePeriod = arstrSplited[0];
                lstObjDuout.Add(nameTimePeriod);
            }


            // заполняем новую DEA-задачу в соответствии с порядком вычисления

            for (int iuniqueDmus = 0; iuniqueDmus < lstBasicNamesDuout.Count; iuniqueDmus++)
            {
                // The Malmquist task has one object per distinct DMU, named without the period, in
                // first-seen order; these are the names the writers print.
                DEA.IObjDEA objDeaUout = new DEA.CObjDEA();
                objDeaUout.Name = lstBasicNamesDuout[iuniqueDmus];

                newMalmRawTask.AddObj(objDeaUout);
            }

            for (int iparam = 0; iparam < baseDeaTask.CountPrm; iparam++)
            {
                newMalmRawTask.AddParam(baseDeaTask.PrmItem(iparam));

            }

            // Re-keys each value from (row, parameter) to (period index, DMU index, parameter).
            // Example: after reordering, row 2 holds 2019_A, so its values go to time 1 (2019 in
            // [2020, 2019]) and DMU 0 (A).
            for (int ival = 0; ival < baseDeaTask.CountVal; ival++)
            {
                DEA.CValDEA concreteVal = baseDeaTask.ValItem(ival);
                int inxTimePeriodUout = lstTimeNamesDuout.IndexOf(lstObjDuout[concreteVal.InxObj]);
                int inxDmuNew = lstBasicNamesDuout.IndexOf(pureDmuNamesAllTimePeriodsReal[concreteVal.InxObj]);

                newMalmRawTask.AddVal(inxTimePeriodUout, inxDmuNew, concreteVal.InxPrm, concreteVal.Val);
            }


            return newMalmRawTask;
        }

        /// <summary>
        /// Builds the Malmquist task for every strategy other than CalcFromeBase: periods keep
        /// their first-seen source order, DMUs are aligned to the first DMU's period order and
        /// values are re-keyed by (period, DMU, parameter), as in the fixed-base builder but
        /// without moving a base period to the front. The requested shift is then checked against
        /// the period count.
        /// </summary>
        private DEA.CMalmCtrl CreateMalmTaskWithSlidingBase(int shiftValue)
        {
            DEA.CDEA baseDeaTask = _deaC.createFacade().Dea;

            DEA.CMalmCtrl newMalmRawTask = new DEA.CMalmCtrl();

            string[] strSplitTimeAndOrg = { "_" };

            // имя перида + имя ДМУ
            List<string> lstObjDuout = new List<string>();

            // просто имена временных периодмишек
            List<string> lstTimeNamesDuout = new List<string>();
            // lstFullNamesDuout keeps each full "period_DMU" name by position, so row indices can
            // be found by name during the alignment swaps.
            List<string> lstFullNamesDuout = new List<string>();

            // просто список имен деаобъектов без указания на время
            List<string> lstBasicNamesDuout = new List<string>();

            object[,] matrDeaSourceAllPeriods = CreateMatrixDeaAllPeriods(baseDeaTask);

            // DMU part of each object name by position, read later to find each value's DMU index.
            List<string> pureDmuNamesAllTimePeriodsReal = new List<string>();

            // заполняем спиоск ДМУ в зависимости от времени
            for (int iobj = 0; iobj < baseDeaTask.CountObj; iobj++)
            {
                string objName = baseDeaTask.ObjItem(iobj).Name;
                string[] arstrSplited = objName.Split(strSplitTimeAndOrg, StringSplitOptions.None);
                string nameTimePeriod = arstrSplited[0];
                lstObjDuout.Add(nameTimePeriod);

                if (!lstTimeNamesDuout.Contains(nameTimePeriod))
                {
                    lstTimeNamesDuout.Add(nameTimePeriod);
                }

                lstFullNamesDuout.Add(objName);

                string nameDmuOnly = objName.Substring((nameTimePeriod + strSplitTimeAndOrg[0]).Length, objName.Length - (nameTimePeriod + strSplitTimeAndOrg[0]).Length);

                if (!lstBasicNamesDuout.Contains(nameDmuOnly))
                {
                    lstBasicNamesDuout.Add(nameDmuOnly);
                }

                pureDmuNamesAllTimePeriodsReal.Add(nameDmuOnly);
            }

            // определяем, сколько всего будет периодмишек
            newMalmRawTask.CountTime = lstTimeNamesDuout.Count;

            // составляем список уникальных DMU
            // если список уникальных не равен количеству уникальных DMU - это ошибка
            // изменить позиции элементов

            List<List<string>> lstsOfTimedmus = new List<List<string>>();

            // Same per-DMU period lists as in the fixed-base builder, taken from the unswapped
            // source order; the first DMU's list is the reference order.
            for (int iuniq = 0; iuniq < lstBasicNamesDuout.Count; iuniq++)
            {
                List<string> lstInner = new List<string>();
                for (int ilast = 0; ilast < baseDeaTask.CountObj; ilast++)
                {
                    if (pureDmuNamesAllTimePeriodsReal[ilast] == lstBasicNamesDuout[iuniq])
                        lstInner.Add(lstObjDuout[ilast]);
                }

                lstsOfTimedmus.Add(new List<string>(lstInner));
            }

            // необходимый список имен периодмишек
            List<string> mandatoryListTimes = new List<string>(lstsOfTimedmus[0]);
            // разбиваем имена DMU вида "период_DMU" на пары [период, DMU]

            List<PairTimeObject> LstClasses = GetPairsTimeDmu(baseDeaTask);

            // прохожу по всем DMU и изменяю значения индексов, взятых из тех списков, в которых не все периодмишки
            foreach (PairTimeObject tpDmuItem in LstClasses)
            {
                // ищу среди lstBasicNamesDuout
                if (lstBasicNamesDuout.Contains(tpDmuItem.PureDmuName))
                {
                    // Stores for each pair the position of its DMU among the distinct DMUs;
                    // PureDmuName is derived the same way as nameDmuOnly above from the same
                    // objects, so the Contains test holds for each pair.
                    tpDmuItem.InxUniqueDmu = lstBasicNamesDuout.IndexOf(tpDmuItem.PureDmuName);
                }
            }

            // Same set comparison as in the fixed-base builder: a DMU missing a period the first
            // DMU has, or having one it lacks, raises errMessageNotEnoughTimeData.
            for (int ialllists = 1; ialllists < lstBasicNamesDuout.Count; ialllists++)
            {
                List<string> lstConcreteSource = new List<string>(lstsOfTimedmus[ialllists]);
                bool bRes = true;

                for (int ialltimes = 0; ialltimes < mandatoryListTimes.Count; ialltimes++)
                {
                    for (int iallotherDmu = 0; iallotherDmu < lstConcreteSource.Count; iallotherDmu++)
                    {
                        string obj1 = mandatoryListTimes[ialltimes];
                        string obj2 = lstConcreteSource[iallotherDmu];

                        // если нет такого объекта хотя бы в одном временном списке - ошибка
                        if (!mandatoryListTimes.Contains(obj2) || !lstConcreteSource.Contains(obj1))
                        {
                            bRes = false;
                            break;
                        }

                    }

                    if (!bRes)
                        break;
                }

                if (!bRes)
                {
                    string message = AppCtrl.ResString("errMessageNotEnoughTimeData");
                    throw new Exception(message);
                }
            }

            // изменяем матрицу в соответствии с порядком периоддмишек
            for (int inxList = 1; inxList < lstBasicNamesDuout.Count; inxList++)
            {
                // Same alignment by row swaps as in the fixed-base builder; only rows of one DMU
                // are exchanged, which keeps pureDmuNamesAllTimePeriodsReal valid by position.
                List<string> innerCurrentList = new List<string>(lstsOfTimedmus[inxList]);

                for (int itm = 0; itm < innerCurrentList.Count; itm++)
                {
                    if (innerCurrentList[itm] != mandatoryListTimes[itm])
                    {
                        string fullName1 = innerCurrentList[itm] + strSplitTimeAndOrg[0] + lstBasicNamesDuout[inxList];

                        int inx1 = lstFullNamesDuout.IndexOf(fullName1);
                        int inx2 = lstFullNamesDuout.IndexOf(mandatoryListTimes[itm] + strSplitTimeAndOrg[0] + lstBasicNamesDuout[inxList]);

                        SwapMatrixRows(matrDeaSourceAllPeriods, inx1 + 1, inx2 + 1);

                        string makingTmp = innerCurrentList[innerCurrentList.IndexOf(mandatoryListTimes[itm])];

                        innerCurrentList[innerCurrentList.IndexOf(mandatoryListTimes[itm])] = innerCurrentList[itm];
                        innerCurrentList[itm] = makingTmp;
                    }
                }
            }

            // после того, как перемешали объекты, необходимо определить новое имя для ДМУ
            baseDeaTask.ClearObj();
            // Clears and refills the task obtained from the facade at the start of this method,
            // not a clone as in the fixed-base path, with objects and values in the reordered
            // matrix order.
            baseDeaTask.ClearVals();

            // добавляем в правильном порядке
            for (int irw = 1; irw < matrDeaSourceAllPeriods.GetLength(0); irw++)
            {
                DEA.IObjDEA objDeaUout = new DEA.CObjDEA();
                objDeaUout.Name = matrDeaSourceAllPeriods[irw, 0].ToString();

                baseDeaTask.AddObj(objDeaUout);
            }

            for (int irw = 1; irw < matrDeaSourceAllPeriods.GetLength(0); irw++)
            {
                for (int icol = 1; icol < matrDeaSourceAllPeriods.GetLength(1); icol++)
                {
                    DEA.CValDEA valDeaUout = new DEA.CValDEA((irw - 1), (icol - 1), Convert.ToDouble(matrDeaSourceAllPeriods[irw, icol]));
                    DEA.CValDEA valDeaUout2 = new DEA.CValDEA((irw - 1), (icol - 1), Convert.ToDouble(matrDeaSourceAllPeriods[irw, icol]));

                    baseDeaTask.AddVal(valDeaUout);
                    baseDeaTask.AddVal2(valDeaUout2);
                }
            }


            lstObjDuout = new List<string>();
            // Period of each row in the reordered order, used together with lstTimeNamesDuout to
            // find each value's time index.
            for (int iobj = 0; iobj < baseDeaTask.CountObj; iobj++)
            {
                string objName = baseDeaTask.ObjItem(iobj).Name;
                string[] arstrSplited = objName.Split(strSplitTimeAndOrg, StringSplitOptions.None);
                string nameTimePeriod = arstrSplited[0];
                lstObjDuout.Add(nameTimePeriod);
            }


            // заполняем новую DEA-задачу в соответствии с порядком вычисления
            for (int iuniqueDmus = 0; iuniqueDmus < lstBasicNamesDuout.Count; iuniqueDmus++)
            {
                // One Malmquist object per distinct DMU, then the unchanged parameters, then every
                // value re-keyed to (time index, DMU index, parameter).
                DEA.IObjDEA objDeaUout = new DEA.CObjDEA();
                objDeaUout.Name = lstBasicNamesDuout[iuniqueDmus];

                newMalmRawTask.AddObj(objDeaUout);
            }

            for (int iparam = 0; iparam < baseDeaTask.CountPrm; iparam++)
            {
                newMalmRawTask.AddParam(baseDeaTask.PrmItem(iparam));
            }

            for (int ival = 0; ival < baseDeaTask.CountVal; ival++)
            {
                DEA.CValDEA concreteVal = baseDeaTask.ValItem(ival);
                int inxTimePeriodUout = lstTimeNamesDuout.IndexOf(lstObjDuout[concreteVal.InxObj]);
                int inxDmuNew = lstBasicNamesDuout.IndexOf(pureDmuNamesAllTimePeriodsReal[concreteVal.InxObj]);

                newMalmRawTask.AddVal(inxTimePeriodUout, inxDmuNew, concreteVal.InxPrm, concreteVal.Val);
            }

            // perform explicit shift value check - если таки конкретный сдвиг

            if (shiftValue < newMalmRawTask.CountTime && newMalmRawTask.CountTime % shiftValue == 0)
            {
                // Reached only when the shift is below the period count and divides it exactly.
                // Example: with 6 periods, a shift of 2 or 3 is accepted; 4 (6 % 4 = 2) and 6 pass
                // neither test and leave ShiftValue as CMalmCtrl had it; 7 throws
                // errShiftValueExceedsCountTime. A shift of 0 passes the first test and throws
                // DivideByZeroException in the modulo.
                newMalmRawTask.ShiftValue = shiftValue;
            }
            else if (shiftValue > newMalmRawTask.CountTime)
            {
                // Only a shift strictly greater than CountTime throws here.
                string message = AppCtrl.ResString("errShiftValueExceedsCountTime");
                throw new Exception(message);
            }

            return newMalmRawTask;
        }
        /// <summary>
        /// Runs the whole Malmquist calculation and writes its reports. The base period name is
        /// looked up for every strategy, so InxBasePeriod must index an existing period even for a
        /// sliding strategy. lstTimeU starts as the source period order, which the sliding builder
        /// keeps, and the fixed-base builder replaces it with its base-first order, so the writers
        /// label period pairs in the task's own time order.
        /// </summary>
        public void RunMalmTask()
        {
            List<string> newTimePeriodNamesOfDori = GetUniqueTimePeriodNames(_deaC.createFacade().Dea);

            int shiftValue = _usrOpt.NewPeriodShiftValue;
            int inxBasePeriod = _usrOpt.InxBasePeriod;
            string basePeriodName = newTimePeriodNamesOfDori[inxBasePeriod];

            DEA.CalcStrategy malmCalcStrategy = _usrOpt.MalmCalcMethod;
            // This instance is replaced by either builder below, and Strategy is set again after
            // the call, because the builders return their own CMalmCtrl.
            DEA.CMalmCtrl newMalmRawTask = new DEA.CMalmCtrl();
            newMalmRawTask.Strategy = malmCalcStrategy;

            List<string> lstTimeU = new List<string>(newTimePeriodNamesOfDori);

            if (malmCalcStrategy == DEA.CalcStrategy.CalcFromeBase)
            {
                // The fixed-base path ignores NewPeriodShiftValue; ShiftValue 1 set next makes the
                // writers pair the base with each later period, so three periods give CountTime -
                // 1 = 2 pairs.
                newMalmRawTask = CreateMalmTaskWithFixedBase(inxBasePeriod, out lstTimeU);
                // и главное, шифт для такого типа должен быть ровно единица, так задумано
                newMalmRawTask.ShiftValue = 1;
            }
            else
            {
                // AdjacentBase, Seasonal and any other non-fixed strategy build the task here with
                // the user's shift value.
                newMalmRawTask = CreateMalmTaskWithSlidingBase(shiftValue);
            }

            newMalmRawTask.Strategy = malmCalcStrategy;

            // An InOut value other than Input or Output leaves InputOrOutputTask as CMalmCtrl set
            // it.
            if (_usrOpt.InOut == DeaInputOrOutput.Input)
            {
                newMalmRawTask.InputOrOutputTask = DEA.MalmInOrOut.MalmInput;
            }
            else if (_usrOpt.InOut == DeaInputOrOutput.Output)
            {
                newMalmRawTask.InputOrOutputTask = DEA.MalmInOrOut.MalmOutput;
            }

            // Run computes the results that getRes returns in the writers, so it must come after
            // the strategy, orientation and shift are set.
            newMalmRawTask.Run();

            // записываем все получившиеся результаты в выходной файл

            string dbFolderPath = _deaDbFolderPath;

            // File names follow prefix_extension.csv for the two result files and prefix.csv for
            // the other three. Example: fixed base with base period 2020 gives
            // Rpt2_MI_FixedBase_BasePeriod_2020.csv; Seasonal with shift 2 gives
            // Rpt2_MI_Seasonal_ShiftValue_2.csv. A strategy matching none of the three branches
            // leaves extension empty, giving Rpt2_MI_.csv.
            string extensionFileTxtAndRpt = ".csv";

            string filenameTxtSuffix = "Rpt1_MalmReportsDescription";
            string filenameMalmIndexTxtSuffix = "Rpt2_MI";
            string filenameMalmEffTxtSuffix = "Rpt3_Eff";
            string filenameMalmRegrTxtSuffix = "Rpt4_DataForRegression";
            string filenameMalmPivotTxtSuffix = "Rpt5_DataForPivotTable";
            string extension = "";
            // SaveMalmTermsToRpt later splits the index file name on "_" and "." and reads piece
            // 4, which is the base period name or the shift value in these patterns, so the word
            // order here must stay as it is.
            if (newMalmRawTask.Strategy == DEA.CalcStrategy.CalcFromeBase)
            {
                extension = "FixedBase_BasePeriod_" + basePeriodName;
            }
            else if (newMalmRawTask.Strategy == DEA.CalcStrategy.AdjacentBase)
            {
                extension = "AdjacentBase";
            }
            else if (newMalmRawTask.Strategy == DEA.CalcStrategy.Seasonal)
            {
                extension = "Seasonal_ShiftValue_" + newMalmRawTask.ShiftValue.ToString();
            }


            string filenameMalmIndexTxt = filenameMalmIndexTxtSuffix + "_" + extension + extensionFileTxtAndRpt;
            string filenameMalmEffTxt = filenameMalmEffTxtSuffix + "_" + extension + extensionFileTxtAndRpt;
            string filenameMalmIndRpt = filenameTxtSuffix + extensionFileTxtAndRpt;
            string filenameMalmRegrRpt = filenameMalmRegrTxtSuffix + extensionFileTxtAndRpt;
            string filenameMalmPivotRpt = filenameMalmPivotTxtSuffix + extensionFileTxtAndRpt;

            // Files are written in this order, each overwriting any earlier file of the same name;
            // the description file receives only the bare names of the other files, not their
            // paths.
            SaveMalmResultsToTxt(dbFolderPath + @"\" + filenameMalmIndexTxt, newMalmRawTask, lstTimeU);
            SaveMalmEfficienciesToTxt(dbFolderPath + @"\" + filenameMalmEffTxt, newMalmRawTask, lstTimeU);
            SaveMalmTermsToRpt(dbFolderPath + @"\" + filenameMalmIndRpt, newMalmRawTask, filenameMalmIndexTxt, filenameMalmEffTxt, filenameMalmRegrRpt, filenameMalmPivotRpt);
            SaveMalmResultsAndDataToRpt(dbFolderPath + @"\" + filenameMalmRegrRpt, newMalmRawTask, lstTimeU);
            SaveMalmResultsAndDataToPivotTableRpt(dbFolderPath + @"\" + filenameMalmPivotRpt, newMalmRawTask, lstTimeU);
        }



        /// <summary>
        /// Метод по сохранению результатов новаций в файл формата .csv
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="malmTask"></param>
        /// <param name="lstTimePeriodNames"></param>
        private void SaveMalmResultsToTxt(string filename, DEA.CMalmCtrl malmTask, List<string> lstTimePeriodNames)
        {
            // Writes one row per DMU and period pair with the pair number, DMU name, both period
            // names and the EC, PC, SC, TC and MI ratios with three decimals. Pairs run over itime
            // 0 to CountTime - ShiftValue - 1: periods [2019, 2020, 2021, 2022] with shift 2 give
            // (2019, 2021) and (2020, 2022). Every line, header included, ends with a list
            // separator before the line break.
            StreamWriter stream = new StreamWriter(filename, false, System.Text.Encoding.Default);
            // Cell separator and decimal mark follow CurrentUICulture; Convert.ToChar below needs
            // the decimal separator to be exactly one character or it throws FormatException.
            string listSeparator = CultureInfo.CurrentUICulture.TextInfo.ListSeparator;
            string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;


            string headerPairNumber = AppCtrl.ResString("hdrPeriodsPairNumber");
            string headerDmu = AppCtrl.ResString("malmHdrDmuName");
            string headerT1 = "t-1";
            string headerT = "t";
            string headerEC = "EC";
            string headerPC = "PC";
            string headerSC = "SC";
            string headerTC = "TC";
            string headerMI = "MI";


            stream.Write(headerPairNumber);
            stream.Write(listSeparator);

            stream.Write(headerDmu);
            stream.Write(listSeparator);

            stream.Write(headerT1);
            stream.Write(listSeparator);

            stream.Write(headerT);
            stream.Write(listSeparator);

            stream.Write(headerEC);
            stream.Write(listSeparator);

            stream.Write(headerPC);
            stream.Write(listSeparator);

            stream.Write(headerSC);
            stream.Write(listSeparator);

            stream.Write(headerTC);
            stream.Write(listSeparator);

            // собственно сам индекс Мальмквиста
            stream.Write(headerMI);
            stream.WriteLine(listSeparator);

            for (int itime = 0; itime < malmTask.CountTime - malmTask.ShiftValue; itime++)
            {
                List<DEA.MalmIndex> innerValues = malmTask.getRes(itime);

                string strPeriodTminus1 = "";
                string strPeriodT = "";
                if (malmTask.Strategy == DEA.CalcStrategy.CalcFromeBase)
                {
                    // For fixed base t-1 is always element 0, the base period in the reordered
                    // list; period names are quoted so that a name containing the list separator
                    // stays in one cell.
                    strPeriodTminus1 = "\"" + lstTimePeriodNames[0] + "\"";
                    strPeriodT = "\"" + lstTimePeriodNames[itime + malmTask.ShiftValue] + "\"";
                }
                else if (malmTask.Strategy == DEA.CalcStrategy.Seasonal || malmTask.Strategy == DEA.CalcStrategy.AdjacentBase)
                {
                    strPeriodTminus1 = "\"" + lstTimePeriodNames[itime] + "\"";
                    strPeriodT = "\"" + lstTimePeriodNames[itime + malmTask.ShiftValue] + "\"";
                }


                // ToString formats with the current culture and Replace then turns any "." into
                // the UI culture's decimal mark; when the current culture already uses another
                // mark there is no "." left to replace.
                string hiddenStrForStr = "0.000";
                // The pair number is "00" followed by the 1-based pair index, giving 001 for the
                // first pair and 0010 for the tenth, so its width grows with the index.
                string pairPeriodNumber = "00" + (itime + 1).ToString();

                for (int iobj = 0; iobj < malmTask.CountObj; iobj++)
                {
                    // The result list for a pair is indexed by the same object index as ObjItem,
                    // so entry iobj belongs to the DMU named on this row.
                    DEA.MalmIndex innerValT = innerValues[iobj];

                    string objName = malmTask.ObjItem(iobj).Name;

                    string EC = innerValT.EffChange().ToString(hiddenStrForStr);
                    string PC = innerValT.PureEffChange().ToString(hiddenStrForStr);
                    string SC = innerValT.ScaleEffChange().ToString(hiddenStrForStr);
                    string TC = innerValT.TechChange().ToString(hiddenStrForStr);
                    string MI = innerValT.MalmInx().ToString(hiddenStrForStr);

                    // For output orientation every ratio is written as its reciprocal. Example: an
                    // EffChange of 0.8 is written as 1.250 instead of 0.800; a ratio of 0 gives a
                    // double infinity rather than an exception.
                    if (_usrOpt.InOut == DeaInputOrOutput.Output)
                    {
                        EC = (1 / innerValT.EffChange()).ToString(hiddenStrForStr);
                        PC = (1 / innerValT.PureEffChange()).ToString(hiddenStrForStr);
                        SC = (1 / innerValT.ScaleEffChange()).ToString(hiddenStrForStr);
                        TC = (1 / innerValT.TechChange()).ToString(hiddenStrForStr);
                        MI = (1 / innerValT.MalmInx()).ToString(hiddenStrForStr);
                    }

                    EC = EC.Replace('.', Convert.ToChar(decimalSeparator));
                    PC = PC.Replace('.', Convert.ToChar(decimalSeparator));
                    SC = SC.Replace('.', Convert.ToChar(decimalSeparator));
                    TC = TC.Replace('.', Convert.ToChar(decimalSeparator));
                    MI = MI.Replace('.', Convert.ToChar(decimalSeparator));


                    stream.Write(pairPeriodNumber);
                    stream.Write(listSeparator);

                    stream.Write(objName);
                    stream.Write(listSeparator);

                    stream.Write(strPeriodTminus1);
                    stream.Write(listSeparator);

                    stream.Write(strPeriodT);
                    stream.Write(listSeparator);

                    stream.Write(EC);
                    stream.Write(listSeparator);

                    stream.Write(PC);
                    stream.Write(listSeparator);

                    stream.Write(SC);
                    stream.Write(listSeparator);

                    stream.Write(TC);
                    stream.Write(listSeparator);

                    stream.Write(MI);
                    stream.WriteLine(listSeparator);
                }

            }


            // Close flushes the buffered text to the file and releases it before the next writer
            // runs.
            stream.Close();
        }


        /// <summary>
        /// Метод по сохранению результатов конечных эффективностей в файл формата .csv
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="malmTask"></param>
        /// <param name="lstPeriodNames"></param>
        private void SaveMalmEfficienciesToTxt(string filename, DEA.CMalmCtrl malmTask, List<string> lstPeriodNames)
        {
            // Writes, for each DMU and period pair, the six efficiency scores behind the change
            // ratios under the CRS(t-1), CRS(t), CRSMix(t,t-1), CRSMix2(t-1,t), VRS(t-1) and
            // VRS(t) headers, with four decimals. Row layout, pair numbering and period labels
            // match SaveMalmResultsToTxt, but these scores are written as they are, without
            // inversion for output orientation.
            string listSeparator = CultureInfo.CurrentUICulture.TextInfo.ListSeparator;
            string hiddenStrForStr = "0.0000";
            string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

            StreamWriter stream = new StreamWriter(filename, false, System.Text.Encoding.Default);

            string headerPairNumber = AppCtrl.ResString("hdrPeriodsPairNumber");
            string headerDmu = AppCtrl.ResString("malmHdrDmuName");
            string headerT1 = "t-1";
            string headerT = "t";
            string headerCRStMinus1 = "CRS(t-1)";
            string headerCRSt = "CRS(t)";
            string headerCRSt_tMinus1 = "CRSMix(t,t-1)";
            string headerCRStMinus1_t = "CRSMix2(t-1,t)";
            string headerVRStMinus1 = "VRS(t-1)";
            string headerVRSt = "VRS(t)";


            stream.Write(headerPairNumber);
            stream.Write(listSeparator);

            stream.Write(headerDmu);
            stream.Write(listSeparator);

            stream.Write(headerT1);
            stream.Write(listSeparator);

            stream.Write(headerT);
            stream.Write(listSeparator);



            stream.Write(headerCRStMinus1);
            stream.Write(listSeparator);

            stream.Write(headerCRSt);
            stream.Write(listSeparator);

            // The two mixed headers are quoted because they contain a comma, which is the list
            // separator in some cultures and would otherwise split the header cell.
            stream.Write("\"" + headerCRSt_tMinus1 + "\"");
            stream.Write(listSeparator);

            stream.Write("\"" + headerCRStMinus1_t + "\"");
            stream.Write(listSeparator);

            stream.Write(headerVRStMinus1);
            stream.Write(listSeparator);

            stream.Write(headerVRSt);
            stream.WriteLine(listSeparator);

            for (int itime = 0; itime < malmTask.CountTime - malmTask.ShiftValue; itime++)
            {
                List<DEA.MalmIndex> innerValues = malmTask.getRes(itime);

                string strPeriodTminus1 = "";
                string strPeriodT = "";
                if (malmTask.Strategy == DEA.CalcStrategy.CalcFromeBase)
                {
                    strPeriodTminus1 = "\"" + lstPeriodNames[0] + "\"";
                    strPeriodT = "\"" + lstPeriodNames[itime + malmTask.ShiftValue] + "\"";
                }
                else if (malmTask.Strategy == DEA.CalcStrategy.Seasonal || malmTask.Strategy == DEA.CalcStrategy.AdjacentBase)
                {
                    strPeriodTminus1 = "\"" + lstPeriodNames[itime] + "\"";
                    strPeriodT = "\"" + lstPeriodNames[itime + malmTask.ShiftValue] + "\"";
                }



                string pairPeriodNumber = "00" + (itime + 1).ToString();

                for (int iobj = 0; iobj < malmTask.CountObj; iobj++)
                {
                    DEA.MalmIndex innerValT = innerValues[iobj];


                    string objName = malmTask.ObjItem(iobj).Name;

                    // CCRzb, CCRzc, CCRm, CCRm2, BCCzb and BCCzc are written in this order, one to
                    // one under the six headers written above.
                    string CRS_EtT = (innerValT.CCRzb).ToString(hiddenStrForStr);
                    string CRS_EtTplus1 = (innerValT.CCRzc).ToString(hiddenStrForStr);
                    string CRS_EtTplus1_EtT = (innerValT.CCRm).ToString(hiddenStrForStr);
                    string CRS_EtT_EtTplus1 = (innerValT.CCRm2).ToString(hiddenStrForStr);
                    string VRS_EtT = (innerValT.BCCzb).ToString(hiddenStrForStr);
                    string VRS_EtTplus1 = (innerValT.BCCzc).ToString(hiddenStrForStr);

                    CRS_EtT = CRS_EtT.Replace('.', Convert.ToChar(decimalSeparator));
                    CRS_EtTplus1 = CRS_EtTplus1.Replace('.', Convert.ToChar(decimalSeparator));
                    CRS_EtTplus1_EtT = CRS_EtTplus1_EtT.Replace('.', Convert.ToChar(decimalSeparator));
                    CRS_EtT_EtTplus1 = CRS_EtT_EtTplus1.Replace('.', Convert.ToChar(decimalSeparator));
                    VRS_EtT = VRS_EtT.Replace('.', Convert.ToChar(decimalSeparator));
                    VRS_EtTplus1 = VRS_EtTplus1.Replace('.', Convert.ToChar(decimalSeparator));




                    stream.Write(pairPeriodNumber);
                    stream.Write(listSeparator);

                    stream.Write(objName);
                    stream.Write(listSeparator);

                    stream.Write(strPeriodTminus1);
                    stream.Write(listSeparator);

                    stream.Write(strPeriodT);
                    stream.Write(listSeparator);



                    stream.Write(CRS_EtT);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtTplus1);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtTplus1_EtT);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtT_EtTplus1);
                    stream.Write(listSeparator);

                    stream.Write(VRS_EtT);
                    stream.Write(listSeparator);

                    stream.Write(VRS_EtTplus1);
                    stream.WriteLine(listSeparator);
                }

            }


            stream.Close();
        }

        /// <summary>
        /// Writes the description file: for each of the four data files a row with its name and a
        /// quoted description, and for the two result files one row per column pairing the column
        /// header with its localized meaning. The strategy text uses piece 4 of the index file
        /// name, so it depends on the naming done in RunMalmTask.
        /// </summary>
        private void SaveMalmTermsToRpt(string filenameMalmTermsRpt, DEA.CMalmCtrl malmTask, string filenameMalmIndexRpt, string filenameMalmEffRpt, string filenameMalmRegrRpt, string filenameMalmPivotRpt)
        {
            string listSeparator = CultureInfo.CurrentUICulture.TextInfo.ListSeparator;
            string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            StreamWriter stream = new StreamWriter(filenameMalmTermsRpt, false, System.Text.Encoding.Default);

            string[] delimValues = { "_", "." };
            // Splitting on "_" and "." turns Rpt2_MI_FixedBase_BasePeriod_2020.csv into Rpt2, MI,
            // FixedBase, BasePeriod, 2020, csv, so piece 4 is 2020; for
            // Rpt2_MI_Seasonal_ShiftValue_2.csv it is 2. A base period name that contains "." is
            // cut at the dot.
            string[] splitFileNames = filenameMalmIndexRpt.Split(delimValues, StringSplitOptions.None);

            string hdrMalmIndexTxt = "\"" + AppCtrl.ResString("strDescriptionFilenameMalmIndexRpt");
            string hdrMalmEffTxt = "\"" + AppCtrl.ResString("strDescriptionFilenameMalmEffRpt");
            string hdrMalmRegrTxt = "\"" + AppCtrl.ResString("strDescriptionFilenameMalmRegrRpt") + "\"";
            string hdrMalmPivotRpt = "\"" + AppCtrl.ResString("strDescriptionFileNameMalmPivotRpt") + "\"";

            string hdrExtension = "";
            string strMalmStrategyName = AppCtrl.ResString("strMalmStrategyName");
            string strFixedBaseStrategy = AppCtrl.ResString("strFixedBaseStrategy");
            string strAdjacentBaseStrategy = AppCtrl.ResString("strAdjacentBaseStrategy");
            string strSlidingBaseStrategy = AppCtrl.ResString("strSlidingBaseStrategy");
            string strMalmTypeName = AppCtrl.ResString("strMalmShift");

            // Piece 4 is read only in the fixed-base and seasonal branches; the adjacent name
            // Rpt2_MI_AdjacentBase.csv splits into only four pieces, so reading index 4 for it
            // would throw.
            int internalInx = 4;
            if (malmTask.Strategy == DEA.CalcStrategy.CalcFromeBase)
            {
                // fixed base
                hdrExtension = strMalmStrategyName + ": " + strFixedBaseStrategy + " " + splitFileNames[internalInx];
            }
            else if (malmTask.Strategy == DEA.CalcStrategy.AdjacentBase)
            {
                // adjacent
                hdrExtension = strMalmStrategyName + ": " + strAdjacentBaseStrategy;
            }
            else if (malmTask.Strategy == DEA.CalcStrategy.Seasonal)
            {
                // seasonal (biennial)
                hdrExtension = strMalmStrategyName + ": " + strSlidingBaseStrategy + " " + strMalmTypeName + " " + splitFileNames[internalInx];
            }

            // The index and efficiency descriptions were opened with a quote above and are closed
            // here after the strategy text, so each description ends up as one quoted cell; an
            // unmatched strategy leaves an empty pair of parentheses.
            hdrMalmIndexTxt += " (" + hdrExtension + ")\"";
            hdrMalmEffTxt += " (" + hdrExtension + ")\"";

            stream.Write(filenameMalmIndexRpt);
            stream.Write(listSeparator);
            stream.Write(hdrMalmIndexTxt);
            stream.WriteLine(listSeparator);

            string headerPairNumber = AppCtrl.ResString("hdrPeriodsPairNumber");
            string headerDmu = AppCtrl.ResString("malmHdrDmuName");
            string headerT1 = "t-1";
            string headerT = "t";
            string headerEC = "EC";
            string headerPC = "PC";
            string headerSC = "SC";
            string headerTC = "TC";
            string headerMI = "MI";

            string headerName = AppCtrl.ResString("strDescriptionDmuName");
            string headerBasePeriod = AppCtrl.ResString("malmHdrBasePeriod");
            string headerNewPeriod = AppCtrl.ResString("malmHdrNewPeriod");
            string headerECT = AppCtrl.ResString("malmHdrEffChange");
            string headerPECT = AppCtrl.ResString("malmHdrPureEffChange");
            string headerSECT = AppCtrl.ResString("malmHdrScaleEffChange");            
            string headerTECT = AppCtrl.ResString("malmHdrTechChange");
            string headerMIT = AppCtrl.ResString("malmHdrMalmIndex");

            // Each row of this block pairs one column header of the index file with its localized
            // description, in the same column order as that file.
            stream.Write(headerDmu);
            stream.Write(listSeparator);
            stream.Write(headerName);
            stream.WriteLine(listSeparator);

            stream.Write(headerT1);
            stream.Write(listSeparator);
            stream.Write(headerBasePeriod);
            stream.WriteLine(listSeparator);

            stream.Write(headerT);
            stream.Write(listSeparator);
            stream.Write(headerNewPeriod);
            stream.WriteLine(listSeparator);

            stream.Write(headerEC);
            stream.Write(listSeparator);
            stream.Write(headerECT);
            stream.WriteLine(listSeparator);

            stream.Write(headerPC);
            stream.Write(listSeparator);
            stream.Write(headerPECT);
            stream.WriteLine(listSeparator);

            stream.Write(headerSC);
            stream.Write(listSeparator);
            stream.Write(headerSECT);
            stream.WriteLine(listSeparator);

            stream.Write(headerTC);
            stream.Write(listSeparator);
            stream.Write(headerTECT);
            stream.WriteLine(listSeparator);

            stream.Write(headerMI);
            stream.Write(listSeparator);
            stream.Write(headerMIT);
            stream.WriteLine(listSeparator);
            // ********************************************************* part 2

            stream.Write(filenameMalmEffRpt);
            stream.Write(listSeparator);
            stream.Write(hdrMalmEffTxt);
            stream.WriteLine(listSeparator);


            // Here the mixed headers carry their quotes inside the strings, while
            // SaveMalmEfficienciesToTxt adds them when writing; both produce the same quoted cell
            // text.
            string headerCRStMinus1 = "CRS(t-1)";
            string headerCRSt = "CRS(t)";
            string headerCRSt_tMinus1 = "\"CRSMix(t,t-1)\"";
            string headerCRStMinus1_t = "\"CRSMix2(t-1,t)\"";
            string headerVRStMinus1 = "VRS(t-1)";
            string headerVRSt = "VRS(t)";


            string headerCCRBaseDmuBaseFrontier = AppCtrl.ResString("malmHdrCCRBaseDmuBaseFrontier");
            string headerCCRNewDmuNewFrontier = AppCtrl.ResString("malmHdrCCRNewDmuNewFrontier");
            string headerCCRNewDmuBaseFrontier = AppCtrl.ResString("malmHdrCCRNewDmuBaseFrontier");
            string headerCCRBaseDmuNewFrontier = AppCtrl.ResString("malmHdrCCRBaseDmuNewFrontier");
            string headerBCCBaseDmuBaseFrontier = AppCtrl.ResString("malmHdrBCCBaseDmuBaseFrontier");
            string headerCBCNewDmuNewFrontier = AppCtrl.ResString("malmHdrBCCNewDmuNewFrontier");

            stream.Write(headerDmu);
            stream.Write(listSeparator);
            stream.Write(headerName);
            stream.WriteLine(listSeparator);

            stream.Write(headerT1);
            stream.Write(listSeparator);
            stream.Write(headerBasePeriod);
            stream.WriteLine(listSeparator);

            stream.Write(headerT);
            stream.Write(listSeparator);
            stream.Write(headerNewPeriod);
            stream.WriteLine(listSeparator);

            stream.Write(headerCRStMinus1);
            stream.Write(listSeparator);
            stream.Write(headerCCRBaseDmuBaseFrontier);
            stream.WriteLine(listSeparator);

            stream.Write(headerCRSt);
            stream.Write(listSeparator);
            stream.Write(headerCCRNewDmuNewFrontier);
            stream.WriteLine(listSeparator);

            stream.Write(headerCRSt_tMinus1);
            stream.Write(listSeparator);
            stream.Write(headerCCRNewDmuBaseFrontier);
            stream.WriteLine(listSeparator);

            stream.Write(headerCRStMinus1_t);
            stream.Write(listSeparator);
            stream.Write(headerCCRBaseDmuNewFrontier);
            stream.WriteLine(listSeparator);

            stream.Write(headerVRStMinus1);
            stream.Write(listSeparator);
            stream.Write(headerBCCBaseDmuBaseFrontier);
            stream.WriteLine(listSeparator);

            stream.Write(headerVRSt);
            stream.Write(listSeparator);
            stream.Write(headerCBCNewDmuNewFrontier);
            stream.WriteLine(listSeparator);






            // The regression and pivot files get only their name and description, without a
            // per-column legend.
            stream.Write(filenameMalmRegrRpt);
            stream.Write(listSeparator);
            stream.Write(hdrMalmRegrTxt);
            stream.WriteLine(listSeparator);


            stream.Write(filenameMalmPivotRpt);
            stream.Write(listSeparator);
            stream.Write(hdrMalmPivotRpt);
            stream.WriteLine(listSeparator);


            stream.Close();
        }





        /// <summary>
        /// Writes the regression file: one row per DMU and period pair with a combined key, MI and
        /// its four parts, the six efficiency scores, then every parameter value at period t
        /// followed by every value at period t-1. The key joins DMU and both period names, and
        /// periods are not quoted in this file.
        /// </summary>
        private void SaveMalmResultsAndDataToRpt(string filename, DEA.CMalmCtrl malmTask, List<string> lstTimePeriodNames)
        {
            StreamWriter stream = new StreamWriter(filename, false, System.Text.Encoding.Default);
            string listSeparator = CultureInfo.CurrentUICulture.TextInfo.ListSeparator;
            string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

            // Four decimals are used for both the ratios and the raw data values in this file.
            string hiddenStrForStr = "0.0000";

            // строки с именами-заголовками
            string headerDmu = AppCtrl.ResString("malmHdrDmuName");

            string headerEC = "EC";
            string headerPC = "PC";
            string headerSC = "SC";
            string headerTC = "TC";
            string headerMI = "MI";



            string headerCRStMinus1 = "CRS(t-1)";
            string headerCRSt = "CRS(t)";
            string headerCRSt_tMinus1 = "\"CRSMix(t,t-1)\"";
            string headerCRStMinus1_t = "\"CRSMix2(t-1,t)\"";
            string headerVRStMinus1 = "VRS(t-1)";
            string headerVRSt = "VRS(t)";




            List<string> lstHeaderDataMinus1 = new List<string>();
            List<string> lstHeaderDataT = new List<string>();

            string strInput = AppCtrl.ResString("prmInput");
            string strOutput = AppCtrl.ResString("prmOutput");

            // Builds one header text per parameter for each period, labelled with the localized
            // input or output word and the parameter name; the t list is written before the t-1
            // list in both the header and every row.
            for (int iprm = 0; iprm < malmTask.CountPrm; iprm++)
            {
                DEA.CParamDEA itemPrm = malmTask.PrmItem(iprm);

                string nameParam = itemPrm.Name;

                if (itemPrm.IsOut)
                {
                    lstHeaderDataT.Add(strOutput + " " + nameParam + " (t)");
                    lstHeaderDataMinus1.Add(strOutput + " " + nameParam + " (t-1)");
                }
                else
                {
                    lstHeaderDataT.Add(strInput + " " + nameParam + " (t)");
                    lstHeaderDataMinus1.Add(strInput + " " + nameParam + " (t-1)");
                }
            }

            stream.Write(headerDmu);
            stream.Write(listSeparator);

            stream.Write(headerMI);
            stream.Write(listSeparator);

            stream.Write(headerEC);
            stream.Write(listSeparator);

            stream.Write(headerPC);
            stream.Write(listSeparator);

            stream.Write(headerSC);
            stream.Write(listSeparator);

            stream.Write(headerTC);
            stream.Write(listSeparator);

            stream.Write(headerCRStMinus1);
            stream.Write(listSeparator);

            stream.Write(headerCRSt);
            stream.Write(listSeparator);

            stream.Write(headerCRSt_tMinus1);
            stream.Write(listSeparator);

            stream.Write(headerCRStMinus1_t);
            stream.Write(listSeparator);

            stream.Write(headerVRStMinus1);
            stream.Write(listSeparator);

            stream.Write(headerVRSt);
            stream.Write(listSeparator);


            // выводим заголовки выходов и входов в виде их названий для каждого года в отдельности

            for (int iheader = 0; iheader < lstHeaderDataT.Count; iheader++)
            {
                // Data headers are appended after the twelve fixed headers on the same header
                // line.
                stream.Write(lstHeaderDataT[iheader]);
                stream.Write(listSeparator);
            }

            for (int iheader = 0; iheader < lstHeaderDataMinus1.Count; iheader++)
            {
                stream.Write(lstHeaderDataMinus1[iheader]);
                stream.Write(listSeparator);
            }


            stream.WriteLine();

            for (int itime = 0; itime < malmTask.CountTime - malmTask.ShiftValue; itime++)
            {
                List<DEA.MalmIndex> innerValues = malmTask.getRes(itime);

                string strPeriodTminus1 = "";
                string strPeriodT = "";
                if (malmTask.Strategy == DEA.CalcStrategy.CalcFromeBase)
                {
                    // For fixed base t-1 is always the first name, which is the base period in the
                    // list RunMalmTask passes in; elsewhere the pair is (itime, itime +
                    // ShiftValue).
                    strPeriodTminus1 = lstTimePeriodNames[0];
                    strPeriodT = lstTimePeriodNames[itime + malmTask.ShiftValue];
                }
                else if (malmTask.Strategy == DEA.CalcStrategy.Seasonal || malmTask.Strategy == DEA.CalcStrategy.AdjacentBase)
                {
                    strPeriodTminus1 = lstTimePeriodNames[itime];
                    strPeriodT = lstTimePeriodNames[itime + malmTask.ShiftValue];
                }


                for (int iobj = 0; iobj < malmTask.CountObj; iobj++)
                {
                    DEA.MalmIndex innerValT = innerValues[iobj];

                    // Example: DMU A with periods 2019 and 2021 gives A_2019_2021, a key that is
                    // distinct for each DMU and period pair.
                    string objName = malmTask.ObjItem(iobj).Name + "_" + strPeriodTminus1 + "_" + strPeriodT;

                    string EC = innerValT.EffChange().ToString(hiddenStrForStr);
                    string PC = innerValT.PureEffChange().ToString(hiddenStrForStr);
                    string SC = innerValT.ScaleEffChange().ToString(hiddenStrForStr);
                    string TC = innerValT.TechChange().ToString(hiddenStrForStr);
                    string MI = innerValT.MalmInx().ToString(hiddenStrForStr);

                    // Same reciprocal for output orientation as in SaveMalmResultsToTxt, but with
                    // four decimals.
                    if (_usrOpt.InOut == DeaInputOrOutput.Output)
                    {
                        EC = (1 / innerValT.EffChange()).ToString(hiddenStrForStr);
                        PC = (1 / innerValT.PureEffChange()).ToString(hiddenStrForStr);
                        SC = (1 / innerValT.ScaleEffChange()).ToString(hiddenStrForStr);
                        TC = (1 / innerValT.TechChange()).ToString(hiddenStrForStr);
                        MI = (1 / innerValT.MalmInx()).ToString(hiddenStrForStr);
                    }



                    EC = EC.Replace('.', Convert.ToChar(decimalSeparator));
                    PC = PC.Replace('.', Convert.ToChar(decimalSeparator));
                    SC = SC.Replace('.', Convert.ToChar(decimalSeparator));
                    TC = TC.Replace('.', Convert.ToChar(decimalSeparator));
                    MI = MI.Replace('.', Convert.ToChar(decimalSeparator));


                    // The six efficiency scores follow the ratios in the same order as the six
                    // headers written above.
                    string CRS_EtT = (innerValT.CCRzb).ToString(hiddenStrForStr);
                    string CRS_EtTplus1 = (innerValT.CCRzc).ToString(hiddenStrForStr);
                    string CRS_EtTplus1_EtT = (innerValT.CCRm).ToString(hiddenStrForStr);
                    string CRS_EtT_EtTplus1 = (innerValT.CCRm2).ToString(hiddenStrForStr);
                    string VRS_EtT = (innerValT.BCCzb).ToString(hiddenStrForStr);
                    string VRS_EtTplus1 = (innerValT.BCCzc).ToString(hiddenStrForStr);

                    CRS_EtT = CRS_EtT.Replace('.', Convert.ToChar(decimalSeparator));
                    CRS_EtTplus1 = CRS_EtTplus1.Replace('.', Convert.ToChar(decimalSeparator));
                    CRS_EtTplus1_EtT = CRS_EtTplus1_EtT.Replace('.', Convert.ToChar(decimalSeparator));
                    CRS_EtT_EtTplus1 = CRS_EtT_EtTplus1.Replace('.', Convert.ToChar(decimalSeparator));
                    VRS_EtT = VRS_EtT.Replace('.', Convert.ToChar(decimalSeparator));
                    VRS_EtTplus1 = VRS_EtTplus1.Replace('.', Convert.ToChar(decimalSeparator));


                    stream.Write(objName);
                    stream.Write(listSeparator);

                    stream.Write(MI);
                    stream.Write(listSeparator);

                    stream.Write(EC);
                    stream.Write(listSeparator);

                    stream.Write(PC);
                    stream.Write(listSeparator);

                    stream.Write(SC);
                    stream.Write(listSeparator);

                    stream.Write(TC);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtT);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtTplus1);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtTplus1_EtT);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtT_EtTplus1);
                    stream.Write(listSeparator);

                    stream.Write(VRS_EtT);
                    stream.Write(listSeparator);

                    stream.Write(VRS_EtTplus1);
                    stream.Write(listSeparator);




                    List<String> lstHeaderDataMinus1Current = new List<string>();
                    List<String> lstHeaderDataTCurrent = new List<string>();

                    // For each parameter, looks up this DMU's value at period t (time index itime
                    // + ShiftValue) and at period t-1 (time index 0 for fixed base, itime
                    // otherwise), each by a linear scan over that period's stored values with the
                    // first match taken. Example: fixed base with itime 1 reads t values from time
                    // 2 and t-1 values from time 0.
                    for (int iprm = 0; iprm < malmTask.CountPrm; iprm++)
                    {
                        // бежим, пока не упрёмся в пермишку
                        for (int ifind = 0; ifind < malmTask.CountVal(itime + malmTask.ShiftValue); ifind++)
                        {
                            DEA.CValDEA concreteVal = malmTask.ValItem(itime + malmTask.ShiftValue, ifind);

                            if (concreteVal.InxObj == iobj && concreteVal.InxPrm == iprm)
                            {
                                double innerDval = concreteVal.Val;
                                string innerSval = innerDval.ToString(hiddenStrForStr);
                                innerSval = innerSval.Replace('.', Convert.ToChar(decimalSeparator));

                                lstHeaderDataTCurrent.Add(innerSval);
                                break;
                            }
                        }

                        // The t-1 time index mirrors the period-name choice above: under
                        // CalcFromeBase time 0 is the base period.
                        for (int ifind = 0; ifind < malmTask.CountVal(malmTask.Strategy == DEA.CalcStrategy.CalcFromeBase ? 0 : itime); ifind++)
                        {
                            DEA.CValDEA concreteVal = malmTask.ValItem(malmTask.Strategy == DEA.CalcStrategy.CalcFromeBase ? 0 : itime, ifind);

                            if (concreteVal.InxObj == iobj && concreteVal.InxPrm == iprm)
                            {
                                double innerDval = concreteVal.Val;
                                string innerSval = innerDval.ToString(hiddenStrForStr);
                                innerSval = innerSval.Replace('.', Convert.ToChar(decimalSeparator));

                                lstHeaderDataMinus1Current.Add(innerSval);
                                break;
                            }
                        }
                    }

                    // Both loops are bounded by the number of t values found, so the row gets as
                    // many t-1 cells as t cells.
                    for (int iheader = 0; iheader < lstHeaderDataTCurrent.Count; iheader++)
                    {
                        stream.Write(lstHeaderDataTCurrent[iheader]);
                        stream.Write(listSeparator);
                    }

                    for (int iheader = 0; iheader < lstHeaderDataTCurrent.Count; iheader++)
                    {
                        stream.Write(lstHeaderDataMinus1Current[iheader]);
                        stream.Write(listSeparator);
                    }



                    stream.WriteLine();
                }

            }


            stream.Close();
        }

        /// <summary>
        /// Writes the pivot-table file: the same values as the regression file, but with the two
        /// period names and the plain DMU name as the first three columns instead of one combined
        /// key.
        /// </summary>
        private void SaveMalmResultsAndDataToPivotTableRpt(string filename, DEA.CMalmCtrl malmTask, List<string> lstTimePeriodNames)
        {
            StreamWriter stream = new StreamWriter(filename, false, System.Text.Encoding.Default);
            string listSeparator = CultureInfo.CurrentUICulture.TextInfo.ListSeparator;
            string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

            string hiddenStrForStr = "0.0000";


            string headerPairNumber = AppCtrl.ResString("hdrPeriodsPairNumber");
            string headerT1 = "t-1";
            string headerT = "t";

            string headerDmu = AppCtrl.ResString("malmHdrDmuName");

            string headerEC = "EC";
            string headerPC = "PC";
            string headerSC = "SC";
            string headerTC = "TC";
            string headerMI = "MI";



            string headerCRStMinus1 = "CRS(t-1)";
            string headerCRSt = "CRS(t)";
            string headerCRSt_tMinus1 = "\"CRSMix(t,t-1)\"";
            string headerCRStMinus1_t = "\"CRSMix2(t-1,t)\"";
            string headerVRStMinus1 = "VRS(t-1)";
            string headerVRSt = "VRS(t)";

            List<string> lstHeaderDataMinus1 = new List<string>();
            List<string> lstHeaderDataT = new List<string>();

            string strInput = AppCtrl.ResString("prmInput");
            string strOutput = AppCtrl.ResString("prmOutput");

            for (int iprm = 0; iprm < malmTask.CountPrm; iprm++)
            {
                DEA.CParamDEA itemPrm = malmTask.PrmItem(iprm);

                string nameParam = itemPrm.Name;

                if (itemPrm.IsOut)
                {
                    lstHeaderDataT.Add(strOutput + " " + nameParam + " (t)");
                    lstHeaderDataMinus1.Add(strOutput + " " + nameParam + " (t-1)");
                }
                else
                {
                    lstHeaderDataT.Add(strInput + " " + nameParam + " (t)");
                    lstHeaderDataMinus1.Add(strInput + " " + nameParam + " (t-1)");
                }
            }

            stream.Write(headerT1);
            stream.Write(listSeparator);

            stream.Write(headerT);
            stream.Write(listSeparator);

            stream.Write(headerDmu);
            stream.Write(listSeparator);


            stream.Write(headerMI);
            stream.Write(listSeparator);

            stream.Write(headerEC);
            stream.Write(listSeparator);

            stream.Write(headerPC);
            stream.Write(listSeparator);

            stream.Write(headerSC);
            stream.Write(listSeparator);

            stream.Write(headerTC);
            stream.Write(listSeparator);

            stream.Write(headerCRStMinus1);
            stream.Write(listSeparator);

            stream.Write(headerCRSt);
            stream.Write(listSeparator);

            stream.Write(headerCRSt_tMinus1);
            stream.Write(listSeparator);

            stream.Write(headerCRStMinus1_t);
            stream.Write(listSeparator);

            stream.Write(headerVRStMinus1);
            stream.Write(listSeparator);

            stream.Write(headerVRSt);
            stream.Write(listSeparator);


            // выводим заголовки выходов и входов в виде их названий для каждого года в отдельности

            for (int iheader = 0; iheader < lstHeaderDataT.Count; iheader++)
            {
                stream.Write(lstHeaderDataT[iheader]);
                stream.Write(listSeparator);
            }

            for (int iheader = 0; iheader < lstHeaderDataMinus1.Count; iheader++)
            {
                stream.Write(lstHeaderDataMinus1[iheader]);
                stream.Write(listSeparator);
            }


            stream.WriteLine();

            // Same period-pair loop and labels as the other writers, with period names left
            // unquoted.
            for (int itimeT = 0; itimeT < malmTask.CountTime - malmTask.ShiftValue; itimeT++)
            {
                List<DEA.MalmIndex> innerValues = malmTask.getRes(itimeT);

                string strPeriodTminus1 = "";
                string strPeriodT = "";
                if (malmTask.Strategy == DEA.CalcStrategy.CalcFromeBase)
                {
                    strPeriodTminus1 = lstTimePeriodNames[0];
                    strPeriodT = lstTimePeriodNames[itimeT + malmTask.ShiftValue];
                }
                else if (malmTask.Strategy == DEA.CalcStrategy.Seasonal || malmTask.Strategy == DEA.CalcStrategy.AdjacentBase)
                {
                    strPeriodTminus1 = lstTimePeriodNames[itimeT];
                    strPeriodT = lstTimePeriodNames[itimeT + malmTask.ShiftValue];
                }


                for (int iobj = 0; iobj < malmTask.CountObj; iobj++)
                {
                    DEA.MalmIndex innerValT = innerValues[iobj];

                    // The plain DMU name is written here, since the periods already have their own
                    // columns.
                    string objName = malmTask.ObjItem(iobj).Name;

                    string EC = innerValT.EffChange().ToString(hiddenStrForStr);
                    string PC = innerValT.PureEffChange().ToString(hiddenStrForStr);
                    string SC = innerValT.ScaleEffChange().ToString(hiddenStrForStr);
                    string TC = innerValT.TechChange().ToString(hiddenStrForStr);
                    string MI = innerValT.MalmInx().ToString(hiddenStrForStr);

                    if (_usrOpt.InOut == DeaInputOrOutput.Output)
                    {
                        EC = (1 / innerValT.EffChange()).ToString(hiddenStrForStr);
                        PC = (1 / innerValT.PureEffChange()).ToString(hiddenStrForStr);
                        SC = (1 / innerValT.ScaleEffChange()).ToString(hiddenStrForStr);
                        TC = (1 / innerValT.TechChange()).ToString(hiddenStrForStr);
                        MI = (1 / innerValT.MalmInx()).ToString(hiddenStrForStr);
                    }

                    EC = EC.Replace('.', Convert.ToChar(decimalSeparator));
                    PC = PC.Replace('.', Convert.ToChar(decimalSeparator));
                    SC = SC.Replace('.', Convert.ToChar(decimalSeparator));
                    TC = TC.Replace('.', Convert.ToChar(decimalSeparator));
                    MI = MI.Replace('.', Convert.ToChar(decimalSeparator));


                    string CRS_EtT = (innerValT.CCRzb).ToString(hiddenStrForStr);
                    string CRS_EtTplus1 = (innerValT.CCRzc).ToString(hiddenStrForStr);
                    string CRS_EtTplus1_EtT = (innerValT.CCRm).ToString(hiddenStrForStr);
                    string CRS_EtT_EtTplus1 = (innerValT.CCRm2).ToString(hiddenStrForStr);
                    string VRS_EtT = (innerValT.BCCzb).ToString(hiddenStrForStr);
                    string VRS_EtTplus1 = (innerValT.BCCzc).ToString(hiddenStrForStr);


                    CRS_EtT = CRS_EtT.Replace('.', Convert.ToChar(decimalSeparator));
                    CRS_EtTplus1 = CRS_EtTplus1.Replace('.', Convert.ToChar(decimalSeparator));
                    CRS_EtTplus1_EtT = CRS_EtTplus1_EtT.Replace('.', Convert.ToChar(decimalSeparator));
                    CRS_EtT_EtTplus1 = CRS_EtT_EtTplus1.Replace('.', Convert.ToChar(decimalSeparator));
                    VRS_EtT = VRS_EtT.Replace('.', Convert.ToChar(decimalSeparator));
                    VRS_EtTplus1 = VRS_EtTplus1.Replace('.', Convert.ToChar(decimalSeparator));



                    // новые столбцы
                    stream.Write(strPeriodTminus1);
                    // The row starts with the two period names, matching the t-1 and t headers at
                    // the start of the header line.
                    stream.Write(listSeparator);

                    stream.Write(strPeriodT);
                    stream.Write(listSeparator);


                    stream.Write(objName);
                    stream.Write(listSeparator);

                    stream.Write(MI);
                    stream.Write(listSeparator);

                    stream.Write(EC);
                    stream.Write(listSeparator);

                    stream.Write(PC);
                    stream.Write(listSeparator);

                    stream.Write(SC);
                    stream.Write(listSeparator);

                    stream.Write(TC);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtT);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtTplus1);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtTplus1_EtT);
                    stream.Write(listSeparator);

                    stream.Write(CRS_EtT_EtTplus1);
                    stream.Write(listSeparator);

                    stream.Write(VRS_EtT);
                    stream.Write(listSeparator);

                    stream.Write(VRS_EtTplus1);
                    stream.Write(listSeparator);




                    List<String> lstHeaderDataMinus1Current = new List<string>();
                    List<String> lstHeaderDataTCurrent = new List<string>();

                    // Same t and t-1 value lookup as in SaveMalmResultsAndDataToRpt, with the base
                    // time index 0 under CalcFromeBase.
                    for (int iprm = 0; iprm < malmTask.CountPrm; iprm++)
                    {
                        // бежим, пока не упрёмся в пермишку
                        for (int ifind = 0; ifind < malmTask.CountVal(itimeT + malmTask.ShiftValue); ifind++)
                        {
                            DEA.CValDEA concreteVal = malmTask.ValItem(itimeT + malmTask.ShiftValue, ifind);

                            if (concreteVal.InxObj == iobj && concreteVal.InxPrm == iprm)
                            {
                                double innerDval = concreteVal.Val;
                                string innerSval = innerDval.ToString(hiddenStrForStr);
                                innerSval = innerSval.Replace('.', Convert.ToChar(decimalSeparator));

                                lstHeaderDataTCurrent.Add(innerSval);
                                break;
                            }
                        }

                        for (int ifind = 0; ifind < malmTask.CountVal(malmTask.Strategy == DEA.CalcStrategy.CalcFromeBase ? 0 : itimeT); ifind++)
                        {
                            DEA.CValDEA concreteVal = malmTask.ValItem(malmTask.Strategy == DEA.CalcStrategy.CalcFromeBase ? 0 : itimeT, ifind);

                            if (concreteVal.InxObj == iobj && concreteVal.InxPrm == iprm)
                            {
                                double innerDval = concreteVal.Val;
                                string innerSval = innerDval.ToString(hiddenStrForStr);
                                innerSval = innerSval.Replace('.', Convert.ToChar(decimalSeparator));

                                lstHeaderDataMinus1Current.Add(innerSval);
                                break;
                            }
                        }
                    }

                    for (int iheader = 0; iheader < lstHeaderDataTCurrent.Count; iheader++)
                    {
                        stream.Write(lstHeaderDataTCurrent[iheader]);
                        stream.Write(listSeparator);
                    }

                    for (int iheader = 0; iheader < lstHeaderDataTCurrent.Count; iheader++)
                    {
                        stream.Write(lstHeaderDataMinus1Current[iheader]);
                        stream.Write(listSeparator);
                    }



                    stream.WriteLine();
                }

            }


            // Close flushes the last rows; this is the last of the five files RunMalmTask writes.
            stream.Close();
        }
    }
}
