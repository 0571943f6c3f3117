using time.track.utils.Enums;

namespace time.track.logic
{
    public partial class Core
    {
        /// <summary>
        /// Why an absence's duration does not meet its reason's limits (see ValidateAbsenceDuration).
        /// </summary>
        public class DurationValidationResult
        {
            public ErrorType ErrorType { get; set; }
            public string ErrorMessage { get; set; }
        }
    }
}
