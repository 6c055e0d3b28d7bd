/*
 * Contract for a provider mapping one DataRow to another, with a result column name and a
 * serializable string-keyed map of last numbers.
 */
using System.Data;

using VelnoRex.Common.ValueProviders.Interfaces;
using VelnoRex.Utilities.SerializationUtils;

namespace VelnoRex.Revit.SortMark.BuisnessLogic.OneByOneMarking.Services.SMNumbers;

public interface ISMNumberProvider : IValueProvider<DataRow, DataRow>
{
    string ResultColumn { get; set; }

    SerializableDictionary<string, int> LastNumbers { get; set; }
}
