namespace ZenroTo.Common.ControlSnapIn.Service
{
    /// <summary>
    /// Изображения узлов консоли: индексы значков, загруженных IconLoader
    /// </summary>
    public enum ImageType
    {
        Server = IconLoader.Icon.Server,
        ServerSelected = IconLoader.Icon.ServersView,
        Handler = IconLoader.Icon.Handlers,
        HandlerSelected = IconLoader.Icon.HandlersView,
        Module = IconLoader.Icon.Modules,
        ModuleSelected = IconLoader.Icon.ModulesView
    }
}
