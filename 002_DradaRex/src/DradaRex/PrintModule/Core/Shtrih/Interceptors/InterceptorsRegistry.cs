using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
	internal class InterceptorsRegistry
	{
		private Dictionary <Type, Interceptor> interceptors;

		public IEnumerable<Interceptor> Interceptors {
			get { return interceptors.Values; }
		}

		public void Initialize (InterceptorContext context)
		{
			interceptors = new Dictionary <Type, Interceptor> (32);
			foreach (var type in GetTypes (context.InterceptorsType)) {
				interceptors.Add (type.Item1, TypeActivator.CreateInstance <Interceptor> (type.Item1, new object [] { context  }));
			}
		}

		private IEnumerable<Tuple<Type, InterceptorAttribute>> GetTypes (InterceptorType interceptorType)
		{
			return Assembly.GetExecutingAssembly ().GetTypes ()
				.Where (type => type.IsClass && !type.IsAbstract)
				.Where (type => Attribute.IsDefined (type, typeof (InterceptorAttribute), false))
				.Select (type => new Tuple <Type, InterceptorAttribute> (type, type.GetCustomAttributes (typeof (InterceptorAttribute), false).OfType <InterceptorAttribute> ().Single ()))
				.Where (type => type.Item2.InterceptorType == interceptorType)
				;
		}
	}
}
