using DEA;


namespace NordeZo
{
    /// <summary>
    /// Тип выполняемой задачи для активной группы
    /// </summary>
    public enum ActiveTaskType
    {        
        /// <summary>
        /// СCR задача
        /// </summary>
        CCR = 0,
        /// <summary>
        /// BCС задача
        /// </summary>
        BCC = 1,
        /// <summary>
        /// Super-CCR задача
        /// </summary>
        SuperCCR = 2,
        /// <summary>
        /// Super-BCС задача
        /// </summary>
        SuperBCC = 3
    }
    
    /// <summary>
    /// тип параметра в активной задачи - перечисление
    /// </summary>
    public enum DeaInputOrOutput 
    { 
        /// <summary>
        /// Explicit numbers keep Input at 0 and Output at 1 even if members are reordered.
        /// </summary>
        Input = 0,
        Output = 1  
    }

    /// <summary>
    /// закрытый список возможных значений в качестве подписей
    /// </summary>
    public enum ToolForObjectName
    {
        /// <summary>
        /// Explicit numbers fix each label mode's value, so reordering members does not change
        /// them.
        /// </summary>
        AutoAsSymbols = 0,
        LabelAsUserDefinedObjName = 1,
        LabelAsSymbolAndUserDefinedName = 2
    }

    /// <summary>
    /// результат проверки необходимости восстановления демо-базы данных
    /// </summary>
    public enum DemoRestoreRes
    {
        /// <summary>
        /// требуется восстановить демо-базу данной
        /// </summary>
        DemoRestoreOK = 1,

        /// <summary>
        /// требуется работа с НЕ демо-базой
        /// </summary>
        DemoRestoreNoChange = 2,

        /// <summary>
        /// произошла ошибка, просьба прекратить работу сервиса
        /// </summary>
        DemoRestoreFail = 3
    }
}
