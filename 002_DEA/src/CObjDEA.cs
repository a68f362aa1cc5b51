/*
 * Implements IObjDEA with a sequential ID taken from a static counter and a default name built
 * from it, so the first object is ID 1, "Dmu1". It also keeps a list of peer indexes, added one by
 * one and returned as an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DEA
{
  public class CObjDEA : IObjDEA
  {

    private static int GlobalID=1;
    private int _id;
    private List<int> _ideals;
    private String _name;

    public CObjDEA()
    {
      _ideals = new List<int>();
      _id = GlobalID;
      GlobalID++;
      _name = "Dmu" + ID.ToString();
    }


    /// <summary>
    /// Assigning ID later does not change the name that was already built.
    /// </summary>
    public int ID { get { return _id; } set { _id = value; } }

    private static void ResetGlobalID()
    {
      GlobalID = 1; 
    }

    #region IObjDEA Members

    public int IDobj { get { return _id; } }

    public void addIdeal(int inxObj)
    {
      _ideals.Add(inxObj);
    }

    public void clearIdeals()
    {
      _ideals.Clear();
    }

    public String Name { get { return _name; } set { _name = value; } }

    public int[] getPeerInxsArr()
    {
      // Returns a copy, so changing the array does not affect the stored list.
      return _ideals.ToArray();
    }

    #endregion
  }
}
