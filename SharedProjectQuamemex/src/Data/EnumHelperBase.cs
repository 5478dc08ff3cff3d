/*
 * Turns enum values into display strings and back, using the dictionary a subclass supplies. It
 * offers a Xamarin.Forms value converter built on the two lookups, with its own change
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using SharedProjectQuamemex.ValueConverters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SharedProjectQuamemex.Data
{
    public abstract class EnumHelperBase<T> : INotifyPropertyChanged
    {
	    private readonly T _defaultValue;

	    protected EnumHelperBase(T defaultValue)
	    {
		    _defaultValue = defaultValue;
	    }
		public abstract Dictionary<T, string> ConverterDict { get; }

		/// <summary>
		/// Null when the dictionary is null; otherwise the display strings in dictionary order.
		/// </summary>
		public List<string> EnumItemsSource => ConverterDict == null ? null : ConverterDict.Values.ToList();

		public string GetString(T isolation)
		{
			// A value missing from the dictionary yields an empty string.
			return ConverterDict.ContainsKey(isolation) ? ConverterDict[isolation] : string.Empty;
		}

		public T GetDataFromString(string stringValue, T defaultValue)
		{
			// Finds the first entry with this display string and takes the key at the same
			// position, since Dictionary enumerates Keys and Values in matching order. An unknown
			// string returns defaultValue.
			return ConverterDict.Values.Any(x => x == stringValue) ? ConverterDict.Keys.ElementAt(ConverterDict.Values.IndexOf(x => x == stringValue)) : defaultValue;
		}

		public IValueConverter GetConverter()
		{
			return new FunctionsConverter<T, string>()
			{
				ConvertBackFunc = s => GetDataFromString(s, _defaultValue),
				ConvertValueFunc = isolation => GetString(isolation)
			};
		}
		public bool Set<Tr>(ref Tr storage, Tr value, [CallerMemberName] string propertyName = null)
		{
			// Returns false without storing when no property name is known or the value Equals the
			// stored one. Otherwise it stores, notifies and returns true.
			if (propertyName == null)
			{
				return false;
			}
			if (Equals(storage, value))
			{
				return false;
			}
			storage = value;
			RaisePropertyChanged(propertyName);
			return true;
		}

		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
