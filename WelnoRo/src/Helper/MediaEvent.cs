namespace WelnoRo.Helper
{
    /// <summary>
    /// Event data of the removable-drive watcher (MediaWatcherEventHandler).
    /// </summary>
    public class MediaEvent
    {
        public enum DriveStatus
        {
            Inserted,
            Removed
        }
    }
}
