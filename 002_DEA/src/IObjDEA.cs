namespace DEA
{
    /// <summary>
    /// Contract for an analysed object: an identifier, a name, and the ideal object indices that
    /// calcIdeals records.
    /// </summary>
    public interface IObjDEA
    {
        // Свойства
        int IDobj { get; }
        string Name { get; set; }

        // Методы
        int[] getPeerInxsArr();

        void addIdeal(int inxObj);

        void clearIdeals();

    }
}
