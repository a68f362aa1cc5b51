/*
 * Declares small enumerations with fixed integer codes from zero: value kind, table element role,
 * direction, font and background colour choices.
 */
using System;

namespace DEA
{
    public enum TypeOfValue
    { 
        String = 0,
        Number = 1
    }

    public enum TypeOfElement
    { 
        Header = 0,
        RowName = 1,
        ElementName = 2
    }


    public enum Direction
    { 
        Grad0 = 0,
        Grad75 = 1,
    }

    public enum Font
    {
        Arial = 0,
        TimesNewRoman = 1,
    }

    public enum BackgroundColor
    { 
        White = 0,
        Yellow = 1,
        Blue = 2
    }
}
