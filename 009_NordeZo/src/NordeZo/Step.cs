using System.Collections.Generic;

namespace NordeZo
{
    /// <summary>
    /// шаг слайда - упорядоченный набор объектов
    /// </summary>
    class Step
    {
        List<LordarioObj> _lst;

        public int ID { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }

        public Step()
        {
            _lst = new List<LordarioObj>();
        }

        public void Add(LordarioObj obj)
        {
            _lst.Add(obj);
        }

    }
}
