/*
 * Gives callers a read view of a CMalmCtrl per time point: value matrices, names and result lists.
 * Malm must be set before use.
 */
using System;
using System.Collections.Generic;
using DEA;

namespace DEA
{
  public class MalmFacade
  {
    private CMalmCtrl _malm;

    public int CountTimePoint { get { return _malm.CountTime; } }

    public CMalmCtrl Malm
    {
        get { return _malm; }
        set { _malm = value; }
    }

    public int CountDmu { get { return _malm.CountObj; } }
    public int CountPrm { get { return _malm.CountPrm; } }

    /// <summary>
    /// Builds the object-by-param matrix for one period. Missing cells stay 0, and duplicates keep
    /// the last value.
    /// </summary>
    public Double[,] getSrcValArr(int itime)
    {
      Double[,] vals = new Double[_malm.CountObj, _malm.CountPrm];
      for (int iVal = 0; iVal < _malm.CountVal(itime); iVal++)
      {
        CValDEA valDea = _malm.ValItem(itime, iVal);
        vals[valDea.InxObj, valDea.InxPrm] = valDea.Val;
      }
      return vals;
    }

    public CParamDEA getPrm(int inxPrm)
    {
      CParamDEA prm = _malm.PrmItem(inxPrm);
      return prm;
    }

    public String getDmuName(int inxDmu)
    {
      IObjDEA dmu = _malm.ObjItem(inxDmu);
      return dmu.Name;
    }

    /// <summary>
    /// icalc is the index of a pair, that is, period icalc compared with period icalc + ShiftValue.
    /// </summary>
    public List<MalmIndex> getMalmIndexes(int icalc)
    {
      return _malm.getRes(icalc);
    }
  }

}
