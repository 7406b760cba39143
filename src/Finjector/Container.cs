/*
 * Stores dependencies in a dictionary keyed either by a Type or by a string name, and fills the
 * [Inject]-marked public fields of an object from it. Each new container adds itself to a shared
 * static list, which MonoInjector walks so that every live container injects into a script.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace Finjector
{
	public class Container : Dictionary<object, object>, IBindingCollection, IBinder, IInjector
	{

		/// <summary>
		/// Static, so it outlives any one container; GameContext clears it before building a new
		/// one.
		/// </summary>
		internal static IList<IInjector> injectors = new List<IInjector>();

		public Container()
		{
			injectors.Add(this);
		}

		#region IBinder implementation

		/// <summary>
		/// Creates one instance now with the parameterless constructor and stores it under
		/// typeof(FromT). Binding the same key twice makes Add throw.
		/// </summary>
		public void Bind<FromT, ToT>() where ToT : class, new()
		{
			this.Add(typeof(FromT), Activator.CreateInstance(typeof(ToT)));
		}
		public void Bind<FromT, ToT>(ToT instance) where ToT : class
		{
			this.Add(typeof(FromT), instance);
		}

		public void Bind<ToT>(string name) where ToT : class, new()
		{
			this.Add(name, Activator.CreateInstance(typeof(ToT)));
		}

		public void Bind<ToT>(string name, ToT instance) where ToT : class
		{
			this.Add(name, instance);
		}
		#endregion

		#region IInjector implementation

		public void Inject(object obj)
		{
			var type = obj.GetType();
			FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
			foreach (FieldInfo field in fields)
			{
				foreach (object att in field.GetCustomAttributes(true))
				{
					if (att is InjectAttribute)
					{
						InjectAttribute injectAtt = (InjectAttribute)att;

						var key = default(object);
						// A named attribute takes priority over the field's type, so two
						// GameObject fields can receive different bound objects.
						if (!string.IsNullOrEmpty (injectAtt.name)) {
							key = injectAtt.name;
						} else {
							key = field.FieldType;
						}

						// The indexer throws KeyNotFoundException when nothing was bound under
						// this key.
						var dependency = this [key];
						field.SetValue(obj, dependency);
					}
				}
			}
		}

		#endregion
	}
}
