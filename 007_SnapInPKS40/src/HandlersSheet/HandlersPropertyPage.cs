/*
 * Wraps HandlersPropertyControl as an MMC property page titled with the PKS display name and
 * passes each host call through. Initialize takes the snapshot, Apply and OK both commit it with
 * SaveChanges, and Cancel restores it.
 */
using Microsoft.ManagementConsole;
using ZenroTo.Common.ControlSnapIn.PKS.Properties;

namespace ZenroTo.Common.ControlSnapIn.PKS.HandlersSheet
{
    /// <summary>
    /// Страница свойств ветки обработчиков
    /// </summary>
    public class HandlersPropertyPage : PropertyPage
    {
        private readonly HandlersPropertyControl _control = new HandlersPropertyControl();

        public HandlersPropertyPage()
        {
            Title = Resources.PKSDisplayName;
            Control = _control;
        }

        protected override void OnInitialize()
        {
            _control.InitializePageControl();
        }

        protected override bool OnApply()
        {
            return _control.SaveChanges();
        }

        protected override bool OnOK()
        {
            return _control.SaveChanges();
        }

        protected override void OnCancel()
        {
            // The result of CancelChanges is dropped, since OnCancel returns nothing.
            _control.CancelChanges();
        }
    }
}
