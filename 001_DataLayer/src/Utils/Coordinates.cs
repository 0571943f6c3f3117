namespace time.track.logic.Dtos
{
    /// <summary>
    /// One point of a geofence as "latitude,longitude".
    /// </summary>
    public class Coordinates
    {
        public string coordinates { get; set; }
    }
}
