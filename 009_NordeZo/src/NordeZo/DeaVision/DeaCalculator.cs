using DEA;

namespace NordeZo.DeaVision
{
    /// <summary>
    /// Clas-factory for creation calculated Dea object
    /// </summary>
    abstract class DeaCalculator
    {
        //parameter indexes for the axes
        protected int _inxX;
        protected int _inxY;
        protected int _inxZ;

        /// <summary>
        /// работа расчета, указанного в калькуляторе
        /// </summary>
        public abstract DeaFacade RunDea(DeaTaskType dTaskType);

        /// <summary>
        /// inxSuperDmu_Without is the index of the DMU to leave out of the calculation.
        /// </summary>
        public abstract DeaFacade RunDeaWithoutSuper(DeaTaskType dTaskType, int inxSuperDmu_Without);

        protected CDEA _dea;

        /// <summary>
        /// Passes the calculator's own _dea rather than a clone, and runs no calculation.
        /// </summary>
        public DeaFacade createFacade()
        {
            DeaFacade res = new DeaFacade();
            res.Dea = _dea;
            return res;
        }

        /// <summary>
        /// Returns -1 for any value outside X, Y and Z, including default(AxisNames).
        /// </summary>
        public int GetInxParamForAxis(AxisNames axis)
        {
            if (axis == AxisNames.AxisX)
            {
                return _inxX;
            }

            if (axis == AxisNames.AxisY)
            {
                return _inxY;
            }

            if (axis == AxisNames.AxisZ)
            {
                return _inxZ;
            }

            //it is wrang!!!
            return -1;
        }
    }
}
