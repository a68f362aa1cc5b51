namespace NordeZo
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// The report column.
    /// </summary>
    class RptCol
    {
        /// <summary>
        /// The column rows.
        /// </summary>
        List<RptRow> _rows;

        /// <summary>
        /// The column name.
        /// </summary>
        string _ClmName;

        /// <summary>
        /// The column type.
        /// </summary>
        TypeColumns _ClmType;

        /// <summary>
        /// The header font name.
        /// </summary>
        string _fntHdrName;

        /// <summary>
        /// The header font style.
        /// </summary>
        FontStyle _fntHdrStyle;

        /// <summary>
        /// The header foreground color.
        /// </summary>
        int _HdrForeColor;

        /// <summary>
        /// The header background color.
        /// </summary>
        int _HdrBackColor;

        /// <summary>
        /// The font name.
        /// </summary>
        string _fntName;

        /// <summary>
        /// The font style.
        /// </summary>
        FontStyle _fntStyle;

        /// <summary>
        /// The foreground color.
        /// </summary>
        int _ForeColor;

        /// <summary>
        /// The background color.
        /// </summary>
        int _BackColor;

        /// <summary>
        /// The format string.
        /// </summary>
        string _Format;

        /// <summary>
        /// The header font name status.
        /// </summary>
        bool _IsfntHdrName;

        /// <summary>
        /// The header font style status.
        /// </summary>
        bool _IsfntHdrStyle;

        /// <summary>
        /// The header foreground color status.
        /// </summary>
        bool _IsHdrForeColor;

        /// <summary>
        /// The header background color status.
        /// </summary>
        bool _IsHdrBackColor;

        /// <summary>
        /// The font name status.
        /// </summary>
        bool _IsfntName;

        /// <summary>
        /// The font style status.
        /// </summary>
        bool _IsfntStyle;

        /// <summary>
        /// The foreground color status.
        /// </summary>
        bool _IsForeColor;

        /// <summary>
        /// The background color status.
        /// </summary>
        bool _IsBackColor;

        /// <summary>
        /// The format status.
        /// </summary>
        bool _IsFormat;

        /// <summary>
        /// Gets or sets the column ID.
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        /// Gets or sets the column index.
        /// </summary>
        public Int32 Inx { get; set; }
 
        /// <summary>
        /// Initializes a new instance of the RptCol class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="tpy">The type.</param>
        /// <param name="inx">The index.</param>
        public RptCol(string name, TypeColumns tpy, int inx)
        {
            _rows = new List<RptRow>();
            _ClmName = name;
            _ClmType = tpy;
            Inx = inx;
            // The Is* flags start false and become true only when the matching setter runs.
            _IsFormat = false;
        }

        /// <summary>
        /// Initializes a new instance of the RptCol class.
        /// </summary>
        /// <param name="name">The column name.</param>
        /// <param name="tpy">The column type.</param>
        /// <param name="inx">The column index.</param>
        /// <param name="format">The format string.</param>
        public RptCol(string name, TypeColumns tpy, int inx, string format):this(name,tpy,inx)
        {
            Format = format;
        }

        /// <summary>
        /// Add Val
        /// </summary>
        /// <param name="inxrow">The row index.</param>
        /// <param name="val">The row value.</param>
        public RptRow AddVal(int inxrow, object val)
        {
            RptRow rptRow;
            // Only ColumnDbl gets a numeric row; any other column type gets a text row.
            if (_ClmType == TypeColumns.ColumnDbl)
            {
                rptRow = new RptRowDbl();
            }
            else
            {
                rptRow = new RptRowTxt();
            }
            
            rptRow.Inx = inxrow;
            rptRow.Val = val;
            _rows.Add(rptRow);

            return rptRow;
        }

        /// <summary>
        /// Gets the row count.
        /// </summary>
        public int Count
        {
            get
            {
                return _rows.Count;
            }
        }

        /// <summary>
        /// Gets a value.
        /// </summary>
        /// <param name="index">The value index.</param>
        /// <returns>The value.</returns>
        public RptRow this[int index]
        {
            get
            {
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException.
                return _rows[index];
            }
        }

        /// <summary>
        /// Gets or sets the column name.
        /// </summary>
        public string ClmName
        {
            get
            {
                return _ClmName;
            }
            set
            {
                _ClmName = value;
            }
        }

        /// <summary>
        /// Gets or sets the column type.
        /// </summary>
        public TypeColumns ClmType
        {
            get
            {
                return _ClmType;
            }
            set
            {
                _ClmType = value;
            }
        }

        /// <summary>
        /// Gets the format.
        /// </summary>
        public bool IsFormat
        {
            get
            {
                return _IsFormat;
            }
        }

        /// <summary>
        /// Gets the fntHdrName.
        /// </summary>
        public bool IsfntHdrName
        {
            get
            {
                return _IsfntHdrName;
            }
        }

        /// <summary>
        /// Gets the fntHdrStyle.
        /// </summary>
        public bool IsfntHdrStyle
        {
            get
            {
                return _IsfntHdrStyle;
            }
        }


        /// <summary>
        /// Gets the HdrForeColor.
        /// </summary>
        public bool IsHdrForeColor
        {
            get
            {
                return _IsHdrForeColor;
            }
        }


        /// <summary>
        /// Gets the HdrBackColor.
        /// </summary>
        public bool IsHdrBackColor
        {
            get
            {
                return _IsHdrBackColor;
            }
        }

        /// <summary>
        /// Gets the fntName.
        /// </summary>
        public bool IsfntName
        {
            get
            {
                return _IsfntName;
            }
        }

        /// <summary>
        /// Gets the fntStyle.
        /// </summary>
        public bool IsfntStyle
        {
            get
            {
                return _IsfntStyle;
            }
        }

        /// <summary>
        /// Gets the ForeColor.
        /// </summary>
        public bool IsForeColor
        {
            get
            {
                return _IsForeColor;
            }
        }

        /// <summary>
        /// Gets the BackColor.
        /// </summary>
        public bool IsBackColor
        {
            get
            {
                return _IsBackColor;
            }
        }

        /// <summary>
        /// Gets or sets the fntHdrName.
        /// </summary>
        public string FntHdrName
        {
            get
            {
                return _fntHdrName;
            }
            set
            {
                // The flag records that the value was set explicitly, so a consumer can tell it
                // apart from the default.
                _fntHdrName = value;
                _IsfntHdrName = true;
            }
        }

        /// <summary>
        /// Gets or sets the fntHdrStyle.
        /// </summary>
        public FontStyle FntHdrStyle
        {
            get
            {
                return _fntHdrStyle;
            }
            set
            {
                _fntHdrStyle = value;
                _IsfntHdrStyle = true;
            }
        }

        /// <summary>
        /// Gets or sets the HdrForeColor.
        /// </summary>
        public Int32 HdrForeColor
        {
            get
            {
                return _HdrForeColor;
            }
            set
            {
                _HdrForeColor = value;
                _IsHdrForeColor = true;
            }
        }

        /// <summary>
        /// Gets or sets the HdrBackColor.
        /// </summary>
        public Int32 HdrBackColor
        {
            get
            {
                return _HdrBackColor;
            }
            set
            {
                _HdrBackColor = value;
                _IsHdrBackColor = true;
            }
        }

        /// <summary>
        /// Gets or sets the fntName.
        /// </summary>
        public string FntName
        {
            get
            {
                return _fntName;
            }
            set
            {
                _fntName = value;
                _IsfntName = true;
            }
        }

        /// <summary>
        /// Gets or sets the fntStyle.
        /// </summary>
        public FontStyle FntStyle
        {
            get
            {
                return _fntStyle;
            }
            set
            {
                _fntStyle = value;
                _IsfntStyle = true;
            }
        }

        /// <summary>
        /// Gets or sets the ForeColor.
        /// </summary>
        public Int32 ForeColor
        {
            get
            {
                return _ForeColor;
            }
            set
            {
                _ForeColor = value;
                _IsForeColor = true;
            }
        }

        /// <summary>
        /// Gets or sets the BackColor.
        /// </summary>
        public Int32 BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                _BackColor = value;
                _IsBackColor = true;
            }
        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        public string Format
        {
            get
            {
                return _Format;
            }
            set
            {
                _Format = value;
                _IsFormat = true;
            }
        }
    }
}
