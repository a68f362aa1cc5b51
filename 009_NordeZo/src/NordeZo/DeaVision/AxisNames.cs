namespace NordeZo.DeaVision
{
    /// <summary>
    /// оси графика
    /// </summary>
    public enum AxisNames
    {
        /// <summary>
        /// Numbering starts at 1, so default(AxisNames), which is 0, is not an axis, and
        /// GetInxParamForAxis returns -1 for it.
        /// </summary>
        AxisX = 1,
        AxisY = 2,
        AxisZ = 3
    }

}
