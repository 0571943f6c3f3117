using time.track.utils.Enums;

namespace time.track.logic.Dtos
{
    public class ResultDto<T>
    {
        public bool Success { get; set; }
        public ErrorType ErrorType { get; set; }
        public string ErrorMessage { get; set; }
        public T Data { get; set; }
    }
}
