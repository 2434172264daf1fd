/*
 * Drive prompt bound to a DriveSelectionVM: OK only closes, while Cancel clears SelectedDrive.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.Common.View
{
	public partial class DriveSelectionDialog : Window
	{
		public DriveSelectionDialog()
		{
			InitializeComponent();
		}

		private void CloseHandler(Object pSender, RoutedEventArgs pE)
		{
			this.Close();
		}

		private void CancelHandler(Object pSender, RoutedEventArgs pE)
		{
			DriveSelectionVM wVM = this.DataContext as DriveSelectionVM;

			if (wVM == null)
			{
				return;
			}

			// An empty string marks that no drive was chosen; this handler does not close the
			// window itself.
			wVM.SelectedDrive = "";
		}
	}
}
