namespace NordeZo
{
    using System.Collections.Generic;

    /// <summary>
    /// The proxy for visio objects.
    /// </summary>
    class VisioProxy
    {
        /// <summary>
        /// The lecture id.
        /// </summary>
        static int _idLect;

        /// <summary>
        /// The slide id.
        /// </summary>
        static int _idSlide;

        /// <summary>
        /// The step id.
        /// </summary>
        static int _idStep;

        /// <summary>
        /// The LORDARIOIgraph object id.
        /// </summary>
        static int _idLordarioObj;

        /// <summary>
        /// The point id.
        /// </summary>
        static int _idPoint;

        /// <summary>
        /// The report id.
        /// </summary>
        int _idRpt;

        /// <summary>
        /// The id column.
        /// </summary>
        int _idCol;

        /// <summary>
        /// The id row.
        /// </summary>
        int _idRow;

        /// <summary>
        /// The lectures.
        /// </summary>
        List<Lecture> _lst;

        /// <summary>
        /// The current lecture.
        /// </summary>
        Lecture _curLect;

        /// <summary>
        /// The current slide.
        /// </summary>
        Slide _curSlide;

        /// <summary>
        /// The current step.
        /// </summary>
        Step _curStep;

        /// <summary>
        /// The LORDARIOIgraph object.
        /// </summary>
        LordarioObj _curLordarioObj;

        /// <summary>
        /// The current report.
        /// </summary>
        Rpt _curRpt;

        /// <summary>
        /// Initializes a new instance of the VisioProxy class.
        /// </summary>
        public VisioProxy()
        {
            // The report, column and row counters are per instance. The lecture, slide, step,
            // object and point counters are static, so their IDs keep growing across all proxies
            // in the process.
            _lst = new List<Lecture>();
            _curLect = null;
            _curSlide = null;
            _curStep = null;
            _curLordarioObj = null;
        }

        /// <summary>
        /// Gets the lectures.
        /// </summary>
        /// <returns>The list of lectures.</returns>
        public List<Lecture> getLectList()
        {
            return _lst;
        }
        
        /// <summary>
        /// Begins to create a new lecture.
        /// </summary>
        /// <param name="name">The lecture name.</param>
        /// <param name="order">The lecture order.</param>
        public void beginLecture(string name, int order)
        {
            _curLect = new Lecture();
            // The counter is incremented before it is assigned, so the first ID is 1.
            _idLect++;
            _curLect.ID = _idLect;
            _curLect.Name = name;
            // The lecture joins the list only in endLecture; calling beginLecture again drops an
            // unfinished lecture.
            _curLect.Order = order;
        }

        /// <summary>
        /// Ends to create a new lecture.
        /// </summary>
        public void endLecture()
        {
            _lst.Add(_curLect);
            _curLect = null;
        }

        /// <summary>
        /// Ends to create a new slide.
        /// </summary>
        public void endSlide()
        {
            // This requires a current lecture, so it must be called between beginLecture and
            // endLecture.
            _curLect.Add(_curSlide);
            _curSlide = null;
        }

        /// <summary>
        /// Begins to create a new step.
        /// </summary>
        /// <param name="name">The step name.</param>
        /// <param name="order">The step order.</param>
        public void beginStep(string name, int order)
        {
            _curStep = new Step();
            _idStep++;
            _curStep.ID = _idStep;
            _curStep.Name = name;
            _curStep.Order = order;
        }

        /// <summary>
        /// Ends to create a new step.
        /// </summary>
        public void endStep()
        {
            // This requires a current slide, so steps must be ended before their slide.
            _curSlide.Add(_curStep);
            _curStep = null;
        }

        /// <summary>
        /// Ends to create a NEVigraph.
        /// </summary>
        public void endLordarioObj()
        {
            // This requires a current step.
            _curStep.Add(_curLordarioObj);
            _curLordarioObj = null;
        }

        /// <summary>
        /// Creates a new point in NEVigraph.
        /// </summary>
        /// <param name="label">The label of the point.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="z">The z coordinate.</param>
        public void AddPoint(string label, double x, double y, double z)
        {
            LordarioObjPoint pt = new LordarioObjPoint();
            _idPoint++;
            pt.ID = _idPoint;
            pt.Label = label;
            pt.X = x;
            pt.Y = y;
            pt.Z = z;
            // This requires a current object; otherwise the call throws NullReferenceException.
            _curLordarioObj.Add(pt);
        }

        /// <summary>
        /// Begins a new report.
        /// </summary>
        /// <param name="inxLec">The lecture index.</param>
        /// <param name="inxSlide">The slide index.</param>
        /// <param name="Name">The report name.</param>
        /// <param name="file">The report file path.</param>
        /// <param name="xsdFile">The XSD file path.</param>
        /// <param name="tblName">The table name.</param>
        public void beginReport(int inxLec, int inxSlide, string Name, string file, string xsdFile, string tblName)
        {
            // Reports attach to a slide of a lecture already ended into the list. Both indices are
            // zero-based.
            Lecture lec = _lst[inxLec];
            _curSlide = lec[inxSlide];

            _curRpt = new Rpt();
            _curRpt.Name = Name;
            _curRpt.FileName = file;
            _curRpt.xsdFile = xsdFile;
            _curRpt.TblName = tblName;

            _idRpt++;
            _curRpt.ID = _idRpt;
        }

        /// <summary>
        /// Ends current report.
        /// </summary>
        public void endReport()
        {
            // _curRpt is not cleared here.
            _curSlide.AddRpt(_curRpt);
        }

        /// <summary>
        /// Creates a new column for current report.
        /// </summary>
        /// <param name="name">The column name.</param>
        /// <param name="tpy">The column type.</param>
        /// <param name="inx">The column index.</param>
        public void createRptColumn(string name, TypeColumns tpy, int inx)
        {
            RptCol rptCol = new RptCol(name, tpy, inx);
            _idCol++;
            rptCol.ID = _idCol;
            _curRpt.AddColumn(rptCol);
        }

        /// <summary>
        /// Creates a new column for current report.
        /// </summary>
        /// <param name="name">The column name.</param>
        /// <param name="tpy">The column type.</param>
        /// <param name="inx">The column index.</param>
        /// <param name="format">The format string.</param>
        public void createRptColumn(string name, TypeColumns tpy, int inx, string format)
        {
            RptCol rptCol = new RptCol(name, tpy, inx, format);
            _idCol++;
            rptCol.ID = _idCol;
            _curRpt.AddColumn(rptCol);
        }

        /// <summary>
        /// Creates a new column for current report.
        /// </summary>
        /// <param name="name">The column name.</param>
        /// <param name="tpy">The column type.</param>
        /// <param name="inx">The column index.</param>
        /// <param name="FntHdrName">Header font name.</param>
        /// <param name="FntHdrStyle">Header font style.</param>
        /// <param name="HdrBackColor">Header background color.</param>
        /// <param name="HdrForeColor">Header foreground color.</param>
        /// <param name="FntName">Font name.</param>
        /// <param name="FntStyle">Font style.</param>
        /// <param name="BackColor">Background color.</param>
        /// <param name="ForeColor">Foreground color.</param>
        /// <param name="format">The format string.</param>
        public void createRptColumn(string name, TypeColumns tpy, int inx,
                                     string FntHdrName, FontStyle FntHdrStyle, System.Drawing.Color HdrBackColor, System.Drawing.Color HdrForeColor,
                                    string FntName, FontStyle FntStyle, System.Drawing.Color BackColor, System.Drawing.Color ForeColor, string format)
        {
            RptCol rptCol = new RptCol(name, tpy, inx, format);
            rptCol.FntHdrName = FntHdrName; rptCol.FntHdrStyle = FntHdrStyle;
            // Colors are stored as ARGB integers.
            rptCol.HdrBackColor = HdrBackColor.ToArgb();
            rptCol.HdrForeColor = HdrForeColor.ToArgb();

            rptCol.FntName = FntName; rptCol.FntStyle = FntStyle;
            rptCol.BackColor = BackColor.ToArgb();
            rptCol.ForeColor = ForeColor.ToArgb();

            _idCol++;
            rptCol.ID = _idCol;
            _curRpt.AddColumn(rptCol);
        }

        /// <summary>
        /// Creates a new column for current report.
        /// </summary>
        /// <param name="name">The column name.</param>
        /// <param name="tpy">The column type.</param>
        /// <param name="inx">The column index.</param>
        /// <param name="FntHdrName">Header font name.</param>
        /// <param name="FntHdrStyle">Header font style.</param>
        /// <param name="HdrBackColor">Header background color.</param>
        /// <param name="HdrForeColor">Header foreground color.</param>
        /// <param name="FntName">Font name.</param>
        /// <param name="FntStyle">Font style.</param>
        /// <param name="BackColor">Background color.</param>
        /// <param name="ForeColor">Foreground color.</param>
        public void createRptColumn(string name, TypeColumns tpy, int inx,
                                    string FntHdrName, FontStyle FntHdrStyle, System.Drawing.Color HdrBackColor, System.Drawing.Color HdrForeColor,
                                    string FntName, FontStyle FntStyle, System.Drawing.Color BackColor, System.Drawing.Color ForeColor)
        {
            RptCol rptCol = new RptCol(name, tpy, inx);
            rptCol.FntHdrName = FntHdrName; rptCol.FntHdrStyle = FntHdrStyle;
            rptCol.HdrBackColor = HdrBackColor.ToArgb();
            rptCol.HdrForeColor = HdrForeColor.ToArgb();

            rptCol.FntName = FntName; rptCol.FntStyle = FntStyle;
            rptCol.BackColor = BackColor.ToArgb();
            rptCol.ForeColor = ForeColor.ToArgb();

            _idCol++;
            rptCol.ID = _idCol;
            _curRpt.AddColumn(rptCol);
        }

        /// <summary>
        /// Adds a row to current report.
        /// </summary>
        /// <param name="inx">The index of the row.</param>
        /// <param name="vals">The row values.</param>
        public void AddRow(int inx, object[] vals)
        {
            // The row counter is passed by ref so the report can advance the proxy's shared row
            // IDs.
            _curRpt.AddRow(ref _idRow, inx, vals);
        }
    }
}
