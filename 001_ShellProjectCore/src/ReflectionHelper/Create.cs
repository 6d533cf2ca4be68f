/*
 * Creates an object from a class name looked up in this class's namespace, ignoring case, through
 * its public parameterless constructor. An unknown name gives default(T); a missing constructor or
 * a failed cast is logged and gives default(T).
 */
using System;
using System.Reflection;
using ZenroTo.Core.Event;

namespace ZenroTo.Core.ReflectionHelper {
	class Create {
		public T CreateObjByClassName<T>(string className) {
			try {
				var type = Type.GetType(string.Format("{0}.{1}", this.GetType().Namespace, className), false, true);
				if (type != null) {
					ConstructorInfo info = type.GetConstructor(new Type[] { });
					return (T) info.Invoke(new object[] {});
				}
				return default(T);
			} catch (Exception ex) {
				Logging.Instance.Put(ex);
				return default(T);
			}
		}
	}
}
