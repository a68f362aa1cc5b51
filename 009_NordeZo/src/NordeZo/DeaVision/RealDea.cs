/*
 * Runs DEA on a model and on axis parameter indexes that the caller supplies; GetInxParamForAxis
 * in the base class later returns these indexes per axis.
 */
using DEA;

namespace NordeZo.DeaVision
{
    class RealDea : DeaCalculator
    {
        public RealDea(CDEA dea, int inxX, int inxY, int inxZ)
        {
            _dea = dea;
            _inxX = inxX;
            _inxY = inxY;
            _inxZ = inxZ;
        }

        public override DeaFacade RunDea(DeaTaskType dTaskType)
        {
            // calcIdeals runs on the object that Clone returns, not on _dea itself, and that
            // object is what the returned facade carries.
            CDEA dea = _dea.Clone();
            dea.calcIdeals(dTaskType);
            DeaFacade df = new DeaFacade();
            df.Dea = dea;
            return df;
        }


        public override DeaFacade RunDeaWithoutSuper(DeaTaskType dTaskType, int inxSuperDmu_Without)
        {
            CDEA dea = _dea.Clone();
            dea.calcIdeals(dTaskType);
            DeaFacade df = new DeaFacade();
            df.Dea = dea;
            return df;
        }
    }
}
