/*
 * Defines the handler signature that receives the raising object and a MediaEvent.DriveStatus
 * value.
 */
namespace WelnoRo.Helper
{
    public delegate void MediaWatcherEventHandler(object pSender, MediaEvent.DriveStatus pDriveStatus);
}
