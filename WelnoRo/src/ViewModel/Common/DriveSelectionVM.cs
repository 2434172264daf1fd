/*
 * The drives of one type (the configurator asks for removable ones) and the drive chosen to
 * write to. An empty SelectedDrive means no drive was chosen.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

namespace WelnoRo.ViewModel.Common
{
    public class DriveSelectionVM : DependencyObject
    {
        private readonly DriveType mDriveType;

        public DriveSelectionVM(DriveType pDriveType, string pSelectedDrive)
        {
            mDriveType = pDriveType;
            Drives = new ObservableCollection<string>();
            RefreshDrives();
            SelectedDrive = pSelectedDrive;
        }

        public ObservableCollection<string> Drives { get; private set; }

        public string SelectedDrive
        {
            get { return (string)GetValue(SelectedDriveProperty); }
            set { SetValue(SelectedDriveProperty, value); }
        }
        public static readonly DependencyProperty SelectedDriveProperty =
            DependencyProperty.Register("SelectedDrive", typeof(string), typeof(DriveSelectionVM), new UIPropertyMetadata(""));

        /// <summary>
        /// Lists the drives of the wanted type present now; the chosen drive stays chosen.
        /// </summary>
        public void RefreshDrives()
        {
            string selectedDrive = SelectedDrive;
            Drives.Clear();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == mDriveType)
                {
                    Drives.Add(drive.Name);
                }
            }
            SelectedDrive = selectedDrive;
        }
    }
}
