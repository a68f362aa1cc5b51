/*
 * Groups a label content, an arrow rib, a number and a research flag into one mutable object. The
 * three constructors that take at most one argument keep any passed object by reference and start
 * the number at -1. The two-argument constructor hands fresh instances to CopyTo on the given
 * objects and starts the number at 0. IsResearched starts false in every constructor.
 */
using System;
using PackagesLib;

namespace NordeZo.DeaVision
{
    public class CComplexLabel
    {
        LabelContent _label;
        CRib _arrow;
        int _lblNumber;
        bool _isResearched;

        public LabelContent Label
        {
            get { return _label; }
            set { _label = value; }
        }
        public CRib Arrow
        {
            get { return _arrow; }
            set { _arrow = value; }
        }
        public int LabelNumber
        {
            get { return _lblNumber; }
            set { _lblNumber = value; }
        }
        public bool IsResearched
        {
            get{ return _isResearched; }
            set { _isResearched = value; }
        }

        public CComplexLabel()
        {
            _label = new LabelContent();
            _arrow = new CRib();
            _lblNumber = -1;
        }
        public CComplexLabel(LabelContent label)
        {
            // The caller's object is kept by reference, so later changes to it show through Label.
            _label = label;
            _arrow = new CRib();
            _lblNumber = -1;
        }
        public CComplexLabel(CRib arrow)
        {
            _label = new LabelContent();
            _arrow = arrow;
            _lblNumber = -1;
        }
        public CComplexLabel(LabelContent label, CRib arrow)
        {
            // The passed objects are not stored here. New instances are created first so that the
            // CopyTo calls have targets, and a null label or arrow throws NullReferenceException.
            _label = new LabelContent();
            _arrow = new CRib();
            label.CopyTo(_label);
            arrow.CopyTo(_arrow);
            _lblNumber = 0;
        }
    }
}
