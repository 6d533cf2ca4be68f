namespace ZenroTo.Common.ControlSnapIn.Service
{
    /// <summary>
    /// UNKNOWN is 0, so an unset or default value of this enum reads as unknown.
    /// </summary>
    public enum TypeOfService
    {
        /// <summary>
        /// Неизвестно
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// ИТС АРМ
        /// </summary>
        ITS_ARM = 1,
        /// <summary>
        /// ИТС ЦУ
        /// </summary>
        ITS_CN = 2,
        /// <summary>
        /// ИТС ШЛЮЗ
        /// </summary>
        ITS_GATE = 3,
        /// <summary>
        /// ИТС ПКС
        /// </summary>
        ITS_PKS = 4
    }
}
