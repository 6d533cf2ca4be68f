using ZenroTo.Common.ControlSnapIn.BaseClasses;

namespace ZenroTo.Common.ControlSnapIn.Interfaces
{
    /// <summary>
    /// Page control with one bool query per action: whether apply, OK, cancel or giving up the
    /// active state may go ahead.
    /// </summary>
    public interface IHandlersPropertiesControl
    {
        /// <summary>
        /// Инициализация представления
        /// </summary>
        void InitializePageControl();

        /// <summary>
        /// Сохранить изменения
        /// </summary>
        bool CanApplyChanges();
        
        /// <summary>
        /// Сохранить изменения
        /// </summary>
        bool CanOKChanges();

        /// <summary>
        /// Отменить изменения
        /// </summary>
        bool CanCancelChanges();

        /// <summary>
        /// Можно ли закрывыть
        /// </summary>
        bool CanKillActive();
    }
}
