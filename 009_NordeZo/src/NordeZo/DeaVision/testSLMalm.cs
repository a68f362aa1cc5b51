/*
 * Drives one run of the assigned MalmCalculator: RunMalm, then a MalmFacade from createFacade,
 * then getIdeals with MalmTaskType.CCRzb on every MalmIndex returned by getMalmIndexes(0).
 */
using System.Collections.Generic;
using DEA;

namespace NordeZo.DeaVision
{
    class testSLMalm
    {
        VisioProxy _vprx;
        MalmCalculator _malmC;

        public testSLMalm()
        {
            _vprx = new VisioProxy();
        }

        public MalmCalculator MalmCalculator
        {
            get { return _malmC; }
            set { _malmC = value; }
        }

        public VisioProxy getProxy()
        {
            return _vprx;
        }

        /// <summary>
        /// The MalmCalculator property must be set before this call, because the constructor only
        /// creates the VisioProxy.
        /// </summary>
        public void Run()
        {
            _malmC.RunMalm();
            MalmFacade mf = _malmC.createFacade();
            List<MalmIndex> mIndexes = mf.getMalmIndexes(0);

            foreach (MalmIndex m in mIndexes)
            {
                m.getIdeals(MalmTaskType.CCRzb);
            }
        }
    }
}
