/*
 * Builds, at construction, a map from each Rm04Codings value to its declared name, for
 * EnumHelperBase.
 */
using System;
using System.Collections.Generic;

namespace SharedProjectQuamemex.Data
{
    public class Rm04CodingHelper:EnumHelperBase<Rm04Codings>
    {
        private Dictionary<Rm04Codings, string> _ConverterDict;

        public Rm04CodingHelper(Rm04Codings defaultValue) : base(defaultValue)
        {
            _ConverterDict=new Dictionary<Rm04Codings, string>();
            foreach (string name in Enum.GetNames(typeof(Rm04Codings)))
            {
                // If two names ever share one value, Parse returns the same key twice and Add
                // throws an ArgumentException.
                _ConverterDict.Add((Rm04Codings)Enum.Parse(typeof(Rm04Codings),name),name);
            }
        }

        public override Dictionary<Rm04Codings, string> ConverterDict { get => _ConverterDict; }
    }
}
