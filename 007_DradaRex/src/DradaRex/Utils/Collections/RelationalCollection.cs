using System.Collections.Generic;

namespace DradaRex.Utils.Collections
{
    internal class RelationalCollection<TValue, TKey2>
	{
		private readonly Dictionary<KeyValuePair<TKey2, TValue>, TValue> _mapChildValue;
		private readonly Dictionary<TKey2, TValue> _mapParentValue;

		internal RelationalCollection( TValue defaultKey ) 
		{
			_mapChildValue = new Dictionary<KeyValuePair<TKey2, TValue>, TValue>();
			_mapParentValue = new Dictionary<TKey2, TValue>();

			DefaultKeyValue = defaultKey;
		}

		internal TValue DefaultKeyValue { get; private set; }

		internal void Add( TKey2 parentKeyValue, TValue childKey, TValue value )
		{
            _mapChildValue.Add(new KeyValuePair<TKey2, TValue>(parentKeyValue, childKey), value);
        }

		internal void Add(TKey2 childKey, TValue value)
		{
			_mapParentValue.Add(childKey, value);
		}

		internal TValue Get(TKey2 key)
		{
			TValue value;
			var hasChild = _mapChildValue.TryGetValue(new KeyValuePair<TKey2, TValue>(key, this.DefaultKeyValue), out value);

			if (!hasChild && !_mapParentValue.TryGetValue(key, out value))
				throw new KeyValueParameterNotInMapException($"key {key} not in dictionary {this.DefaultKeyValue}");

			return value;
		}

		internal TValue SetCurrentKeyValue(TKey2 currentKeyValue)
		{
			DefaultKeyValue = this.Get(currentKeyValue);
			return DefaultKeyValue;
		}

		internal void SetCurrentKeyValue(TValue defaultKeyValue)
		{
			DefaultKeyValue = defaultKeyValue;
		}
	}

}
