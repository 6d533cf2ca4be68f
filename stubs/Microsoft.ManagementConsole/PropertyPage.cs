// Заглушка Microsoft.ManagementConsole (MMC 3.0): страница свойств узла (PropertyPage) и их набор.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole
{
    public class PropertyPage
    {
        public string Title { get; set; }
        public Control Control { get; set; }

        protected virtual void OnInitialize() { }
        protected virtual bool OnApply() { return true; }
        protected virtual bool OnOK() { return OnApply(); }
        protected virtual void OnCancel() { }

        // Вызовы хоста (mmc)
        internal void Initialize() { OnInitialize(); }
        internal bool Apply() { return OnApply(); }
        internal bool OK() { return OnOK(); }
        internal void Cancel() { OnCancel(); }
    }

    public sealed class PropertyPageCollection : List<PropertyPage>
    {
    }
}
