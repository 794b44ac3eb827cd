/*
 * Contracts only: IUnKnowType extends ITextSerializer unchanged, and IGenericUnKnowType converts
 * TType to and from text.
 */
using System.Collections.Generic;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal interface IUnKnowType : ITextSerializer
	{
	}

	internal interface IGenericUnKnowType<TType>
	{
		string Serialize(TType objVal);

		TType DeserializeValue(string textVal);
	}

	internal interface IKeyPairCreator
	{
		KeyValuePair<string, object>[] CreatePairs();
	}
}
