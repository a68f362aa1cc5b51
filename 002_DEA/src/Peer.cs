/*
 * Plain holder for a source index, an ideal index and a lambda weight, with no checks.
 * DeaFacade.getListPeers fills its list from CDEA.getPeer.
 */
using System;
using DeaLibDN;

namespace DEA
{
  public class Peer
  {
    private int _inxSrc;
    private int _inxIdeal;
    private Double _lambda;

    public int InxSrc
    {
        get { return _inxSrc; }
        set { _inxSrc = value; }
    }
    public int InxIdeal
    {
        get { return _inxIdeal; }
        set { _inxIdeal = value; }
    }
    public Double Lambda
    {
        get { return _lambda; }
        set { _lambda = value; }
    }
  }
}
