/*
 * Describes one parameter: its name, ID, IsOut and IsCtrl flags, and the VarType used in DEA.
 * calcDeaType derives that VarType from the flags and the orientation of the task.
 */
using System;
using DeaLibDN;

namespace DEA
{
  public class CParamDEA
  {
    private int _id;
    private bool _isCtrl;
    private bool _isOut;
    private VarType _tpy;
    private String _name;

    public CParamDEA()
    {
      _tpy = VarType.tVarTypeIn;
    }

    public String Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public VarType PrmDeaType
    {
        get { return _tpy; }
        set { _tpy = value; }
    }

    public int ID
    {
        get { return _id; }
        set { _id = value; }
    }

    public bool IsCtrl
    {
        get { return _isCtrl; }
        set { _isCtrl = value; }
    }

    public bool IsOut
    {
        get { return _isOut; }
        set { _isOut = value; }
    }

    /// <summary>
    /// Values above 9 are reduced by 10 first, so 12 is treated like 2. The type resets to In on
    /// each call. For input tasks, an IsOut param stays In; otherwise IsCtrl gives Out and the rest
    /// give Link. For output tasks, an IsOut param becomes Out if IsCtrl and Link if not, and other
    /// params become In. Any other task value leaves the type In.
    /// </summary>
    public void calcDeaType(TaskTypeE mdl1)
    {
      TaskTypeE taskE;
      int imdl = (int)mdl1;
      if (imdl > 9)
        imdl -= 10;
      taskE = (TaskTypeE)imdl;
      _tpy = VarType.tVarTypeIn;
      switch (taskE)
      {
        case TaskTypeE.tteInputBCC:
        case TaskTypeE.tteInputCCR:
        case TaskTypeE.tteInputCCRMix:
          if (_isOut) return;
          if (_isCtrl) _tpy = VarType.tVarTypeOut;
          else _tpy = VarType.tVarTypeLink;
          break;
        case TaskTypeE.tteOutputBCC:
        case TaskTypeE.tteOutputCCR:
        case TaskTypeE.tteOutputCCRMix:
          if (_isOut)
          {
            if (_isCtrl) _tpy = VarType.tVarTypeOut;
            else _tpy = VarType.tVarTypeLink;
          }
          else _tpy = VarType.tVarTypeIn;
          break;
      }
    }
    
  }
}
