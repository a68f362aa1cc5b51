/*
 * Gives callers a read view of a CDEA as arrays, names and lists. Dea must be set before any
 * member is used, because each member reads _dea directly.
 */
using System;
using System.Collections.Generic;
using DeaLibDN;

namespace DEA
{
  public class DeaFacade
  {
    private CDEA _dea;

    public CDEA Dea
    {
        get { return _dea; }
        set { _dea = value; }
    }

    public int CountDmu { get { return _dea.CountObj; } }
    public int CountPrm { get { return _dea.CountPrm; } }

    /// <summary>
    /// Cells with no value stay 0, and a later value for the same object and param overwrites an
    /// earlier one.
    /// </summary>
    public Double[,] getSrcValArr()
    {
      Double[,] vals = new Double[_dea.CountObj, _dea.CountPrm];
      for (int iVal = 0; iVal < _dea.CountVal;iVal++)
      {
        CValDEA valDea = _dea.ValItem(iVal);
        vals[valDea.InxObj, valDea.InxPrm] = valDea.Val;
      }
      return vals;
    }

    public CParamDEA getPrm(int inxPrm)
    {
      CParamDEA prm = _dea.PrmItem(inxPrm);
      return prm;
    }

    public String getDmuName(int inxDmu)
    {
      IObjDEA dmu = _dea.ObjItem(inxDmu);
      return dmu.Name;
    }

    public double[] getEffArr()
    {
      return _dea.getEffArr();
    }

    public double[,] getIdealArr()
    {
      return _dea.getIdealArr();
    }

    public List<Peer> getListPeers()
    {
      // Copies each peer from CDEA in index order into a list sized to CountPeers.
      List<Peer> resList = new List<Peer>(_dea.CountPeers);
      for (int iPeer = 0; iPeer < _dea.CountPeers; iPeer++)
        resList.Add(_dea.getPeer(iPeer));
      return resList;
    }

    public int[] getPeerInxArrForDmu(int inxDmu)
    {
      IObjDEA dmu = _dea.ObjItem(inxDmu);
      int[] res = dmu.getPeerInxsArr();
      return res;
    }

    /// <summary>
    /// Returns one lambda for each object, so the array length equals CountObj. Entry iLab is the
    /// weight of object iLab for object inxDmu.
    /// </summary>
    public Double[] getLambdaForDmu(int inxDmu)
    {
      int count = _dea.CountObj;
      Double[] lambs = new Double[count];
      for (int iLab = 0; iLab < count; iLab++)
      {
        lambs[iLab] = _dea.getLamb(inxDmu, iLab);
      }
      return lambs;
    }

    public bool IsBig(int inxDmu)
    {
      return _dea.IsBig(inxDmu);
    }
  }
}
