using System;
using System.Globalization;
using System.Linq;
using DataLayer;
using time.track.logic.Dtos;

namespace time.track.logic
{
    /// <summary>
    /// The system parameters of a Logic, read once from the Parameters table.
    /// </summary>
    public class Parameters
    {
        public ParametersDto ParametersDto { get; }

        public Parameters(DataLayerDtos database)
        {
            ParametersDto = new ParametersDto();

            var rows = database.GetAllParameterDto();
            foreach (var property in typeof(ParametersDto).GetProperties())
            {
                var row = rows.FirstOrDefault(x => string.Equals(x.Name, property.Name, StringComparison.OrdinalIgnoreCase));
                if (row == null || row.Value == null)
                    continue;

                var value = row.Value.Trim();
                if (property.PropertyType == typeof(bool))
                {
                    property.SetValue(ParametersDto, value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase));
                }
                else if (property.PropertyType == typeof(int))
                {
                    int number;
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                        property.SetValue(ParametersDto, number);
                }
                else
                {
                    property.SetValue(ParametersDto, value);
                }
            }
        }
    }
}
