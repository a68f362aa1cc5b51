/*
 * Runs a CMalm over pairs of time points to give one list of MalmIndex results per pair. Set
 * CountTime first, because it allocates the per-period value lists that AddVal writes to, together
 * with the result array. Run pairs period i with period i + ShiftValue. Strategy chooses whether
 * the first period of each pair is period i or always period 0, and each pair's results go to slot
 * i.
 */
using System.Collections.Generic;

namespace DEA
{
  public class CMalmCtrl
  {
    private CalcStrategy _strtgy;
    private MalmInOrOut _mInOut;
    private List<IObjDEA> _obj;
    private List<CParamDEA> _prms;
    private List<CValDEA>[] _vals;
    private int _countTime;

    private List<CValDEA> _base;
    private List<CValDEA> _cur;

    private List<MalmIndex>[] _res;

    private int _shiftValue;
    private int _inxBasePeriod;

    public CMalmCtrl()
    {
      _obj = new List<IObjDEA>();
      _prms = new List<CParamDEA>();
      _strtgy = CalcStrategy.CalcFromeBase;
      _mInOut = MalmInOrOut.MalmOutput;
      _shiftValue = 1;
      _inxBasePeriod = 0;
      _countTime = 0;
    }

    public CalcStrategy Strategy
    {
        get { return _strtgy; }
        set { _strtgy = value; }
    }

    public MalmInOrOut InputOrOutputTask
    {
        get { return _mInOut; }
        set { _mInOut = value; }
    }

    public int ShiftValue
    {
        get { return _shiftValue; }
        set { _shiftValue = value; }
    }

    public int InxBasePeriod
    {
        get { return _inxBasePeriod; }
        set { _inxBasePeriod = value; }
    }

    public int CountTime
    {
        get { return _countTime; }
        set {
          _countTime = value;
          // Setting this again discards every value added so far.
          _vals = new List<CValDEA>[_countTime];
          for (int i = 0; i < _countTime; i++)
            _vals[i] = new List<CValDEA>();
          // One slot fewer than the number of periods; 4 periods give 3 slots. A count of 0 throws
          // here.
          _res = new List<MalmIndex>[_countTime - 1];
        }
    }

    public int CountObj { get { return _obj.Count; } }
    public int CountPrm { get { return _prms.Count; } }
    public int CountVal(int itime) { return _vals[itime].Count; }
    public IObjDEA ObjItem(int inx) {return _obj[inx];}
    public CParamDEA PrmItem(int inx) {return _prms[inx];}
    public CValDEA ValItem(int itime, int inx) {return _vals[itime][inx];}

    public List<MalmIndex> getRes(int inxTime)
    {
      return _res[inxTime];
    }

    public void AddObj(IObjDEA obj)
    {
      _obj.Add(obj);
    }

    public void AddParam(CParamDEA prm)
    {
      _prms.Add(prm);
    }

    public void AddVal(int inxTime, CValDEA val)
    {
      _vals[inxTime].Add(val);
    }

    public void AddVal(int inxTime, int inxObj, int inxPrm, double val)
    {
      CValDEA value = new CValDEA(inxObj, inxPrm, val);
      _vals[inxTime].Add(value);
    }

    public void Run()
    {
      CMalm cmalm = new CMalm();
      foreach (IObjDEA obj in _obj)
        cmalm.AddObj(obj);
      foreach (CParamDEA prm in _prms)
        cmalm.AddParam(prm);
      // With CountTime 4 and ShiftValue 2, i runs over 0 and 1 and pairs (0,2) and (1,3). Slot 2
      // is left null.
      for (int i = 0; i < _countTime - _shiftValue; i++)
      {
        SelVals(i, i + _shiftValue);
        setVals(cmalm);
        cmalm.Run(_mInOut);
        // createMalms allocates a new list on each Run, so slots do not share lists even though
        // the CMalm is reused.
        _res[i] = cmalm.Res;
      }
    }

    /// <summary>
    /// Seasonal and AdjacentBase take period i as the first period. Any other strategy always uses
    /// period 0; for example, pair (1,2) compares period 0 with period 2.
    /// </summary>
    private void SelVals(int i , int i1)
    {
      if (_strtgy == CalcStrategy.Seasonal || _strtgy == CalcStrategy.AdjacentBase)
      {
        _base = _vals[i];
        _cur = _vals[i1];
      }
      else
      {
        _base = _vals[0];
        _cur = _vals[i1];
      }
    }

    /// <summary>
    /// Clearing first keeps the previous pair's values from accumulating. _base becomes the primary
    /// set and _cur the second set.
    /// </summary>
    private void setVals(CMalm tmp)
    {
      tmp.ClearVals();
      foreach(CValDEA val in _base)
        tmp.AddVal(val);
      foreach (CValDEA val in _cur)
        tmp.AddVal2(val);
    }
  }
}
