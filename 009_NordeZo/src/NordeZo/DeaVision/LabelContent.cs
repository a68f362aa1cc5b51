using System.Collections.Generic;
using PackagesLib;

namespace NordeZo.DeaVision
{
    /// <summary>
    /// Содержимое подписи: номер, форма, текст и точка, к которой она относится
    /// </summary>
    public class LabelContent
    {
        double[] _lblPointXYZ;

        public double[] LblPointXYZ
        {
            get { return _lblPointXYZ; }
            set { _lblPointXYZ = value; }
        }
        public int LblNumber { get; set; }
        public LabelType LblType { get; set; }
        public string LblText { get; set; }

        public LabelContent()
        {
            _lblPointXYZ = new double[3];
            LblText = "";
        }

        public void CopyTo(LabelContent dst)
        {
            dst.LblPointXYZ = (double[])_lblPointXYZ.Clone();
            dst.LblNumber = LblNumber;
            dst.LblType = LblType;
            dst.LblText = LblText;
        }

        /// <summary>
        /// Прямоугольные подписи стоят друг над другом на линии x = 0, z = globZ, равномерно по Y
        /// (как в RecodeLabels): подпись i на y = (i + 1) * globY / n. Для каждой подписи - ребро
        /// от места ее прямоугольника до конца ее стрелки.
        /// </summary>
        public List<CRib> CreateComplexRectangleLabels(List<CComplexLabel> complexLabels, double globX, double globY, double globZ, int q)
        {
            List<CRib> ribs = new List<CRib>();
            double step_ri = (globY / complexLabels.Count);
            for (int i = 0; i < complexLabels.Count; i++)
            {
                CPolyVertex box = new CPolyVertex(0, (i + 1) * step_ri, globZ);
                ribs.Add(new CRib(box, complexLabels[i].Arrow.EndPoint));
            }
            return ribs;
        }
    }
}
