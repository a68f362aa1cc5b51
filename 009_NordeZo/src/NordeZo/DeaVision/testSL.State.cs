using System.Collections.Generic;
using DEA;
using PackagesLib;

namespace NordeZo.DeaVision
{
    /// <summary>
    /// категория задачи: на двух осях (плоская граница) или на трех
    /// </summary>
    enum DataTaskCategory
    {
        ClassicSlacks,
        Classic3D
    }

    partial class testSL
    {
        // исходные точки и цели (3 оси) моделей CCR, BCC и их супер-вариантов
        double[,] CCRSource3D;
        double[,] BCCSource3D;
        double[,] CCRSuperSource3D;
        double[,] BCCSuperSource3D;
        double[,] CCRTargets3D;
        double[,] BCCTargets3D;
        double[,] CCRSuperTargets3D;
        double[,] BCCSuperTargets3D;

        // имена объектов моделей
        string[] CCRUnitNames;
        string[] BCCUnitNames;
        string[] CCRSuperUnitNames;
        string[] BCCSuperUnitNames;

        // размеры области построения BCC и CCR
        double globalX;
        double globalY;
        double globalZ;
        double globalX_ccr;
        double globalY_ccr;
        double globalZ_ccr;

        double eps_eff = 0.001;

        // лучшие объекты CCR и эффективная граница CCR
        List<int> CCRBestList;
        List<CPolygon> effFrontierCCR;

        // расчеты моделей
        DeaFacade_Tools dfT_ioCCR;
        DeaFacade_Tools dfT_ioBCC;
        DeaFacade_Tools dfT_SUPioCCR;
        DeaFacade_Tools dfT_SUPioBCC;

        /// <summary>
        /// Две оси дают плоскую задачу (ClassicSlacks), три - объемную
        /// </summary>
        DataTaskCategory GetTaskCategory()
        {
            if (dfT_ioCCR.List3D.Count == 2)
            {
                return DataTaskCategory.ClassicSlacks;
            }
            return DataTaskCategory.Classic3D;
        }
    }
}
