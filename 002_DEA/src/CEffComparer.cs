/*
 * Orders CEff items ascending by Eff, so IsBig items compare as 1.0 and equal scores return 0.
 */
using System.Collections.Generic;

namespace DEA
{
  class CEffComparer: IComparer<CEff>
  {
    #region IComparer<CEff> Members

    public int Compare(CEff x, CEff y)
    {
      if (x.Eff > y.Eff)
        return 1;
      else if (x.Eff < y.Eff)
        return -1;
      else
        return 0;
    }

    #endregion
  }
}
