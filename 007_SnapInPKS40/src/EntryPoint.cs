namespace ZenroTo.Common.ControlSnapIn.PKS
{
    /// <summary>
    /// Переменные для доступа к библиотекам
    /// </summary>
    public static class EntryPoint
    {
        /// <summary>
        /// Путь службы ПК "Связь" для вызовов Basic (CSMMCCN)
        /// </summary>
        public static string ServicePath { get; private set; }

        public static void Initialization()
        {
            // Empty instead of null, so the ServicePath.Length passed to Basic calls is always
            // valid. This must run before any Handler is built.
            ServicePath = Option.BinPath.Value.Get<string>() ?? string.Empty;
        }
    }
}
