using ZenroTo.Common.ControlSnapIn.BaseClasses;

namespace ZenroTo.Common.ControlSnapIn.Interfaces
{
    /// <summary>
    /// Unlike IHandlersPropertiesControl, these methods carry out the cancel or save themselves and
    /// return a bool result.
    /// </summary>
    public interface IPropertyControl        
    {        
        /// <summary>
        /// Инициализация представления
        /// </summary>
        void InitializePageControl();

        /// <summary>
        /// Отменить изменения
        /// </summary>
        bool CancelChanges();

        /// <summary>
        /// Сохранить изменения
        /// </summary>
        bool SaveChanges();
    }
}
