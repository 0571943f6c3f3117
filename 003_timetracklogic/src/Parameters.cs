using System;
using System.Collections.Generic;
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
            SetFromRows(ParametersDto, database.GetAllParameterDto().Select(x => (x.Name, x.Value)));
        }

        /// <summary>
        /// Sets each member of <paramref name="settings"/> from the row whose name is the member's name (any case):
        /// a bool is yes for "1" or "true", an int is read when it is a number, a string takes the value as it is.
        /// A member without a row, or whose row has no value, keeps what it holds.
        /// </summary>
        internal static void SetFromRows(object settings, IEnumerable<(string Name, string Value)> rows)
        {
            var list = rows.ToList();
            foreach (var property in settings.GetType().GetProperties())
            {
                var row = list.FirstOrDefault(x => string.Equals(x.Name, property.Name, StringComparison.OrdinalIgnoreCase));
                if (row.Value == null)
                    continue;

                var value = row.Value.Trim();
                if (property.PropertyType == typeof(bool))
                {
                    property.SetValue(settings, value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase));
                }
                else if (property.PropertyType == typeof(int))
                {
                    int number;
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                        property.SetValue(settings, number);
                }
                else
                {
                    property.SetValue(settings, value);
                }
            }
        }
    }
}
