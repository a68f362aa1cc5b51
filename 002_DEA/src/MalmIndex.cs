/*
 * Stores six efficiency scores for one object and derives index components from them. It also
 * keeps a 6-by-param matrix of ideal values whose row is the MalmTaskType value cast to int, so
 * that value must be 0 to 5. MalmInx is EffChange times TechChange. Test checks that PureEffChange
 * × ScaleEffChange × TechChange matches MalmInx within 1e-5; the first two multiply to EffChange,
 * so only rounding can make them differ.
 */
using System;

namespace DEA
{
  public class MalmIndex
  {
    private double _ccrzb;
    private double _ccrzc;
    private double _bcczb;
    private double _bcczc;
    private double _ccrm;
    private double _ccrm2;
    private const double _delta = 0.00001;
    
    /// <summary>
    /// Идеальные точки [iIdeal, iPrm]
    /// </summary>
    private Double[,] _ideals;



    public MalmIndex(double ccrzb, double ccrzc, double bcczb, double bcczc, double ccrm, double ccrm2, int CountPrm)
    {
      _bcczb = bcczb;
      _bcczc = bcczc;
      _ccrm = ccrm;
      _ccrm2 = ccrm2;
      _ccrzb = ccrzb;
      _ccrzc = ccrzc;
      _ideals = new double[6, CountPrm];
    }

    public void setIdeal(MalmTaskType task, int inxPrm, double val)
    {
      int inxIndex = (int)task;
      _ideals[inxIndex, inxPrm] = val;
    }

    public double[] getIdeals(MalmTaskType task)
    {
      int inxIndex = (int)task;
      int CountPrm = _ideals.GetLength(1);
      double[] res = new double[CountPrm];
      for (int iprm = 0; iprm < CountPrm; iprm++)
        res[iprm] = _ideals[inxIndex, iprm];
      return res;
    }

    public double CCRzb { get { return _ccrzb; } }
    public double CCRzc { get { return _ccrzc; } }
    public double BCCzb { get { return _bcczb; } }
    public double BCCzc { get { return _bcczc; } }
    public double CCRm { get { return _ccrm; } }
    public double CCRm2 { get { return _ccrm2; } }

    public double MalmInx()
    {
      // Example: ccrzb 0.8, ccrzc 1.0, ccrm 0.9, ccrm2 1.2. Then EffChange is 1.25, TechChange is
      // sqrt(0.667 × 0.9) ≈ 0.775, and the result is ≈ 0.968. A zero score gives infinity or NaN.
      double result = _ccrzc / _ccrzb *
        Math.Sqrt((_ccrzb / _ccrm2) * (_ccrm / _ccrzc));
      return result;
    }

    public double EffChange()
    {
      double result = (_ccrzc / _ccrzb);
      return result;
    }

    public double TechChange()
    {
      double result =
        Math.Sqrt((_ccrzb / _ccrm2) * (_ccrm / _ccrzc));
      return result;
    }

    public double PureEffChange()
    {
      double res = _bcczc / _bcczb;
      return res;
    }

    public double ScaleEffChange()
    {
      // Divides the CCR/BCC ratio of the second period by that of the first.
      double res = (_ccrzc / _bcczc) / (_ccrzb /_bcczb);
      return res;
    }

    public bool Test()
    {
      double result = PureEffChange() * ScaleEffChange() * TechChange();
      double mx = MalmInx();
      if (Math.Abs(result - mx) > _delta)
        return false;
      else
        return true;
    }

  }

}
