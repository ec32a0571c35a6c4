// Stand-in for Produire's plug-in API, the host that loads this plug-in: only the types it names.
using System;

namespace Produire
{
	public interface IProduireClass
	{
	}

	public interface IProduireStaticClass
	{
	}

	public class 自分:Attribute
	{
		public 自分(string 助詞)
		{
		}
	}

	public class と:Attribute
	{
	}
}
