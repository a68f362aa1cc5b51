namespace NordeZo.DeaVision
{
    using DEA;

    /// <summary>
    /// The total factor productivity calculator.
    /// </summary>
    abstract class MalmCalculator
    {
        /// <summary>
        /// Runs the total factor productivity calculation.
        /// </summary>
        public abstract void RunMalm();

        /// <summary>
        /// Creates the malmquiest facade.
        /// </summary>
        /// <returns>The facade of the task.</returns>
        public DEA.MalmFacade createFacade()
        {
            // The facade holds the same controller reference, so it sees whatever state RunMalm
            // has left in the controller.
            DEA.MalmFacade facade = new DEA.MalmFacade();
            facade.Malm = _malm;
            return facade;
        }

        /// <summary>
        /// The malmquiest cotroller.
        /// </summary>
        protected DEA.CMalmCtrl _malm; 
    }

    /// <summary>
    /// The real malmquist calculator.
    /// </summary>
    class RealMalm : MalmCalculator
    {
        /// <summary>
        /// Initializes a new instance of the RealMalm class.
        /// </summary>
        /// <param name="malm">The malmquist</param>
        public RealMalm(CMalmCtrl malm)
        {
            // The controller is stored as given; RunMalm runs this same instance.
            _malm = malm;
        }
        
        /// <summary>
        /// Total factor productivity.
        /// </summary>
        public override void RunMalm()
        {
            _malm.Run();
        }
    }
}
