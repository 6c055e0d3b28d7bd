using System.Data;
using System.Linq;

using VelnoRex.Utilities.SerializationUtils;

namespace VelnoRex.Revit.SortMark.BuisnessLogic.OneByOneMarking.Services.SMNumbers;

/// <summary>
/// Numbers rows by group: the row's other columns name the group, ResultColumn gets the group's next number,
/// and LastNumbers keeps the last number given in each group.
/// </summary>
public class SMNumberProvider : ISMNumberProvider
{
    private readonly int _startNumber;

    public SMNumberProvider(int startNumber)
    {
        _startNumber = startNumber;
    }

    public string ResultColumn { get; set; } = "Mark";

    public SerializableDictionary<string, int> LastNumbers { get; set; } = new SerializableDictionary<string, int>();

    public DataRow Provide(DataRow input)
    {
        var group = string.Join("|", input.Table.Columns.Cast<DataColumn>()
            .Where(c => c.ColumnName != ResultColumn)
            .Select(c => input[c]));
        var number = LastNumbers.TryGetValue(group, out var last) ? last + 1 : _startNumber;
        LastNumbers[group] = number;
        input[ResultColumn] = number.ToString();
        return input;
    }
}
