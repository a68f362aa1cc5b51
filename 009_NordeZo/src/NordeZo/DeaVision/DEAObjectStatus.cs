namespace NordeZo.DeaVision
{
    /// <summary>
    /// статус ДМЕ: лучшая/худшая
    /// </summary>
    public enum DEAObjectStatus
    {
        /// <summary>
        /// Best is 0 and therefore the default value.
        /// </summary>
        Best,
        Poor
    }
}
