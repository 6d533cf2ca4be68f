namespace TransportParam_2_0
{
    /// <summary>
    /// Основа классов описания транспортных параметров (Transport.cs)
    /// </summary>
    abstract class systemrouteATT
    {
    }
}
