/*
 * Gives each T one instance, built on the first access of Instance by the nested class's static
 * field through T's non-public parameterless constructor. A T without such a constructor fails at
 * that point.
 */
using System;
using System.Reflection;

namespace ZenroTo.Core.Patterns {
	public class Singleton<T> where T : class {

		private sealed class SingletonCreator<S> where S:class {
			private static readonly S instance = (S)typeof(S).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], new ParameterModifier[0]).Invoke(null);

			public static S CreatorInstance {
				get {
					return instance;
				}
			}
		}
		protected Singleton() { }

		public static T Instance {
			get {
				return SingletonCreator<T>.CreatorInstance;
			}
		}
	}
}
