namespace NordeZo
{
    /// <summary>
    /// точка объекта с подписью
    /// </summary>
    class LordarioObjPoint
    {
        public int ID { get; set; }
        public string Label { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
