using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenroTo.Common.ControlSnapIn.Property {
    public static class StringExtensions {
        /// <summary> Список значений из строки параметра, разделённых ';' </summary>
        public static List<String> SplitToArray(this String value) {
            // Items are trimmed. "a; b;" gives "a", "b" and "". An empty string gives one empty
            // item. A null value throws.
            return value.Split(';').Select(x => x.Trim()).ToList();
        }
    }
}
