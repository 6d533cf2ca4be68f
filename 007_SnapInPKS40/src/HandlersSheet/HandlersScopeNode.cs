using Microsoft.ManagementConsole;

namespace ZenroTo.Common.ControlSnapIn.PKS.HandlersSheet
{
    /// <summary>
    /// Ветка обработчиков: команда "Свойства" открывает параметры ПК "Связь"
    /// </summary>
    public class HandlersScopeNode : ScopeNode
    {
        protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
        {
            // A new page on each opening, so each one takes a fresh snapshot.
            propertyPageCollection.Add(new HandlersPropertyPage());
        }
    }
}
