// Заглушка Microsoft.ManagementConsole (MMC 3.0): узлы дерева (ScopeNode), их представления и стандартные команды.
using System;
using System.Collections.Generic;

namespace Microsoft.ManagementConsole
{
    [Flags]
    public enum StandardVerbs
    {
        Properties = 16,
        Rename = 64
    }

    [Flags]
    public enum MmcListViewOptions
    {
        SingleSelect = 1,
        ExcludeScopeNodes = 2
    }

    public class MmcListViewDescription
    {
        public Type ViewType { get; set; }
        public MmcListViewOptions Options { get; set; }
        public string DisplayName { get; set; }
    }

    public sealed class ViewDescriptionCollection : List<MmcListViewDescription>
    {
        public int DefaultIndex { get; set; }
    }

    public class ScopeNode
    {
        private readonly List<ScopeNode> _children = new List<ScopeNode>();
        private readonly ViewDescriptionCollection _views = new ViewDescriptionCollection();

        /// <summary>
        /// Setting DisplayName or the image indexes only stores the value in this stub, while in
        /// MMC 3.0 such a change also shows in the console tree.
        /// </summary>
        public string DisplayName { get; set; }
        public int ImageIndex { get; set; }
        public int SelectedImageIndex { get; set; }
        public StandardVerbs EnabledStandardVerbs { get; set; }
        public List<ScopeNode> Children { get { return _children; } }
        public ViewDescriptionCollection ViewDescriptions { get { return _views; } }

        /// <summary>Страницы свойств узла (команда Properties)</summary>
        protected virtual void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) { }

        internal void AddPropertyPages(PropertyPageCollection pages) { OnAddPropertyPages(pages); }
    }
}
