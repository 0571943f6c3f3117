/*
 * Pairs a device name with an int Total of distinct entries.
 */
namespace time.track.utils.ViewModels
{
    public class TotalDistinctEntriesByDevicesViewModel
    {
        public string Name { get; set; }
        public int Total { get; set; }
    }
}
