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
            /// Информационное сообщение в файл регистрации: запуск и остановка программы
            /// </summary>
            public const byte AppDefault = (byte)NORNELIN.Interop.MessageType.Informator;
        }
    }
}
