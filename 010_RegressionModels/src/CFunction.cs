using System.Collections.Generic;

namespace RegressionModels
{
    //! Тип регрессии
    public enum RegressionType
    {
        Linear,    //!< линейная регресиия
        Nonlinear, //!< нелинейная регресиия
        None       //!< Регрессия не задана
    }

    //! Тип функции по назначению
    public enum UserFunctionCategory
    {
        Bass,   //!< Распространение инноваций
        Production, //!< Производственные функции
        None        //!< Категория не задана
    }

    /// <summary>
    /// Describes one regression model: names, category, linearity, coefficient slots and the
    /// delegate that evaluates it.
    /// </summary>
    public class CFunction
    {
        private string _rusName;                        //!< Функция на русском языке
        private string _engName;                        //!< Функция на английском языке
        private RegressionType _linearity;              //!< Тип - линейная/нелинейная регрессия
        private UserFunctionCategory _category;         //!< Категория функции по назначению
        private List<CFunctionCoefficientInfo> _coefficients;  //!< Вектор коэффициентов функции
        private RegressionFunction _functionView;       //!< Сама функция

        public string RusName
        {
            get { return _rusName; }
            set { _rusName = value; }
        }

        public string EngName
        {
            get { return _engName; }
            set { _engName = value; }
        }

        public RegressionType Linearity
        {
            get { return _linearity; }
            set { _linearity = value; }
        }

        public UserFunctionCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public List<CFunctionCoefficientInfo> Coefficients
        {
            get { return _coefficients; }
            set { _coefficients = value; }
        }

        public RegressionFunction FunctionView
        {
            get { return _functionView; }
            set { _functionView = value; }
        }

        //! Конструктор
        public CFunction()
        {
            _coefficients = new List<CFunctionCoefficientInfo>();
            _functionView = null;
            _rusName = "";
            _engName = "";
            _linearity = RegressionType.None;
            _category = UserFunctionCategory.None;
        }

        /// <summary>
        /// Вычисление значений функции
        /// </summary>
        /// <param name="func_args">
        /// Массив аргументов функции.
        /// Будет подаваться на вход в делегат, соответствующий функции.
        /// </param>
        /// <returns>
        /// Возвращает double значение функции
        /// </returns>
        public double GetValueAt(double[] func_args)
        {
            // Coefficient values are copied into a plain array in list order, so slot i of
            // Coefficients becomes coeffs[i] in the delegate.
            double[] c = new double[_coefficients.Count];
            for (int i = 0; i < c.Length; i++)
            {
                c[i] = _coefficients[i].CoefficientValue;
            }
            // FunctionView is null after construction, so it must be assigned before calling this.
            // The delegate indexes coefficients itself, so a list shorter than it expects throws
            // IndexOutOfRangeException.
            return _functionView(func_args, c);
        }
    }
}
