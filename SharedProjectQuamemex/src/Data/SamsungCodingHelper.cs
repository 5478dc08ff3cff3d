/*
 * Builds, at construction, a map from each SamsungCodings value to its declared name, for
 * EnumHelperBase.
 */
using System;
using System.Collections.Generic;

namespace SharedProjectQuamemex.Data
{
    public class SamsungCodingHelper:EnumHelperBase<SamsungCodings>
    {
        private Dictionary<SamsungCodings, string> _ConverterDict;

        public SamsungCodingHelper(SamsungCodings defaultValue) : base(defaultValue)
        {
            _ConverterDict=new Dictionary<SamsungCodings, string>();
            foreach (string name in Enum.GetNames(typeof(SamsungCodings)))
            {
                // If two names share one value, Parse yields a repeated key and Add throws an
                // ArgumentException.
                _ConverterDict.Add((SamsungCodings)Enum.Parse(typeof(SamsungCodings),name),name);
            }
        }

        public override Dictionary<SamsungCodings, string> ConverterDict { get => _ConverterDict; }
    }
}
