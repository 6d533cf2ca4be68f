/*
 * Fills an MMC list view with one result node per module name, taken by splitting the Modules
 * setting with SplitToArray. Every node gets the module icon, under a single column 400 pixels
 * wide.
 */
using Microsoft.ManagementConsole;
using ZenroTo.Common.ControlSnapIn.Property;
using ZenroTo.Common.ControlSnapIn.Service;
using ZenroTo.Common.ControlSnapIn.PKS.Properties;

namespace ZenroTo.Common.ControlSnapIn.PKS.ModulesSheet
{
    /// <summary>
    /// Модули ПК "Связь" (список из параметра Modules файла конфигурации оснастки)
    /// </summary>
    public class ModulesListView : MmcListView
    {
        protected override void OnInitialize(AsyncStatus status)
        {
            Columns[0].Title = "Модуль";
            Columns[0].SetWidth = 400;
            foreach (string module in Settings.Default.Modules.SplitToArray())
            {
                ResultNodes.Add(new ResultNode { DisplayName = module, ImageIndex = (int)IconLoader.Icon.Module });
            }
        }
    }
}
