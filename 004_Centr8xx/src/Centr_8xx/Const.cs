namespace RegCenterApp
{
    /// <summary>
    /// Константы программы
    /// </summary>
    static class Const
    {
        /// <summary>
        /// Типы записей журнала (TypeID менеджера сообщений)
        /// </summary>
        public static class LogLevel
        {
            /// <summary>
            /// Информационное сообщение в журнал регистрации: запуск и остановка программы
            /// </summary>
            public const byte AppDefault = 1;
        }
    }
}
