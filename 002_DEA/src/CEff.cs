/*
 * Holds one efficiency score and the object it belongs to; when IsBig is set, Eff reads as 1.0
 * whatever was stored. createComparer returns a comparer that orders scores ascending by Eff.
 */
using System;
using System.Collections.Generic;

namespace DEA
{
  public class CEff
  {
    private Double mEff;
    private Boolean mIsBig;
    private IObjDEA _obj;

    public static IComparer<CEff> createComparer()
    {
      return new CEffComparer(); 
    }

    public CEff()
    {
    }

    public IObjDEA ObjDEA
    {
      get { return _obj; }
      set { _obj = value; }
    }

    public bool IsBig
    {
      get { return mIsBig; }
      set { mIsBig = value; }
    }

    public double Eff
    {
      get {
        // The flag only masks the stored value, so clearing IsBig brings back the last assigned
        // score.
        if (mIsBig)
          return 1.0;
        return mEff;
      }
      set { mEff = value; }
    }

  }
}
