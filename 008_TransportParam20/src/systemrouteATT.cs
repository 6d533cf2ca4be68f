namespace TransportParam_2_0
{
    /// <summary>
    /// Основа классов описания транспортных параметров
    /// </summary>
    abstract class systemrouteATT
    {
    }
}
