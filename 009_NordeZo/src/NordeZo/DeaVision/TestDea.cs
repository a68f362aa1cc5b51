/*
 * Supplies a fixed demo model for the DEA views: twelve objects named by letters, three parameters
 * and a 12 by 3 value table, with the axes mapped to parameter indexes 0, 1 and 2. The model is
 * filled on the first RunDea call only; every RunDea call then runs calcIdeals on a clone and
 * returns that clone inside a DeaFacade.
 */
using DEA;


namespace NordeZo.DeaVision
{
    class TestDea : DeaCalculator
    {
        //this flag shows that values are already created
        private bool _IsValsCreated;

        public TestDea()
        {
            _dea = new CDEA();
            _IsValsCreated = false;
            _inxX = 0;
            _inxY = 1;
            _inxZ = 2;
        }
        private DeaFacade RunTest(DeaTaskType dTaskType)
        {
            // Objects and parameters must be added before values, because createVals loops up to
            // CountObj and CountPrm; the flag keeps a later call from adding them a second time.
            if (!_IsValsCreated)
            {
                createDmus();
                createParams();
                createVals();
                _IsValsCreated = true;
            }

            CDEA dea = _dea.Clone();
            dea.calcIdeals(dTaskType);
            DeaFacade df = new DeaFacade();
            df.Dea = dea;
            return df;
        }

        private void createDmus()
        {
            // Objects are added in array order, so an object's index is its row in the value
            // table.
            string[] names = {
                         "A", "B", "C", "D", "E", "F", "G", "H", "J", "K", "L", "M"};


            CObjDEA dmu;
            foreach (string item in names)
            {
                dmu = new CObjDEA();
                dmu.Name = item;
                _dea.AddObj(dmu);
            }
        }

        private void createParams()
        {
            CParamDEA prm;

            // All three parameters have IsCtrl set; IDs 1 and 2 are inputs (IsOut false) and ID 3
            // is the only output.
            prm = new CParamDEA();
            prm.ID = 1;
            prm.IsCtrl = true;
            prm.IsOut = false;
            _dea.AddParam(prm);

            prm = new CParamDEA();
            prm.ID = 2;
            prm.IsCtrl = true;
            prm.IsOut = false;
            _dea.AddParam(prm);

            prm = new CParamDEA();
            prm.ID = 3;
            prm.IsCtrl = true;
            prm.IsOut = true;
            _dea.AddParam(prm);
        }

        private void createVals()
        {
            // Row r holds the values of the r-th object and column c those of the c-th parameter;
            // for example object C, index 2, gets 3, 16 and 3.
            double[,] vals = new double[,] {
                                            {3, 6, 2},
                                            {7, 3, 3},
                                            {3, 16, 3},    
                                            {17, 4, 4},
                                            {8, 5, 8},
                                            {4, 9, 8},
                                            {11, 12, 17},
                                            {18, 17, 20},
                                            {20, 18, 12},
                                            {10, 7, 6},
                                            {7, 13, 7},
                                            {10, 17, 13}};
            // The bounds come from the model's counts, not from the array, so the table needs at
            // least that many rows and columns or indexing throws.
            for (int obj = 0; obj < _dea.CountObj; obj++)
            {
                for (int prm = 0; prm < _dea.CountPrm; prm++)
                {
                    _dea.AddVal(obj, prm, vals[obj, prm]);
                }
            }
        }

        public override DeaFacade RunDea(DeaTaskType dTaskType)
        {
            return RunTest(dTaskType);
        }

        public override DeaFacade RunDeaWithoutSuper(DeaTaskType dTaskType, int inxSuperDmu_Without)
        {
            return new DeaFacade();
        }
    }
}
