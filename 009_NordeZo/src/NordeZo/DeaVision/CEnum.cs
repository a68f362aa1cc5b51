namespace NordeZo.DeaVision
{
    /// <summary>
    /// the type of dea-word used in docs
    /// </summary>
    public enum Dea2Dor3D
    {
        //type of dea word, that uses 2 axises
        Dea2D=0,

        /// <summary>
        /// type of dea word, that uses 3 axises with
        /// one parameter, that is selected from all possibilities
        /// </summary>
        Dea3D_1out,

        /// <summary>
        /// type of dea word, that uses 2 or 3 axises with 
        /// one or more parameters, that are selected from all possibilities
        /// </summary>
        Dea3D_manyParams
    }

    /// <summary>
    /// variable text object id enum values
    /// </summary>
    public enum VarText
    { 
        /// <summary>
        /// Values are implicit, 0 to 6 in declaration order, so inserting or reordering members
        /// shifts every later value.
        /// </summary>
        best_status_bnr_087,
        big_status_bnr_088,
        poor_status_bnr_089,
        targ_status_bnr_090,
        peer_status_bnr_091,
        cit_status_bnr_092,
        target_poor_gap_tbl_003
    }

    /// <summary>
    /// label shape types
    /// </summary>
    public enum LabelType
    {
        /// <summary>
        /// Implicit values 0, 1 and 2 follow declaration order.
        /// </summary>
        Rectangle,
        Oval,
        Arrow
    }
}
