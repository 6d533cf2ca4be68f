using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ZenroTo.Core.ReflectionHelper {
	public static class PropertyGridEx {
		/// <summary>
		/// Changes visibility by writing the private flag inside the property's BrowsableAttribute.
		/// Descriptors come from the type, so every object of this type is affected. SelectedObject
		/// must be set, and the field must exist.
		/// </summary>
		public static void SetFieldVisible(this PropertyGrid grid, string field, bool visible) {
			// get all the properties
			PropertyDescriptor pd = TypeDescriptor.GetProperties(grid.SelectedObject.GetType())[field];
			// get the attributes of property describtor
			BrowsableAttribute atts = pd.Attributes[typeof (BrowsableAttribute)] as BrowsableAttribute;
			// без явного атрибута возвращается общий BrowsableAttribute.Default: свойству - свой экземпляр
			if (ReferenceEquals(atts, BrowsableAttribute.Default)) {
				// Writing into the shared Default would change every property without an explicit
				// attribute. Instead, the first AttributeCollection field of this MemberDescriptor
				// is replaced with a copy holding a new attribute.
				atts = new BrowsableAttribute(true);
				typeof (MemberDescriptor).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
					.First(f => f.FieldType == typeof (AttributeCollection)).SetValue(pd, AttributeCollection.FromExisting(pd.Attributes, atts));
			}
			// get the existing field in the attributes
			FieldInfo fld = atts.GetType().GetField("browsable",
				BindingFlags.NonPublic | BindingFlags.Instance)
				?? atts.GetType().GetField("<Browsable>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance); // Mono
			// if the field is found in the attributes, set its value
			if (fld != null)
				fld.SetValue(atts, visible);
		}

		/// <summary>
		/// Moving Splitter position
		/// </summary>
		/// <param name="grid">Target PropertyGrid object</param>
		/// <param name="value">Absolute Position</param>

		public static void SetSplitterPos(this PropertyGrid grid, int value) {
			//get a reference to PropertyGridView internal member
			FieldInfo fi = grid.GetType().GetField("gridView",
				BindingFlags.NonPublic | BindingFlags.Instance)
				?? grid.GetType().GetField("property_grid_view", BindingFlags.NonPublic | BindingFlags.Instance); // Mono

			//when you get it - get its type
			Object view = fi.GetValue(grid);
			System.Type viewType = view.GetType();
			// в Mono нет MoveSplitterTo: положение задаётся долей ширины
			if (viewType.GetMethod("MoveSplitterTo", BindingFlags.Instance | BindingFlags.NonPublic) == null) {
				// The fraction is relative to the view's width: a value of 100 on a view 400
				// pixels wide gives 0.25.
				viewType.GetProperty("SplitterPercent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, (double) value / ((Control) view).Width);
				return;
			}

			//and call MoveSplitterTo method with value (ex. 100) passed as argument
			viewType.InvokeMember("MoveSplitterTo",
				BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
				null, view, new object[] {value});
		}
	}
}
