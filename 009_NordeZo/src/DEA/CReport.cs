/*
 * Holds one report element as a mutable record: a position on three axes, a text value and a
 * numeric value, a value type, a background colour, a direction, an element kind and a font. Each
 * property reads or writes its own field directly with no checks, so callers fill in whatever they
 * need after construction.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DEA;
using RegressionStatistics;
using System.Management;

namespace DEA {
    public class CReport {
        int _x, _y, _z;
        string _strValue;
        double _numValue;
        TypeOfValue _typeOfVal;
        BackgroundColor _bkColor;
        Direction _dir;
        TypeOfElement _typeElement;
        Font _fnt;

        public int X {  get { return _x; } set { _x = value; }  }
        public int Y {  get { return _y; } set { _y = value; }  }
        public int Z {  get { return _z; } set { _z = value; }  }
        public String StringValue { get { return _strValue; } set { _strValue = value; } }
        public double NumericValue { get { return _numValue; } set { _numValue = value; } }
        public TypeOfValue TypeOfVal { get { return _typeOfVal; } set { _typeOfVal = value; } }
        public BackgroundColor BackColor { get { return _bkColor; } set {_bkColor = value; } }
        public Direction Dir {  get { return _dir; } set { _dir = value; } }
        public TypeOfElement ElementType { get { return _typeElement; } set { _typeElement = value; } }
        public Font FontFace { get { return _fnt; } set { _fnt = value; } }
        /// <summary>
        /// Sets nothing, so the coordinates and NumericValue start at 0, StringValue and FontFace
        /// at null, and the enum fields at their default(T) value.
        /// </summary>
        public CReport() {} // constructor
    }
}
