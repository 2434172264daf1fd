/*
 * Modal text prompt: Apply stays disabled while the text box is empty, and Result records whether
 * Apply closed the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.Common.View
{
	public partial class StringDialog : Window
	{

		/// <summary>
		/// Stays false unless Apply closed the window; Cancel or the title-bar close leave it
		/// false.
		/// </summary>
		public Boolean Result;

		public StringDialog()
		{
			InitializeComponent();
		}

		private void CancelClicked(Object pSender, RoutedEventArgs pE)
		{
			this.Result = false;
			this.Close();
		}

		private void ApplyClicked(Object pSender, RoutedEventArgs pE)
		{
			this.Result = true;
			this.Close();
		}

		private void ValueChangedHandler(Object pSender, TextChangedEventArgs pE)
		{
			// Skips the update if either named element is not yet assigned.
			if (this.ApplyButton == null || this.Value == null)
			{
				return;
			}

			if (String.IsNullOrEmpty(this.Value.Text))
			{
				this.ApplyButton.IsEnabled = false;
				return;
			}

			this.ApplyButton.IsEnabled = true;
		}
	}
}
