// Stand-in for the vendor's dynamic mock (an NMock wrapper), which cannot be had here and has no
// NuGet package: built on System.Reflection.DispatchProxy. Expected calls are met in the order they
// were given; a property or indexer is expected by its own name ("Count", "Item").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace XRite.Utility.NMock
{
	public class XRiteDynamicMock
	{
		private readonly List<Expectation> m_expectations = new List<Expectation>();
		private readonly object m_mockInstance;

		public XRiteDynamicMock(Type interfaceType)
		{
			m_mockInstance = DispatchProxy.Create(interfaceType, typeof(MockProxy));
			((MockProxy)m_mockInstance).Mock = this;
		}

		public object MockInstance
		{
			get { return m_mockInstance; }
		}

		public void ExpectAndReturn(string name, object returnValue, params object[] args)
		{
			m_expectations.Add(new Expectation { Name = name, ReturnValue = returnValue, Args = args });
		}

		/// <summary>
		/// Throws while an expected call has not been made.
		/// </summary>
		public void Verify()
		{
			if (m_expectations.Count > 0)
			{
				throw new InvalidOperationException("Expected call not made: " + m_expectations[0].Name);
			}
		}

		private object Call(string name, object[] args)
		{
			Expectation expectation = m_expectations.FirstOrDefault(e => e.Name == name);
			if (expectation == null)
			{
				throw new InvalidOperationException("Unexpected call: " + name);
			}
			if (!expectation.Args.SequenceEqual(args ?? new object[0]))
			{
				throw new InvalidOperationException("Call with other arguments than expected: " + name);
			}
			m_expectations.Remove(expectation);
			return expectation.ReturnValue;
		}

		private class Expectation
		{
			public string Name;
			public object ReturnValue;
			public object[] Args;
		}

		public class MockProxy : DispatchProxy
		{
			internal XRiteDynamicMock Mock;

			protected override object Invoke(MethodInfo targetMethod, object[] args)
			{
				string name = targetMethod.IsSpecialName && targetMethod.Name.StartsWith("get_") ? targetMethod.Name.Substring(4) : targetMethod.Name;
				return Mock.Call(name, args);
			}
		}
	}
}
