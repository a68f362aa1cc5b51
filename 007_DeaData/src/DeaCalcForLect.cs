/*
 * Builds a DEA model from the data set that DBCtrl.createForDea returns and passes it, together
 * with the shared UserSett, to AppCtrl.SaveDbVision. The data set is cached in _vals and loaded on
 * first use by CountObj, CountPrm, ValidateParams and Run. ReplaceNul, ExistEqvNamesObj,
 * GetTimePeriods and the indexer read _vals directly, so one of those loading calls must come
 * first. The Set... methods only write into _userSett, which Run then hands to SaveDbVision with
 * the rest of the settings.
 */
using System;
using System.Collections.Generic;
using DEA;
using NordeZo;
using LKM;

namespace DeaData
{
    class DeaCalcForLect
    {
        #region s_params
        DBCtrl _db;
        /// <summary>
        /// Null until first loaded from _db; after that every member works on this same object.
        /// </summary>
        CGrpVal _vals;
        // choice and settings
        string _dbPath;
        UserSett _userSett;
        #endregion

        #region construct and prop
        public DeaCalcForLect(DBCtrl db, string dbPath, UserSett usr) 
        {
            _db = db;
            _dbPath = dbPath;
            _vals = null;
            _userSett = usr;
        }

        public int CountObj
        {
            get { 
                if(_vals == null)
                    _vals = _db.createForDea();
                return _vals.CountObj; 
            }
        }

        public string DbPath
        {
            get { return _dbPath; }
            set { _dbPath = value; }
        }

        public int CountPrm
        {
            get
            {
                if (_vals == null)
                    _vals = _db.createForDea();
                return _vals.CountPrm;
            }
        }
        #endregion


        #region service
        public int CountOutPrm()
        {
            int val = 0;
            // Reading CountPrm loads _vals if it is still null, so _vals is set before the loop
            // calls PrmItem.
            int numPrm = CountPrm;
            CVarDea vrdIn;
            for (int i = 0; i < numPrm; i++)
            {
                vrdIn = _vals.PrmItem(i);
                if (vrdIn.IsOut)
                {
                    val++;
                }
            }
            return val;
        }

        /// <summary>
        /// Only parameters with IsCtrl set are checked. For example, two controlled parameters both
        /// marked IsOut leave isAllOut true and give AllOut. If no parameter is controlled, both
        /// flags stay true and AllOut wins because it is tested first.
        /// </summary>
        public ParamOut ValidateParams()
        {
            if (_vals == null)
                _vals = _db.createForDea();

            CVarDea vrd;
            bool isAllOut, isAllInp;
            isAllInp = isAllOut = true;
            for (int i = 0; i < _vals.CountPrm; i++)
            {
                vrd = _vals.PrmItem(i);
                if (vrd.IsCtrl)
                {// parameter under calculation
                    isAllOut &= vrd.IsOut;
                    isAllInp &= (!vrd.IsOut);
                }
            }
            if (isAllOut)
                return ParamOut.AllOut;
            if (isAllInp)
                return ParamOut.AllInput;

            return ParamOut.ParamsOK;
        }
        #endregion

        /// <summary>
        /// Calls _vals directly without loading it, so _vals must already have been created by
        /// another member.
        /// </summary>
        public bool ReplaceNul()
        {
            return _vals.ReplaceNullVals();
        }

        #region action
        /// <summary>
        /// Objects and parameters are added to the model before the values, because FillVals
        /// addresses cells by the object and parameter positions that FillObjAndPrm created. InOut
        /// and ChoisDmu are written into _userSett before SaveDbVision receives it.
        /// </summary>
        public void Run(int inxPrmX, int inxPrmY, int inxPrmZ, DeaInputOrOutput InOut)
        {
            CDEA mdl = new CDEA();

            // create object
            if (_vals == null)
                _vals = _db.createForDea();

            FillObjAndPrm(mdl);
            FillVals(mdl);
            AppCtrl appCtrl = new AppCtrl();
            _userSett.InOut = InOut;
            BuildChoisDmu();
            appCtrl.SaveDbVision(_dbPath, mdl, inxPrmX, inxPrmY, inxPrmZ, _userSett);
        }

        public void SetLectChoice(List<bool> lst)
        {
            _userSett.LectChoice = lst;
        }

        public void SetMalmCalcStrategy(CalcStrategy strategy)
        {
            _userSett.MalmCalcMethod = strategy;
        }

        public void SetMalmInxBasePeriod(int inxBasePeriod) 
        {
            _userSett.InxBasePeriod = inxBasePeriod;
        }

        public void SetMalmNewPeriodShiftValue(int shiftValue) 
        {
            _userSett.NewPeriodShiftValue = shiftValue;
        }
        #endregion

        #region s_service_actions
        private void BuildChoisDmu()
        {
            _db.createForDea();
            // analisical
            CTov tov;
            // Each object is marked analysable, so ChoisDmu ends up with one true entry per
            // object, in object order.
            List<bool> chois = new List<bool>(_vals.CountObj); 
            for (int i = 0; i < _vals.CountObj; i++)
            {
                tov = _vals.TovItem(i);
                tov.IsAnalisable = true;
                chois.Add(tov.IsAnalisable);
            }
            _userSett.ChoisDmu = chois;
        }

        /// <summary>
        /// Stops at the first repeated name. The dictionary compares keys with ordinal,
        /// case-sensitive equality, so "A" and "a" count as different names.
        /// </summary>
        public bool ExistEqvNamesObj()
        {
            Dictionary<string, CTov> strs = new Dictionary<string, CTov>();
            CTov tov;
            for (int i = 0; i < _vals.CountObj; i++)
            {
                tov = _vals.TovItem(i);
                if (strs.ContainsKey(tov.Name))
                {
                    return true;
                }
                strs.Add(tov.Name, tov);
            }
            return false;
        }

        private void FillObjAndPrm(CDEA dgrp)
        {
            CTov ob;
            CObjDEA obDD; 

            for (int i = 0; i < _vals.CountObj; i++)
            {
                ob = _vals.TovItem(i);
                obDD = new CObjDEA();
                obDD.Name = ob.Name;
                obDD.ID = ob.ID;
                dgrp.AddObj(obDD);
            }

            // paramerers
            CVarDea prm;
            CParamDEA prmDEA;
            for (int j = 0; j < _vals.CountPrm; j++)
            {
                prm = _vals.PrmItem(j);
                prmDEA = new CParamDEA();

                prmDEA.ID = prm.ID;
                prmDEA.Name = prm.Name;
                prmDEA.IsCtrl = prm.IsCtrl;
                prmDEA.IsOut = prm.IsOut;

                dgrp.AddParam(prmDEA);
            }
        }

        /// <summary>
        /// Cells are added object by object, and within each object parameter by parameter, using
        /// the same indices i and j that _vals uses.
        /// </summary>
        private void FillVals(CDEA dgrp)
        {
            int numObj = _vals.CountObj;
            int numPrm = _vals.CountPrm;
            // values
            CPrmVal val;
            for (int i = 0; i < numObj; i++)
            {
                for (int j = 0; j < numPrm; j++)
                {
                    val = _vals.getVal(i, j);
                    dgrp.AddVal(i, j, val.Val);
                }
            }
        }

        /// <summary>
        /// Takes the text before the first '_' in each object name and keeps each distinct value
        /// once, in order of first appearance. For example, "2019_Shop1", "2019_Shop2" and
        /// "2020_Shop1" give "2019" and "2020". A name with no '_' is returned whole.
        /// </summary>
        public List<string> GetTimePeriods()
        {
            List<string> periods = new List<string>();
            char delChar = '_';
            for (int i = 0; i < _vals.CountObj; i++)
            {
                // period usual connected with the object's name
                string objName = _vals.TovItem(i).Name;
                // in DB if DMU names contains '_'
                // it means this delimiter of names
                //  like [TIME_PERIOD]_[NAME_DMU]
                string[] objNamePerChunks = objName.Split(delChar);
                string periodName = objNamePerChunks[0];
                if (!periods.Contains(periodName))
                    periods.Add(periodName);
            }
            return periods;
        }

        /// <summary>
        /// Forwards directly to PrmItem without the lazy load that CountPrm performs.
        /// </summary>
        public CVarDea this[int index]
        {
            get 
            {
                return _vals.PrmItem(index);
            }
        }

        #endregion
    }
}
