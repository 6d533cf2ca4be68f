// Пространства имён, названные в using-директивах формы и диалога маршрута
namespace TransportParam_2_0.MQ { }
namespace TransportParam_2_0.Dsm { }
namespace VRegAccess { }
namespace UndeclaredParameter { }
namespace InformaticsEnabledType { }
