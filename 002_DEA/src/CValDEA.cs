/*
 * One value for a pair of indexes, an object index and a param index. The default constructor sets
 * both indexes to -1 and the value to 0. Readers such as getSrcValArr use the indexes directly as
 * array positions.
 */
namespace DEA
{
  public class CValDEA
  {
    private int _inxObj;
    private int _inxPrm;
    private double _val;

    public CValDEA()
    {
      _inxObj = -1;
      _inxPrm = -1;
    }

    public CValDEA(int inxObj, int inxPrm, double val)
    {
      _inxObj = inxObj;
      _inxPrm = inxPrm;
      _val = val;
    }

    public double Val
    {
        get { return _val; }
        set { _val = value; }
    }

    public int InxObj
    {
        get { return _inxObj; }
        set { _inxObj = value; }
    }

    public int InxPrm
    {
        get { return _inxPrm; }
        set { _inxPrm = value; }
    }
    
  }
}
