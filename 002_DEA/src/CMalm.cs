/*
 * Computes six efficiency runs per object for one pair of periods and packs them into MalmIndex
 * results. Objects, params and two value sets are loaded first: _vals is the first period and
 * _vals2 the second. Run feeds the first set to a CDEA for the BCC and CCR tasks, then adds the
 * second set for the mix task. It then swaps the two sets and repeats all three tasks on a fresh
 * CDEA. Each step keeps its efficiency list and ideal array, and createMalms combines them per
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DEA
{
  public class CMalm
  {

    private List<CValDEA> _ccrzb;
    private List<CValDEA> _ccrzc;
    private List<CValDEA> _bcczb;
    private List<CValDEA> _bcczc;
    private List<CValDEA> _ccrm;
    private List<CValDEA> _ccrm2;

    private List<IObjDEA> _obj;
    private List<CParamDEA> _prms;
    private List<CValDEA> _vals;
    private List<CValDEA> _vals2;

    private List<MalmIndex> _res;

    /// <summary>
    /// Maps a position in _ideals, which is the order Run computes its tasks, to the MalmIndex slot
    /// it fills. For example, _ideals[2], from the mix task on first-period data, is stored under
    /// CCRm.
    /// </summary>
    private static MalmTaskType[] tmap = new MalmTaskType[] {MalmTaskType.BCCzb,
                                       MalmTaskType.CCRzb,
                                       MalmTaskType.CCRm,
                                       MalmTaskType.BCCzc,
                                       MalmTaskType.CCRzc,
                                       MalmTaskType.CCRm2};

    

    /// <summary>
    /// One [object, param] array per computed task, appended in Run in the order 0 to 5 that tmap
    /// expects.
    /// </summary>
    private List<double[,]> _ideals;

    public CMalm()
    {
      _obj = new List<IObjDEA>();
      _prms = new List<CParamDEA>();
      _vals = new List<CValDEA>();
      _vals2 = new List<CValDEA>();
    }


    /// <summary>
    /// Copies the object, param and value lists into a new instance, but the items are shared
    /// references. Results and ideal arrays are not carried over, so the clone needs its own Run.
    /// </summary>
    public CMalm Clone()
    {
      CMalm res = new CMalm();
      foreach (IObjDEA obj in _obj)
        res.AddObj(obj);
      foreach (CParamDEA prm in _prms)
        res.AddParam(prm);
      foreach (CValDEA val in _vals)
        res.AddVal(val);
      foreach (CValDEA val in _vals2)
        res.AddVal2(val);
      return res;
    }

    public List<MalmIndex> Res { get { return _res; } }

    public void AddObj(IObjDEA obj)
    {
      _obj.Add(obj);
    }

    public void AddParam(CParamDEA prm)
    {
      _prms.Add(prm);
    }

    public void AddVal(CValDEA val)
    {
      _vals.Add(val);
    }

    /// <summary>
    /// Indexes are positions in the object and param lists.
    /// </summary>
    public void AddVal(int inxObj, int inxPrm, double val)
    {
      CValDEA value = new CValDEA(inxObj, inxPrm, val);
      _vals.Add(value);
    }

    public void AddVal2(CValDEA val)
    {
      _vals2.Add(val);
    }

    public void AddVal2(int inxObj, int inxPrm, double val)
    {
      CValDEA value = new CValDEA(inxObj, inxPrm, val);
      _vals2.Add(value);
    }

    public void ClearObj()
    {
      _obj.Clear();
    }

    public void ClearParams()
    {
      _prms.Clear();
    }

    /// <summary>
    /// Objects and params stay, so the same instance can be reloaded for the next pair of periods.
    /// </summary>
    public void ClearVals()
    {
      _vals.Clear();
      _vals2.Clear();
    }

    /// <summary>
    /// Loads objects, params and the primary values into the CDEA, then calls createEff; this must
    /// happen before any calcIdeals call.
    /// </summary>
    private void FillDea(CDEA dea)
    {
      for (int iObj = 0; iObj < _obj.Count; iObj++)
      {
        dea.AddObj(_obj[iObj]);
      }
      for (int iPrm = 0; iPrm < _prms.Count; iPrm++)
      {
        dea.AddParam(_prms[iPrm]);
      }
      for (int i = 0; i < _vals.Count; i++)
      {
        dea.AddVal(_vals[i]);
      }
      dea.createEff();
    }

    /// <summary>
    /// Adds the second value set and sets Inx2 to the identity map, so 3 objects give {0, 1, 2}.
    /// The mix task runs only after this step.
    /// </summary>
    private void FillDea2(CDEA dea)
    {
      for (int i = 0; i < _vals2.Count; i++)
      {
        dea.AddVal2(_vals2[i]);
      }

      int[] inx = new int[_obj.Count];
      for(int iObj = 0; iObj <_obj.Count; iObj++)
        inx[iObj] = iObj;
      dea.Inx2 = inx;
    }

    /// <summary>
    /// Output-oriented only; it runs the same sequence as Run(MalmInOrOut.MalmOutput).
    /// </summary>
    public void Run()
    {
      CDEA dea = new CDEA();
      FillDea(dea);
      _ideals = new List<double[,]>();
      dea.calcIdeals(DeaTaskType.tOutputBCC); // 0
      _bcczb = dea.getEffVals();
      _ideals.Add(dea.getIdealArr());
      dea.calcIdeals(DeaTaskType.tOutputCCR); // 1
      _ccrzb = dea.getEffVals();
      _ideals.Add(dea.getIdealArr());


      // The mix task reuses the same CDEA, which already holds the primary values, and adds the
      // other period on top.
      FillDea2(dea);
      dea.calcIdeals(DeaTaskType.tOutputCCRMix); // 2
      _ccrm = dea.getEffVals();
      _ideals.Add(dea.getIdealArr());
      // After the swap, FillDea makes the second period primary and FillDea2 adds the first. The
      // swap is not undone, so after Run the two lists stay exchanged, and a second Run without
      // reloading swaps them back.
      List<CValDEA> tmp = _vals;
      _vals = _vals2;
      _vals2 = tmp;
      // A fresh CDEA keeps the first period's values from staying in the primary set.
      dea = new CDEA();
      FillDea(dea);
      dea.calcIdeals(DeaTaskType.tOutputBCC);  // 3
      _bcczc = dea.getEffVals();
      _ideals.Add(dea.getIdealArr());
      dea.calcIdeals(DeaTaskType.tOutputCCR);  // 4
      _ccrzc = dea.getEffVals();
      _ideals.Add(dea.getIdealArr());

      FillDea2(dea);
      dea.calcIdeals(DeaTaskType.tOutputCCRMix); // 5
      _ccrm2 = dea.getEffVals();
      _ideals.Add(dea.getIdealArr());

      createMalms();
    }

    /// <summary>
    /// Chooses input- or output-oriented tasks. Both branches compute in the same order, so tmap
    /// and createMalms apply to either one.
    /// </summary>
    public void Run(MalmInOrOut mInOrOut)
    {
      CDEA dea = new CDEA();
      FillDea(dea);
      _ideals = new List<double[,]>();
      if (mInOrOut == MalmInOrOut.MalmOutput)
      {
        dea.calcIdeals(DeaTaskType.tOutputBCC); // 0
        _bcczb = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());
        dea.calcIdeals(DeaTaskType.tOutputCCR); // 1
        _ccrzb = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());

        FillDea2(dea);
        dea.calcIdeals(DeaTaskType.tOutputCCRMix); // 2
        _ccrm = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());
        List<CValDEA> tmp = _vals;
        _vals = _vals2;
        _vals2 = tmp;
        dea = new CDEA();
        FillDea(dea);
        dea.calcIdeals(DeaTaskType.tOutputBCC);  // 3
        _bcczc = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());
        dea.calcIdeals(DeaTaskType.tOutputCCR);  // 4
        _ccrzc = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());

        FillDea2(dea);
        dea.calcIdeals(DeaTaskType.tOutputCCRMix); // 5
        _ccrm2 = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());
      }
      else if (mInOrOut == MalmInOrOut.MalmInput)
      {
        dea.calcIdeals(DeaTaskType.tInputBCC); // 0
        _bcczb = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());
        dea.calcIdeals(DeaTaskType.tInputCCR); // 1
        _ccrzb = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());

        FillDea2(dea);
        dea.calcIdeals(DeaTaskType.tInputCCRMix); // 2
        _ccrm = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());
        List<CValDEA> tmp = _vals;
        _vals = _vals2;
        _vals2 = tmp;
        dea = new CDEA();
        FillDea(dea);
        dea.calcIdeals(DeaTaskType.tInputBCC);  // 3
        _bcczc = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());
        dea.calcIdeals(DeaTaskType.tInputCCR);  // 4
        _ccrzc = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());

        FillDea2(dea);
        dea.calcIdeals(DeaTaskType.tInputCCRMix); // 5
        _ccrm2 = dea.getEffVals();
        _ideals.Add(dea.getIdealArr());

      }
      createMalms();
    }


    /// <summary>
    /// Builds one MalmIndex per object by reading position iDmu from each of the six efficiency
    /// lists. This requires each getEffVals result to hold one entry per object, in object order.
    /// </summary>
    private void createMalms()
    {
      _res = new List<MalmIndex>(_obj.Count);
      for (int iDmu = 0; iDmu < _obj.Count; iDmu++)
      {
        MalmIndex minx = new MalmIndex(_ccrzb[iDmu].Val, _ccrzc[iDmu].Val, _bcczb[iDmu].Val, _bcczc[iDmu].Val, _ccrm[iDmu].Val, _ccrm2[iDmu].Val, _prms.Count);
        for (int itask = 0; itask < 6; itask++)
          copyIdeals(minx, iDmu, itask);
        _res.Add(minx);
      }
    }

    /// <summary>
    /// Copies row iDmu of the itask-th ideal array into the MalmIndex slot that tmap gives, one
    /// value per param.
    /// </summary>
    private void copyIdeals(MalmIndex minx, int iDmu, int itask)
    {
      double[,] idealArr = _ideals[itask];
      for (int iPrm = 0; iPrm < _prms.Count; iPrm++)
        minx.setIdeal(tmap[itask], iPrm, idealArr[iDmu, iPrm]);
    }
  }
}
